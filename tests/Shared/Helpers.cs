/*
 * Test helpers that watch for real side effects: PdfPrinter lists the PDF output folder, runs a
 * print action, then keeps extracting text from any new PDFs with pdftotext until every expected
 * string shows up. SmtpSink listens on a loopback port picked by the OS and answers a minimal SMTP
 * dialogue on a background thread. It decodes each message body by its transfer encoding and
 * charset, then stores it for WaitMessage. Both classes poll through TestEnv.WaitFor instead of
 * waiting on events.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Secure7.Tests
{
    /// <summary>
    /// CUPS-PDF プリンタ（HOST.md）に印刷し、出力された PDF の文字を読む
    /// </summary>
    internal static class PdfPrinter
    {
        internal const string Name = "PDF";
        internal static readonly string OutDir = Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? "/root", "PDF");

        internal static string[] List()
        {
            // A missing folder gives an empty list, so every file that appears later counts as new
            // in ReadNew.
            return Directory.Exists(OutDir) ? Directory.GetFiles(OutDir, "*.pdf") : new string[0];
        }

        /// <summary>before の後に出力された PDF の文字</summary>
        internal static string ReadNew(string[] before)
        {
            StringBuilder sb = new StringBuilder();
            // Except compares full paths, so a file already in before is never read again. Text
            // from several new PDFs is joined in the order the files are listed.
            foreach (string pdf in List().Except(before))
            {
                // The "-" target makes pdftotext write to standard output, and the quotes keep
                // paths with spaces as one argument.
                Process p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -")
                    { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, StandardOutputEncoding = Encoding.UTF8 });
                sb.Append(p.StandardOutput.ReadToEnd());
                p.WaitForExit();
            }
            return sb.ToString();
        }

        /// <summary>新しい PDF に expected が全て現れるまで待ち、その文字を返す</summary>
        internal static string WaitText(string[] before, params string[] expected)
        {
            string text = string.Empty;
            // Every poll rereads all new PDFs from the start. If 90 seconds pass, text still holds
            // the last read, so the caller gets partial text rather than an exception.
            TestEnv.WaitFor(() => { text = ReadNew(before); return expected.All(text.Contains); }, 90);
            return text;
        }

        internal static string PrintAndRead(Action print, params string[] expected)
        {
            // The snapshot must come before print() so that the printed file is seen as new.
            string[] before = List();
            print();
            return WaitText(before, expected);
        }
    }

    /// <summary>
    /// 127.0.0.1 で受け付ける小さな SMTP 受信側（受け取ったメールを保持する）
    /// </summary>
    internal sealed class SmtpSink : IDisposable
    {
        internal sealed class Message
        {
            internal List<string> To = new List<string>();
            internal string Body = string.Empty;
        }

        /// <summary>
        /// Port 0 lets the OS choose a free port, which Port reads back after Start.
        /// </summary>
        private readonly TcpListener mListener = new TcpListener(IPAddress.Loopback, 0);
        private readonly List<Message> mMessages = new List<Message>();

        internal SmtpSink()
        {
            mListener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        internal int Port { get { return ((IPEndPoint)mListener.LocalEndpoint).Port; } }

        internal Message WaitMessage()
        {
            // This returns the first message ever received, not the next one, and returns null if
            // nothing arrives within 30 seconds.
            TestEnv.WaitFor(() => { lock (mMessages) { return mMessages.Count > 0; } }, 30);
            lock (mMessages) { return mMessages.FirstOrDefault(); }
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    // Clients are served one at a time: the next connection is accepted only after
                    // the current one closes or sends QUIT.
                    using (TcpClient client = mListener.AcceptTcpClient())
                    using (NetworkStream ns = client.GetStream())
                    {
                        StreamReader r = new StreamReader(ns, Encoding.ASCII);
                        StreamWriter w = new StreamWriter(ns, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                        Message msg = new Message();
                        w.WriteLine("220 localhost ESMTP");
                        string line;
                        while ((line = r.ReadLine()) != null)
                        {
                            string cmd = line.ToUpperInvariant();
                            // Commands are matched without regard to case, and any other command,
                            // such as MAIL FROM, gets 250.
                            if (cmd.StartsWith("EHLO") || cmd.StartsWith("HELO")) { w.WriteLine("250 localhost"); }
                            else if (cmd.StartsWith("RCPT TO:")) { msg.To.Add(line.Substring(8).Trim(' ', '<', '>')); w.WriteLine("250 OK"); }
                            else if (cmd.StartsWith("DATA"))
                            {
                                w.WriteLine("354 go ahead");
                                StringBuilder data = new StringBuilder();
                                // Reading stops at a line holding only "." and removes one dot
                                // from lines starting with "..". Lines are joined with CRLF so
                                // Parse can find the blank line.
                                while ((line = r.ReadLine()) != null && line != ".") { data.Append((line.StartsWith("..") ? line.Substring(1) : line) + "\r\n"); }
                                Parse(data.ToString(), msg);
                                lock (mMessages) { mMessages.Add(msg); }
                                // A fresh Message keeps recipients from piling up across
                                // transactions on the same connection.
                                msg = new Message();
                                w.WriteLine("250 queued");
                            }
                            else if (cmd.StartsWith("QUIT")) { w.WriteLine("221 bye"); break; }
                            else { w.WriteLine("250 OK"); }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>本文を転送エンコードと文字コードに従って戻す</summary>
        private static void Parse(string data, Message msg)
        {
            int split = data.IndexOf("\r\n\r\n");
            // Folded header lines are joined into one so the regexes below see whole values.
            string head = Regex.Replace(data.Substring(0, split), "\r\n[ \t]+", " ");
            string body = data.Substring(split + 4);
            Match cs = Regex.Match(head, "charset=\"?([^\";\r\n]+)", RegexOptions.IgnoreCase);
            // The first charset found anywhere in the header wins; without one, ASCII is used.
            Encoding enc = cs.Success ? Encoding.GetEncoding(cs.Groups[1].Value) : Encoding.ASCII;
            Match te = Regex.Match(head, "Content-Transfer-Encoding:\\s*(\\S+)", RegexOptions.IgnoreCase);
            string kind = te.Success ? te.Groups[1].Value.ToLowerInvariant() : "7bit";
            byte[] raw;
            if (kind == "base64") { raw = Convert.FromBase64String(Regex.Replace(body, "\\s", "")); }
            else if (kind == "quoted-printable")
            {
                body = Regex.Replace(body, "=\r\n", "");
                // Soft line breaks were removed above. Split keeps the captured "=XX" tokens, so
                // "caf=C3=A9" becomes "caf","=C3","","=A9","", which gives the bytes 63 61 66 C3
                // A9.
                raw = Regex.Split(body, "(=[0-9A-Fa-f]{2})").SelectMany(p => p.Length == 3 && p[0] == '=' ? new[] { Convert.ToByte(p.Substring(1), 16) } : Encoding.ASCII.GetBytes(p)).ToArray();
            }
            else { raw = Encoding.ASCII.GetBytes(body); }
            msg.Body = enc.GetString(raw);
        }

        public void Dispose()
        {
            mListener.Stop();
        }
    }
}

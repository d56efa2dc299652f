// Lz4Net（ネイティブ lz4 のラッパー。ここのパッケージ登録にはない）の代替（スタンドイン）。
// Encryption/Decryption が使う 3 つの名前だけを持ち、圧縮・解凍の仕事は
// K4os.Compression.LZ4.Streams（LZ4 フレーム形式）に渡す。
using System;
using System.IO;
using K4os.Compression.LZ4;
using K4os.Compression.LZ4.Streams;

namespace Lz4Net
{
    /// <summary>
    /// 圧縮モード
    /// </summary>
    public enum Lz4Mode
    {
        Fast,               // 速度優先
        HighCompression     // 高圧縮
    }

    /// <summary>
    /// 書き込んだデータを LZ4 で圧縮して出力先へ書くストリーム
    /// </summary>
    public class Lz4CompressionStream : Stream
    {
        private readonly Stream mInner;

        public Lz4CompressionStream(Stream targetStream, int bufferSize, Lz4Mode mode, bool closeStream)
        {
            LZ4EncoderSettings settings = new LZ4EncoderSettings();
            settings.BlockSize = bufferSize;
            settings.CompressionLevel = (mode == Lz4Mode.HighCompression) ? LZ4Level.L09_HC : LZ4Level.L00_FAST;
            mInner = LZ4Stream.Encode(targetStream, settings, !closeStream);
        }

        public override void Write(byte[] buffer, int offset, int count) { mInner.Write(buffer, offset, count); }
        public override void Flush() { mInner.Flush(); }
        protected override void Dispose(bool disposing) { if (disposing) { mInner.Dispose(); } base.Dispose(disposing); }
        public override bool CanRead { get { return false; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return true; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// 入力元の LZ4 データを解凍して読むストリーム
    /// </summary>
    public class Lz4DecompressionStream : Stream
    {
        private readonly Stream mInner;

        public Lz4DecompressionStream(Stream sourceStream, bool closeStream)
        {
            mInner = LZ4Stream.Decode(sourceStream, new LZ4DecoderSettings(), !closeStream);
        }

        public override int Read(byte[] buffer, int offset, int count) { return mInner.Read(buffer, offset, count); }
        public override void Flush() { }
        protected override void Dispose(bool disposing) { if (disposing) { mInner.Dispose(); } base.Dispose(disposing); }
        public override bool CanRead { get { return true; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return false; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }
    }
}

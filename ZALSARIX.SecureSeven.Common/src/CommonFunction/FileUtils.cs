/*
 * Static folder and file helpers that share no state. They create a folder with an Everyone access
 * rule and empty or remove a folder tree. They also add a trailing separator to hidden folder
 * paths, find the free space on the drive that holds a path, and collect files and empty folders
 * under a tree. Failures are handled differently per method: CreateDirectory returns false,
 * GetFileList reports through the ProcResult, and DeleteFileAll and GetFreeByte let exceptions
 * reach the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using ZALSARIX.SecureSeven.AppCommon;

namespace ZALSARIX.SecureSeven.CommonFunction
{
    /// <summary>
    /// ファイル・フォルダ操作ユーティリティクラス
    /// </summary>
    public static class FileUtils
    {
        /// <summary>
        /// フォルダ作成時のアクセス権（Everyone に与える権限）
        /// </summary>
        public enum EAccessLevel
        {
            FULL_CONTROL,   // フルコントロール
            READ            // 読み取り
        }

        #region パブリックメソッド
        /// <summary>
        /// アクセス権を付けてフォルダを作成する
        /// </summary>
        /// <returns>作成成功時はTRUE、失敗時はFALSE</returns>
        public static bool CreateDirectory(string path, EAccessLevel level)
        {
            try
            {
                // Any level other than FULL_CONTROL, which today means READ, gives ReadAndExecute.
                FileSystemRights rights = (level == EAccessLevel.FULL_CONTROL) ? FileSystemRights.FullControl : FileSystemRights.ReadAndExecute;
                DirectorySecurity ds = new DirectorySecurity();
                // The rule is granted to the well-known World SID and is inherited by subfolders
                // and files.
                ds.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), rights,
                    InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None, AccessControlType.Allow));
                Directory.CreateDirectory(path, ds);
                return true;
            }
            catch
            {
                // Every exception, such as access denied or an invalid path, becomes false and its
                // detail is lost.
                return false;
            }
        }

        /// <summary>
        /// フォルダ内のファイル・フォルダを全て削除する
        /// </summary>
        /// <param name="path">対象フォルダ</param>
        /// <param name="blnLeaveDir">TRUE：中身のみ削除しフォルダは残す　FALSE：フォルダごと削除</param>
        public static void DeleteFileAll(string path, bool blnLeaveDir)
        {
            // A missing folder is ignored without error.
            if (!Directory.Exists(path)) { return; }
            foreach (string strFile in Directory.GetFiles(path))
            {
                // 読み取り専用・隠し属性でも削除できるように属性を戻す
                File.SetAttributes(strFile, FileAttributes.Normal);
                File.Delete(strFile);
            }
            foreach (string strDir in Directory.GetDirectories(path))
            {
                // Subfolders are always removed whole, even when the caller keeps the top folder.
                DeleteFileAll(strDir, false);
            }
            if (!blnLeaveDir)
            {
                // Setting only the Directory attribute clears read-only and hidden flags so
                // Directory.Delete can remove the now-empty folder.
                File.SetAttributes(path, FileAttributes.Directory);
                Directory.Delete(path);
            }
        }

        /// <summary>
        /// 隠しフォルダ（ショートカット）の指定で末尾にセパレータがない時、追加する
        /// </summary>
        public static string FormatDirPath(string path)
        {
            // Null, empty or non-existent paths are returned unchanged.
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path)) { return path; }
            // Only a hidden folder without a trailing separator changes: a hidden C:\x becomes
            // C:\x\, and a visible one comes back as given.
            if (path[path.Length - 1] != Path.DirectorySeparatorChar
                && (File.GetAttributes(path) & FileAttributes.Hidden) == FileAttributes.Hidden)
            {
                return path + Path.DirectorySeparatorChar;
            }
            return path;
        }

        /// <summary>
        /// 指定フォルダのあるドライブの空き容量（バイト）を取得する
        /// </summary>
        public static ulong GetFreeByte(string dir)
        {
            // Made absolute so relative paths can be compared against drive roots.
            string strFull = Path.GetFullPath(dir);
            DriveInfo diHit = null;
            // フォルダを含むドライブ（マウント先）のうち、最も長く一致するもの
            foreach (DriveInfo di in DriveInfo.GetDrives())
            {
                // Drives that are not ready are skipped, and the longest matching root wins. For
                // D:\mnt\data with roots D:\ and D:\mnt\, the mount at D:\mnt\ is picked.
                if (di.IsReady && strFull.StartsWith(di.RootDirectory.FullName, StringComparison.OrdinalIgnoreCase)
                    && (diHit == null || di.RootDirectory.FullName.Length > diHit.RootDirectory.FullName.Length))
                {
                    diHit = di;
                }
            }
            // 0 when no ready drive matches, which callers cannot tell apart from a full disk.
            return (diHit == null) ? 0 : (ulong)diHit.AvailableFreeSpace;
        }

        /// <summary>
        /// フォルダ配下のファイル一覧と空フォルダ一覧を取得する
        /// </summary>
        /// <param name="sysInfo">システム情報</param>
        /// <param name="path">対象フォルダ</param>
        /// <param name="pattern">検索パターン（「;」区切りで複数指定可）</param>
        /// <param name="files">ファイル一覧（追加先）</param>
        /// <param name="dirs">空フォルダ一覧（追加先）</param>
        /// <param name="result">処理結果</param>
        public static void GetFileList(SysInfo sysInfo, string path, string pattern, List<string> files, List<string> dirs, ref ProcResult result)
        {
            // files and dirs are appended to and never cleared, so results build up across calls.
            try
            {
                // Each pattern is searched separately through all subfolders, so a file matching
                // two patterns is listed twice; with "*.txt;a*", a.txt appears twice.
                foreach (string strPattern in pattern.Split(';'))
                {
                    files.AddRange(Directory.GetFiles(path, strPattern, SearchOption.AllDirectories));
                }
                // Only folders with no entries at all are listed. A folder holding only empty
                // subfolders is not listed, but those subfolders are, and the top folder itself is
                // never checked.
                foreach (string strDir in Directory.GetDirectories(path, "*", SearchOption.AllDirectories))
                {
                    if (Directory.GetFileSystemEntries(strDir).Length == 0)
                    {
                        dirs.Add(strDir);
                    }
                }
                result.RetValue = ProcResult.EResult.Normal;
            }
            catch (Exception ex)
            {
                // The lists keep whatever was added before the exception.
                result.RetValue = ProcResult.EResult.AbNormal;
                result.ErrorInfo = new ErrorInfo("ファイル一覧取得", ex.Message, path, string.Empty, (int)MsgCode.FileAccessErr);
            }
        }
        #endregion
    }
}

using System.Runtime.InteropServices;

namespace ZALSARIX.SecureSeven.Secure7 {
    /// <summary>
    /// マーシャリング用構造体群
    /// </summary>
    public class Struct {
        /// <summary>
        /// 共通ヘッダ
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct COMMON_HEAD {
            /// <summary>
            /// ファイル識別子
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] FileKind;
            /// <summary>
            /// Ver.4
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] Ver;
        };

        /// <summary>
        /// 共通ヘッダサイズ取得
        /// </summary>
        /// <returns></returns>
        public static int GetCommonHeadSize() {
            // CharSet.Auto marshals char as 2 bytes on Windows. FileKind takes 6 bytes and Ver 4,
            // so the size is 10. Changing the charset or field order changes the on-disk layout.
            return Marshal.SizeOf(typeof(COMMON_HEAD));
        }

        /// <summary>
        /// 構造体をbyte配列へ変換処理
        /// </summary>
        /// <param name="commonHead"></param>
        /// <returns></returns>
        public static byte[] ConvCommonHeadToBytes(COMMON_HEAD commonHead) {
            int iSize;
            byte[] byte_array;

            // 構造体サイズ取得
            iSize = GetCommonHeadSize();

            // 配列サイズを指定
            byte_array = new byte[iSize];

            // 構造体からbyte配列へコピーする
            GCHandle gchr = GCHandle.Alloc(byte_array, GCHandleType.Pinned);
            // The array is new and zeroed, so there is nothing to release, hence false. FileKind
            // must hold exactly 3 chars and Ver 4 bytes to match the declared sizes.
            Marshal.StructureToPtr(commonHead, gchr.AddrOfPinnedObject(), false);
            gchr.Free();

            return byte_array;
        }

        /// <summary>
        /// byteからヘッダ構造へ変換処理
        /// </summary>
        /// <param name="bytCommonHead"></param>
        /// <returns></returns>
        public static COMMON_HEAD ConvBytesToCommonHead(byte[] bytCommonHead) {
            COMMON_HEAD result;  // 戻り値

            // byte配列をヘッダ構造体に変換する
            GCHandle gch = GCHandle.Alloc(bytCommonHead, GCHandleType.Pinned);
            // bytCommonHead must hold at least GetCommonHeadSize() bytes. FileKind is read as
            // UTF-16 chars, not single bytes.
            result = (COMMON_HEAD)Marshal.PtrToStructure(gch.AddrOfPinnedObject(), typeof(COMMON_HEAD));
            gch.Free();

            return result;
        }

        /// <summary>
        /// データファイルヘッダー
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct COM_FILE_HEAD {
            /// <summary>
            /// ファイルデータのサイズ
            /// </summary>
            public long DataSize;
            /// <summary>
            /// ファイル更新日時：グリニッジ標準時 (GMT) における UTC 日時をバイナリ形式で表したもの
            /// </summary>
            public long FileUpdTime;
            /// <summary>
            /// ファイル作成日時：グリニッジ標準時 (GMT) における UTC 日時をバイナリ形式で表したもの
            /// </summary>
            public long FileCreTime;
            /// <summary>
            /// ファイル属性
            /// </summary>
            public System.Int32 FileAttr;
            /// <summary>
            /// リトルエンディアン変換可否
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public byte[] ConvChk;
        }

        /// <summary>
        /// データファイルヘッダサイズ取得
        /// </summary>
        /// <returns></returns>
        public static int GetFileHeadSize() {
            // Three longs (24 bytes), an Int32 (4) and the 12-byte key check make 40, a multiple
            // of the 8-byte alignment of long, so the size is 40 with no padding.
            return Marshal.SizeOf(typeof(COM_FILE_HEAD));
        }

        /// <summary>
        /// 構造体をbyte配列へ変換処理
        /// </summary>
        /// <param name="fileHead"></param>
        /// <returns></returns>
        public static byte[] ConvFileHeadToBytes(COM_FILE_HEAD fileHead) {
            int iSize;
            byte[] byte_array;

            // 構造体サイズ取得
            iSize = GetFileHeadSize();

            // 配列サイズを指定
            byte_array = new byte[iSize];

            // 構造体からbyte配列へコピーする
            GCHandle gchr = GCHandle.Alloc(byte_array, GCHandleType.Pinned);
            // ConvChk must be exactly 12 bytes to fill its declared slot.
            Marshal.StructureToPtr(fileHead, gchr.AddrOfPinnedObject(), false);
            gchr.Free();

            return byte_array;
        }

        /// <summary>
        /// byteからヘッダ構造へ変換処理
        /// </summary>
        /// <param name="bytFileHead"></param>
        /// <returns></returns>
        public static COM_FILE_HEAD ConvBytesToFileHead(byte[] bytFileHead) {
            COM_FILE_HEAD result;  // 戻り値

            // byte配列をヘッダ構造体に変換する
            GCHandle gch = GCHandle.Alloc(bytFileHead, GCHandleType.Pinned);
            // bytFileHead must hold at least GetFileHeadSize() bytes. The times are raw longs and
            // are not converted here.
            result = (COM_FILE_HEAD)Marshal.PtrToStructure(gch.AddrOfPinnedObject(), typeof(COM_FILE_HEAD));
            gch.Free();

            return result;
        }

        /// <summary>
        /// ZIPフォルダに入るファイル情報
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct ZIP_FILE_DATA {
            /// <summary>
            /// ファイル種別
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public char[] FileType;
            /// <summary>
            /// ファイル名サイズ
            /// </summary>
            public System.Int32 FileNameSize;
            /// <summary>
            /// ファイルデータのサイズ
            /// </summary>
            public long DataSize;
            /// <summary>
            /// ファイル更新日時：グリニッジ標準時 (GMT) における UTC 日時をバイナリ形式で表したもの
            /// </summary>
            public long FileUpdTime;
            /// <summary>
            /// ファイル作成日時：グリニッジ標準時 (GMT) における UTC 日時をバイナリ形式で表したもの
            /// </summary>
            public long FileCreTime;
            /// <summary>
            /// ファイル属性
            /// </summary>
            public System.Int32 FileAttr;
        }

        /// <summary>
        /// zipファイル構造体サイズ取得
        /// </summary>
        /// <returns></returns>
        public static int GetZipDataSize() {
            // FileType is 2 bytes, padded to 4 before FileNameSize, then the longs start at offset
            // 8 and FileAttr ends at 36. The total pads to 40, so the size is not the sum of the
            // field sizes.
            return Marshal.SizeOf(typeof(ZIP_FILE_DATA));
        }

        /// <summary>
        /// 構造体をbyte配列へ変換処理
        /// </summary>
        /// <param name="fileData"></param>
        /// <returns></returns>
        public static byte[] ConvZipDataToBytes(ZIP_FILE_DATA fileData) {
            int iSize;
            byte[] byte_array;

            // 構造体サイズ取得
            iSize = GetZipDataSize();

            // 配列サイズを指定
            byte_array = new byte[iSize];

            // 構造体からbyte配列へコピーする
            GCHandle gchr = GCHandle.Alloc(byte_array, GCHandleType.Pinned);
            // FileType must be a one-element array to match SizeConst = 1.
            Marshal.StructureToPtr(fileData, gchr.AddrOfPinnedObject(), false);
            gchr.Free();

            return byte_array;
        }

        /// <summary>
        /// byteからZIPヘッダ構造へ変換処理
        /// </summary>
        /// <param name="bytFileData"></param>
        /// <returns></returns>
        public static ZIP_FILE_DATA ConvBytesToZipData(byte[] bytFileData) {
            ZIP_FILE_DATA result;  // 戻り値

            // byte配列をヘッダ構造体に変換する
            GCHandle gch = GCHandle.Alloc(bytFileData, GCHandleType.Pinned);
            // bytFileData must hold at least GetZipDataSize() bytes. FileNameSize is only read
            // here, and the name bytes that follow are not part of this struct.
            result = (ZIP_FILE_DATA)Marshal.PtrToStructure(gch.AddrOfPinnedObject(), typeof(ZIP_FILE_DATA));
            gch.Free();

            return result;
        }
    }
}

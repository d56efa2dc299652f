/*
 * Loads the application's settings from HKEY_LOCAL_MACHINE registry subkeys into one object and
 * exposes them as properties. The constructor first creates two Log instances, which
 * GetInfoFromRegistry needs for its error path. It then calls GetInfoFromRegistry, which reads the
 * Env, Default, top-level, Service and Mail subkeys in turn. Each missing entry gets a fallback,
 * and byte-array entries are decoded through DataCode.GetRecodeByte. The same method derives paths
 * next to the executing assembly, builds the list of forbidden directories and sets the trial flag
 * from the serial number. No property setter writes back to the registry, and Dispose drops the
 * logs and the directory list.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.IO;
using System.Drawing.Printing;
using System.Reflection;

using ZALSARIX.SecureSeven.CommonFunction;

namespace ZALSARIX.SecureSeven.AppCommon
{
    /// <summary>
    /// システム情報管理クラス
    /// </summary>
    public class SysInfo : IDisposable
    {
        /// <summary>
        /// Created in the constructor before any registry value is read; Dispose sets it to null,
        /// after which TrcLog returns null.
        /// </summary>
        private Log mTrcLog = null;
        /// <summary>
        /// Used by the catch block of GetInfoFromRegistry to record a load failure, so it must
        /// exist before that method first runs.
        /// </summary>
        private Log mErrLog = null;
        /// <summary>
        /// Filled on each GetInfoFromRegistry call from Environment.SpecialFolder.NetworkShortcuts
        /// and exposed read-only.
        /// </summary>
        private string mstrNetShort = string.Empty;
        /// <summary>
        /// The executing assembly's folder plus "Temp"; the path is only built here, the folder
        /// itself is not created.
        /// </summary>
        private string mstrTempDir = string.Empty;
        /// <summary>
        /// Null until a load gets as far as building it; entries are stored lowercased, so an exact
        /// comparison matches only lowercased paths.
        /// </summary>
        private List<string> mlstTabooDir = null;
        // 情報保護に関する情報
        private bool mblnTrial = false;
        /// <summary>
        /// Falls back to a "Log" folder beside the executing assembly when LogDir_Ver2 is missing
        /// or empty.
        /// </summary>
        private string mstrLogDir = string.Empty;
        /// <summary>
        /// Filled from a 32-bit registry value widened into a long.
        /// </summary>
        private long mlngLogSize = 0;
        /// <summary>
        /// Decoded from a byte-array entry; stays 1 when the entry is missing or its decoding
        /// fails.
        /// </summary>
        private int mintKeyMin = 0;
        /// <summary>
        /// True only when the Password entry under Env is present and decodes; it is set together
        /// with mstrEnvPass.
        /// </summary>
        private bool mblnEnvLoginUse = false;
        private string mstrEnvPass = string.Empty;
        private bool mblnErrOut = false;
        private string mstrPrinter = string.Empty;
        /// <summary>
        /// Starts true, and ErrOutPrint is read with default 1, so it stays true unless the stored
        /// value is something other than 1.
        /// </summary>
        private bool mblnEveryTime = true;
        private int mintPrintTime = 0;
        private string mstrErrListFile = string.Empty;
        /// <summary>
        /// Cleared by GetInfoFromRegistry whenever a serial number is present, so it can hold text
        /// only in trial mode.
        /// </summary>
        private string mstrTimeKey = string.Empty;
        private bool mblnDspKeyUse = false;
        private bool mblnBatKeyUse = false;
        private bool mblnSendMail = false;
        private bool mblnDeleteFileCode = false;
        private bool mblnDeleteFileDecode = false;
        /// <summary>
        /// This flag and the next one start true because PriHandPut and PriHandPut2 are read with
        /// default 1.
        /// </summary>
        private bool mblnPriHandPutCode = true;
        private bool mblnPriHandPutDecode = true;
        private bool mblnCodeComp = false;
        private bool mblnHighComp = false;
        private string mstrBatchDefaultDir = string.Empty;
        private bool mblnUpdateFile = false;
        // メール送信に関する情報
        private string mstrSerialNo = string.Empty;
        private string mstrPriDomain = string.Empty;
        private string mstrPriAccount = string.Empty;
        private string mstrPriPassword = string.Empty;
        private string mstrMailServer = string.Empty;
        private int mintMailPort = 0;
        private string mstrFromMail = string.Empty;
        private string mstrToMail = string.Empty;
        private bool mblnMailAuthUse = false;
        private bool mblnMailAuthSslUse = false;
        private string mstrMailUser = string.Empty;
        private string mstrMailPassword = string.Empty;
        #region デストラクタ・インスタントメッソド
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SysInfo()
        {
            // Order matters: the logs are built first because GetInfoFromRegistry writes to
            // mErrLog on failure. The Log constructors receive this instance while LogDir and
            // LogSize still hold their initial values. A failed registry load returns false, which
            // is ignored here, so the object can still be used with partly loaded settings.
            try
            {
                // ログ処理
                this.mTrcLog = new Log("Tran_log", this);
                this.mErrLog = new Log("Err_log", this);
                // レジストリから情報を取得する
                this.GetInfoFromRegistry();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// デストラクタ
        /// </summary>
        public void Dispose()
        {
            // Only references are released: the logs are set to null without any call on them, and
            // the directory list is emptied before it is dropped. After this, TrcLog, ErrLog and
            // TabooDir return null.
            try
            {
                if (this.mTrcLog != null)
                {
                    this.mTrcLog = null;
                }
                if (this.mErrLog != null)
                {
                    this.mErrLog = null;
                }
                if (this.mlstTabooDir != null)
                {
                    // Clearing first means a list reference obtained earlier through TabooDir is
                    // emptied as well, not just detached from this object.
                    this.mlstTabooDir.Clear();
                    this.mlstTabooDir = null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region パブリックメソッド
        /// <summary>
        /// レジストリからシステム情報を取得する処理
        /// </summary>
        /// <returns>取得成功時はTRUEを　取得失敗時はFALSEを返す</returns>
        public bool GetInfoFromRegistry()
        {
            // Every setting is loaded in a fixed order inside one try block, so the first failure
            // stops the rest. Fields read before it hold new values, those after it keep their
            // previous ones, and the method logs to mErrLog and returns false. For example, a
            // LogSize_Ver2 stored as a string fails the Int32 cast, leaving Min, Password and
            // everything after unread. Calling it again rereads all entries and rebuilds the
            // directory list.
            string reg_key;
            string reg_value;
            // buff and get_value are reused for each encoded entry; get_value is passed by ref so
            // GetRecodeByte can fill it.
            byte[] buff = null;
            string get_value = null;
            try
            {
                // These two paths are computed before any registry read, so they are set even when
                // a later read fails.
                this.mstrNetShort = Environment.GetFolderPath(Environment.SpecialFolder.NetworkShortcuts);
                this.mstrTempDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + "Temp";
                // 情報処理システム関連情報を取得
                reg_key = @"SOFTWARE\ZalsarixSoft\Env";
                reg_value = "LogDir_Ver2";
                // Each EntryGet call passes a fallback as its last argument, and the result is
                // cast to the expected type. A stored value of another type throws
                // InvalidCastException, which ends the load through the catch.
                this.mstrLogDir = (string)RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE, reg_key, reg_value, "");
                if (string.IsNullOrEmpty(this.mstrLogDir))
                {
                    this.mstrLogDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + "Log";
                }
                reg_value = "LogSize_Ver2";
                // Cast to Int32 and widened into the long field; with the entry absent the size is
                // 1048576.
                this.mlngLogSize = (Int32)RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE, reg_key, reg_value, 1048576);
                reg_value = "Min";
                // Min, the three Password entries and TimeKey_Ver2 follow one pattern: a missing
                // entry or a failed GetRecodeByte yields the fallback, and a successful decode
                // supplies the text in get_value.
                buff = (byte[])RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE, reg_key, reg_value, null);
                if (buff != null)
                {
                    if (DataCode.GetRecodeByte(buff, "INOSKEY", ref get_value))
                    {
                        // int.Parse throws FormatException on non-numeric decoded text, which ends
                        // the whole load as a failure instead of falling back to 1.
                        this.mintKeyMin = int.Parse(get_value);
                    }
                    else
                    {
                        this.mintKeyMin = 1;
                    }
                }
                else
                {
                    this.mintKeyMin = 1;
                }
                reg_value = "Password";
                buff = (byte[])RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE, reg_key, reg_value, null);
                if (buff != null)
                {
                    if (DataCode.GetRecodeByte(buff, "INOSKEY", ref get_value))
                    {
                        this.mstrEnvPass = get_value;
                        // Login protection is switched on by a successful decode alone, not by the
                        // password text, so a decoded empty string still sets the flag true.
                        this.mblnEnvLoginUse = true;
                    }
                    else
                    {
                        this.mstrEnvPass = "";
                        this.mblnEnvLoginUse = false;
                    }
                }
                else
                {
                    this.mstrEnvPass = "";
                    this.mblnEnvLoginUse = false;
                }
                reg_value = "ErrOut";
                // Only the exact value 1 maps to true; 0, 2 or any other integer gives false.
                // ErrOut defaults to 1, so it is on when the entry is absent.
                this.mblnErrOut = ((Int32)RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE, reg_key, reg_value, 1) == 1 ? true : false);
                reg_value = "OutPutPrint";
                this.mstrPrinter = (string)RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE, reg_key, reg_value, "");
                if (string.IsNullOrEmpty(this.mstrPrinter))
                {
                    // With no printer configured, the name is taken from a new PrintDocument,
                    // whose PrinterSettings refer to the system default printer; the document is
                    // disposed right after.
                    using (PrintDocument pd = new PrintDocument())
                    {
                        this.mstrPrinter = pd.PrinterSettings.PrinterName;
                    }
                }
                reg_value = "ErrOutPrint";
                this.mblnEveryTime = ((Int32)RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE, reg_key, reg_value, 1) == 1 ? true : false);
                reg_value = "PrintTime";
                // Taken as a raw integer with no range check; 0 when the entry is absent.
                this.mintPrintTime = (Int32)RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE, reg_key, reg_value, 0);
                reg_value = "ErrListCsv";
                this.mstrErrListFile = (string)RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE, reg_key, reg_value, "");
                // 未設定の場合は実行アセンブリと同じフォルダの ErrList.csv とする
                if (string.IsNullOrEmpty(this.mstrErrListFile))
                {
                    this.mstrErrListFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + "ErrList.csv";
                }
                reg_value = "DspKeyUse";
                // DspKeyUse, BatKeyUse and SendMail default to 0, so each is off unless stored as
                // exactly 1.
                this.mblnDspKeyUse = ((Int32)RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE, reg_key, reg_value, 0) == 1 ? true : false);
                reg_value = "BatKeyUse";
                this.mblnBatKeyUse = ((Int32)RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE, reg_key, reg_value, 0) == 1 ? true : false);
                reg_value = "SendMail";
                this.mblnSendMail = ((Int32)RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE, reg_key, reg_value, 0) == 1 ? true : false);
                // 情報処理デフォルト情報を取得
                reg_key = @"SOFTWARE\ZalsarixSoft\Default";
                // DeleteFile1 and DeleteFile2 feed the Code and Decode delete flags; PriHandPut
                // and PriHandPut2 pair up the same way below.
                reg_value = "DeleteFile1";
                this.mblnDeleteFileCode = ((Int32)RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE, reg_key, reg_value, 0) == 1 ? true : false);
                reg_value = "DeleteFile2";
                this.mblnDeleteFileDecode = ((Int32)RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE, reg_key, reg_value, 0) == 1 ? true : false);
                reg_value = "PriHandPut";
                this.mblnPriHandPutCode = ((Int32)RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE, reg_key, reg_value, 1) == 1 ? true : false);
                reg_value = "PriHandPut2";
                this.mblnPriHandPutDecode = ((Int32)RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE, reg_key, reg_value, 1) == 1 ? true : false);
                reg_value = "CodeComp";
                this.mblnCodeComp = ((Int32)RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE, reg_key, reg_value, 0) == 1 ? true : false);
                reg_value = "HighCompression";
                this.mblnHighComp = ((Int32)RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE, reg_key, reg_value, 0) == 1 ? true : false);
                reg_value = "BatchDefaultDir";
                // An empty value is kept as is; unlike LogDir and ErrListFile, there is no
                // fallback path.
                this.mstrBatchDefaultDir = (string)RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE, reg_key, reg_value, "");
                reg_value = "UpdateFile";
                this.mblnUpdateFile = ((Int32)RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE, reg_key, reg_value, 0) == 1 ? true : false);
                // シリアルNoの処理
                reg_key = @"SOFTWARE\ZalsarixSoft";
                reg_value = "SerialNo_Ver2";
                // Read as plain text; whether it is empty alone decides the trial flag below.
                this.mstrSerialNo = (string)RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE, reg_key, reg_value, "");
                // ライセンスキーの処理
                reg_value = "TimeKey_Ver2";
                buff = (byte[])RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE, reg_key, reg_value, null);
                if (buff != null)
                {
                    if (DataCode.GetRecodeByte(buff, "INOSKEY", ref get_value))
                    {
                        this.mstrTimeKey = get_value;
                    }
                    else
                    {
                        this.mstrTimeKey = "";
                    }
                }
                else
                {
                    this.mstrTimeKey = "";
                }
                // メール送信情報を取得する
                reg_key = @"SOFTWARE\ZalsarixSoft\Service";
                reg_value = "Domain";
                // Domain and Account under Service are plain strings with empty fallbacks; only
                // Password there is a decoded byte array.
                mstrPriDomain = (string)RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE, reg_key, reg_value, "");
                reg_value = "Account";
                mstrPriAccount = (string)RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE, reg_key, reg_value, "");
                // Service and Mail each have their own Password entry, separate from the one under
                // Env, and all three are decoded the same way.
                reg_value = "Password";
                buff = (byte[])RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE, reg_key, reg_value, null);
                if (buff != null)
                {
                    if (DataCode.GetRecodeByte(buff, "INOSKEY", ref get_value))
                    {
                        mstrPriPassword = get_value;
                    }
                    else
                    {
                        mstrPriPassword = "";
                    }
                }
                else
                {
                    mstrPriPassword = "";
                }
                reg_key = @"SOFTWARE\ZalsarixSoft\Mail";
                reg_value = "Server";
                mstrMailServer = (string)RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE, reg_key, reg_value, "");
                reg_value = "Port";
                // 25 is the port used when the Port entry is absent.
                mintMailPort = (Int32)RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE, reg_key, reg_value, 25);
                reg_value = "FromMail";
                mstrFromMail = (string)RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE, reg_key, reg_value, "");
                reg_value = "ToMail";
                mstrToMail = (string)RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE, reg_key, reg_value, "");
                reg_value = "AuthUse";
                mblnMailAuthUse = ((Int32)RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE, reg_key, reg_value, 0) == 1 ? true : false);
                reg_value = "AuthSsl";
                mblnMailAuthSslUse = ((Int32)RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE, reg_key, reg_value, 0) == 1 ? true : false);
                reg_value = "User";
                mstrMailUser = (string)RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE, reg_key, reg_value, "");
                reg_value = "Password";
                buff = (byte[])RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE, reg_key, reg_value, null);
                if (buff != null)
                {
                    if (DataCode.GetRecodeByte(buff, "INOSKEY", ref get_value))
                    {
                        mstrMailPassword = get_value;
                    }
                    else
                    {
                        mstrMailPassword = "";
                    }
                }
                else
                {
                    mstrMailPassword = "";
                }
                // 禁止ディレクトリ（削除・倍化していけないディレクトリ）設定
                mlstTabooDir = new List<string>();
                // For an executable in C:\App with no LogDir_Ver2 entry, the list becomes c:\app
                // and c:\app\log.
                mlstTabooDir.Add(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location).ToLower());
                mlstTabooDir.Add(this.mstrLogDir.ToLower());

                // Trial mode depends only on whether a serial number was read; the time key plays
                // no part in the decision.
                if (string.IsNullOrEmpty(mstrSerialNo))
                {
                    mblnTrial = true;
                }
                else
                {
                    // A serial number plus a stored time key triggers a registry write:
                    // TimeKey_Ver2 is deleted so the next load finds nothing. If the deletion
                    // throws, the catch returns false before mblnTrial is assigned, so it keeps
                    // its prior value.
                    if (!string.IsNullOrEmpty(mstrTimeKey))
                    {
                        // タイムキーを消してレジストリを編集する
                        RegAcc.EntryDelete(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft", "TimeKey_Ver2");
                        mstrTimeKey = "";
                    }
                    mblnTrial = false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // The failure is logged with the exception message and MsgCode.SystemOtherErr; the
                // caller sees only false, never the exception.
                ErrorInfo err_info = new ErrorInfo("レジストリ情報取得", ex.Message, "", "", (int)MsgCode.SystemOtherErr);
                this.mErrLog.WriteLog(err_info);
                return false;
            }
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// ログ保存ディレクトリのプロパティ
        /// </summary>
        public string LogDir
        {
            get { return mstrLogDir; }
            set { mstrLogDir = value; }
        }
        /// <summary>
        /// ログサイズ（上限）のプロパティ
        /// </summary>
        public long LogSize
        {
            // The setter changes only this object; none of the setters in this class writes to the
            // registry.
            get { return mlngLogSize; }
            set { mlngLogSize = value; }
        }
        /// <summary>
        /// キー生成分のプロパティ
        /// </summary>
        public int KeyMin
        {
            // Holds 1 unless a decodable Min entry supplies another number.
            get { return mintKeyMin; }
            set { mintKeyMin = value; }
        }
        /// <summary>
        /// 変更時のパスワード有効フラグ
        /// </summary>
        public bool EnvLoginUse
        {
            // Loaded together with EnvPassword, but the two setters are independent, so setting
            // one does not change the other.
            get { return mblnEnvLoginUse; }
            set { mblnEnvLoginUse = value; }
        }
        /// <summary>
        /// 変更時のパスワード保有変数
        /// </summary>
        public string EnvPassword
        {
            get { return mstrEnvPass; }
            set { mstrEnvPass = value; }
        }
        /// <summary>
        /// エラー出力有効フラグ
        /// </summary>
        public bool ErrOut
        {
            get { return mblnErrOut; }
            set { mblnErrOut = value; }
        }
        /// <summary>
        /// プリンタ名保有プロパティ
        /// </summary>
        public string OutputPrinter
        {
            // Holds the configured printer or, if none is set, the default printer name captured
            // at load time.
            get { return mstrPrinter; }
            set { mstrPrinter = value; }
        }
        /// <summary>
        /// エラー出力毎に印刷？フラグ
        /// </summary>
        public bool ErrOutEveryTime
        {
            // True both before a load and after a load that finds no ErrOutPrint entry.
            get { return mblnEveryTime; }
            set { mblnEveryTime = value; }
        }
        /// <summary>
        /// 印刷タイミング
        /// </summary>
        public int PrintTime
        {
            get { return mintPrintTime; }
            set { mintPrintTime = value; }
        }
        /// <summary>
        /// エラー出力名保有プロパティ
        /// </summary>
        public string ErrListFile
        {
            get { return mstrErrListFile; }
            set { mstrErrListFile = value; }
        }
        /// <summary>
        /// タイムキー保有プロパティ
        /// </summary>
        public string TimeKey
        {
            // Empty after any load that reaches the serial check with a serial number present.
            get { return mstrTimeKey; }
            set { mstrTimeKey = value; }
        }
        /// <summary>
        /// 表示ファイルにキー変更を有効にするフラグ
        /// </summary>
        public bool DspKeyUse
        {
            get { return mblnDspKeyUse; }
            set { mblnDspKeyUse = value; }
        }
        /// <summary>
        /// バッチファイルにキー変更を有効にするフラグ
        /// </summary>
        public bool BatKeyUse
        {
            get { return mblnBatKeyUse; }
            set { mblnBatKeyUse = value; }
        }
        /// <summary>
        /// 強制終了した場合、メール送信するか否かのフラグ
        /// </summary>
        public bool SendMail
        {
            get { return mblnSendMail; }
            set { mblnSendMail = value; }
        }
        /// <summary>
        /// 暗号化で削除するかなフラグ
        /// </summary>
        public bool DeleteFileCode
        {
            get { return mblnDeleteFileCode; }
            set { mblnDeleteFileCode = value; }
        }
        /// <summary>
        /// 復号化で暗号化ファイルを削除するか否かのフラグ
        /// </summary>
        public bool DeleteFileDecode
        {
            get { return mblnDeleteFileDecode; }
            set { mblnDeleteFileDecode = value; }
        }
        /// <summary>
        /// 暗号化で手渡しファイルを作成するかどうかのフラグ
        /// </summary>
        public bool PriHandPutCode
        {
            get { return mblnPriHandPutCode; }
            set { mblnPriHandPutCode = value; }
        }
        /// <summary>
        /// 復号化で手渡しファイルを作成するかどうかのフラグ
        /// </summary>
        public bool PriHandPutDecode
        {
            get { return mblnPriHandPutDecode; }
            set { mblnPriHandPutDecode = value; }
        }
        /// <summary>
        /// 個別圧縮をするか否かのフラグ
        /// </summary>
        public bool CodeComp
        {
            get { return mblnCodeComp; }
            set { mblnCodeComp = value; }
        }
        /// <summary>
        /// 圧縮する場合に高圧縮をするか否かのフラグ
        /// </summary>
        public bool HighComp
        {
            get { return mblnHighComp; }
            set { mblnHighComp = value; }
        }
        /// <summary>
        /// バッチファイルのデフォルト置き場のプロパティ
        /// </summary>
        public string BatchDefaultDir
        {
            get { return mstrBatchDefaultDir; }
            set { mstrBatchDefaultDir = value; }
        }
        /// <summary>
        /// Updateファイルの有無フラグ
        /// </summary>
        public bool UpdateFile
        {
            get { return mblnUpdateFile; }
            set { mblnUpdateFile = value; }
        }
        /// <summary>
        /// シリアルキーのプロパティ
        /// </summary>
        public string SerialNo
        {
            get { return this.mstrSerialNo; }
            set { this.mstrSerialNo = value; }
        }
        /// <summary>
        /// PrimaryDomain保有プロパティ
        /// </summary>
        public string PriDomain
        {
            get { return mstrPriDomain; }
            set { mstrPriDomain = value; }
        }
        /// <summary>
        /// PrimaryAccount保有プロパティ
        /// </summary>
        public string PriAccount
        {
            get { return mstrPriAccount; }
            set { mstrPriAccount = value; }
        }
        /// <summary>
        /// PrimaryPassword保有プロパティ
        /// </summary>
        public string PriPassword
        {
            get { return mstrPriPassword; }
            set { mstrPriPassword = value; }
        }
        /// <summary>
        /// メールサーバー保有プロパティ
        /// </summary>
        public string MailServer
        {
            get { return mstrMailServer; }
            set { mstrMailServer = value; }
        }
        /// <summary>
        /// メールポート保有プロパティ
        /// </summary>
        public int MailPort
        {
            get { return mintMailPort; }
            set { mintMailPort = value; }
        }
        /// <summary>
        /// 送信者メール保有プロパティ
        /// </summary>
        public string FromMail
        {
            get { return mstrFromMail; }
            set { mstrFromMail = value; }
        }
        /// <summary>
        /// 送信先メール保有プロパティ
        /// </summary>
        public string ToMail
        {
            get { return mstrToMail; }
            set { mstrToMail = value; }
        }
        /// <summary>
        /// SMTP認証有効フラグ
        /// </summary>
        public bool MailAuthUse
        {
            get { return mblnMailAuthUse; }
            set { mblnMailAuthUse = value; }
        }
        /// <summary>
        /// SSL認証有効フラグ
        /// </summary>
        public bool MailAuthSslUse
        {
            get { return mblnMailAuthSslUse; }
            set { mblnMailAuthSslUse = value; }
        }
        /// <summary>
        /// SMTPユーザー名保有プロパティ
        /// </summary>
        public string MailUser
        {
            get { return mstrMailUser; }
            set { mstrMailUser = value; }
        }
        /// <summary>
        /// SMTPパスワード保有プロパティ
        /// </summary>
        public string MailPassword
        {
            get { return mstrMailPassword; }
            set { mstrMailPassword = value; }
        }
        /// <summary>
        /// ネットワークドライブアドレス取得プロパティ
        /// </summary>
        public string NetShortcuts
        {
            // Read-only: only each GetInfoFromRegistry call sets it.
            get { return mstrNetShort; }
        }
        /// <summary>
        /// テンポラリディレクトリ取得プロパティ
        /// </summary>
        public string TempDir
        {
            get { return mstrTempDir; }
        }
        /// <summary>
        /// トランザクションログ取得プロパティ
        /// </summary>
        public Log TrcLog
        {
            // TrcLog and ErrLog both return null once Dispose has run.
            get { return mTrcLog; }
        }
        /// <summary>
        /// エラーログ取得プロパティ
        /// </summary>
        public Log ErrLog
        {
            get { return mErrLog; }
        }
        /// <summary>
        /// 禁止ディレクトリ取得プロパティ
        /// </summary>
        public List<string> TabooDir
        {
            // Returns the list itself, not a copy, so a caller's changes affect later reads, and
            // Dispose empties it.
            get { return mlstTabooDir; }
        }
        /// <summary>
        /// 体験版か否かのフラグ取得プロパティ
        /// </summary>
        public bool Trial
        {
            // There is no setter: only GetInfoFromRegistry changes it, and it stays false until a
            // load reaches the serial number check.
            get { return mblnTrial; }
        }
        #endregion
    }
}

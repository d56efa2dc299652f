using System.ServiceProcess;

namespace ZALSARIX.SecureSeven.PrintConService
{
    /// <summary>
    /// セキュアセブン エラー票 印刷サービス
    /// </summary>
    public static class PrintCon
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        static void Main()
        {

            // The process hosts a single service, PrintConService.
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
            { 
			        new PrintConService() 
            };

            // Blocks and runs the service until the service control manager stops it.
            ServiceBase.Run(ServicesToRun);
        }
    }
}

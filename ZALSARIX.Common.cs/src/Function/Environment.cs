/*
 * Returns, as text, the first address that DNS resolves for the local host name.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Net.NetworkInformation;

namespace ZALSARIX.Common.cs.Function
{
    /// <summary>
    /// システム環境に関する機能。
    /// </summary>
    /// <remarks>
    /// 更新履歴 : 2018/06/07 新規作成。
    /// </remarks>
    public class Environment
    {
        /// <summary>
        /// IPアドレスを取得する。
        /// </summary>
        /// <returns>IPアドレス</returns>
        public static string GetIPAddress()
        {
            try
            {
                IPAddress[] ipAddress = Dns.GetHostAddresses(Dns.GetHostName());
                // The resolver decides the order and whether the first address is IPv4 or IPv6. An
                // empty result throws IndexOutOfRangeException.
                return ipAddress[0].ToString();
            }
            catch
            {
                throw;
            }
        }

    }
}

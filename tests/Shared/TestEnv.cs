/*
 * Gives every test isolated state: the static constructor points the Mono registry at a fresh
 * temporary folder on first use of a TestEnv method. ClearRegistry empties the test key, NewDir
 * makes unique folders and WaitFor polls. Parallel runs are off because tests share the registry
 * and this environment variable.
 */
using System;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Secure7.Tests
{
    /// <summary>
    /// テスト共通：空のレジストリ（MONO_REGISTRY_PATH）と作業フォルダを用意する
    /// </summary>
    internal static class TestEnv
    {
        internal const string RootKey = @"SOFTWARE\ZalsarixSoft";

        static TestEnv()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", NewDir("registry"));
        }

        /// <summary>登録内容を空にする</summary>
        internal static void ClearRegistry()
        {
            // Passing false means a missing key raises no error.
            Registry.LocalMachine.DeleteSubKeyTree(RootKey, false);
        }

        /// <summary>新しい作業フォルダ</summary>
        internal static string NewDir(string name)
        {
            // The "N" format gives 32 hex digits without dashes, so repeated names never collide.
            string dir = Path.Combine(Path.GetTempPath(), "s7test", name + "_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>条件が満たされるまで待つ</summary>
        internal static bool WaitFor(Func<bool> cond, int seconds)
        {
            // Checks run 100 ms apart, for example 300 tries for 30 seconds, plus one last check
            // after the loop.
            for (int i = 0; i < seconds * 10; i++)
            {
                if (cond()) { return true; }
                Thread.Sleep(100);
            }
            return cond();
        }
    }
}

/*
 * Reads descriptive metadata from the assembly that contains this class and returns it as a
 * string. GetAssemblyInfo uses the EAssembly value to pick one assembly-level attribute, or the
 * version from the assembly name. Every lookup failure becomes an empty string instead of an
 * exception.
 */
using System;
using System.Reflection;

namespace ZALSARIX.SecureSeven.Secure7
{
    /// <summary>
    /// アセンブリ情報を取得するクラス
    /// </summary>
    public static class AssemblyUtils
    {
        /// <summary>アセンブリの種類を表す列挙型</summary>
        public enum EAssembly : int
        {
            /// <summary>
            /// The explicit numbers let a caller pass a cast integer. Any value outside 0 to 6
            /// reaches the default branch, and the method returns the initial empty string.
            /// </summary>
            Title       = 0, // タイトル
            Description = 1, // 説明文
            Company     = 2, // 会社名
            Product     = 3, // プロダクト
            Copyright   = 4, // コピーライト
            Trademark   = 5, // トレードマーク
            Version     = 6  // バージョン
        }
        /// <summary>
        /// アセンブリの情報を文字列で取得する
        /// </summary>
        /// <param name="assembly">取得するアセンブリの種類</param>
        public static string GetAssemblyInfo(EAssembly assembly)
        {
            Attribute v_attribute = null;
            Assembly v_assembly   = null;
            string   retValue     = string.Empty;

            try
            {
                switch(assembly)
                {
                    case EAssembly.Title:       // タイトルを取得する
                        // GetExecutingAssembly returns the assembly holding this code, not the
                        // caller's. If the attribute is absent, GetCustomAttribute returns null
                        // and the property read throws. The catch then returns an empty string.
                        // The other attribute cases behave the same way.
                        v_attribute = Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(),
                                                                   typeof(AssemblyTitleAttribute));
                        retValue    = ((AssemblyTitleAttribute)v_attribute).Title;
                        break;
                    case EAssembly.Description: // 説明文を取得する
                        v_attribute = Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(),
                                                                   typeof(AssemblyDescriptionAttribute));
                        retValue    = ((AssemblyDescriptionAttribute)v_attribute).Description;
                        break;
                    case EAssembly.Company:     // 会社名を取得する
                        v_attribute = Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(),
                                                                   typeof(AssemblyCompanyAttribute));
                        retValue    = ((AssemblyCompanyAttribute)v_attribute).Company;
                        break;
                    case EAssembly.Product:     // プロダクトを取得する
                        v_attribute = Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(),
                                                                   typeof(AssemblyProductAttribute));
                        retValue    = ((AssemblyProductAttribute)v_attribute).Product;
                        break;
                    case EAssembly.Copyright:   // コピーライトを取得する
                        v_attribute = Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(),
                                                                   typeof(AssemblyCopyrightAttribute));
                        retValue    = ((AssemblyCopyrightAttribute)v_attribute).Copyright;
                        break;
                    case EAssembly.Trademark:   // トレードマークを取得する
                        v_attribute = Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(),
                                                                   typeof(AssemblyTrademarkAttribute));
                        retValue    = ((AssemblyTrademarkAttribute)v_attribute).Trademark;
                        break;
                    case EAssembly.Version:     // バージョンを取得する
                        v_assembly = Assembly.GetExecutingAssembly();
                        retValue   = v_assembly.GetName().Version.ToString();
                        break;
                    // An unmatched selector leaves retValue as string.Empty.
                    default:
                        break;
                }
                return retValue;
            }
            catch
            {
                // Any exception, such as the missing-attribute case above, gives the same empty
                // result as an unknown selector. Callers therefore cannot tell a missing value
                // from a failure.
                return "";
            }
            finally
            {
                if (v_attribute != null)
                {
                    v_attribute = null;
                }
                if (v_assembly != null)
                {
                    v_assembly = null;
                }
            }
        }
    }
}

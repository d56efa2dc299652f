namespace ZALSARIX.Common.cs.Interface
{
    /// <summary>
    /// プレゼン層インターフェイスのinterface。
    /// </summary>
    /// <remarks>
    /// 更新履歴 : 2018/05/22 新規作成。
    /// </remarks>
    public interface IPrsInterface
    {

        #region プロパティ

        /// <summary>
        /// 入力状態が編集モードか取得または設定。
        /// </summary>
        bool IsUpdate { get; set; }

        #endregion

    }
}

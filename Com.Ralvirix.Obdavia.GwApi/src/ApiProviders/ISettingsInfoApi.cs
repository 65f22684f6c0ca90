using Com.Ralvirix.Obdavia.GwApi.ApiProviders.SettingsInfo;
using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Enums;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders
{
    /// <summary>
    /// advancedInfo is false by default on every write. maxPaperCount sets an upper bound for
    /// creation and for listing.
    /// </summary>
    public interface ISettingsInfoApi
    {
        void TestUpdate();

        /// <summary>
        /// 用紙を取得する
        /// </summary>
        /// <param name="customPaperId">取得する用紙を識別するID</param>
        /// <returns>取得した用紙</returns>
        CustomPaperPayload GetCustomPaper(string customPaperId);

        /// <summary>
        /// トレイを指定して用紙を取得する
        /// </summary>
        /// <param name="tray">用紙を取得するトレイ</param>
        /// <returns>取得した用紙</returns>
        CustomPaperPayload GetCustomPaper(MediaTray tray);


        /// <summary>
        /// 用紙を取得する
        /// </summary>
        /// <param name="maxPaperCount">取得する用紙数の上限</param>
        /// <returns>取得した用紙</returns>
        IEnumerable<CustomPaperPayload> GetCustomPapers(int maxPaperCount);

        /// <summary>
        /// 用紙を作成する
        /// </summary>
        /// <param name="customPaper">用紙</param>
        /// <param name="maxPaperCount">同時に作成できる用紙数の上限値</param>
        void CreateCustomPaper(CustomPaperPayload customPaper, int maxPaperCount, bool advancedInfo = false);

        /// <summary>
        /// 用紙を更新する
        /// </summary>
        /// <param name="customPaper">用紙</param>
        void UpdateCustomPaper(CustomPaperPayload customPaper, bool advancedInfo = false);

        /// <summary>
        /// 用紙を削除する
        /// </summary>
        /// <param name="customPaperId">削除する"id"を指定してください</param>
        /// <param name="advancedInfo">デフォルト値はfalseです。</param>
        void DeleteCustomPaper(string customPaperId, bool advancedInfo = false);

        /// <summary>
        /// Assigns an existing custom paper id to a tray.
        /// </summary>
        void AssignCustomPaperToTray(string customPaperId, MediaTray tray, bool advancedInfo = false);

        /// <summary>
        /// Clears the paper assignment from the tray.
        /// </summary>
        void UnAssignCustomPaperToTray(MediaTray tray, bool advancedInfo = false);
    }
}

using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Media;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Machine
{
    /// <summary>
    /// 機器を制御するサービスのインターフェイス
    /// </summary>
    public interface IMachineService
    {
        /// <summary>
        /// 接続を確立する。
        /// </summary>
        ConnectionResult TryConnect();

        /// <summary>
        /// 機械に登録された紙種一覧を取得する。
        /// </summary>
        MachineMediaListResult GetMediaList();

        /// <summary>
        /// 機械情報を取得する。
        /// </summary>
        MachineInfoResult GetMachineInfo();

        /// <summary>
        /// 機械に紙種を登録する。
        /// </summary>
        /// <param name="mediaList">登録する紙種一覧</param>
        /// <param name="temporary">
        /// プリントして紙種の登録状態を解除する場合はtrue、永続的に登録する場合はfalse。
        /// </param>
        RegisterMediaResult RegisterMedia(IEnumerable<CustomMedia> mediaList, bool temporary = false);

        /// <summary>
        /// 紙種に更新する。
        /// </summary>
        /// <param name="mediaList">更新する紙種一覧</param>
        /// <param name="temporary">
        /// プリントして紙種の設定状態を解除する場合はtrue、永続的に登録する場合はfalse。
        /// </param>
        UpdateMediaResult UpdateMedia(IEnumerable<CustomMedia> mediaList, bool temporary = false);

        /// <summary>
        /// 機械に登録されている紙種を削除する。
        /// </summary>
        /// <param name="mediaList">削除する紙種一覧</param>
        DeleteMediaResult DeleteMedia(IEnumerable<CustomMedia> mediaList);

        /// <summary>
        /// 指定した紙種が機械に登録されているかを確認する。
        /// </summary>
        /// <param name="media">確認する紙種</param>
        MachineMediaExistedResult IsExistedMedia(CustomMedia media);

        /// <summary>
        /// 印刷を行う
        /// </summary>
        /// <param name="printSetting">印刷ジョブ情報</param>
        /// <param name="timeout">印刷処理に掛かるタイムアウト時間</param>
        PrintResult Print(PrintDataSetting printSetting, System.TimeSpan timeout);

        /// <summary>
        ///  自動微調整を実行できる状態か確認する。
        /// </summary>
        bool CanAdjustAutoImageRegistration();
        /// <summary>
        /// 自動微調整処理を開始する。
        /// </summary>
        /// <param name="setting">自動微調整処理に必要な情報</param>
        AdjustAutoImageRegistrationResult AdjustAutoImageRegistration(ImageRegistrationSetting setting);
        
        /// <summary>
        /// 試し印刷を開始する。
        /// </summary>
        /// <param name="setting">自動微調整処理に必要な情報</param>
        AdjustAutoImageRegistrationResult PrintTestImageRegistration(ImageRegistrationSetting setting);
        
        /// <summary>
        /// 用紙カウント結果の取得を行う。
        /// </summary>
        /// <param name="tray">自動微調整処理を行う給紙トレイ名</param>
        AdjustAutoImageGetPaperCountResult AdjustAutoImageRegistrationGetPaperCount(string tray);

        /// <summary>
        /// Its meaning is not described by the shown code; its result decides nothing inside this
        /// assembly.
        /// </summary>
        bool IsImagePositionAdjustmentSpecificationChange();
    }
}

/*
 * Contract for reading and writing the advanced setting items of a custom paper, chosen by custom
 * paper id or by tray. AdvancedInfoApi implements it. It merges every nextLink page into one list,
 * sends advancedInfoMax as the end of the requested range, and writes changes with a single Put of
 * the request payload.
 */
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.AdvancedInfo;
using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Enums;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders
{
    public interface IAdvancedInfoApi
    {
        /// <summary>
        /// カスタム用紙IDを指定して、高度情報の設定を取得する。
        /// </summary>
        /// <param name="customPaperId">カスタム用紙ID</param>
        /// <param name="advancedInfoMax">レスポンスの情報数。GetMachine情報より取得したMaxAdvancedInformationで返却した数</param>
        /// <returns></returns>
        IEnumerable<GetAdvancedItemsPayload> GetAdvancedInfo(string customPaperId, int advancedInfoMax);

        /// <summary>
        /// トレイを指定して、高度情報の設定を取得
        /// </summary>
        /// <param name="tray">高度情報の設定を取得するトレイ</param>
        /// <param name="advancedInfoMax">レスポンスの情報数。GetMachine情報より取得したMaxAdvancedInformationで返却した数</param>
        /// <returns></returns>
        IEnumerable<GetAdvancedItemsPayload> GetAdvancedInfo(MediaTray tray, int advancedInfoMax);

        /// <summary>
        /// カスタム用紙IDを指定して、高度情報の設定を変更する。
        /// </summary>
        /// <param name="customPaper">カスタム用紙</param>
        void ModifyAdvancedInfo(AdvancedInfoRequestPayload<ModifyAdvancedItemsPayload> customPaper);
    }
}

/*
 * Reads and writes the advanced setting items for custom paper over one REST path. Both public
 * GetAdvancedInfo overloads build a query that fixes storage to the Mfp member's EnumMember value
 * and names either a custom paper id or a tray. The query asks for items 1 through
 * advancedInfoMax. The private overload sends it through the inherited Get and follows nextLink
 * pages until the list is complete. ModifyAdvancedInfo sends a request payload back to the same
 * path with Put.
 */
using System;
using System.Collections.Generic;
using Com.Ralvirix.Obdavia.GwApi.Commons;
using Com.Ralvirix.Obdavia.GwApi.Utils;
using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Enums;
using System.Runtime.Serialization;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.AdvancedInfo
{
    public class AdvancedInfoApi : ApiProviderBase, IAdvancedInfoApi
    {
        /// <summary>
        /// api相対パス
        /// </summary>
        static readonly string RequestUri = "/rws/property/paper/advancedInfo";

        public AdvancedInfoApi(ConnectionInfo connectionInfo) : base(connectionInfo)
        {
        }

        /// <summary>
        /// カスタム用紙IDを指定して、高度情報の設定を取得する。
        /// </summary>
        /// <param name="customPaperId">取得する用紙を識別するカスタム用紙ID</param>
        /// <param name="advancedInfoMax">レスポンスの情報数。GetMachine情報より取得したMaxAdvancedInformationで返却した数</param>
        /// <returns></returns>
        public IEnumerable<GetAdvancedItemsPayload> GetAdvancedInfo(string customPaperId, int advancedInfoMax)
        {
            // Null and an empty string are both rejected here, before any request is made.
            if (string.IsNullOrEmpty(customPaperId))
            {
                throw new ArgumentNullException("CustomPaperId is Null.");
            }

            var queryParams = new QueryParameterCollection();
            queryParams.Add("storage", AttributeReader.GetAttributeOfType<EnumMemberAttribute>(Storage.Mfp).Value);
            queryParams.Add("customPaperId", customPaperId);
            // The range starts at 1 and ends at advancedInfoMax, sent as its decimal text; for
            // example 20 gives offset=1 and end_point=20. The value is sent as given, with no
            // range check here.
            queryParams.Add("offset", "1");
            queryParams.Add("end_point", advancedInfoMax.ToString());
            return GetAdvancedInfo(queryParams);
        }

        /// <summary>
        /// トレイを指定して、高度情報の設定を取得
        /// </summary>
        /// <param name="tray">高度情報の設定を取得するトレイ</param>
        /// <param name="advancedInfoMax">レスポンスの情報数。GetMachine情報より取得したMaxAdvancedInformationで返却した数</param>
        /// <returns></returns>
        public IEnumerable<GetAdvancedItemsPayload> GetAdvancedInfo(MediaTray tray, int advancedInfoMax)
        {
            var queryParams = new QueryParameterCollection();
            queryParams.Add("storage", AttributeReader.GetAttributeOfType<EnumMemberAttribute>(Storage.Mfp).Value);
            queryParams.Add("tray", AttributeReader.GetAttributeOfType<EnumMemberAttribute>(tray).Value);
            queryParams.Add("offset", "1");
            queryParams.Add("end_point", advancedInfoMax.ToString());
            return GetAdvancedInfo(queryParams);
        }

        /// <summary>
        /// 高度情報の設定を取得
        /// </summary>
        /// <param name="queryParams">カスタム用紙IDかトレイを格納したパラメータ</param>
        /// <returns></returns>
        private IEnumerable<GetAdvancedItemsPayload> GetAdvancedInfo(QueryParameterCollection queryParams)
        {
            AdvancedInfoResponsePayload<GetAdvancedItemsPayload> customPaperResult = this.Get<AdvancedInfoResponsePayload<GetAdvancedItemsPayload>>(RequestUri, queryParams);
            // A first page without advancedItems yields an empty list, and any nextLink on that
            // page is not followed.
            if (customPaperResult.AdvancedItems == null)
            {
                return new List<GetAdvancedItemsPayload>();
            }

            var advancedInfos = new List<GetAdvancedItemsPayload>(customPaperResult.AdvancedItems);

            // Later pages are requested by their nextLink alone, with no query parameters, and
            // their items are appended in page order; for example pages of 3 and 2 items give 5.
            // The loop ends when a page has no nextLink or has null items.
            while (!string.IsNullOrEmpty(customPaperResult.NextLink))
            {
                customPaperResult = this.Get<AdvancedInfoResponsePayload<GetAdvancedItemsPayload>>(customPaperResult.NextLink, null);
                if (customPaperResult.AdvancedItems == null)
                {
                    break;
                }

                advancedInfos.AddRange(customPaperResult.AdvancedItems);
            }
            return advancedInfos;
        }

        /// <summary>
        /// カスタム用紙IDを指定して、高度情報の設定を変更する。
        /// </summary>
        /// <param name="customPaper">カスタム用紙</param>
        public void ModifyAdvancedInfo(AdvancedInfoRequestPayload<ModifyAdvancedItemsPayload> customPaper)
        {
            Put(string.Format("{0}", RequestUri), customPaper);
        }
    }
}

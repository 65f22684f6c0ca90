/*
 * Contract with one parameterless call that returns the device's version details as a single
 * VersionListPayload.
 */
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.trays;
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.VersionList;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders
{
    public interface IVersionListApi
    {
        /// <summary>
        /// HWRやFW、SP番号情報を取得
        /// </summary>
        /// <returns></returns>
        VersionListPayload GetVersionList();
    }
}

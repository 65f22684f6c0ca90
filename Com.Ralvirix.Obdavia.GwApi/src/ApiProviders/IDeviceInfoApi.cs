/*
 * Contract for reading device facts: device info, installed options, output trays, toner types,
 * and version strings for the built-in controller and the software on it.
 */
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.DeviceInfo;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders
{
    public interface IDeviceInfoApi
    {
        DeviceInfoPayload GetDeviceInfo();

        OptionInfo GetOptionInfo();

        IEnumerable<OutputTray> GetOutputTrays();

        IList<TonerType> GetTonerTypes();

        /// <summary>
        /// 内蔵STコントローラ情報を返却
        /// </summary>
        /// <returns></returns>
        string GetControllerVersion();

        /// <summary>
        /// 内蔵STコントローラ上のSmartSDKソフトウェア情報を返却
        /// </summary>
        /// <returns>バージョン番号</returns>
        string GetSmartSdkVersion();
    }
}

/*
 * Declares the device-information operations a connector exposes. Each implementation is bound to
 * the WebServiceBase passed to its constructor and reaches it through Service.
 */
using Com.Ralvirix.Obdavia.Utility.Constants;
using log4net;

namespace Com.Ralvirix.Obdavia.Service.Net.Device
{
    public abstract class DeviceCapability
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(DeviceCapability));
        protected WebServiceBase Service { get; }

        public DeviceCapability(WebServiceBase service)
        {
            Service = service;
        }

        /// <summary>
        /// MMTデバイスの機種情報を取得する
        /// </summary>
        public abstract int getMachineInfo(ResponseReceiveCompleted readEndCallback);

        /// <summary>
        /// 通信時のキャンセル処理
        /// </summary>
        /// <param name="threadId">キャンセルしたいスレッドID</param>
        public abstract void Cancel(int threadId);

        /// <summary>
        /// Unlike getMachineInfo, which reports through a callback, this returns its ErrorCodeDef
        /// result directly to the caller.
        /// </summary>
        public abstract ErrorCodeDef DestinationConfirm(string serialNumber, string productionName);
    }
}

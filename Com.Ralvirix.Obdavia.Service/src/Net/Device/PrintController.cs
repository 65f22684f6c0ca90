/*
 * Declares the print operations a connector exposes, bound to the WebServiceBase given at
 * construction. PrintTest submits test print data and reports completion through a callback, and
 * Cancel stops a transfer by thread id.
 */
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Service.Net;
using Com.Ralvirix.Obdavia.Utility.Constants;
using log4net;

namespace Com.Ralvirix.Obdavia.Service.Net.Device
{
    public abstract class PrintController
    {
        protected WebServiceBase Service { get; }

        public PrintController(WebServiceBase service)
        {
            Service = service;
        }

        /// <summary>
        /// テスト印刷を実行する
        /// </summary>
        /// <returns>被印刷データのジョブIDを返す</returns>
        public abstract int PrintTest(PrintDataSetting printDataSetting, ResponseReceiveCompleted readEndCallBack);

        /// <summary>
        /// 通信時のキャンセル処理
        /// </summary>
        /// <param name="threadId">キャンセルしたいスレッドID</param>
        public abstract void Cancel(int threadId);
    }
}

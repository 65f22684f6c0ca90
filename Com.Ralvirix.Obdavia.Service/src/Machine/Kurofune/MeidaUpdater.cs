/*
 * Re-registers existing media on a Kurofune device and blocks the caller until the device answers.
 * The constructor binds OnUpdateMediasToKurofuneResultCompleted to the connection. UpdateMedia
 * sends the list with the media controller's set call and waits on an AutoResetEvent. The callback
 * fills the result and sets the event, and UpdateMedia then returns that result.
 */
using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Com.Ralvirix.Obdavia.Service.Machine.Kurofune
{
    /// <summary>
    /// PJ机器器->[Media重登]数据类
    /// </summary>
    internal class MeidaUpdater
    {
        private AutoResetEvent _waitThreadHandle;
        private UpdateMediaResult _result;
        private ConnectionSetting _connection;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="machine"></param>
        public MeidaUpdater(MachineSetting machine)
        {
            // Every response on this connection goes to this callback.
            _connection = new ConnectionSetting(machine, OnUpdateMediasToKurofuneResultCompleted);
        }

        /// <summary>
        /// Update Media
        /// </summary>
        internal UpdateMediaResult UpdateMedia(IEnumerable<CustomMedia> mediaList)
        {
            // The event is recreated per call before sending, so the callback wakes the current
            // call.
            _waitThreadHandle = new AutoResetEvent(false);

            int id = _connection.DeviceConnector.MediaController.set(mediaList.ToList(), _connection.ReceiveCompleted);
            // A negative id means the request was not started; the method throws instead of
            // blocking.
            if (id < 0) { throw new Exception("Udate Media Thread cannot be created"); }

            // No timeout: this blocks until the callback runs.
            _waitThreadHandle.WaitOne();
            return _result;
        }

        /// <summary>
        /// MediaModifyResponse
        /// </summary>
        /// <param name="responseParam"></param>
        private void OnUpdateMediasToKurofuneResultCompleted(Net.Response.ResponseBaseParams responseParam)
        {
            //Redefine MediaModifyResponse information
            var currentResponseParam = responseParam as MediaModifyResponseParams;

            // The result is built before Set so the woken thread returns the full response.
            _result = new UpdateMediaResult();
            _result.StatusCode = currentResponseParam.ErrorCode;
            // Tells the caller whether the paper size must be switched to a custom size, as
            // reported by the device.
            _result.NeedUpdatePaperSizeToCustom = currentResponseParam.NeedUpdateToCustomSize;
            _waitThreadHandle.Set();
        }
    }
}

/*
 * Registers media on a Kurofune device and blocks the caller until the device answers. The
 * constructor binds OnAddMediasToKurofuneResultCompleted to the connection. RegisterMedia sends
 * the list through the connection's media controller and waits on an AutoResetEvent. The callback
 * stores the device's result and sets the event, and RegisterMedia then returns that result.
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
    /// PJ机器器->[Media注册]数据类
    /// </summary>
    internal class MediaRegistrant
    {
        private AutoResetEvent _waitThreadHandle;
        private RegisterMediaResult _result;
        private ConnectionSetting _connection;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="machine"></param>
        public MediaRegistrant(MachineSetting machine)
        {
            // The callback is bound once here, so every response on this connection is handled by
            // OnAddMediasToKurofuneResultCompleted.
            _connection = new ConnectionSetting(machine, OnAddMediasToKurofuneResultCompleted);
        }

        /// <summary>
        /// Register Media
        /// </summary>
        internal RegisterMediaResult RegisterMedia(IEnumerable<CustomMedia> mediaList)
        {
            // The event is recreated on each call before the request is sent, so the callback
            // signals the event of the current call.
            _waitThreadHandle = new AutoResetEvent(false);

            int id = _connection.DeviceConnector.MediaController.add(mediaList.ToList(), _connection.ReceiveCompleted);
            // A negative id means the request was not started, so the method throws instead of
            // waiting.
            if (id < 0) { throw new Exception("RegisterMedia Thread cannot be created"); }

            // No timeout: the caller stays blocked until the callback runs.
            _waitThreadHandle.WaitOne();
            return _result;
        }

        /// <summary>
        /// MediaModifyResponse
        /// </summary>
        /// <param name="responseParam"></param>
        private void OnAddMediasToKurofuneResultCompleted(Net.Response.ResponseBaseParams responseParam)
        {
            //Redefine MediaModifyResponse information
            var currentResponseParam = responseParam as MediaModifyResponseParams;

            // The result is stored before Set so the waiting thread reads it once it wakes.
            _result = new RegisterMediaResult();
            _result.StatusCode = currentResponseParam.ErrorCode;
            _result.NeedUpdatePaperSizeToCustom = currentResponseParam.NeedUpdateToCustomSize;
            _waitThreadHandle.Set();
        }
    }
}

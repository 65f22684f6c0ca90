/*
 * Deletes media from a Kurofune device by their registered catalog names and blocks the caller
 * until the device answers. DeleteMedia logs each media's Id and UserRegisName and collects the
 * names. It sends them through the connection's media controller, then waits on an AutoResetEvent.
 * The callback bound in the constructor stores the status code and media GUID and sets that event.
 */
using log4net;
using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Response;
using Com.Ralvirix.Obdavia.Utility;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Com.Ralvirix.Obdavia.Service.Machine.Kurofune
{
    /// <summary>
    /// PJ机器器->[Media删除]数据类
    /// </summary>
    internal class MeidaDeleter
    {
        private static ILog log = LogManager.GetLogger(typeof(MeidaDeleter));
        private AutoResetEvent _waitThreadHandle;
        private DeleteMediaResult _result;
        private ConnectionSetting _connection;

        /// <summary>
        /// Machine setting
        /// </summary>
        private MachineSetting _machine;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="machine"></param>
        public MeidaDeleter(MachineSetting machine)
        {
            _connection = new ConnectionSetting(machine, OnRemoveMediasToKurofuneResultCompleted);
            _machine = machine;
        }

        /// <summary>
        /// DeleteMedia
        /// </summary>
        internal DeleteMediaResult DeleteMedia(IEnumerable<CustomMedia> mediaList)
        {
            // The device identifies media by PrintControl.UserRegisName; the Id is only logged.
            var mediaCatalogNames = new List<String>();
            foreach (var media in mediaList)
            {
                // Each item is cast to Media and MediaBase, so an item of another type throws
                // InvalidCastException before anything is sent.
                log.Info(string.Format("Request delete media with id = {0}, media catalog name = {1}"
                    , ((Media)media).Id, ((MediaBase)media).PrintControl.UserRegisName));
                mediaCatalogNames.Add(((MediaBase)media).PrintControl.UserRegisName);
            }
            // Created after the names are collected and before the request goes out, so the
            // callback signals this call's event.
            _waitThreadHandle = new AutoResetEvent(false);

            int id = _connection.DeviceConnector.MediaController.remove(mediaCatalogNames, _connection.ReceiveCompleted);
            // A negative id means no request was started, so the method throws rather than
            // waiting.
            if (id < 0) { throw new Exception("Delete Media Thread cannot be created"); }

            // Waits with no timeout until the callback sets the event.
            _waitThreadHandle.WaitOne();
            return _result;
        }

        /// <summary>
        /// DeleteMedia
        /// </summary>
        /// <param name="responseParam"></param>
        private void OnRemoveMediasToKurofuneResultCompleted(Net.Response.ResponseBaseParams responseParam)
        {
            //Redefine MediaModifyResponse information
            var currentResponseParam = responseParam as MediaModifyResponseParams;

            // The result is filled before Set so DeleteMedia returns the complete response.
            _result = new DeleteMediaResult();
            _result.StatusCode = currentResponseParam.ErrorCode;
            // The GUID is copied from the device's response, not from the requested media.
            _result.MediaGuid = currentResponseParam.MediaGuid;
            _waitThreadHandle.Set();
        }
    }
}

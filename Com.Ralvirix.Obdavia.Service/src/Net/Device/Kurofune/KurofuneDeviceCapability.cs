/*
 * Implements the device-capability operations for a Kurofune device on top of a KurofuneService.
 * DestinationConfirm runs one status query and checks that the device answering it is the expected
 * model and serial number, reporting the outcome as an ErrorCodeDef. getMachineInfo starts a
 * worker thread that fetches status, then calibration data, and delivers the merged result through
 * the caller's callback. The worker's managed thread id is returned as a handle, and Cancel
 * forwards such an id to the service. ConvertTrayNames rewrites a status response's input-tray
 * names into this program's tray names.
 */
using Com.Ralvirix.Obdavia.Model;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Kurofune.Constants;
using Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Response;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Constants;
using log4net;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune
{
    public class KurofuneDeviceCapability : DeviceCapability
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(KurofuneDeviceCapability));

        private readonly KurofuneService kfService = null;

        public KurofuneDeviceCapability(KurofuneService service)
            : base(service)
        {
            // Kept as the concrete KurofuneService so that its device-specific calls, such as
            // GetDeviceInfo, GetCalibrationInfo and Cancel, can be made without casting at each
            // use.
            this.kfService = (KurofuneService)this.Service;
        }

        public override void Cancel(int threadId)
        {
            // Besides the base cancel, this raises the service's cancel flag, which its polling
            // loops check before each attempt.
            this.kfService.Cancel(threadId);
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure decides the code: bad input, then any
        /// response error, then missing description data, then model name, then serial number.
        /// </summary>
        public override ErrorCodeDef DestinationConfirm(string serialNumber, string productionName)
        {
            if (string.IsNullOrEmpty(serialNumber) || string.IsNullOrEmpty(productionName))
            {
                log.Error("Incorrected input parameter");
                return ErrorCodeDef.UNKNOWN_ERROR;
            }

            // Each call uses a fresh GUID as the sender id, so no two queries share one.
            StatusSystemResponseParams res = this.kfService.GetDeviceInfo(Guid.NewGuid().ToString());
            // Any error in the response, whatever its message id, is reported as
            // ERROR_CONNECT_TIMEOUT; only the first message id is logged.
            if (res.Errors != null &&
                res.Errors.Count > 0)
            {
                log.Error("Connect to server failed: " + res.Errors[0].MessageId);
                return ErrorCodeDef.ERROR_CONNECT_TIMEOUT;
            }

            if (res.DeviceDescriptionInfo == null)
            {
                // データ取得エラー
                log.Error("Data error, cannot confirm destination");
                return ErrorCodeDef.UNKNOWN_ERROR;
            }

            // The model is compared before the serial number, so a different model with a
            // different serial reports ERROR_DIFFERENCE_MODEL, not ERROR_DESTINATION_CHANGED.
            if (!productionName.Equals(res.DeviceDescriptionInfo.ModelName))
            {
                // 異機種接続
                log.Error("Model name not match. Old: " + productionName + ", new: " + res.DeviceDescriptionInfo.ModelName);
                return ErrorCodeDef.ERROR_DIFFERENCE_MODEL;
            }

            // Example: expected model "A" with serial "1", device reports model "A" with serial
            // "2": the model check passes and this returns ERROR_DESTINATION_CHANGED.
            if (res.DeviceDescriptionInfo.SerialNumber != serialNumber)
            {
                // SN不一致、接続先変更あり
                log.Warn("Destination changed: old: " + serialNumber + ", new: " + res.DeviceDescriptionInfo.SerialNumber);
                return ErrorCodeDef.ERROR_DESTINATION_CHANGED;
            }

            return ErrorCodeDef.SUCCESSFUL;
        }

        /// <summary>
        /// Returns -1 if the callback is null or the thread cannot be started; otherwise it returns
        /// the worker's managed thread id, which the caller can later pass to Cancel.
        /// </summary>
        public override int getMachineInfo(ResponseReceiveCompleted readEndCallback)
        {
            if (readEndCallback == null)
            {
                log.Error("Input param incorrect");
                return -1;
            }

            try
            {
                // Only the callback is carried to the worker; the other two AsynParam arguments
                // are left null.
                AsynParam param = new AsynParam(null, null, readEndCallback);

                var thread = new Thread(OnGetMachineInfo);
                thread.Start(param);

                return thread.ManagedThreadId;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return -1;
            }
        }

        private void OnGetMachineInfo(object obj)
        {
            using (dev.LogMethod(log, "OnGetMachineInfo"))
            {
                AsynParam param = (AsynParam)obj;
                // The same sender id is used for both the status request and the calibration
                // request that follows it.
                string senderId = Guid.NewGuid().ToString();
                StatusSystemResponseParams res = this.kfService.GetDeviceInfo(senderId);

                if (res.Errors != null && res.Errors.Count > 0)
                {
                    // A cancel error ends the worker without invoking the callback, so after a
                    // cancel the caller receives no result at all; any other error is logged and
                    // passed to the callback.
                    if (res.Errors.Find(x => x.MessageId == ServerErrorConstants.ERROR_CONNECTION_CANCELED) == null)
                    {
                        // Log error message
                        List<string> messageIdList = new List<string>();
                        foreach (var item in res.Errors)
                        {
                            messageIdList.Add(item.MessageId);
                        }

                        // All failing message ids are joined with commas, e.g. two errors "E1" and
                        // "E2" are logged as "E1,E2".
                        log.Error("Get Machine Info failed. Message ID: " + string.Join(",", messageIdList.ToArray()));
                        param.Callback(res);

                        return;
                    }

                    log.Warn("User cancel");
                    return;
                }

                // Errors in the calibration response are not inspected; a null response leaves
                // Calibrations unchanged and the status result is still delivered.
                CalibrationResponseParams calibrationResponse = this.kfService.GetCalibrationInfo(senderId);
                if (calibrationResponse != null)
                {
                    res.Calibrations = calibrationResponse.CalibrationList;
                }

                param.Callback(res);
            }
        }

        /// <summary>
        /// Maps each name through InputTrayNames.GetNameFromJmfName and drops any whose mapping is
        /// null or empty, so the list can shrink: three names with one unmapped become two.
        /// </summary>
        private void ConvertTrayNames(StatusSystemResponseParams response)
        {
            if (response.InputTrays == null)
            {
                return;
            }

            List<string> trayNames = new List<string>();
            foreach (string name in response.InputTrays)
            {
                string obdaviaTrayName = InputTrayNames.GetNameFromJmfName(name);
                if (!string.IsNullOrEmpty(obdaviaTrayName))
                {
                    trayNames.Add(obdaviaTrayName);
                }
            }

            // The list is replaced, not edited in place; a null list is left null.
            response.InputTrays = trayNames;
        }
    }
}

using log4net;
using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Response;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Constants;
using System;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Com.Ralvirix.Obdavia.Service.Machine.Kurofune
{
    #region TestPrinter
    /// <summary>
    /// PJ机器器->テスト印刷
    /// </summary>
    internal class TestPrinter
    {
        /// <summary>
        /// Logger named after the declaring type, found through reflection.
        /// </summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private AutoResetEvent _waitThreadHandle;
        /// <summary>
        /// Nullable, so a result that was never set can be told apart. It is read only when the
        /// wait did not time out.
        /// </summary>
        private PrintResult? _result = null;
        private ConnectionSetting _connection;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="machine">Machine Infomation</param>
        public TestPrinter(MachineSetting machine)
        {
            // onPrintJobStatusChanged may run several times per job. Only a finishing status
            // releases the wait.
            _connection = new ConnectionSetting(machine, onPrintJobStatusChanged);
        }

        /// <summary>
        /// Print Test Image
        /// </summary>
        /// <returns>Print Status</returns>
        public PrintResult Print(PrintDataSetting printSetting, TimeSpan timeout)
        {
            _waitThreadHandle = new AutoResetEvent(false);

            //Send a test print request
            int id = _connection.DeviceConnector.PrintController.PrintTest(printSetting, _connection.ReceiveCompleted);
            // A negative id means the test print was not sent. The method reports Exception
            // instead of waiting out the full timeout.
            if (id < 0) { return PrintResult.OtherError; }

            //WaitHandle the zone
            bool timeoutFlg = !_waitThreadHandle.WaitOne(timeout);
            // On timeout the job is cancelled by its id, so it does not keep running after the
            // caller has given up.
            if (timeoutFlg) { _connection.DeviceConnector.PrintController.Cancel(id); }

            // _result is read only when the handle was signalled. The callback always assigns it
            // before Set, so Value holds a result.
            return timeoutFlg ? PrintResult.TimeOut : _result.Value;
        }

        /// <summary>
        /// Deal with changes in print status
        /// </summary>
        /// <param name="obj">obj</param>
        private void onPrintJobStatusChanged(Net.Response.ResponseBaseParams obj)
        {
            // Assumes a JobStatusResponseParams. Any other type gives null, and the next line
            // throws.
            var response = obj as JobStatusResponseParams;

            if (response.ErrorCode != ErrorCodeDef.SUCCESS)
            {
                // On failure this reads the first error, so it expects Errors to hold at least one
                // entry whenever ErrorCode is not SUCCESS.
                log.Error(response.Errors.ElementAt(0).Message);
            }
            else
            {
                
                log.Debug(string.Format("response.JobStatus:{0}, response.JobStatusDetail:{1}", response.JobStatus, response.JobStatusDetail));
            }

            // Intermediate statuses are only logged. The wait continues until a status counted as
            // finished arrives.
            if (isFinished(response.JobStatus))
            {
                // print is finished，messagge sent
                _result = getResult(response.JobStatus, response.ErrorCode);
                _waitThreadHandle.Set();
            }
        }

        /// <summary>
        /// ACTIVE and PRINTING_STOPPED also count as finished, so the wait ends as soon
        /// as the job reaches either of them.
        /// </summary>
        private bool isFinished(KurofuneJobStatus status)
        {
            switch (status)
            {
                case KurofuneJobStatus.FINISHED:
                case KurofuneJobStatus.PRINTING_STOPPED:
                case KurofuneJobStatus.ACTIVE:
                case KurofuneJobStatus.CANCELED:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Only SUCCESS together with FINISHED maps to Success. A successful code with ACTIVE,
        /// PRINTING_STOPPED or CANCELED maps to Exception.
        /// </summary>
        private PrintResult getResult(KurofuneJobStatus jobStatus, ErrorCodeDef errorCode)
        {
            // error handling：Machine do not warm(when the machine is used by another person)
            if (errorCode == ErrorCodeDef.SUCCESS)
            {
                if (jobStatus == KurofuneJobStatus.FINISHED)
                    return PrintResult.Success;
                else
                    return PrintResult.OtherError;
            }


            // Only these two error codes get their own result. Every other failure becomes
            // Exception.
            switch (errorCode)
            {
                case ErrorCodeDef.Err_Machine_PrinterStatus_WarmUP:
                    return PrintResult.InUsing;
                case ErrorCodeDef.Err_Device_PrinterError_ColorRegistration:
                    return PrintResult.SensorError;
            }

            return PrintResult.OtherError;
        }
    }

    #endregion TestPrinter
}

/*
 * Links a machine service to a Fiery front end through its API, behind the gateway service's
 * interface. The constructor keeps the machine's DFE connection settings, and each call opens a
 * new FieryConnection that the using block disposes of. TryConnect and printing first require a
 * supported API version (major number 4 or higher). TryConnect then requests the job list and
 * passes Fiery errors on as error codes. Printing hands the job to FieryPrinter, and IsPrinting
 * reads the printing flag of device 0.
 */
using Com.Ralvirix.Obdavia.Fiery;
using Com.Ralvirix.Obdavia.FieryApi;
using Com.Ralvirix.Obdavia.FieryApi.ApiProviders;
using Com.Ralvirix.Obdavia.FieryApi.ApiProviders.Devices;
using Com.Ralvirix.Obdavia.FieryApi.ApiProviders.Jobs;
using Com.Ralvirix.Obdavia.Gw;
using Com.Ralvirix.Obdavia.GwApi;
using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Utility;
using log4net;
using System;
using System.Reflection;
using Constants = Com.Ralvirix.Obdavia.Utility.Constants;

namespace Com.Ralvirix.Obdavia.Fiery
{
    public class FieryMachineService : GwMachineService, IMachineService
    {
        /// <summary>
        /// Set once in the constructor and never null afterwards. Each call below opens a new
        /// connection with these settings.
        /// </summary>
        private ConnectionSettings _fieryConnectionSettings;
        private MachineSetting _machine;

        // ログ
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public FieryMachineService(MachineSetting machine, IPaperService paperService, IEngineConfigurationManager engineManager, IProductionManager productionManager)
            : base(machine, paperService, engineManager, productionManager)
        {
            if (machine == null) throw new ArgumentNullException("machine");
            if (machine.DfeConnectionSettings == null) throw new ArgumentNullException("DfeConnectionSettings");
            _machine = machine;
            _fieryConnectionSettings = machine.DfeConnectionSettings; 
        }

        protected override bool IsPrinting()
        {
            try
            {
                using (FieryConnection conn = new FieryConnection(_fieryConnectionSettings))
                {
                    // Reads the device at index 0 and returns its printing flag.
                    Device device = conn.Session.DevicesApi.GetDevice(0).Data.Item;
                    return device.IsPrinting;
                }

            }
            catch (FieryApiException e)
            {
                log.Error("Failed to get Dvice", e);
                // Wraps the Fiery failure in the gateway exception type and keeps the raw
                // response, so callers of the base class see the same kind of error.
                throw new GwApiException("Failed to get device info from Fiery", e.RawResponse, e);
            }
        }

        public override ConnectionResult TryConnect()
        {
            try
            {
                using (FieryConnection conn = new FieryConnection(_fieryConnectionSettings))
                {
                    string version = conn.Version;
                    log.Info(string.Format("FieryAPI version=[{0}]", version));
                    // Checks the version before any other request, so an old server gives a
                    // version-mismatch code rather than a later API failure.
                    if (!isSupportedFieryApiVersion(version))
                    {
                        log.Warn(string.Format("Unsupported Fiery API version [{0}]", version));
                        return ConnectionResult.CreateErrorResult(Constants.ErrorCodeDef.DfeVersionMisMatch);
                    }
                    // Requests the job list to test that the server accepts the credentials. A
                    // rejection raises an exception that the catch below maps to an error code.
                    ApiResponse<GetJobsResponsePayload> ar = conn.Session.JobsApi.GetJobs();
                }
            }
            catch (FieryApiException ex)
            {
                log.Warn(ex);
                // Unauthorized is checked before Forbidden. Any other FieryApiException counts as
                // a general connection failure. Exceptions of other types are not caught here.
                if (ex is UnauthorizedException)
                {
                    return ConnectionResult.CreateErrorResult(Constants.ErrorCodeDef.DfeUnauthorized);
                }
                else if (ex is ForbiddenException)
                {
                    return ConnectionResult.CreateErrorResult(Constants.ErrorCodeDef.DfeForbidden);
                }
                else
                {
                    return ConnectionResult.CreateErrorResult(Constants.ErrorCodeDef.ConnectionFailure);
                }
            }
            // Reached only when the version is supported and the job request succeeded. The base
            // check then gives the final result.
            return base.TryConnect();
        }
        public override PrintResult Print(PrintDataSetting printSetting, TimeSpan timeout)
        {
            return printViaFieryApi(printSetting);
        }

        private PrintResult printViaFieryApi(PrintDataSetting printSetting)
        {
            try
            {
                using (FieryConnection conn = new FieryConnection(_fieryConnectionSettings))
                {
                    string version = conn.Version;
                    log.Info(string.Format("FieryAPI version=[{0}]", conn.Version));
                    if (!isSupportedFieryApiVersion(conn.Version))
                    {
                        log.Warn(string.Format("Unsupported Fiery API version [{0}]", version));
                        return PrintResult.OtherError;
                    }
                    FieryPrinter printer = new FieryPrinter(conn.Session.JobsApi);
                    return printer.Print(printSetting);
                }
            }
            catch (FieryApiException ex)
            {
                log.Warn(ex);
                return toPrintErrorResult(ex);
            }
        }

        /// <summary>
        /// Uses the same exception mapping as TryConnect, but returns PrintResult values instead of
        /// error codes.
        /// </summary>
        private static PrintResult toPrintErrorResult(FieryApiException e)
        {
            
            if (e is UnauthorizedException)
            {
                return PrintResult.Unauthorized;
            }
            else if (e is ForbiddenException)
            {
                return PrintResult.Forbidden;
            }
            return PrintResult.OtherError;
        }

        private bool isSupportedFieryApiVersion(string version)
        {
            if (string.IsNullOrEmpty(version)) return false;
            int major;
            // Only the text before the first dot is parsed. For example, "4.2" gives 4 and passes,
            // "3.9" fails, "v4.0" cannot be parsed and fails, and "10" with no dot gives 10 and
            // passes.
            return int.TryParse(version.Split(new char[] { '.' })[0], out major) && (major >= 4);
        }
    }
}

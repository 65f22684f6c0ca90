/*
 * Picks the IMachineService for a MachineSetting by its ExternalType. Kurofune machines get
 * KurofuneMachineService, wrapping a GwMachineService when a printer connection setting exists.
 * Fiery and None map to FieryMachineService and GwMachineService, and any other type throws
 * NotSupportedException.
 */
using System;
using System.Reflection;
using Com.Ralvirix.Obdavia.Fiery;
using Com.Ralvirix.Obdavia.Gw;
using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Service.Local;
using Com.Ralvirix.Obdavia.Service.Machine.Kurofune;
using log4net;

namespace Com.Ralvirix.Obdavia.Service.Machine
{
    public class MachineServiceFactory
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// A null machine is rejected before its ExternalType is read.
        /// </summary>
        public IMachineService Create(MachineSetting machine)
        {
            if (machine == null)
            {
                throw new ArgumentNullException("machine");
            }

            switch (machine.ExternalType)
            {
                case Model.Enums.ExternalControlType.Kurofune:

                    if (machine.HasPrinterConnectionSetting)
                    {
                        log.Info("create KurofuneMachineService with GwMachineService");
                        // LocalFileService.GetInstance is passed twice, so the same instance fills
                        // both file-service parameters.
                        var printerMachineService = new GwMachineService(machine, PaperLibraryReader.GetInstance(),
                            LocalFileService.GetInstance(), LocalFileService.GetInstance());
                        return new KurofuneMachineService(machine, printerMachineService);
                    }
                    else
                    {
                        // Without a printer connection setting, the one-argument constructor
                        // supplies a NonePrinterMachineService as the printer service.
                        return new KurofuneMachineService(machine);
                    }
                case Model.Enums.ExternalControlType.Fiery:
                    return new FieryMachineService(machine, PaperLibraryReader.GetInstance(),
                        LocalFileService.GetInstance(), LocalFileService.GetInstance());
                case Model.Enums.ExternalControlType.None:
                    return new GwMachineService(machine, PaperLibraryReader.GetInstance(), LocalFileService.GetInstance(),
                        LocalFileService.GetInstance());
                default:
                    // The message includes the unsupported ExternalType value.
                    throw new NotSupportedException(
                        string.Format("unsupported machine [{0}]", machine.ExternalType));
            }
        }
    }
}

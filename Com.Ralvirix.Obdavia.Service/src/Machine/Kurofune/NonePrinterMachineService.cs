/*
 * Machine service for a device that has no printer. TryConnect always reports success and
 * CanAdjustAutoImageRegistration always returns false.
 * IsImagePositionAdjustmentSpecificationChange always returns true. Every other operation throws
 * NotSupportedException, so callers have to avoid media, machine-info and print calls for this
 * machine type.
 */
using Com.Ralvirix.Obdavia.Utility.Constants;

namespace Com.Ralvirix.Obdavia.Service.Machine.Kurofune
{
    using Com.Ralvirix.Obdavia.Machine;
    using Com.Ralvirix.Obdavia.Model.Common;
    using Com.Ralvirix.Obdavia.Model.Enums;
    using Com.Ralvirix.Obdavia.Model.Media;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Machine service for none printer machine such as SendScan
    /// </summary>
    class NonePrinterMachineService : IMachineService
    {
        public bool CanAdjustAutoImageRegistration()
        {
            // Returning false lets callers skip automatic image registration for this machine.
            return false;
        }
        public ConnectionResult TryConnect()
        {
            // No connection is attempted; success is returned at once.
            return ConnectionResult.CreateSuccessResult();
        }

        public AdjustAutoImageRegistrationResult AdjustAutoImageRegistration(ImageRegistrationSetting setting)
        {
            // Reached only when a caller ignores CanAdjustAutoImageRegistration.
            throw new NotSupportedException();
        }

        public AdjustAutoImageGetPaperCountResult AdjustAutoImageRegistrationGetPaperCount(string tray)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Media management is not available on this machine, so each media call here throws.
        /// </summary>
        public DeleteMediaResult DeleteMedia(IEnumerable<CustomMedia> mediaList)
        {
            throw new NotSupportedException();
        }

        public MachineInfoResult GetMachineInfo()
        {
            throw new NotSupportedException();
        }

        public MachineMediaListResult GetMediaList()
        {
            throw new NotSupportedException();
        }

        public MachineMediaExistedResult IsExistedMedia(CustomMedia media)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The timeout is ignored; the call throws immediately.
        /// </summary>
        public PrintResult Print(PrintDataSetting printSetting, TimeSpan timeout)
        {
            throw new NotSupportedException();
        }

        public AdjustAutoImageRegistrationResult PrintTestImageRegistration(ImageRegistrationSetting setting)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The temporary flag makes no difference; this always throws.
        /// </summary>
        public RegisterMediaResult RegisterMedia(IEnumerable<CustomMedia> mediaList, bool temporary = false)
        {
            throw new NotSupportedException();
        }

        public UpdateMediaResult UpdateMedia(IEnumerable<CustomMedia> mediaList, bool temporary = false)
        {
            throw new NotSupportedException();
        }

        public bool IsImagePositionAdjustmentSpecificationChange()
        {
            //スキャン専用機器の場合は、常にTrueを返す。Falseの場合は画像位置調整を実行しない意味になる。
            return true; 
        }
    }
}

/*
 * Snapshot of the machine's state: versions, trays, feeder options, device description, model,
 * calibrations, toner and Tray1 paper sizes. Its one method copies the snapshot into a
 * MachineSetting. That copy turns a missing DeviceDescription into null strings and zero counts,
 * and turns null tray, feeder and paper-size lists into empty lists.
 */
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Model.Setting;
using System.Collections.Generic;
using System.Linq;

namespace Com.Ralvirix.Obdavia.Machine
{
    /// <summary>
    /// 機械情報
    /// </summary>
    public class MachineInformation
    {
        /// <summary>
        /// SP情報
        /// </summary>
        public string SystemVersion { get; set; }

        /// <summary>
        /// 紙送り装置情報
        /// </summary>
        public IList<string> InputTrays { get; set; }

        /// <summary>
        /// 紙送り装置オプション情報
        /// </summary>
        public IList<FeederOption> FeederOptions { get; set; }

        /// <summary>
        /// Output tray names; copied to the setting as a new list, or an empty list when null.
        /// </summary>
        public IList<string> OutputTrays { get; set; }

        /// <summary>
        /// Source of the serial number, UUID, model name, catalog and advanced-info limits and
        /// control version; it may be null.
        /// </summary>
        public DeviceDescription DeviceDescription { get; set; }

        /// <summary>
        /// マシン機種情報
        /// </summary>
        public MachineType MachineType { get; set; }

        /// <summary>
        /// マシンモデル情報
        /// </summary>
        public MachineModel MachineModel { get; set; }

        /// <summary>
        /// カメラ位置調整値取得戻り値
        /// </summary>
        public List<CalibrationInfo> Calibrations { get; set; }

        /// <summary>
        /// プリント中か?
        /// </summary>
        public bool IsPrinting { get; set; }

        /// <summary>
        /// 選択しているEpcFinisher用2穴パンチユニット情報
        /// </summary>
        public PunchUnitTwoHolesType PunchUnit { get; set; }

        /// <summary>
        /// 選択している5色用トナー情報
        /// </summary>
        public FiveStationTonerType FiveStationTonerType { get; set; }

        /// <summary>
        /// CMYK 付加トナーの使用状態
        /// </summary>
        public bool SwapKSpecialToners { get; set; }

        /// <summary>
        /// Tray1で使用可能な用紙サイズ（インジゲータパッドの設定）
        /// </summary>
        public List<PaperSize> Tray1AvailablePaperSizes { get; set; }

        /// <summary>
        /// Tray1で使用する可能な用紙サイズ（フリーサイズの最大値、最小値）
        /// </summary>
        public SizeRange Tray1FreeSizeRange { get; set; }

        /// <summary>
        /// 機械情報をMachineSettingにコピーする
        /// </summary>
        /// <param name="machine">コピー先となる、機器情報クラス</param>
        public void ExportToMachineSetting(MachineSetting machine)
        {
            // The target must exist, since every field below is written onto it.
            if (machine == null) throw new System.ArgumentNullException("machine");

            // With no DeviceDescription, each string field becomes null and each numeric limit
            // becomes 0. For example, CatalogMaxEntries is set to 0 when DeviceDescription is
            // missing.
            machine.SerialNumber = DeviceDescription?.SerialNumber ?? null;
            machine.DeviceUUID = DeviceDescription?.DeviceUUID ?? null;
            machine.ModelName = DeviceDescription?.ModelName ?? null;
            machine.CatalogMaxEntries = DeviceDescription?.CatalogMaxEntries ?? 0;
            machine.AdvancedInfoMax = DeviceDescription?.AdvancedInfoMax ?? 0;
            machine.ControlVersion = DeviceDescription?.ControlVersion ?? null;

            machine.Machine = MachineType;
            machine.MachineModel = MachineModel;
            machine.SystemVersion = SystemVersion;
            // Tray assignments are built from InputTrays as they stand, without the empty-list
            // fallback applied to InputTrays two lines below.
            machine.TrayAssigns = TrayAssign.CreateListFromTrayNumbers(InputTrays).ToList();
            // ToList gives the setting its own list instances, so later changes to this object's
            // lists do not reach it; a null list becomes an empty one.
            machine.OutputTrays = OutputTrays?.ToList() ?? new List<string>();
            machine.InputTrays = InputTrays?.ToList() ?? new List<string>();
            machine.FeederOptions = FeederOptions?.ToList() ?? new List<FeederOption>();
            // Calibrations is assigned directly, so both objects share one list, and a null value
            // stays null.
            machine.Calibrations = Calibrations;

            machine.PunchUnit = PunchUnit;
            machine.FiveStationTonerType = FiveStationTonerType;
            machine.SwapKSpecialToners = SwapKSpecialToners;
            // Copied like the tray lists: a new list, or an empty one when null.
            machine.Tray1AvailablePaperSizes = Tray1AvailablePaperSizes?.ToList() ?? new List<PaperSize>();
            machine.Tray1FreeSizeRange = Tray1FreeSizeRange;
        }
    }
}

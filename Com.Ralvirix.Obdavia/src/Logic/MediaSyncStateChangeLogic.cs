/*
 * Turns the sync flag of selected grid rows on or off and writes the affected custom media to
 * local storage, machine by machine. Rows are grouped by the machine whose Guid matches their
 * media's MachineGuid; rows lacking a CustomMedia or a known machine are dropped with a warning.
 * Flags change on the view models before each write. On a write failure, that machine's flags are
 * restored and processing stops, while machines written earlier stay written.
 */
using log4net;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Service.Repositories.Machines;
using Com.Ralvirix.Obdavia.Service.Local;
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Ralvirix.Obdavia.Service;
using System.Reflection;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.ViewModel;
using Com.Ralvirix.Obdavia.ViewModel.MainViewModel;
using Com.Ralvirix.Obdavia.Utility;
namespace Com.Ralvirix.Obdavia.Logic
{
    public class MediaSyncStateChangeLogic
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static IDialogService _dialogService = null;
        /// <summary>
        /// The backing field is static, so a service created or assigned through any instance is
        /// shared by all instances.
        /// </summary>
        public IDialogService DialogService
        {
            get
            {
                if (_dialogService == null) { _dialogService = new DialogService(); }
                return _dialogService;
            }
            set { _dialogService = value; }
        }

        private Model.Machine.IMachineRepository _machineRepository = null;
        /// <summary>
        /// Resolved from the repository's shared instance on first read unless one has been
        /// assigned; unlike the dialog service, this field is per instance.
        /// </summary>
        public Model.Machine.IMachineRepository MachineRepository
        {
            get
            {
                if (_machineRepository == null) { _machineRepository = Service.Repositories.Machines.MachineRepository.GetInstance(); }
                return _machineRepository;
            }
            set { _machineRepository = value; }
        }

        /// <summary>
        /// Only unsynced rows are considered, and every machine's limit is checked before any flag
        /// changes, so one machine over its limit blocks all. Example: with CatalogMaxEntries 50,
        /// 48 media already synced locally and 3 selected, 51 &gt; 50 shows the error and returns.
        /// </summary>
        public void ChangeToSync(IEnumerable<MediaGridviewItemSourceViewModel> selectedList)
        {
            if (selectedList == null) { return; }
            var target = selectedList.Where(x => !x.SynchronizeState);

            // 機種別に分類
            var divided = DivideToMachines(target);
            foreach (var machine in divided.Keys)
            {
                int syncCount = GetSyncStateMediaCount(machine) + divided[machine].Count;
                // 最大値を超えていたら処理しない
                if (syncCount > machine.CatalogMaxEntries)
                {
                    log.Warn(string.Format("Sync media count over [syncCount={0} / machineCatalogMaxEntries={1}]", syncCount, machine.CatalogMaxEntries));
                    DialogService.ShowErrorDialog(SiteCode.ModifyMediaCatalogSyncSetting, "OBDAVIA_MSG_0146_SyncMediaCountOver");
                    return;
                }
            }

            foreach (var machine in divided.Keys)
            {
                var updateTarget = ChangeSyncStateAndGetCustomMedia(divided[machine], true);

                // 書き出しに失敗したら更新を中断する
                try { LocalFileService.GetInstance().UpdateCustomMedia(updateTarget, machine); }
                catch (Exception e)
                {
                    log.Error("Failed to update custom media", e);
                    ChangeSyncStateAndGetCustomMedia(divided[machine], false);
                    DialogService.ShowErrorDialog(SiteCode.ModifyMediaCatalogSyncSetting, "MSG_0014_FailedToSaveSetting");
                    return;
                }
            }
        }

        /// <summary>
        /// Sets the flag on every row given, but returns only the CustomMedia objects, in row
        /// order.
        /// </summary>
        private List<CustomMedia> ChangeSyncStateAndGetCustomMedia(IEnumerable<MediaGridviewItemSourceViewModel> list, bool syncState)
        {
            List<CustomMedia> customedia = new List<CustomMedia>();
            foreach (var m in list)
            {
                m.SynchronizeState = syncState;
                CustomMedia cm = m.LocalMedia as CustomMedia;
                if (cm != null) { customedia.Add(cm); }
            }
            return customedia;
        }

        /// <summary>
        /// Counts the machine's locally stored custom media whose SynchState is set; ChangeToSync
        /// adds the selected rows to this base.
        /// </summary>
        private int GetSyncStateMediaCount(MachineSetting machine)
        {
            return LocalFileService.GetInstance().GetCustomMedias(machine).ToList().Count(x => x.SynchState);
        }

        private IEnumerable<MediaGridviewItemSourceViewModel> GetCustomMedia(IEnumerable<MediaGridviewItemSourceViewModel> list, bool syncState)
        {
            return list.Where(x => x.SynchronizeState == syncState);
        }

        /// <summary>
        /// Machines are fetched once per call. MachineSetting objects are the dictionary keys, so
        /// rows matched to the same instance share one list in input order.
        /// </summary>
        private Dictionary<MachineSetting, List<MediaGridviewItemSourceViewModel>> DivideToMachines(IEnumerable<MediaGridviewItemSourceViewModel> list)
        {
            var dic = new Dictionary<MachineSetting, List<MediaGridviewItemSourceViewModel>>();
            var machines = MachineRepository.GetAll();
            foreach (var item in list)
            {
                CustomMedia media = item.LocalMedia as CustomMedia;
                if (media == null)
                {
                    log.Warn("invalid status, media is not a CustomMedia object");
                    continue;
                }

                var machine = machines.FirstOrDefault(x => x.Guid == media.MachineGuid);
                if (machine == null)
                {
                    log.Warn(string.Format("lost custom meida, machine not found [Guid={0}, MachineGuid={1}", media.Guid, media.Machine));
                    continue;
                }
                if (!dic.ContainsKey(machine))
                {
                    dic[machine] = new List<MediaGridviewItemSourceViewModel>();
                }
                dic[machine].Add(item);
            }

            return dic;
        }

        /// <summary>
        /// Only synced rows whose CustomMedia is not assigned to a tray are turned off;
        /// tray-assigned ones are skipped without a message. No limit check is made because the
        /// synced count can only drop.
        /// </summary>
        public void ChangeToNotSync(IEnumerable<MediaGridviewItemSourceViewModel> selectedList)
        {
            if (selectedList == null) { return; }
            var target = selectedList.Where(x => x.SynchronizeState).Where(x => x.LocalMedia is CustomMedia && !(x.LocalMedia as CustomMedia).IsAssignedToTray);
            // 機種別に分類
            var divided = DivideToMachines(target);

            foreach (var machine in divided.Keys)
            {
                var updateTarget = ChangeSyncStateAndGetCustomMedia(divided[machine], false);

                // 書き出しに失敗したら更新を中断する
                try { LocalFileService.GetInstance().UpdateCustomMedia(updateTarget, machine); }
                catch (Exception e)
                {
                    log.Error("Failed to save custom media", e);
                    ChangeSyncStateAndGetCustomMedia(divided[machine], true);
                    DialogService.ShowErrorDialog(SiteCode.ModifyMediaCatalogSyncSetting, "MSG_0014_FailedToSaveSetting");
                    return;
                }
            }
        }
    }
}

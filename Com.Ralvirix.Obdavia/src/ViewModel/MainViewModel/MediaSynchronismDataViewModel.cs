/*
 * Builds the rows for a dialog listing media that differ between the tool's list and the machine's
 * list, and turns the user's per-row choices into two update lists. The constructor stores both
 * lists and the machine setting, then SettingParametes resets the pending-add lists and calls
 * CreateListViewItems, which fills the grid through CreateKurofuneListViewItems and selects the
 * first row. The sync command runs MergeSynchroizeMeida and then sets DialogResult on the owning
 * window. The detail command opens a modal comparison window for the selected row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Com.Ralvirix.Obdavia.View.MainView;
using log4net;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Service.Local;
using Com.Ralvirix.Obdavia.Common;
using System.Collections.ObjectModel;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Model.Media.Comparision;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Logic;

namespace Com.Ralvirix.Obdavia.ViewModel.MainViewModel
{
    class MediaSynchronismDataViewModel : ViewModelBase
    {

        #region Private Var

        /// <summary>
        /// Set with an "as" cast, so it is null when the window passed in is not a
        /// MediaSynchronismDataFormView; SynchronismMedia and DisplayDetailDiffMedias both rely on
        /// it.
        /// </summary>
        private MediaSynchronismDataFormView _syschronismData;
        private DelegateCommand _synchronismBtnCommand;
        private DelegateCommand _detailDisplayBtnCommand;
        private ObservableCollection<MediaSynchronismDataGridViewItem> _itemSources;
        private List<CustomMedia> _toolMediaList;
        private List<CustomMedia> _machineMediaList;
        private MachineSetting _machineSetting;
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Filled by CreateKurofuneListViewItems with tool media flagged SynchState that have no
        /// IsSame match in the machine list.
        /// </summary>
        private List<CustomMedia> _toSyncMachineAddMediaList;
        /// <summary>
        /// Filled with machine media that have no IsSame match in the tool list.
        /// </summary>
        private List<CustomMedia> _toSyncOBDAVIAAddMediaList;
        private static IDialogService _dialogService;
        private MediaSynchronismDataGridViewItem _listViewSelectedItem;
        #endregion

        #region Constructor
        public MediaSynchronismDataViewModel(Window window, List<CustomMedia> toolMediaList, List<CustomMedia> machineMediaList, MachineSetting machineSetting)
        {
            _toolMediaList = toolMediaList;
            _machineMediaList = machineMediaList;
            _machineSetting = machineSetting;
            // Runs before _syschronismData is assigned; building the rows needs only the lists and
            // the setting.
            SettingParametes();
            _syschronismData = window as MediaSynchronismDataFormView;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Creates a DialogService lazily on the first get; the backing field is static, so every
        /// instance shares it.
        /// </summary>
        public IDialogService DialogService
        {
            get
            {
                if (null == _dialogService)
                {
                    _dialogService = new DialogService();
                }
                return _dialogService;
            }
            set { _dialogService = value; }
        }

        /// <summary>
        /// Returns the machine media that had no tool counterpart, collected in
        /// _toSyncOBDAVIAAddMediaList.
        /// </summary>
        public List<CustomMedia> ToSyncMachineAddMediaList
        {
            get { return _toSyncOBDAVIAAddMediaList; }
        }
        #endregion

        #region Public Var
        public MediaSynchronismDataGridViewItem ListViewSelectedItem
        {
            get { return _listViewSelectedItem; }
            set { SetPropertyAndNotify(ref _listViewSelectedItem, value, "ListViewSelectedItem"); }
        }
        /// <summary>
        /// False after construction when no differing rows were found, so a caller can skip showing
        /// the dialog.
        /// </summary>
        public bool IsShowWindow { get; private set; }
        public ObservableCollection<MediaSynchronismDataGridViewItem> SynchronismMediasItemSource
        {

            get { return _itemSources; }
            set
            {
                SetPropertyAndNotify(ref _itemSources, value, "SynchronismMediasItemSource");
        
            }
        }
        //同期ボタンコマンド
        public DelegateCommand SynchronismBtnCommand
        {
            get
            {
                if (null == _synchronismBtnCommand)
                {
                    _synchronismBtnCommand = new DelegateCommand(SynchronismMedia);
                }
                return _synchronismBtnCommand;
            }
        }

        //詳細ボタンコマンド
        public DelegateCommand DetailDisplayBtnCommand
        {
            get
            {
                if (null == _detailDisplayBtnCommand)
                {
                    _detailDisplayBtnCommand = new DelegateCommand(DisplayDetailDiffMedias);
                }
                return _detailDisplayBtnCommand;
            }
        }
        #endregion

        #region Private Method
        private void SettingParametes()
        {
            using (dev.LogMethod(log, "SettingParametes"))
            {
                //Default visible
                IsShowWindow = true;
                _toSyncMachineAddMediaList = new List<CustomMedia>();
                _toSyncOBDAVIAAddMediaList = new List<CustomMedia>();
                CreateListViewItems();
            }
        }

        private void CreateListViewItems()
        {
            using (dev.LogMethod(log, "CreateListViewItems"))
            {
                SynchronismMediasItemSource = new ObservableCollection<MediaSynchronismDataGridViewItem>();
                CreateKurofuneListViewItems();
                //Set default visibility of data viewer
                IsShowWindow = SynchronismMediasItemSource.Count != 0;
                if (IsShowWindow)
                {
                    ListViewSelectedItem = SynchronismMediasItemSource[0];
                }
            }
        }

        private void CreateKurofuneListViewItems()
        {
            using (dev.LogMethod(log, "CreateKurofuneListViewItems"))
            {
                var mediaComparer = new MediaComparer(LocalFileService.GetInstance(), _machineSetting);

                // Each machine media is either paired with its first IsSame match in the tool list
                // or recorded as missing from the tool.
                foreach (var machineMedia in _machineMediaList)
                {
                    var toolMedia = _toolMediaList.Find(x => x.IsSame(machineMedia));
                    if (toolMedia != null)
                    {
                        // Matched tool media without SynchState are skipped entirely, so they
                        // neither appear as rows nor count as missing.
                        if (toolMedia.SynchState)
                        {
                            // Runs before Compare, so the comparison sees the pair after these
                            // properties have been copied.
                            LogicUtils.CopyNotComparedProperties(machineMedia, toolMedia);

                            var comparedResult = mediaComparer.Compare(toolMedia, machineMedia);
                            if (comparedResult.IsDifferent)
                            {
                                var item = new MediaSynchronismDataGridViewItem(toolMedia, machineMedia, comparedResult)
                                {
                                    No = toolMedia.Id
                                };
                                SynchronismMediasItemSource.Add(item);
                            }
                        }
                    }
                    else
                    {
                        _toSyncOBDAVIAAddMediaList.Add(machineMedia);
                    }
                }
                // Second pass: a tool media with SynchState and no machine match, e.g. Id 5
                // present only locally, is queued for adding to the machine.
                foreach (var media in _toolMediaList)
                {
                    if (media.SynchState && _machineMediaList.Find(x => x.IsSame(media)) == null)
                    {
                        _toSyncMachineAddMediaList.Add(media);
                    }
                }
            }
        }

        private void SynchronismMedia(Object sender)
        {
            using (dev.LogMethod(log, "SynchronismMedia"))
            {
                MergeSynchroizeMeida();
                // Setting DialogResult to true closes a window shown with ShowDialog and reports
                // acceptance to the caller.
                _syschronismData.DialogResult = true;
            }
        }

        public IEnumerable<CustomMedia> UpdateMeidaOnLocal { get; private set; }

        public IEnumerable<CustomMedia> UpdateMediaOnMachine { get; private set; }

        /// <summary>
        /// Rows whose radio choice equals SelectSynchronismTool contribute their tool media; every
        /// other row contributes its machine media.
        /// </summary>
        private void MergeSynchroizeMeida()
        {
            List<CustomMedia> medaiaToTool = new List<CustomMedia>();
            List<CustomMedia> medaiaToMachine = new List<CustomMedia>();

            if (SynchronismMediasItemSource != null)
            {
                foreach (var option in SynchronismMediasItemSource)
                {
                    if (option.ToolOrMachineOptionRadioBtn == ParameterDefine.SelectSynchronismTool)
                    {
                        medaiaToTool.Add(option.ToolMedia);
                    }
                    else
                    {
                        medaiaToMachine.Add(option.MachineMedia);
                    }
                }
            }


            // Only media assigned to a tray can clash, so the tray conflict pass looks only at
            // these.
            var allToolMedias = medaiaToTool.Where(x => x.IsAssignedToTray).ToList();
            var allMachineMedias = medaiaToMachine.Where(x => x.IsAssignedToTray).ToList();

            // When a chosen machine media and a chosen tool media hold the same tray, the one with
            // the lower Id keeps it. For example, machine Id 7 and tool Id 3 both on tray "A"
            // leaves "A" only on the tool media. With equal Ids, the tool media loses the tray.
            // Only the first tool media holding a given tray is checked.
            foreach (var machineMedia in allMachineMedias)
            {
                foreach (var tray in machineMedia.GetTrayList())
                {
                    var toolMedia = allToolMedias.FirstOrDefault(x => x.GetTrayList().Contains(tray));

                    if (toolMedia != null)
                    {
                        if (machineMedia.Id > toolMedia.Id)
                        {
                            machineMedia.RemoveTrays(new List<String>() { tray });
                        }
                        else
                        {
                            toolMedia.RemoveTrays(new List<String>() { tray });
                        }
                    }
                }
            }

            // Exposes the results after the tray pass: machine-side picks go to UpdateMeidaOnLocal
            // and tool-side picks go to UpdateMediaOnMachine.
            UpdateMeidaOnLocal = medaiaToMachine;
            UpdateMediaOnMachine = medaiaToTool;
        }

        private void DisplayDetailDiffMedias(Object sender)
        {
            // Does nothing when no row is selected.
            if (ListViewSelectedItem != null)
            {
                // The detail window is built from the selected row's ComparedResult and owned by
                // this dialog, so it stays on top of it while it is open modally.
                var compareDetailView = new MediaCatalogsCompareInforFormView(new MediaCatalogsCompareInforViewModel(ListViewSelectedItem.ComparedResult))
                {
                    Owner = _syschronismData
                };
                compareDetailView.ShowDialog();
            }
        }
        #endregion
    }
}

/*
 * Puts an AssignTrayPage inside a wizard step that assigns a tray for a print test, and passes
 * events between the page's AssignTrayViewModel and the wizard. The constructor stores the media,
 * wizard type and machine setting. It then calls SettingParameters, which builds the page with
 * TrayAssignType.PrintTest, shows it through PageViewContent and subscribes to the inner view
 * model. Tray changes from the inner model land in TrayNumber and are raised again through this
 * class's NotifyTrayNumberChange; parameter, new-media and machine-setting notices go out through
 * this class's matching events. ResetMedia, InitTrayList and CommitMediaChanges reach the inner
 * model by reading PageViewContent back.
 */
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.ViewModel;
using Com.Ralvirix.Obdavia.Service;
using log4net;
using System.Reflection;
using System.Windows.Controls;
using System.Windows;
using Com.Ralvirix.Obdavia.Utility;

using static Com.Ralvirix.Obdavia.Utility.dev;

namespace Com.Ralvirix.Obdavia.Wizard.MachineAndTray
{
    /// <summary>
    /// AssignTrayAndTestChartViewModel
    /// </summary>
    class AssignTrayAndTestChartViewModel : ViewModelBase, IWizardViewModel
    {
        /// <summary>
        /// Logger named after this class through the method's declaring type.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 通知マシン設定のパラメータ変化のイベント
        /// </summary>
        public event NotifyParameterChangeDelegate ParameterChangedEvent;

        /// <summary>
        /// 通知新規であるのイベント
        /// trueの場合、新規モードです、
        /// falseの場合、編集モードです、
        /// </summary>
        public event NotifyCreateNewMediaDelegate NotifyCreateNewMediaEvent;

        /// <summary>
        /// 通知トレー番号変更のイベント
        /// </summary>
        public event NotifyTrayNumberChangeDelegate NotifyTrayNumberChange;

        /// <summary>
        /// 通知プリンターマシン番号変更のイベント
        /// </summary>
        public event NotifyChangeMachineSettingDelegate NotifyChangeMachineSetting;

        /// <summary>
        /// 通知新規であるのデリゲート
        /// </summary>
        public delegate bool NotifyCreateNewMediaDelegate(MachineSetting machineSetting);

        /// <summary>
        /// 通知トレー番号変更のデリゲート
        /// </summary>
        /// <param name="trayNumber"></param>
        public delegate void NotifyTrayNumberChangeDelegate(string trayNumber);

        /// <summary>
        /// 通知プリンターマシン番号変更のデリゲート
        /// </summary>
        public delegate void NotifyChangeMachineSettingDelegate();

        /// <summary>
        /// ダイアログサービスを取得する
        /// </summary>
        public IDialogService DialogService
        {
            get
            {
                // Creates a DialogService on the first read if none has been assigned yet.
                if (_dialogService == null)
                {
                    _dialogService = new DialogService();
                }

                return _dialogService;
            }
            set
            {
                // The backing field is static, so assigning here replaces the service for every
                // instance of this class at once.
                _dialogService = value;
            }
        }

        /// <summary>
        /// ダイアログサービス
        /// </summary>
        private static IDialogService _dialogService;

        /// <summary>
        /// トレー番号
        /// </summary>
        private string _trayNumber = string.Empty;

        /// <summary>
        /// ページコンテンツ
        /// </summary>
        private object _pageViewContent = null;

        /// <summary>
        /// Media handed to the inner page when it is built; ResetMedia replaces it.
        /// </summary>
        private CustomMedia _customMedia = null;
        /// <summary>
        /// Backing field for Status; in this class only AssignTrayAndTestChart_NotifyChanged sets
        /// Status, and always to Editing.
        /// </summary>
        private WizardStatus status;
        private MachineSetting _machineSetting;
        /// <summary>
        /// 編集モード
        /// </summary>
        private bool _isEditing = true;
        /// <summary>
        /// Passed to the inner model when InitTrayList fills the tray list.
        /// </summary>
        private WizardType _wizardType;
        private Page _page;

        /// <summary>
        /// 初期化
        /// </summary> 
        public AssignTrayAndTestChartViewModel(Page page, CustomMedia customMedia, WizardType wizardType, MachineSetting machineSetting)
        {
            log.Info("AssignTrayAndTestChartViewModel In.");

            // The fields are assigned before SettingParameters runs, because it builds the page
            // from _customMedia.
            _customMedia = customMedia;
            _machineSetting = machineSetting;
            _wizardType = wizardType;
            _page = page;

            // ページパラメータ設定
            SettingParameters();


            log.Info("AssignTrayAndTestChartViewModel Out.");
        }
        public WizardStatus Status
        {
            get
            {
                return status;
            }
            private set
            {
                status = value;
                // Editing turns IsEditing on; any other status turns it off, and the change goes
                // through SetPropertyAndNotify.
                if (status == WizardStatus.Editing)
                {
                    IsEditing = true;
                }
                else
                {
                    IsEditing = false;
                }
            }
        }

        /// <summary>
        /// Starts as true from the field initializer, before any status is set.
        /// </summary>
        public bool IsEditing
        {
            get
            {
                return _isEditing;
            }
            set
            {
                SetPropertyAndNotify<bool>(ref _isEditing, value, nameof(IsEditing));
            }
        }

        /// <summary>
        /// トレー番号
        /// </summary>
        public string TrayNumber
        {
            get
            {
                return _trayNumber;
            }

            set
            {
                // メモリ上のメディアを更新
                if (SetPropertyAndNotify<string>(ref _trayNumber, value, nameof(TrayNumber)))
                {
                    // プリンターマシン設定のトレー番号も更新します
                    NotifyTrayNumberChange?.Invoke(_trayNumber);
                }
            }
        }

        /// <summary>
        /// ページコンテンツ
        /// </summary>
        public object PageViewContent
        {
            get
            {
                return _pageViewContent;
            }
            set
            {
                SetPropertyAndNotify<object>(ref _pageViewContent, value, nameof(PageViewContent));
            }
        }

        /// <summary>
        /// ページパラメータ設定
        /// </summary>
        public void SettingParameters()
        {
            using (LogMethod(log, "SettingParameters"))
            {
                // Each call builds a new page and a new inner view model, replacing whatever
                // PageViewContent held before.
                PageViewContent = new AssignTrayPage(_customMedia, TrayAssignType.PrintTest);

                // The page's constructor set its DataContext to a new AssignTrayViewModel, which
                // is read back here.
                var model = (PageViewContent as AssignTrayPage).DataContext as AssignTrayViewModel;

                // Any change notice from the inner model moves this step to WizardStatus.Editing.
                model.NotifyChanged += AssignTrayAndTestChart_NotifyChanged;

                // イベントの設定
                model.ParameterChangedEvent -= AssignTrayPage_ParameterChangedEvent;
                // Removing a handler before adding it keeps each forwarding handler attached at
                // most once to this model.
                model.ParameterChangedEvent += AssignTrayPage_ParameterChangedEvent;

                model.NotifyCreateNewMediaEvent -= AssignTrayPage_NotifyCreateNewMediaEvent;
                model.NotifyCreateNewMediaEvent += AssignTrayPage_NotifyCreateNewMediaEvent;

                model.NotifyTrayNumberChange -= AssignTrayPage_NotifyTrayNumberChange;
                model.NotifyTrayNumberChange += AssignTrayPage_NotifyTrayNumberChange;

                model.NotifyChangeMachineSetting -= AssignTrayPage_NotifyChangeMachineSetting;
                model.NotifyChangeMachineSetting += AssignTrayPage_NotifyChangeMachineSetting;
            }
        }

        // メディアをリセットします
        public void ResetMedia(CustomMedia customMedia)
        {
            using (LogMethod(log, "ResetMedia"))
            {
                // Both this field and the inner model are updated, so later calls work on the same
                // media.
                _customMedia = customMedia;
                // Expects PageViewContent to still hold the page built by SettingParameters; the
                // cast result is used without a null check.
                var model = (PageViewContent as AssignTrayPage).DataContext as AssignTrayViewModel;
                model.ResetMedia(customMedia);
            }
        }

        /// <summary>
        /// トレーリストを初期化
        /// </summary>
        public void InitTrayList()
        {
            using (LogMethod(log, "InitTrayList"))
            {
                var model = (PageViewContent as AssignTrayPage).DataContext as AssignTrayViewModel;
                // The inner model fills its list for this wizard type first, so SelectedTrayName
                // reflects the new list.
                model.InitTrayList(_wizardType);
                // Assigning through the setter lets the wizard hear about the starting tray
                // whenever SetPropertyAndNotify reports a change.
                TrayNumber = model.SelectedTrayName;
            }
        }
        private void AssignTrayAndTestChart_NotifyChanged()
        {
            Status = WizardStatus.Editing;
        }

        /// <summary>
        /// 通知パラメータ変化時のパラメータ
        /// </summary>
        private void AssignTrayPage_ParameterChangedEvent()
        {
            // Passes the inner model's parameter-change notice on to this class's subscribers.
            ParameterChangedEvent();
        }

        /// <summary>
        /// 通知新規であるのイベント
        /// trueの場合、新規モードです、
        /// falseの場合、編集モードです、
        /// </summary>
        /// <param name="machineSetting"></param>
        /// <returns></returns>
        private bool AssignTrayPage_NotifyCreateNewMediaEvent(MachineSetting machineSetting)
        {
            using (LogMethod(log, "AssignTrayPage_NotifyCreateNewMediaEvent"))
            {
                if (NotifyCreateNewMediaEvent != null)
                {
                    return NotifyCreateNewMediaEvent(machineSetting);
                }
                else
                {
                    // With no subscriber the answer is true, which the summary above treats as new
                    // mode.
                    return true;
                }
            }
        }

        /// <summary>
        /// プリンターマシン設定変更
        /// </summary>
        public void AssignTrayPage_NotifyChangeMachineSetting()
        {
            using (LogMethod(log, "AssignTrayPage_NotifyChangeMachineSetting"))
            {
                // The notice is passed on only if the wizard has subscribed; otherwise it is
                // dropped.
                if (NotifyChangeMachineSetting != null)
                {
                    NotifyChangeMachineSetting();
                }
            }
        }

        /// <summary>
        /// トレー番号変更
        /// </summary>
        /// <param name="trayNumber"></param>
        public void AssignTrayPage_NotifyTrayNumberChange(string trayNumber)
        {
            using (LogMethod(log, "AssignTrayPage_NotifyTrayNumberChange"))
            {
                // Going through the setter raises this class's NotifyTrayNumberChange whenever
                // SetPropertyAndNotify returns true.
                TrayNumber = trayNumber;
            }
        }

        public void CommitMediaChanges(CustomMedia media)
        {
            // The null-conditional and the as cast make this do nothing if the page or its view
            // model is missing.
            var model = (PageViewContent as AssignTrayPage)?.DataContext as AssignTrayViewModel;
            if (model != null)
            {
                model.CommitMediaChanges(media);
            }
        }

        public bool VerifyData()
        {
            // This step never stops the wizard with a validation failure.
            return true;
        }

        public string GetHelpFileName()
        {
            // Name of the help page for this step.
            return "wizard_tray.html";
        }

        public void SettingMachineAndMedia(CustomMedia media, MachineSetting machineSetting)
        {
        }

        public void SettingTrayNumber(string traynumber)
        {
        }

    }
}

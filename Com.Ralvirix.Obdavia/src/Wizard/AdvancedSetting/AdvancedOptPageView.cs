/*
 * Connects the advanced-options wizard page to a view model whose one action opens the media
 * detail dialog. The page builds the view model with itself, the media, the machine setting, the
 * tray number and the wizard type, and uses it as DataContext. The detail command clears the
 * media's IsApplied flag and shows the dialog modally over the window that holds the page, passing
 * it the apply-notification event and an edit-completed callback. That callback raises
 * ParameterChangedEvent when the edited media differs, then copies the edit back into the media
 * the view model holds.
 */
using Com.Ralvirix.Obdavia.Model.Media;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Reflection;
using System.ComponentModel.DataAnnotations;
using Com.Ralvirix.Obdavia.Logic;
using log4net;
using Com.Ralvirix.Obdavia.ViewModel;
using Com.Ralvirix.Obdavia.Model.Setting;
using System.Collections.Concurrent;
using Com.Ralvirix.Obdavia.Utility;
using System.Windows.Threading;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.MediaDetail;


namespace Com.Ralvirix.Obdavia.Wizard.AdvancedSetting
{
    /// <summary>
    /// M5_ADVANCEDOPTPageView.xaml 的交互逻辑
    /// </summary>
    public partial class AdvancedOptPageView : Page
    {
        private AdvancedOptViewModel _viewModel;
        public AdvancedOptPageView(Media media, MachineSetting machineSetting, string trayNumber, WizardType wizardType)
        {
            InitializeComponent();
            // Passing the page lets the view model find the owning window when it opens the detail
            // dialog.
            _viewModel = new AdvancedOptViewModel(this, media, machineSetting, trayNumber, wizardType);
            this.DataContext = _viewModel;
        }
    }

    class AdvancedOptViewModel : ViewModelBase, IWizardViewModel
    {
        #region Property
        /// <summary>
        /// 紙格納引出し
        /// </summary>
        private string _trayNumber;
        private readonly Page _page;
      
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private DelegateCommand _detailSettingBtnCommand;
        private WizardType _wizardType;
        private Media _media;
        private MachineSetting _machineSetting;

        /// <summary>
        /// Parameter変更時のイベント
        /// </summary>
        public event NotifyParameterChangeDelegate ParameterChangedEvent;


        public event NotifyApplyChangedToMediaDelegate NotifyApplyChangedToMedia;
        /// <summary>
        /// Its value is read when the detail dialog opens, so a later change does not reach a
        /// dialog that is already open.
        /// </summary>
        public bool isWizardApplyed;
        #endregion

        public AdvancedOptViewModel(Page page, Media media, MachineSetting machineSeting, string trayNumber, WizardType wizardType)
        {
            log.Info("AdvancedOptViewModel: In");
            
            _machineSetting = machineSeting;
            _media = media;
            _wizardType = wizardType;
            _page = page;
            _trayNumber = trayNumber;
            log.Info("AdvancedOptViewModel: Out");
        }
        public void SettingTrayNumber(string traynumber)
        {
            _trayNumber = traynumber;
        }


        #region Button_Event
        /// <summary>
        /// [Show_Detail_Setting]ボタンをクリックする時、触発されるCommand
        /// </summary>
        public DelegateCommand DetailSettingBtnCommand
        {
            get
            {
                if (_detailSettingBtnCommand == null)
                {
                    // There is no predicate, so the button is always enabled.
                    _detailSettingBtnCommand = new DelegateCommand(ShowDetailSetting);
                }
                return _detailSettingBtnCommand;
            }
        }

        /// <summary>
        /// [Show_Detail_Setting]ボタンをクリックする時、触発される方法
        /// </summary>
        /// <param name="sender"></param>
        private void ShowDetailSetting(object sender)
        {
            using (dev.LogMethod(log, "ShowDetailSetting"))
            {
                (_media as CustomMedia).IsApplied = false;
                // NotifyApplyChangedToMedia is passed as its current delegate value, so handlers
                // added after this point are not seen by the dialog. ShowDialog below blocks until
                // the dialog closes.
                MediaDetailInfoView dialog = new MediaDetailInfoView(_media, _machineSetting, _wizardType, NotifyApplyChangedToMedia, AdvancedOptViewModel_OnEditCompleted, isWizardApplyed);
                // The owner is the window that hosts the page, which keeps the dialog above it.
                dialog.Owner = Window.GetWindow(_page);
                dialog.ShowDialog();
            }
        }

        #endregion

        #region Button_Event_Method
        /// <summary>
        /// エディットウィンドウを閉じる時、呼ぶ方法、<see langword="ApplyCommand"/> コマンドでも呼ばれる
        /// </summary>
        /// <param name="media">Media</param>
        private bool AdvancedOptViewModel_OnEditCompleted(Media media, Window owner)
        {
            // The comparison must run before the copy below, which overwrites _media with the
            // edited values, so event handlers still see the old values.
            if (!_media.Equals(media))
            {
                if (ParameterChangedEvent != null)
                {
                    ParameterChangedEvent();
                }
            }
            CustomMedia newCustomeMedia = _media as CustomMedia;
            CustomMedia customeMedia = media as CustomMedia;
            if (newCustomeMedia != null && customeMedia != null)
            {
                //--MMTV3-413 add for M4
                customeMedia.PaperNameId = newCustomeMedia.PaperNameId;
                // The held media's ids are written onto the edited one first, so Copy keeps the
                // held PaperNameId and CustomPaperId instead of whatever the dialog's copy
                // carries.
                customeMedia.CustomPaperId = newCustomeMedia.CustomPaperId;
                newCustomeMedia.Copy(customeMedia,false);
                return true;
            }
            // When either side is not a CustomMedia the plain Media copy is used, and both paths
            // return true.
            _media.Copy(media,false);
            return true;
        }

        /// <summary>
        /// 設定changed
        /// </summary>
        /// <param name="customeMedia">customeMedia</param>
        /// <param name="machineSetting">machineSetting</param>
        public void SettingMachineAndMedia(CustomMedia customeMedia, MachineSetting machineSetting)
        {
            using (dev.LogMethod(log,"SettingMachineAndMedia"))
            {
                // Later detail dialogs and edit callbacks work on these new objects.
                this._media = customeMedia;
                _machineSetting = machineSetting;
            }
        }
        #endregion

        #region IWizardViewModel member
        /// <summary>
        /// データ検証を行う。このページでは常に成功とする
        /// </summary>
        /// <returns><c>true</c>：検証成功</returns>
        public bool VerifyData()
        {
            return true;
        }

        /// <summary>
        /// ヘルプファイル名を取得
        /// </summary>
        /// <returns>ヘルプファイル名</returns>
        public string GetHelpFileName()
        {
            return "wizard_advanced.html";
        }
        #endregion
    }
}

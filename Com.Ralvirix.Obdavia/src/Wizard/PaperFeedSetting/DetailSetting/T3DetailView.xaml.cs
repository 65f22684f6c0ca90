/*
 * Shows a modal detail dialog for a custom media item, with an inner page chosen by the input tray
 * type. ShowDialog builds the window, and its constructor gives the window a T3DetailViewModel,
 * which picks the page and exposes it as ViewContent. The OK command applies the page's data and
 * then sets the dialog result to true, which ends the modal call so ShowDialog returns.
 */
using System.Windows;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Wizard.PaperFeedSetting.DetailSetting;
using log4net;
using System.ComponentModel.DataAnnotations;
using System;
using System.Windows.Controls;
using Com.Ralvirix.Obdavia.ViewModel;

namespace Com.Ralvirix.Obdavia.Wizard.PaperFeedSetting.DetailSetting
{
    class T3DetailViewModel : ViewModelBase
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(T3DetailViewModel));

        private T3DetailView _view;

        public T3DetailViewModel(T3DetailView view, CustomMedia media, InputTrayInfoType trayType)
        {
            _view = view;
            // T1T2T3 trays get the Anatolia page, while T4 and any other value get the Siberia
            // page.
            switch (trayType)
            {
                case InputTrayInfoType.T1T2T3:
                    ViewContent = new T3AnatoliaDetailView(media);
                    break;
                case InputTrayInfoType.T4:
                    ViewContent = new T3SiberiaDetailView(media);
                    break;
                default:
                    ViewContent = new T3SiberiaDetailView(media);
                    break;
            }
        }

        private Page _ViewContent;
        public Page ViewContent
        {
            get
            {
                return _ViewContent;
            }
            set
            {
                SetPropertyAndNotify(ref _ViewContent, value);
            }
        }


        private DelegateCommand _OkBtnCommand;
        public DelegateCommand OkBtnCommand
        {
            get
            {
                // The command is created on first read and reused after that.
                if (null == _OkBtnCommand)
                {
                    _OkBtnCommand = new DelegateCommand(OnOkBtnCommand);
                }
                return _OkBtnCommand;
            }
        }

        /// <summary>
        /// The page's pending data is applied before DialogResult is set, so it is written back
        /// before the dialog closes; the page's data context must implement IT3DetailViewModel.
        /// </summary>
        private void OnOkBtnCommand(Object obj)
        {
            (ViewContent.DataContext as IT3DetailViewModel).ApplyData();
            _view.DialogResult = true;
        }

    }

    /// <summary>
    /// T3DetailView.xaml に対する相互作用ロジック
    /// </summary>
    public partial class T3DetailView : Window
    {
        private T3DetailView(Window parent, CustomMedia media, InputTrayInfoType trayType)
        {
            InitializeComponent();
            // The view model keeps this window so its OK command can set DialogResult.
            DataContext = new T3DetailViewModel(this, media, trayType);
            Owner = parent;
        }

        /// <summary>
        /// ダイアログの表示
        /// </summary>
        /// <param name="parent">親Window</param>
        public static bool ShowDialog(Window parent, CustomMedia media, InputTrayInfoType trayType)
        {
            T3DetailView dlg = new T3DetailView(parent, media, trayType);
            dlg.ShowDialog();
            return dlg.DialogResult.Value;
        }
    }
}

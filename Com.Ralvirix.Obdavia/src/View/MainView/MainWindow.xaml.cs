using System;
using System.Windows;
using System.Windows.Interop;
using Com.Ralvirix.Obdavia.ViewModel.MainViewModel;

namespace Com.Ralvirix.Obdavia.View.MainView
{
    /// <summary>
    /// Main window: the menu and the local media page of MainMediaViewModel. Closing goes to the
    /// view model (confirmation and saving), device changes to the USB reader check.
    /// </summary>
    public partial class MainWindow : Window
    {
        private const int WM_DEVICECHANGE = 0x0219;

        private readonly MainMediaViewModel _viewModel;

        public MainWindow()
        {
            InitializeComponent();

            _viewModel = new MainMediaViewModel(this);
            DataContext = _viewModel;
            Closing += _viewModel.OnWindowClosing;
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            HwndSource.FromHwnd(new WindowInteropHelper(this).Handle)?.AddHook(WndProc);
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_DEVICECHANGE)
            {
                _viewModel.NotifyDeviceStateChanged();
            }
            return IntPtr.Zero;
        }
    }
}

/*
 * Runs a delegate on a thread-pool thread while a modal progress dialog is shown, then closes the
 * dialog and hands the caller the delegate's result or rethrows its exception. The dialog starts
 * the work from its ContentRendered handler, so the work begins only once the window is drawn.
 * ShowDialog blocks the caller until that handler closes the window. A window message hook added
 * on Loaded swallows Alt+F4, so the user cannot dismiss the dialog while the work runs.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using Com.Ralvirix.Obdavia.ViewModel;
using System.Threading.Tasks;
using System.Runtime.ExceptionServices;

namespace Com.Ralvirix.Obdavia.View.CommonView
{
    /// <summary>
    /// ProgressWindow.xaml の相互作用ロジック
    /// </summary>
    //
    // 処理中のダイアログを表示
    //
    public partial class ProgressWindow : Window
    {
        private ProgressWindowViewModel model;

        //唯一のインスタンスコンストラクタ
        private ProgressWindow(Window owner, String msg) {
            InitializeComponent();
            Owner = owner;

            model = new ProgressWindowViewModel(this, msg);
            this.DataContext = model;

            // The native window handle exists only once the window is loaded, so the hook is added
            // here and not in the constructor.
            this.Loaded += (o, e) => {
                HwndSource hwndSource = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);
                hwndSource.AddHook(WndProc);
            };
        }

        /// <summary>
        /// Win32 codes for a system key-down message and the F4 virtual key, compared in WndProc.
        /// </summary>
        private static readonly int WM_SYSKEYDOWN = 0x0104;
        private static readonly int VK_F4 = 0x73;

        //
        // 特定の演算を実行
        //
        // 数値を返却したい場合
        // PageNo = ProgressWindow.DoActionWithProgressBar(() =>
        // {
        //     return 5;
        // }
        // , "演算を実行中");
        //
        // 何も返却しない場合
        // ProgressWindow.DoActionWithProgressBar(() =>
        // {
        // }
        // , "演算を実行中");

        public static T DoActionWithProgressBar<T>(Func<T> action, String progressBarMessage, Window owner = null) {
            T result = default(T);
            Exception error = null;
            ProgressWindow progressWindow = new ProgressWindow(owner, progressBarMessage);
            //WindowStartupLocation属性とWindowStyle属性を指定したときは
            //Loadedイベントハンドラ時点では、
            //描画されていないためContentRenderedイベントハンドラを使う
            progressWindow.ContentRendered += async (s, e) => {
                //asyncメソッドで非同期処理実行
                //非同期処理が完了したらProgressWindowを閉じて、ShowDialogへ戻る
                var task = Task.Run(() => {
                    // This runs on a thread-pool thread, so the action must not touch WPF elements
                    // directly.
                    return action();
                });
                // The await resumes on the UI thread, so Close below runs there; an exception from
                // the action is kept and rethrown to the caller after the window is closed.
                try {
                    result = await task;
                } catch (Exception ex) {
                    error = ex;
                }

                //タスクの処理が終わたタイミングで閉じる
                progressWindow.Close();
            };
            // ShowDialog runs a nested message loop and returns after the handler's Close, by
            // which point result or error has been set.
            progressWindow.ShowDialog();
            if (error != null) {
                // Capture then Throw rethrows the original exception with its stack trace kept,
                // instead of wrapping it.
                ExceptionDispatchInfo.Capture(error).Throw();
            }
            return result;
        }

        /// <summary>
        /// Same flow as the generic overload, for an action with no result.
        /// </summary>
        public static void DoActionWithProgressBar(Action action, String progressBarMessage, Window owner = null) {
            Exception error = null;
            ProgressWindow progressWindow = new ProgressWindow(owner, progressBarMessage);
            //WindowStartupLocation属性とWindowStyle属性を指定したときは
            //Loadedイベントハンドラ時点では、
            //描画されていないためContentRenderedイベントハンドラを使う
            progressWindow.ContentRendered += async (s, e) => {
                //asyncメソッドで非同期処理実行
                //非同期処理が完了したらProgressWindowを閉じて、ShowDialogへ戻る
                var task = Task.Run(() => {
                    action();
                });
                try {
                    await task;
                } catch (Exception ex) {
                    error = ex;
                }

                progressWindow.Close();
            };
            progressWindow.ShowDialog();
            if (error != null) {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        //
        // ALT + F4 による画面の終了を無効化する
        // 
        static IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled) {
            //Altキーが押下された場合の処理
            if (msg == WM_SYSKEYDOWN && wParam.ToInt32() == VK_F4) {
                // Marking the message handled keeps it from default processing, which would
                // otherwise turn Alt+F4 into a close request.
                handled = true;
            }

            return IntPtr.Zero;
        }
    }
}

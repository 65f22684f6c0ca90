/*
 * Backs a progress window with a message it can bind to. The constructor keeps the window as a
 * ProgressWindow and sets Message, whose setter stores the text and announces the change through
 * SetPropertyAndNotify.
 */
using Com.Ralvirix.Obdavia.View.CommonView;
using log4net;
using System.Windows;

namespace Com.Ralvirix.Obdavia.ViewModel
{
    /// <summary>
    /// プログレスバーの表示を抑止するインターフェース
    /// </summary>
    public class ProgressWindowViewModel : ViewModelBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="window">ProgressBar</param>
        /// <param name="msg">表示メッセージ</param>
        public ProgressWindowViewModel(Window window, string msg)
        {
            // The window must be a ProgressWindow, because the cast throws InvalidCastException
            // for any other Window.
            _progressBar = (ProgressWindow)window;
            // Set through the property so that the notification fires and bound text updates.
            Message = msg;
        }

        /// <summary>
        /// 表示メッセージ
        /// </summary>
        public string Message
        {
            get
            {
                return _message; ;
            }
            set
            {
                SetPropertyAndNotify(ref _message, value, "Message");
            }
        }
        /// <summary>
        /// プログレスバー
        /// </summary>
        private ProgressWindow _progressBar;
        /// <summary>
        /// 表示メッセージ
        /// </summary>
        private string _message;

        public delegate void OnCancelNotifyDelegate();
    }
}

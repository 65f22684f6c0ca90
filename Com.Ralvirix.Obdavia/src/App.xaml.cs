/*
 * Starts and shuts down the WPF application. Main applies an optional culture taken from the
 * command line and uses a named semaphore so that only one instance runs. It then runs App, whose
 * Startup handler logs the environment, configures networking and the native logger, starts
 * AppStart, removes test charts, starts a trial of the PDF service, asks for login and finally
 * shows MainWindow. Unhandled exceptions from both the dispatcher and the AppDomain go to
 * ShowErrorDialogAndForceShutdown, which reports once and ends the process. exitApplication is the
 * shared cleanup, stopping the PDF service and deleting the temp folder, and it runs on normal
 * exit and on the fatal paths.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Com.Ralvirix.Obdavia.Authentication;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Service.Compatibility;
using Com.Ralvirix.Obdavia.Service.Repositories.TestCharts;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.View.MainView;
using log4net;
using log4net.Config;
using log4net.Util;

namespace Com.Ralvirix.Obdavia
{
    /// <summary>
    /// Carries an AppStartError so the catch in Application_Startup can choose a recovery:
    /// ConfigError asks AppStart to restart before shutting down.
    /// </summary>
    public class AppStartException : Exception
    {
        public AppStartError Error { get; private set; }

        public AppStartException(AppStartError error, string message)
            : base(message)
        {
            this.Error = error;
        }
    }


    /// <summary>
    /// App.xaml の相互作用ロジック
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Assigned only in the static constructor, after log4net has been configured.
        /// </summary>
        private static readonly ILog log;

        private static IDialogService _dialogService;
        private static readonly object _exceptionEventLock;
        /// <summary>
        /// Lets the error dialog and shutdown run once: it is checked before taking the lock and
        /// set inside it.
        /// </summary>
        private static Boolean _hasError;
        /// <summary>
        /// Creates a DialogService on the first get if none was set; the setter can replace it
        /// beforehand.
        /// </summary>
        public static IDialogService DialogService
        {
            get
            {
                if (_dialogService == null)
                {
                    _dialogService = new DialogService();
                }
                return _dialogService;
            }
            set
            {
                _dialogService = value;
            }
        }

        static App()
        {
            log = null;
            _exceptionEventLock = new object();
            _hasError = false;
            // Set before Configure so the configuration read at that point can resolve the log
            // folder property.
            GlobalContext.Properties["logfolderpath"] = CommonConstants.APPLICATION_LOG_FOLDER;
            XmlConfigurator.Configure();
            log = LogManager.GetLogger(typeof(App));
        }

        /// <summary>
        /// Deletes every stored test chart whose Status is not Created, logging each deleted Guid.
        /// </summary>
        private void DeleteInvalidTestCharts()
        {
            var repo = new TestChartRepository();
            foreach (var testChart in repo.GetAll())
            {
                if (testChart.Status != Model.TestChart.TestChartStatus.Created)
                {
                    log.Warn("Testchart with no created status is found, delete it. id=[" + testChart.Guid + "]");
                    repo.Delete(testChart);
                }
            }
        }

        /// <summary>
        /// As an async void method, it lets Startup go on to login without waiting. It copies a
        /// bundled PDF into the temp folder under a fresh GUID name, then asks the service for its
        /// information with a PNG output on a worker thread. A failed result is only logged as a
        /// warning, and both files are then deleted.
        /// </summary>
        private async void InitializePdfService()
        {
            PdfService.GetInstance().Start();
            string uuid = Guid.NewGuid().ToString();
            string pdf = Path.Combine(CommonConstants.TEMP_FOLDER, uuid + ".pdf");
            string png = Path.Combine(CommonConstants.TEMP_FOLDER, uuid + ".png");
            CopyResourceToFile("/MediaManagementTool;component/Resources/for_pdfservice.pdf", pdf);
            var ret = await Task.Run(() => PdfService.GetInstance().GetPdfInformation(pdf, png));
            if (ret.Status != PdfBoxSerivceResult.Success)
            {
                log.Warn("Failed to call pdfbox trail");
            }
            File.Delete(png);
            File.Delete(pdf);
        }

        /// <summary>
        /// Makes sure the target directory exists, then copies the application resource into a
        /// newly created file. File.Create overwrites any existing file, and both streams are
        /// disposed.
        /// </summary>
        private void CopyResourceToFile(string resourceName, string filePath)
        {
            FileUtils.SafeCreateDirectory(Path.GetDirectoryName(filePath));
            var irs = GetResourceStream(new Uri(resourceName, UriKind.Relative));
            using (var fs = File.Create(filePath))
            using (var stream = irs.Stream)
            {
                stream.CopyTo(fs);
            }
        }


        /// <summary>
        /// Deletion of the temp folder sits in finally so it is still tried if logging or
        /// PdfService.Stop throws. Any failure there is only logged.
        /// </summary>
        private static void exitApplication()
        {
            try
            {
                log.Info(string.Format("App Exit {0} : {1}",
                                       FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).ProductName,
                                       FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).ProductVersion));
                PdfService.GetInstance().Stop();
            }
            catch (Exception ex)
            {
                log.Error("Failed to Exit Application", ex);
            }
            finally
            {
                try
                {
                    FileUtils.ForceDeleteDirectory(CommonConstants.TEMP_FOLDER);
                }
                catch (Exception ex)
                {
                    log.Error("Failed to delete temp dir", ex);
                }
            }
        }
        /// <summary>
        /// WPF requires the UI thread to be single-threaded apartment.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            var args = Environment.GetCommandLineArgs();
            // args[0] is the executable path, so args[1] is the first user argument, read as a
            // culture name such as "ja-JP". An unknown name throws, is logged, and leaves the
            // default culture in place.
            if (args.Length > 1)
            {
                try
                {
                    var c = CultureInfo.GetCultureInfo(args[1]);
                    Thread.CurrentThread.CurrentCulture = c;
                    Thread.CurrentThread.CurrentUICulture = c;
                }
                catch (Exception e)
                {
                    log.Warn("Run with default culture", e);
                }
            }
            bool isCreated;
            // The semaphore's name is shared across processes. isCreated is false when another
            // instance already holds it, so this process brings that instance forward and returns.
            // The using block keeps the semaphore alive for the whole run.
            using (var semaphore = new Semaphore(1, 1, @"MediaManagementTool_DDE4223C-3AF1-405D-8A6F-C03A096438D3", out isCreated))
            {
                if (!isCreated)
                {
                    ProcessUtils.ShowPreviousProcess();
                    return;
                }
                // Registered before the App is built, so failures in InitializeComponent and Run
                // are also covered.
                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
                var app = new App();
                app.InitializeComponent();
                app.Run();
            }

        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // The as cast passes null when the thrown object is not an Exception.
            ShowErrorDialogAndForceShutdown(e.ExceptionObject as Exception);
        }

        /// <summary>
        /// The first caller sets _hasError under the lock, and later callers return at the early
        /// check. The finally always runs cleanup and then Environment.Exit(-1), so once past the
        /// check this method does not return.
        /// </summary>
        private static void ShowErrorDialogAndForceShutdown(Exception e)
        {
            if (_hasError)
                return;

            lock (_exceptionEventLock)
            {
                try
                {
                    _hasError = true;
                    log.Error("system error occurred, try shutdown the application");
                    log.Error(e);
                    DialogService.ShowErrorDialog(SiteCode.AppStartStop, "MSG_0130_SystemError");
                }
                catch (Exception)
                {
                    // Do nothing because essence of error is e
                }
                finally
                {
                    // Error Handling
                    exitApplication();

                    Environment.Exit(-1);
                }
            }
        }

        private void Application_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // Marking the exception handled stops WPF's default crash. A harmless COM error is
            // then ignored, and any other exception goes to the forced shutdown.
            e.Handled = true;
            if (!IsKnownHarmlessException(e.Exception))
            {
                ShowErrorDialogAndForceShutdown(e.Exception);
            }
        }

        private bool IsKnownHarmlessException(Exception exception)
        {
            //see http://msdn.microsoft.com/ja-jp/library/system.runtime.interopservices.comexception.errorcode(v=vs.110).aspx
            var comException = exception as COMException;
            // Exceptions that are not COMException map to 0, which never matches. Only a
            // COMException with exactly this ErrorCode counts as harmless.
            var code = comException == null ? 0 : comException.ErrorCode;
            return code == unchecked((int)0x800401D0);
        }

        /// <summary>
        /// アプリケーション起動イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            log.Info(string.Format("App Start {0} : {1}",
                                   FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).ProductName,
                                   FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).ProductVersion));
            var platform = Environment.Is64BitOperatingSystem ? "x64" : "x86";
            log.Info(string.Format("Running on {0} ({1}) CLR {2}", Environment.OSVersion, platform, Environment.Version.ToString()));
            log.Info(string.Format("Default Encoding = CP{0} \"{1}\"", Encoding.Default.CodePage, Encoding.Default.EncodingName));
            log.Info(string.Format("TimeZone = {0}", TimeZoneInfo.Local));
            log.Info(string.Format("CurrentCulture = {0}", CultureInfo.CurrentCulture.Name));
            log.Info(string.Format("CurrentUICulture = {0}", CultureInfo.CurrentUICulture.Name));

            log.Info(string.Format("temp dir={0}", CommonConstants.TEMP_FOLDER));

            // Dispatcher exceptions raised before this line reach only the AppDomain handler.
            this.DispatcherUnhandledException += Application_DispatcherUnhandledException;
            ServicePointManager.ServerCertificateValidationCallback +=
                (s, cert, chain, sslPolicyErrors) =>
                {
                    return true;
                };
            ServicePointManager.Expect100Continue = false;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            try
            {
                // A failure to configure the native library's logging is only warned about, and
                // startup continues.
                MosesWrapper.LogConfig(CommonConstants.LOG_4CPLUS_CONFIG, CommonConstants.MOSES_LOG_FILE_NAME);
            }
            catch (Exception x)
            {
                log.Warn(x);
            }

            try
            {
                // Mainウィンドウを表示するときに明示的にShowメソッドを呼び出します。
                // デフォルトの終了モードは「最後のウィンドウが閉じるとき」ですので、
                // MainWindow以外のウィンドウでShowメソッドが呼ばれると
                // アプリケーション終了時に参照不明エラーが発生することがあります。
                ShutdownMode = ShutdownMode.OnExplicitShutdown;

                AppStart.GetInstance().Start(new RepositoriesConverter());

                DeleteInvalidTestCharts();
                // Not awaited: the PDF trial runs alongside login.
                InitializePdfService();

                // A null result means the user cancelled. Shutdown(-1) raises Exit, so
                // Application_Exit still cleans up.
                if (Authentication.AuthenticationManager.Instance.Login(true, null) == null)
                {
                    //認証をキャンセル
                    Shutdown(-1);
                    return;
                }

                var mainWindow = new MainWindow();
                Current.MainWindow = mainWindow;
                // Switched only after MainWindow is set, so windows closed earlier, such as during
                // login, did not end the application.
                Current.ShutdownMode = ShutdownMode.OnMainWindowClose;
                mainWindow.Show();
            }
            catch (AppStartException aex)
            {
                log.Error(aex);
                if (aex.Error == AppStartError.ConfigError)
                {
                    AppStart.GetInstance().Restart();
                }
                Shutdown(-1);
            }
            catch (System.Exception ex)
            {
                log.Fatal(ex);
                // Any other startup failure shows a dialog, runs cleanup directly and ends the
                // process with -1.
                DialogService.ShowErrorDialog(SiteCode.AppStartStop, "MSG_0001_ApplicationStartError");
                exitApplication();
                Environment.Exit(-1);
            }
        }

        /// <summary>
        /// アプリケーション終了時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Application_Exit(object sender, ExitEventArgs e)
        {
            // Runs on every WPF shutdown, including the Shutdown(-1) calls in Startup.
            exitApplication();
        }
    }
}

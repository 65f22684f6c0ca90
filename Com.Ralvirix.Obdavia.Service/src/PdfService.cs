/*
 * Runs PDF work through one long-lived Java process hosting pdfboxwrapper.jar in #server mode,
 * shared by every caller in the process through GetInstance. Each request writes a settings file,
 * copies the input PDF to the temp location that file names, and sends the file's path on the
 * process's standard input. It then blocks on threadHandle until the output handler sees a
 * "#return N" line and stores N in _lastReturnCode. Sending a command and reading its code both
 * happen under _exclusiveObject, so only one request talks to the process at a time. The public
 * methods start the process on first use; on any exception they stop and restart it and report
 * Error instead of throwing.
 */
using log4net;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Utility.Helper;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Service
{
    /// <summary>
    /// PDFサービスの提供クラスです。
    /// </summary>
    public class PdfService
    {
        #region Constants
        /// <summary>java.exeのファイルパスを表す定数</summary>
        public static readonly string JVM_FILE = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jre", "bin", "java.exe");

        /// <summary>JARファイルのファイルパスを表す定数</summary>
        public static readonly string PDFBOXWRAPPER_JAR_FILE = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pdfboxwrapper.jar");

        /// <summary>PdfBoxの処理完了を待つための監視時間</summary>
        private static readonly int PdfBoxCommandWaitTimeoutMillisec = 1000 * 180; // 3 min
        /// <summary>PdfBoxプロセスのストップ完了を待つための監視時間</summary>
        private static readonly int PdfBoxExitWaitTimeoutMillisec = 1000 * 5; // msec

        #endregion

        #region Private Properties
        /// <summary>log4net.ILog インスタンス</summary>
        /// <remarks>
        /// PdfServiceクラスのクライアント側(UI処理やNotifier側のプロセス)で
        /// logを初期化しても意味はないので、サーバ間(サービス)どちらでも利用できるような実装にしている。
        /// </remarks>
        private static readonly ILog log = LogManager.GetLogger(typeof(PdfService));

        /// <summary>
        /// Created eagerly; the private constructor leaves GetInstance as the only way to reach it.
        /// </summary>
        private static PdfService _instance = new PdfService();
        /// <summary>
        /// Null until the first Start. Every command and the #exit request are written to this
        /// process's standard input.
        /// </summary>
        private Process PdfBoxProcess;

        /// <summary>
        /// PdfBox_wrapper に #return を期待して、 threadHandle.WaitOne() する。
        /// threadHandle.WaitOne() 後に _lastReturnCode の値を取得する。
        /// </summary>
        private static AutoResetEvent threadHandle = new AutoResetEvent(false);

        /// <summary>
        /// Guards Start, Stop and each command-and-reply round trip, so a reply code is never read
        /// for another request's command.
        /// </summary>
        private static readonly Object _exclusiveObject = new Object();

        private PdfService() { }

        public static PdfService GetInstance()
        {
            return _instance;
        }
        #endregion

        /// <summary>
        /// Cleared by Stop before any shutdown step, so a later request restarts the process even
        /// if shutdown times out.
        /// </summary>
        private bool _isRunning = false;

        /// <summary>
        /// PdfBoxが返したリターンコード。PdfBox が "#return (code)" 文字列を出力した時に、
        /// Process.OutputDataReceived でハンドルして、値をセットする。
        /// </summary>
        private int _lastReturnCode;

        /// <summary>
        /// pdfファイルの情報を取得する
        /// </summary>
        /// <remarks>
        /// 何らかのエラーで情報が取得できなかった場合にも、
        /// 新しいプロセスを立ち上げて、次のリクエストから処理できるようにする
        /// </remarks>
        public GetInfoResult GetPdfInformation(string pdfPath, string outThumbnailPath)
        {
            try
            {
                return GetInformationMain(pdfPath, outThumbnailPath);
            }
            catch (Exception ex)
            {
                log.Error("failed to getInformation");
                log.Error(ex);
                // Stop clears _isRunning first, so the following Start does not throw and the next
                // request gets a fresh process.
                Stop();
                Start();
                return new GetInfoResult
                {
                    Status = PdfBoxSerivceResult.Error,
                    PdfPath = pdfPath,
                    ThumbnailPath = outThumbnailPath
                };
            }
        }

        private GetInfoResult GetInformationMain(string pdfPath, string outThumbnailPath)
        {
            // Launches the process on the first request, or on the first request after a Stop.
            if (!_isRunning)
            {
                Start();
            }

            int returnCode = -1;
            string tempPathName = null;
            PdfBoxWrapperCreateSetting createSetting = null;

            lock (_exclusiveObject)
            {
                // A fresh GUID names this request's temp files, so consecutive requests never
                // share settings, input or output files.
                tempPathName = Guid.NewGuid().ToString();
                createSetting = PdfServiceUtils.CreateSettingForCreation(tempPathName);
                string createSettingPath = PdfServiceUtils.SaveSettingToTempFolder(createSetting, tempPathName + ".txt");
                FileUtils.ForceCopy(pdfPath, createSetting.Inputpdffile);

                ExecutePdfBox(createSettingPath);
                // Read while still holding the lock; after release, another request could reset
                // _lastReturnCode to -1 before it is read.
                returnCode = _lastReturnCode;
            }

            var result = new GetInfoResult
            {
                Status = returnCode == 0 ? PdfBoxSerivceResult.Success : PdfBoxSerivceResult.Error,
                PdfPath = pdfPath,
                ThumbnailPath = outThumbnailPath
            };

            // Any non-zero code, including the -1 left by a timeout or an unparsable reply,
            // returns Error with Information left unset.
            if (returnCode != 0)
            {
                // pdfBoxの処理に失敗したら、情報取得できない場合がある
                // その場合は、中身はnullで返しておく
                return result;
            }

            // pdfBoxが出力したファイルを取得して、結果をセット
            pdfBoxResultParameter resultObj = XmlHelper.Deserialize<pdfBoxResultParameter>(createSetting.ResultFile);
            // Page count and size come from the result XML the Java side wrote to ResultFile.
            result.Information = new PdfInformation
            {
                NumOfPages = resultObj.PageNumber,
                Width = resultObj.PdfWidth,
                Height = resultObj.PdfHeight
            };
            // The thumbnail is copied out before DeleteTempFiles removes the temp copies.
            FileUtils.ForceCopy(createSetting.Outputimagefile, outThumbnailPath);

            PdfServiceUtils.DeleteTempFiles(tempPathName);

            return result;
        }

        public InsertStringToPdfResult InsertStringToPdf(string basePdfPath, string outPdfPath, IEnumerable<string> insertStrings)
        {
            try
            {
                return InsertStringToPdfMain(basePdfPath, outPdfPath, insertStrings);
            }
            catch (Exception ex)
            {
                log.Error("failed to insertString");
                log.Error(ex);
                Stop();
                Start();
                return new InsertStringToPdfResult
                {
                    Status = PdfBoxSerivceResult.Error
                };
            }
        }

        private InsertStringToPdfResult InsertStringToPdfMain(string basePdfPath, string outPdfPath, IEnumerable<string> insertStrings)
        {
            if (!_isRunning)
            {
                Start();
            }

            string tempPathName = null;
            PdfBoxWrapperInserSetting insertSetting = null;
            int returnCode = -1;

            lock (_exclusiveObject)
            {
                var font = PdfServiceUtils.GetSystemDefaultFont();
                // Checked inside the lock before any temp file is written, so a missing font
                // leaves nothing behind; the early return releases the lock.
                if (font == null)
                {
                    log.Error("System default font was not found.");
                    return new InsertStringToPdfResult
                    {
                        Status = PdfBoxSerivceResult.Error
                    };
                }

                tempPathName = Guid.NewGuid().ToString();
                insertSetting = PdfServiceUtils.CreateSettingForInsert(tempPathName, insertStrings, font);
                string insertSettingPath = PdfServiceUtils.SaveSettingToTempFolder(insertSetting, tempPathName + ".txt");
                FileUtils.ForceCopy(basePdfPath, insertSetting.Inputpdffile);

                ExecutePdfBox(insertSettingPath);
                returnCode = _lastReturnCode;
            }

            var result = new InsertStringToPdfResult
            {
                Status = returnCode == 0 ? PdfBoxSerivceResult.Success : PdfBoxSerivceResult.Error
            };

            if (returnCode != 0)
            {
                // pdfBoxの処理に失敗したら、情報取得できない場合がある
                // その場合は、中身はnullで返しておく
                return result;
            }

            // pdfBoxが出力したファイルを取得して、結果をセット
            pdfBoxResultParameter resultObj = XmlHelper.Deserialize<pdfBoxResultParameter>(insertSetting.ResultFile);
            result.Information = new PdfInformation
            {
                NumOfPages = resultObj.PageNumber,
                Width = resultObj.PdfWidth,
                Height = resultObj.PdfHeight,
                ReplacedCharCount = resultObj.ReplacedCharCount
            };
            // Copies the output PDF out before the temp files are removed; ReplacedCharCount is
            // filled only on this insert path.
            FileUtils.ForceCopy(insertSetting.Outputpdffile, outPdfPath);

            PdfServiceUtils.DeleteTempFiles(tempPathName);

            return result;
        }

        private void ExecutePdfBox(string settingPath)
        {
            using (dev.LogMethod(log, "ExecutePdfBox"))
            {
                // Reset before writing, so a Set left over from an earlier reply or a closed
                // stream cannot release this wait early.
                threadHandle.Reset();
                // -1 stays as the result when no #return arrives within the timeout.
                this._lastReturnCode = -1;

                // One line holding the setting file's path is the whole command.
                PdfBoxProcess.StandardInput.WriteLine(settingPath);

                // Waits up to 180 s. A timeout only writes a log entry, and the caller sees
                // whatever code is set, normally -1.
                if (!threadHandle.WaitOne(PdfBoxCommandWaitTimeoutMillisec))
                {
                    log.Error(string.Format("PdfBox has not returned #return yet. (timeout {0}msec)", PdfBoxCommandWaitTimeoutMillisec));
                }
            }
        }

        public void Start()
        {
            lock (_exclusiveObject)
            {
                if (_isRunning)
                {
                    // Calling Start on a running service throws; callers check _isRunning or call
                    // Stop first.
                    throw new InvalidOperationException("started");
                }

                var info = new ProcessStartInfo();
                info.CreateNoWindow = true;
                info.UseShellExecute = false;
                info.RedirectStandardOutput = true;
                info.RedirectStandardInput = true;

                // -Xmx1024m caps the Java heap at 1024 MB, and #server plus the log folder are
                // passed to the jar as its arguments.
                info.Arguments = string.Format("-Xmx1024m -jar \"{0}\" #server \"{1}\"", PDFBOXWRAPPER_JAR_FILE, CommonConstants.APPLICATION_LOG_FOLDER);
                // The path is built from the application folder, which may contain spaces; Process
                // quotes it itself (a quoted FileName is not found under Mono).
                info.FileName = JVM_FILE;

                // Disposes the previous process object, if there is one, before replacing it.
                PdfBoxProcess?.Dispose();
                PdfBoxProcess = new Process();
                PdfBoxProcess.StartInfo = info;
                PdfBoxProcess.Start();
                // Asynchronous reading delivers each output line to OutputDataReceived on a
                // background thread.
                PdfBoxProcess.BeginOutputReadLine();

                PdfBoxProcess.OutputDataReceived -= PdfBoxProcess_OutputDataReceived;
                PdfBoxProcess.OutputDataReceived += PdfBoxProcess_OutputDataReceived;
                _isRunning = true;
            }
        }

        public void Stop()
        {
            lock (_exclusiveObject)
            {
                _isRunning = false;
                if (PdfBoxProcess == null)
                {
                    // すでに閉じられている
                    return;
                }
                if (PdfBoxProcess.HasExited)
                {
                    // すでに閉じられている
                    return;
                }

                threadHandle.Reset();
                // #exit asks the Java side to quit. The wait ends when the closing stream delivers
                // a null line, or when any #return line arrives.
                PdfBoxProcess.StandardInput.WriteLine("#exit");

                if (threadHandle.WaitOne(PdfBoxExitWaitTimeoutMillisec))
                {
                    log.Debug("succeeded in stopping PDFBox");
                }
                else
                {
                    log.Warn("failed to stop PdfBox (timeout:" + PdfBoxExitWaitTimeoutMillisec + "msec)");
                }
                // If the 5 s wait ran out and the process is still alive once the handler is
                // detached, it is killed. The Process instance is released by the next Start.
                PdfBoxProcess.OutputDataReceived -= PdfBoxProcess_OutputDataReceived;
                try
                {
                    // Kill can throw if the process exits between this check and the call; that
                    // case is only logged.
                    if (!PdfBoxProcess.HasExited)
                    {
                        PdfBoxProcess.Kill();
                    }
                }
                catch (Exception ex)
                {
                    log.Warn(ex);
                }
            }
        }

        private void PdfBoxProcess_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            string line = e.Data;
            // A null line means standard output has closed, as happens when the process exits. The
            // waiter is released so it does not sit out the full timeout.
            if (line == null)
            {
                log.Warn("no response from PdfBox");
                threadHandle.Set();
                return;
            }
            log.Debug(line);

            // Only lines starting with "#return " carry a result, and all other lines are just
            // logged. For example, "#return 0" splits to "0" and sets the code to 0.
            if (line.StartsWith("#return "))
            {
                try
                {
                    this._lastReturnCode = int.Parse(line.Split(' ')[1]);
                }
                catch (Exception ex)
                {
                    log.Warn(ex);
                    // A malformed code such as "#return x" is recorded as -1 and still releases
                    // the waiter.
                    this._lastReturnCode = -1;
                }
                threadHandle.Set();
                return;
            }
        }
    }
}

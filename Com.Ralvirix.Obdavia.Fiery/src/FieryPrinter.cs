/*
 * Submits a PDF print job to the Fiery print queue. Print converts the setting to JSON attributes
 * with FieryPrintSettingMapper, logs them, reads the whole PDF into memory, and hands the file
 * name, bytes and attributes to printSingleJob. printSingleJob posts them through the injected
 * JobsApi and logs the returned job id. Only a FieryApiException from the submission is turned
 * into OtherError; errors from mapping or file reading reach the caller.
 */
using System.IO;
using System.Reflection;
using log4net;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using Newtonsoft.Json;
using System;
using Com.Ralvirix.Obdavia.FieryApi.ApiProviders.Jobs;
using Com.Ralvirix.Obdavia.FieryApi;
using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.FieryApi.ApiProviders;

namespace Com.Ralvirix.Obdavia.Fiery
{
	/// <summary>
	/// Fieryに印刷の命令を出すクラス
	/// </summary>
	internal class FieryPrinter
	{
		#region fields
		/// <summary>
		/// Supplied by the caller; this class does not create or log in to it, so it must already
		/// be usable for job submission.
		/// </summary>
		private JobsApi _jobsApi;
		/// <summary>
		/// API Queue名を定義※ドキュメント中では"Print Queue Name"という表現を使用
		/// </summary>
		private static readonly string FieryApiQueueNamePrint = "print";

		/// <summary>
		/// Logger named after the declaring type, found through reflection on the current method.
		/// </summary>
		private static ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// OBDAVIA→FieryのPrintSetting Json形式への変換クラス
        /// </summary>
		private FieryPrintSettingMapper _mapper = new FieryPrintSettingMapper();
        #endregion

        #region constructor
        public FieryPrinter(JobsApi jobsApi)
		{
			this._jobsApi = jobsApi;
		}
		#endregion

		#region public methods
		/// <summary>
		/// Fieryに印刷を命令する
		/// </summary>
		public PrintResult Print(PrintDataSetting printSetting)
		{

			// OBDAVIA→FieryのJson形式への変換
			var _attrs = _mapper.ToFieryPrintSetting(printSetting);

			// Formatting.None writes the attributes on one line so each job's settings make one
			// log entry.
			log.Info(string.Format("print attributes={0}", _attrs.ToString(Formatting.None)));

			//FieryApiにジョブを投げる際の引数（PDFファイルのStreamとPrintSetting）を準備

			byte[] jobBinaryContent;
			// The file is opened read-only with FileShare.Read and fully read before submission,
			// so it is closed again before any network call.
			using (var _fileStream = new FileStream(printSetting.PDFDataFilePath, FileMode.Open, FileAccess.Read, FileShare.Read) )
			{
				//binary storing task requested excuting job file.
				jobBinaryContent = _fileStream.ReadToEnd();
			}

			//Fieryで表示するファイル名
			string fileName = Path.GetFileName(printSetting.PDFDataFilePath);

            //ジョブ発行
			PrintResult ret = printSingleJob(fileName, jobBinaryContent, _attrs);
			// A non-Success result is passed back as-is; otherwise the method reports Success.
			if (ret != PrintResult.Success) return ret;

			return PrintResult.Success;
		}
		#endregion

		#region private

		/// <summary>
        /// ジョブをFieryに投げつけてJobIDを採番する
        /// ジョブをFieyに投げつける＝メモリに書き出して処理を要求することになる
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <param name="jobContent">ジョブ本体</param>
        /// <param name="_attrs">Print属性（JSON）</param>
        /// <returns>印刷結果</returns>
        private PrintResult printSingleJob(string fileName, byte[] jobContent, JObject _attrs)
		{
			// Only FieryApiException is caught; any other exception from AddJob or from reading
			// the response passes out of Print.
			try
			{
                //JOBをFieryに発行する
				using (var bodyStream = new MemoryStream(jobContent, false))
				{
                    //Jobsインスタンスからジョブ実行要求する
					var res = this._jobsApi.AddJob(FieryApiQueueNamePrint, _attrs, fileName, bodyStream);

                    //ジョブ実行后のIDを取得する
					String strJobId = res.Data.Item.Id;
					// The id assigned by Fiery is only logged; the caller gets just a PrintResult.
					log.Info(string.Format("Submitted jobid: {0}", strJobId));
                }
			}
			catch (FieryApiException fe)
			{
				log.Warn("failed to AddJob", fe);
				return PrintResult.OtherError;
			}

			// Reached after AddJob returns without a FieryApiException.
			return PrintResult.Success;
		}
		#endregion
	}
}

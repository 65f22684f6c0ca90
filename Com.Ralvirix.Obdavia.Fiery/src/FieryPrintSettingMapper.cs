/*
 * Builds the JSON attribute object sent with a Fiery print job from a PrintDataSetting, and reads
 * a job query response as a print state. Tray, output bin, color, fuser and duplex values go
 * through static lookup tables. Media weight, media type and page size are passed to the weight,
 * paper-type and paper-size mappers. All table lookups use the dictionary indexer, so a setting
 * value that is missing from its table throws KeyNotFoundException and no JSON is returned.
 */
using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Model.Common;
using Newtonsoft.Json.Linq;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.FieryApi;
using Com.Ralvirix.Obdavia.FieryApi.ApiProviders;
using Com.Ralvirix.Obdavia.FieryApi.ApiProviders.Jobs;

namespace Com.Ralvirix.Obdavia.Fiery
{
	/// <summary>
	/// MMTのプリント情報をマッピングするクラス
	/// </summary>
	internal class FieryPrintSettingMapper
	{
		#region fields
		/// <summary>
		/// トレイ番号→トレイ名称のマッピング
		/// </summary>
		static readonly Dictionary<string, string> _inputSlotMap = new Dictionary<string, string> {
			{"1", "Tray1" }
			, {"2",  "Tray2" }
			, {"3",  "Tray3" }
			, {"4",  "Tray4" }
			, {"5",  "Tray5" }
			, {"6",  "Tray6" }
			, {"7",  "Tray7" }
			, {"8",  "Tray8" }
			, {"A",  "TrayA" }
		};

		/// <summary>
		/// 出力機器名→出力機器情報のマッピング
		/// </summary>
		static readonly Dictionary<string, FieryEFOutputBin> _efOutputBinMap = new Dictionary<string, FieryEFOutputBin>{
			{"UC_EXT_TRAY_FINISHER_SHIFT" , FieryEFOutputBin.Lower}
			, {"UC_EXT_TRAY_FINISHER_PROOF" , FieryEFOutputBin.Upper}
			, {"UC_EXT_TRAY_STACKER_PROOF" , FieryEFOutputBin.Stacker_2}
			, {"UC_EXT_TRAY_STACKER_CART" , FieryEFOutputBin.Stacker}
			, {"UC_EXT_TRAY_STACKER2_PROOF" , FieryEFOutputBin.Stacker2_2}
			, {"UC_EXT_TRAY_STACKER2_CART" , FieryEFOutputBin.Stacker2}
			, {"UC_EXT_TRAY_CANAL" , FieryEFOutputBin.ExternalFinisher}
		};

		/// <summary>
		/// 印刷色情報→印刷色情報のマッピング
		/// </summary>
		static readonly Dictionary<PrintColorSettingType, FieryEFColorMode> _efColorModeMap = 
		new Dictionary<PrintColorSettingType, FieryEFColorMode>
		{
			{ PrintColorSettingType.Color, FieryEFColorMode.CMYK },
			{ PrintColorSettingType.B_W, FieryEFColorMode.Grayscale },
		};

		/// <summary>
		/// 定着設定→定着設定のマッピング
		/// </summary>
		static readonly Dictionary<FuserSetting, FieryEFFuserSetting> _efFuserSettingMap = 
		new Dictionary<FuserSetting, FieryEFFuserSetting>
		{
			{ FuserSetting.Standard, FieryEFFuserSetting.Normal },
			{ FuserSetting.HighQuality, FieryEFFuserSetting.HighQuality },
		};

		/// <summary>
		/// 両面印刷情報→両面印刷情報のマッピング
		/// </summary>
		static readonly Dictionary<PrintSide, FieryEFDuplex> _efDuplexMap =
		new Dictionary<PrintSide, FieryEFDuplex>
		{
			{ PrintSide.OneSided, FieryEFDuplex.False },
			{ PrintSide.TwoSidedOpenToTopBottom, FieryEFDuplex.TopBottom },
			{ PrintSide.TwoSidedOpenToLeftRight, FieryEFDuplex.TopTop },
		};
		#endregion

		#region public methods
		/// <summary>
		/// MMTのPrintSettingからFieryのPrintSettingへ変換する
		/// </summary>
		/// <param name="printSetting"></param>
		/// <returns>Fieryの印刷設定オブジェクト（PrintAttributeProfile）</returns>
		public JObject ToFieryPrintSetting(PrintDataSetting printSetting)
		{
			// Each property name is added exactly once; JObject.Add throws if the same name is
			// added twice, so the custom size keys must stay distinct from the others.
			var settingAsJson = new JObject();

			// inputSlot
			settingAsJson.Add("InputSlot", _inputSlotMap[printSetting.TrayNumber]);

			// EFOutputBin
			settingAsJson.Add("EFOutputBin", _efOutputBinMap[printSetting.OutputBinName].ToString());

			// EFColorMode
			settingAsJson.Add("EFColorMode", _efColorModeMap[printSetting.PrintColor].ToString());
			// EFFuserSetting
			settingAsJson.Add("EFFuserSetting", _efFuserSettingMap[printSetting.FuserSetting].ToString());
			// EFDuplex
			settingAsJson.Add("EFDuplex", _efDuplexMap[printSetting.PrintSide].ToString());
			// EfMediaWeight
			settingAsJson.Add("EFMediaWeight", new FieryWeightMapper()
					 .ToEFMediaWeight((PaperWeightCode)printSetting.MediaInfo.PrintControl.PaperWeight));
			// EFMediaType
			settingAsJson.Add("EFMediaType", new FieryPaperTypeMapper().ToEfMediaType(printSetting.MediaInfo.PrintControl));
			// PaperSizeCode
			var paperSize = (PaperSize)printSetting.MediaInfo.PrintControl.PaperSizeCode;

			// Fieryの作法に則ってMMT仕様をいろいろとMAPしています
			var paperSizeMapper = new FieryPaperSizeMapper();

			// Unmapped sizes yield "custom" here and "CustomPrintSize" for EFPrintSize, but the
			// custom dimensions are added only for Indeterminate (user-defined size).
			settingAsJson.Add("PageSize", paperSizeMapper.ToFieryPageSize(paperSize));
			if (paperSize == PaperSize.Indeterminate)
			{
				// Width comes from PaperSizeUnknownVertical and height from PaperSizeUnknownMain,
				// in the order ToFieryCustomPaperSize expects.
				double w = printSetting.MediaInfo.PrintControl.PaperSizeUnknownVertical, h = printSetting.MediaInfo.PrintControl.PaperSizeUnknownMain;
				var paperSizeCustom = paperSizeMapper.ToFieryCustomPaperSize(w,h);
				// The same points string fills both CustomPageSize and CustomPrintSize, so the
				// page and print areas match for user-defined sizes.
				settingAsJson.Add("CustomPageSize", paperSizeCustom);
				settingAsJson.Add("CustomPrintSize", paperSizeCustom);
			}
			// Added for every job, whether the size is standard or custom.
			settingAsJson.Add("EFScaleToFit", "ScaleToImageableArea");
			// For an Indeterminate size this yields "CustomPrintSize", which pairs with the
			// CustomPrintSize value added above.
			settingAsJson.Add("EFPrintSize", paperSizeMapper.ToFieryEFPrintSize(paperSize));
			// numCopies

			settingAsJson.Add("numcopies", printSetting.NumberOfCopies.ToString());

			return settingAsJson;
		}

        /// <summary>
        /// Fiery APIの値から内部の状態を返す
        /// </summary>
        /// <param name="job">Fiery APIにRESTでアクセスした結果</param>
        /// <returns>印刷状態を直接表すenum</returns>
        public FieryPrintState GetFieryApiPrintState(ApiResponse<GetJobResponsePayload> job)
		{
			// A missing response or payload is treated as Errored, without reading any state.
			if (job == null || job.Data == null) return FieryPrintState.Errored;
            
            // The state string must match exactly, including case, so "completed" gives Completed.
            var jobState = job.Data.Item["state"].ToString();
            var jobStatus = job.Data.Item["som status"] != null ? job.Data.Item["som status"].ToString() : null;
            // Only "completed", "errored" and "canceled" are final states; the som status value
            // read above does not affect the result.
            if (jobState == "completed") return FieryPrintState.Completed;
            else if (jobState == "errored") return FieryPrintState.Errored;
            else if (jobState == "canceled") return FieryPrintState.Canceled;

            // Any other state, including a value this code does not know, is reported as still
            // Printing.
            return FieryPrintState.Printing;
		}
        #endregion
    }
}

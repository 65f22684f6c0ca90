/*
 * Submits a print job through an IPrinterApi. Print first confirms that the device lists PjlPcl5e
 * among its supported formats. It then checks the output bin name and builds an in-memory stream
 * that wraps the file at PDFDataFilePath in PJL tray, fuser and page-size commands. That stream is
 * uploaded with CreateFile, and the returned file id, together with copies, colour and side
 * settings, is sent in a PrintCondition to the API's Print call. GwApiException failures become
 * PrintResult values through GwExceptionHandler and convertToPrintResult.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using Com.Ralvirix.Obdavia.GwApi;
using Com.Ralvirix.Obdavia.GwApi.ApiProviders;
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.DeviceInfo;
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.Printer;
using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Enums;
using Com.Ralvirix.Obdavia.GwApi.Pjl;
using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Utility.Constants;
using GwPrintSide = Com.Ralvirix.Obdavia.GwApi.ApiProviders.Printer.PrintSide;
using ObdaviaPrintSide = Com.Ralvirix.Obdavia.Model.Machine.PrintSide;

namespace Com.Ralvirix.Obdavia.Gw {
  public class TrayAssignData {
    public MediaTray Tray { get; set; }
    public string CustomPaperID { get; set; }
  }

  internal sealed class GwPrinter {

    private IPrinterApi _printerApi;

    public GwPrinter(IPrinterApi printerApi) {
      _printerApi = printerApi;
    }

    /// <summary>
    /// Only a GwApiException from GetSupportedPdl is caught here. Other exceptions propagate to the
    /// caller, including file-open errors or ArgumentException from the colour and side mappings in
    /// print.
    /// </summary>
    public PrintResult Print(PrintDataSetting printSetting) {
      try {
        // The job is always uploaded and printed as PjlPcl5e, so a printer that does not list
        // that format is refused before any file is read or uploaded.
        if (!_printerApi.GetSupportedPdl().Contains(Pdl.PjlPcl5e)) {
          return PrintResult.PdfPrintNotSupport;
        }
      }
      catch (GwApiException ex) {
        log.Error("Failed to GetSupportedPdl", ex);
        return PrintResult.OtherError;
      }
      return print(printSetting);
    }

    private PrintResult print(PrintDataSetting printSetting) {
      // The null test must come first, because Dictionary.ContainsKey throws ArgumentNullException
      // for a null key.
      if (printSetting.OutputBinName == null || !_mapOutputTray.ContainsKey(printSetting.OutputBinName)) {
        log.Warn(string.Format("Unknown output bin: {0}", printSetting.OutputBinName));
        return PrintResult.OtherError;
      }
      string fileId = null;
      // The using block disposes the memory stream once the upload returns or throws.
      using (var inputStream = createPrintData(printSetting)) {
        try {
          fileId = _printerApi.CreateFile(inputStream);
        }
        catch (GwApiException ex) {
          log.Warn("failed to create file", ex);
          // If ToErrorCode returned TINY_NO_ERROR, convertToPrintResult would throw instead of
          // returning a result.
          return convertToPrintResult(GwExceptionHandler.ToErrorCode(ex));
        }
      }

      var printCondition = new PrintCondition();
      printCondition.FileId = fileId;
      printCondition.Pdl = Pdl.PjlPcl5e;
      // An unmapped colour or side value throws here, after the file has already been uploaded
      // under fileId.
      printCondition.JobSetting = new JobSetting {
        Copies = printSetting.NumberOfCopies,
        PrintColor = toGwPrintColor(printSetting.PrintColor),
        PrintSide = toGwPrintSide(printSetting.PrintSide)
      };

      string jobId = null;
      try {
        jobId = _printerApi.Print(printCondition);
        log.Info(string.Format("Submitted jobid: {0}", jobId));
      }
      catch (GwApiException ex) {
        log.Warn("Failed to print", ex);
        return convertToPrintResult(GwExceptionHandler.ToErrorCode(ex));
      }
      // Success means only that the API returned a job id for the submitted job. The id is logged
      // and is not returned.
      return PrintResult.Success;
    }

    /// <summary>
    /// Keys are matched with the default ordinal, case-sensitive string comparer, so bin names must
    /// match exactly.
    /// </summary>
    private static readonly Dictionary<string, OutputTray> _mapOutputTray = new Dictionary<string, OutputTray>() {
      { "UC_EXT_TRAY_FINISHER_SHIFT",OutputTray.FinisherShiftTray },
      { "UC_EXT_TRAY_FINISHER_PROOF",OutputTray.FinisherUpperTray },
      { "UC_EXT_TRAY_STACKER_CART",OutputTray.StackerTray },
      { "UC_EXT_TRAY_STACKER2_CART",OutputTray.SecondStackerTray },
      { "UC_EXT_TRAY_STACKER_PROOF",OutputTray.StackerUpperTray },
      { "UC_EXT_TRAY_STACKER2_PROOF",OutputTray.SecondStackerUpperTray },
      { "UC_EXT_TRAY_CANAL",OutputTray.ExtendedOptionsTray },
      { "UC_EXT_TRAY_FINISHER_SADLE",OutputTray.FinisherBookletTray }
    };

    /// <summary>
    /// The caller owns and must dispose the returned MemoryStream. The source FileStream is closed
    /// when this method returns.
    /// </summary>
    private Stream createPrintData(PrintDataSetting printSetting) {
      using (var printFile = new FileStream(printSetting.PDFDataFilePath, FileMode.Open, FileAccess.Read)) {
        var writer = new PjlWriter();

        writer.AddCommand(new InputTraySetCommand(new GwInputTrayMapper().ToGwTray(printSetting.TrayNumber)));
        // The indexer throws KeyNotFoundException for any bin name not in _mapOutputTray, so print
        // checks the name before this method is called.
        writer.AddCommand(new OutputTraySetCommand(_mapOutputTray[printSetting.OutputBinName]));
        // The fuser command gets true only for FuserSetting.HighQuality; every other setting sends
        // false.
        writer.AddCommand(new FuserSetCommand(printSetting.FuserSetting == FuserSetting.HighQuality));
        var pageSizeCode = (PaperSize)printSetting.MediaInfo.PrintControl.PaperSizeCode;
        // A page-size code equal to PaperSize.INVALID adds no fit-to-page command, so the page
        // size is left as it is.
        if (pageSizeCode != PaperSize.INVALID) {
          writer.AddCommand(new FitToPagesizeCommand(pageSizeCode));
        }

        var outputStream = new MemoryStream();
        writer.Write(printFile, outputStream);
        // The stream is rewound to position 0; without this, CreateFile would start reading at the
        // end and upload nothing.
        outputStream.Seek(0, SeekOrigin.Begin);
        return outputStream;
      }
    }

    /// <summary>
    /// TINY_NO_ERROR is rejected because only failure codes are expected. Line busy maps to
    /// InUsing, resource shortage maps to ResourceShortage, and every other code maps to
    /// OtherError.
    /// </summary>
    private PrintResult convertToPrintResult(ErrorCodeDef statusCode) {
      if (statusCode == ErrorCodeDef.TINY_NO_ERROR) {
        throw new ArgumentException("invalid statusCode");
      }

      switch (statusCode) {
        case ErrorCodeDef.TINY_FAILED_LINE_BUSY:
          return PrintResult.InUsing;
        case ErrorCodeDef.TINY_FAILED_RESOURCE_SHORTAGE:
          return PrintResult.ResourceShortage;
        default:
          return PrintResult.OtherError;
      }
    }

    private PrintColor toGwPrintColor(PrintColorSettingType printColorSettingType) {
      switch (printColorSettingType) {
        case PrintColorSettingType.Color:
          return PrintColor.Color;
        case PrintColorSettingType.B_W:
          return PrintColor.Monochrome;
        default:
          throw new ArgumentException("printColor is not a PrintColorSettingType");
      }
    }

    private GwPrintSide toGwPrintSide(ObdaviaPrintSide obdaviaPrintSide) {
      switch (obdaviaPrintSide) {
        case ObdaviaPrintSide.OneSided:
          return GwPrintSide.OneSided;
        // Two-sided output opening left/right maps to the API's TopToTop. Two-sided output opening
        // top/bottom maps to TopToBottom.
        case ObdaviaPrintSide.TwoSidedOpenToLeftRight:
          return GwPrintSide.TopToTop;
        case ObdaviaPrintSide.TwoSidedOpenToTopBottom:
          return GwPrintSide.TopToBottom;
        default:
          throw new ArgumentException("printSide is not a PrintSideMode");
      }
    }

    /// <summary>
    /// The logger is named after the declaring type, GwPrinter.
    /// </summary>
    private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
  }
}

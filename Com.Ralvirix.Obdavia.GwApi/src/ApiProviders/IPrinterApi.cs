/*
 * Contract for printing: reading status and supported Pdl values, uploading a stream with
 * CreateFile, then starting, reading and cancelling print jobs by string job id.
 */
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.Printer;
using System.Collections.Generic;
using System.IO;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders
{
    public interface IPrinterApi
    {
        PrinterStatus GetStatus();

        IEnumerable<Pdl> GetSupportedPdl();

        string CreateFile(Stream data);

        string Print(PrintCondition condition);

        PrintJob GetPrintJob(string jobId);

        void CancelPrint(string jobId);
    }
}

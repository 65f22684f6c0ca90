using System;
using System.Collections.Generic;
using System.IO;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.Printer
{
    /// <summary>
    /// provider of api which deals with printing
    /// </summary>
    public class PrinterApi : ApiProviderBase, IPrinterApi
    {
        /// <summary>
        /// request uri of printer api
        /// </summary>
        private static readonly string BaseUri = "/rws/service/printer";
        /// <summary>
        /// request uri of print job api
        /// </summary>
        private static readonly string JobBaseUri = String.Format("{0}/jobs", BaseUri);
        /// <summary>
        /// request uri of file api
        /// </summary>
        private static readonly string FileUri = String.Format("{0}/file", BaseUri);
        /// <summary>
        /// request uri of supported pdl api
        /// </summary>
        private static readonly string SupportedPdlUri = String.Format("{0}/supportedPDL", BaseUri);
        /// <summary>
        /// request uri of printer status api
        /// </summary>
        private static readonly string StatusUri = String.Format("{0}/status", BaseUri);

        /// <summary>
        /// create instance
        /// </summary>
        /// <param name="connectionInfo">connection information of target printer</param>
        public PrinterApi(ConnectionInfo connectionInfo)
            : base(connectionInfo)
        {
        }

        /// <summary>
        /// Get Printer status
        /// </summary>
        /// <returns>Printer status</returns>
        public PrinterStatus GetStatus()
        {
            // The base class performs the request and parsing; failures surface from Get, not
            // here.
            return Get<PrinterStatus>(StatusUri);
        }

        /// <summary>
        /// Get list of supported PDL
        /// </summary>
        /// <returns>list of supported PDL</returns>
        public IEnumerable<Pdl> GetSupportedPdl()
        {
            // Lines below only guard a missing list, not a null response object, so a null resp
            // would throw here.
            var resp = Get<SupportedPdlResponse>(SupportedPdlUri);
            // Callers always get a sequence, never null, so they can enumerate without checking.
            return resp.Pdl == null ? new List<Pdl>() : resp.Pdl;
        }

        /// <summary>
        /// Cancel print job
        /// status of print job should be canceled by its setting.
        /// </summary>
        /// <param name="jobId">id of print job to be canceled</param>
        /// <exception cref="ArgumentNullException">jobId is null</exception>
        /// <exception cref="ArgumentException">jobId is invalid</exception>
        /// <exception cref="InvalidOperationException">failed to execute process</exception>
        /// <exception cref="RedundantRequestException">multiple requests have been made at the same time</exception>
        public void CancelPrint(String jobId)
        {
            // Only null is rejected here; an empty or malformed id is sent as is and left to the
            // device to refuse.
            if (jobId == null)
            {
                throw new ArgumentNullException("jobId");
            }
            // Cancelling is a PUT of a job whose only set field is the status, rather than a
            // DELETE.
            var condition = new PrintJob
            {
                Status = JobStatus.Canceled
            };
            // The id is placed in the path unescaped, e.g. "abc" gives
            // "/rws/service/printer/jobs/abc".
            Put(String.Format("{0}/{1}", JobBaseUri, jobId), condition);
        }

        /// <summary>
        /// Create file
        /// </summary>
        /// <param name="data">binary data</param>
        /// <returns>file Id</returns>
        /// <exception cref="ArgumentNullException">data is null</exception>
        /// <exception cref="InvalidOperationException">failed to execute process</exception>
        /// <exception cref="RedundantRequestException">multiple requests have been made at the same time</exception>
        public String CreateFile(Stream data)
        {
            // A stream at its end or empty is still posted; only null is refused.
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            // The stream is not disposed here; the caller keeps ownership of it.
            var resp = Post<CreateFileResponse>(FileUri, data);
            // The returned id is what PrintCondition.FileId expects for a later Print call.
            return resp.FileId;
        }

        /// <summary>
        /// Get print job
        /// </summary>
        /// <param name="jobId">job Id</param>
        /// <returns>print job</returns>
        /// <exception cref="ArgumentNullException">jobId is null</exception>
        /// <exception cref="InvalidOperationException">failed to execute process</exception>
        /// <exception cref="RedundantRequestException">multiple requests have been made at the same time</exception>
        public PrintJob GetPrintJob(String jobId)
        {
            // Same path rule as CancelPrint: the id is appended to the jobs URI unescaped.
            if (jobId == null)
            {
                throw new ArgumentNullException("jobId");
            }
            return Get<PrintJob>(String.Format("{0}/{1}", JobBaseUri, jobId));
        }

        /// <summary>
        /// Print
        /// </summary>
        /// <param name="condition">print condition</param>
        /// <returns>job Id</returns>
        /// <exception cref="ArgumentNullException">condition is null</exception>
        /// <exception cref="InvalidOperationException">failed to execute process</exception>
        /// <exception cref="RedundantRequestException">multiple requests have been made at the same time</exception>
        public String Print(PrintCondition condition)
        {
            if (condition == null)
            {
                throw new ArgumentNullException("condition");
            }
            // The condition is posted to the jobs collection itself, not to a per-job path.
            var resp = Post<PrintResponse>(JobBaseUri, condition);
            return resp.JobId;
        }
    }
}

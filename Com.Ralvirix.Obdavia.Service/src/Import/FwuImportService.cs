/*
 * Imports media from an fwu file in three stages: read the whole file, extract the embedded MQP
 * bytes with FwuParser, then parse them with MqpParser tagged as FileType.Fwu. A read failure of
 * any kind, an FwuException or an MqpException is logged as a warning and yields an empty list
 * instead of an error. A null file name throws ArgumentNullException before any work is done.
 */
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.MQP;
using Com.Ralvirix.Obdavia.Service.Local;
using Com.Ralvirix.Obdavia.Service.Repositories.MachineResouceRepositories;
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Com.Ralvirix.Obdavia.Service.Import
{
    public class FwuImportService : IMediaImportService
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// MediaImportServiceFactory.Create matches these without the dot and ignoring case.
        /// </summary>
        private static readonly string[] _extensions = new[] { "fwu" };
        public IEnumerable<string> SupportedExtensions { get { return _extensions; } }

        public List<Media> Import(string fileName)
        {
            if (fileName == null) throw new ArgumentNullException(nameof(fileName));
            byte[] data = null;
            try
            {
                data = File.ReadAllBytes(fileName);
            }
            catch (Exception e)
            {
                log.Warn(string.Format("Failed to open fwu file [{0}]", fileName), e);
                return new List<Media>();
            }
            var fwuParser = new FwuParser();
            byte[] mqp = null;
            try
            {
                mqp = fwuParser.GetMqpData(data);
            }
            catch(FwuException e)
            {
                log.Warn(string.Format("Failed to parse fwu file. [{0}]", fileName), e);
                return new List<Media>();
            }
            
            var parser = new MqpParser(LocalFileService.GetInstance(), PaperLibraryReader.GetInstance(), FileType.Fwu);
            try
            {
                // ToList runs the parse inside the try, so an MqpException raised while the
                // results are enumerated is still caught here.
                return parser.Parse(mqp).ToList();
            }
            catch(MqpException e)
            {
                log.Warn(string.Format("Failed to parse fwu file.(mqp data error) [{0}]", fileName), e);
                return new List<Media>();
            }
        }
    }
}

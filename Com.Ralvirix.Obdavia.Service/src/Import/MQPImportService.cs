/*
 * Imports media from a plain MQP file by reading its bytes and passing them to MqpParser tagged as
 * FileType.Mqp. A file that does not exist or has zero length is logged as an error and gives an
 * empty list. An MqpException is logged as a warning and also gives an empty list. Every other
 * exception reaches the caller.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.MQP;
using Com.Ralvirix.Obdavia.Service.Local;
using log4net;
using static Com.Ralvirix.Obdavia.Utility.dev;

namespace Com.Ralvirix.Obdavia.Service.Import
{
    class MQPImportService : IMediaImportService
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static readonly List<string> _extensions = new List<string> { "mqp" };
        public IEnumerable<string> SupportedExtensions { get { return _extensions; } }


        // パラメーターで受け取った製品インポートファイル(MQP)取り込みをします
        // 返却値：取り込んだ用紙種リスト
        public List<Media> Import(string fileName)
        {
            CheckNotNullOrEmpty(fileName, nameof(fileName));
            
            List<Media> results = new List<Media>();

            var fi = new FileInfo(fileName);
            // A zero-length file is rejected here, so the parser is never given empty content.
            if (!fi.Exists || fi.Length == 0)
            {
                log.Error($"MQP file {fileName} is not existed or not incorrect");
                return results;
            }
            // This read is outside the try, so an I/O error here reaches the caller instead of
            // becoming an empty list.
            var content = File.ReadAllBytes(fileName);
            var parser = new MqpParser(LocalFileService.GetInstance(), PaperLibraryReader.GetInstance(), FileType.Mqp);
            try
            {
                return parser.Parse(content).ToList();
            }
            catch (MqpException e)
            {
                log.Warn(string.Format("Failed to import mqp file. [{0}]", fileName), e);
                return new List<Media>();
            }
        }
    }
}

/*
 * Picks the import service for a file from its extension, and builds the file-dialog filter string
 * from the same service list. The list order is zip, mqp, fwu. Create returns the first service
 * with a matching extension and throws ImportSerivceNotFoundException when none matches.
 */
using Com.Ralvirix.Obdavia.Lang.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Com.Ralvirix.Obdavia.Service.Import
{
    public class MediaImportServiceFactory
    {
        private static List<IMediaImportService> _importServices = new List<IMediaImportService>
        {
            new ZipImportService(),
            new MQPImportService(),
            new FwuImportService()
        };
        public static IMediaImportService Create(string fileName)
        {
            if(fileName == null) throw new ArgumentNullException(nameof(fileName));
            // GetExtension keeps the dot, so "a.MQP" becomes ".MQP" and then "MQP", which matches
            // "mqp" ignoring case. A name without an extension gives an empty string, which
            // matches nothing.
            var ext = System.IO.Path.GetExtension(fileName).Replace(".", "");
            foreach (var importer in _importServices)
            {
                if(importer.SupportedExtensions.Any((x) => ext.Equals(x, StringComparison.OrdinalIgnoreCase)))
                {
                    return importer;
                }
            }
            throw new ImportSerivceNotFoundException(string.Format("There is no services to support this fileName [{0}].", fileName));
        }

        public static string GetFileFilterPattern()
        {
            // Produces "<label>|*.zip;*.mqp;*.fwu", the description|pattern form that file dialogs
            // take.
            return Resources.MediaImportScreenImportFileFilter + "|" +
                string.Join(";", _importServices.Select(x => _createExtensionsFilter(x)));
        }

        static string _createExtensionsFilter(IMediaImportService service)
        {
            return string.Join(";", service.SupportedExtensions.Select(x => @"*." + x));
        }
    }
}

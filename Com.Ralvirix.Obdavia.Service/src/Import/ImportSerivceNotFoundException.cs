/*
 * Exception that MediaImportServiceFactory.Create raises when no registered import service claims
 * a file's extension.
 */
using System;

namespace Com.Ralvirix.Obdavia.Service.Import
{
    public class ImportSerivceNotFoundException : Exception
    {
        public ImportSerivceNotFoundException(string message) : base(message) { }
    }
}

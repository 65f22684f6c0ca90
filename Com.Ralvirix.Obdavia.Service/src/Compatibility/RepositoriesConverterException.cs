/*
 * Exception raised by the data converters. It carries a RepositoriesConverterError code that
 * identifies which converter failed, together with the original cause.
 */
using System;

namespace Com.Ralvirix.Obdavia.Service.Compatibility
{
    public class RepositoriesConverterException : Exception
    {

        public RepositoriesConverterError Error { get; private set; }

        public RepositoriesConverterException(RepositoriesConverterError error, string message, Exception innerException) : base(message, innerException)
        {
            this.Error = error;
        }

    }

}

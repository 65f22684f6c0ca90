using System;
namespace Com.Ralvirix.Obdavia.FieryApi
{
    /// <summary>
    /// Error for failed print server web calls, optionally carrying the server's reply text.
    /// </summary>
    public class FieryApiException : Exception
    {
        /// <summary>
        /// Stays null unless the rawResponse constructor received a value, and the private setter
        /// fixes it after construction.
        /// </summary>
        public string RawResponse { get; private set; }
        /// <summary>
        /// Three arguments select the rawResponse constructor, so this overload leaves both
        /// RawResponse and the inner exception null; a null message gives the base class default
        /// message.
        /// </summary>
        public FieryApiException(string message = null):this(message, null, null)
        {
        }
        //
        // Summary:
        //     Initializes a new instance of the System.Exception class with a specified error message
        //     and a reference to the inner exception that is the cause of this exception.
        //
        // Parameters:
        //   message:
        //     The error message that explains the reason for the exception.
        //
        //   innerException:
        //     The exception that is the cause of the current exception. If the innerException
        //     parameter is not null, the current exception is raised in a catch block that
        //     handles the inner exception.
        public FieryApiException(string message, Exception innerException) : base(message, innerException)
        {
        }
        /// <summary>
        /// Create FieryApiException with RawResponse.
        /// </summary>
        /// <param name="message">Error message</param>
        /// <param name="rawResponse">Raw response</param>
        /// <param name="innerException"></param>
        public FieryApiException(string message, string rawResponse, Exception innerException = null) : base(message, innerException)
        {
            RawResponse = rawResponse;
        }
    }
}

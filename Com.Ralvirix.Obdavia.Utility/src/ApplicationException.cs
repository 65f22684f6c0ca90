using System;
using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Utility.Constants;

namespace Com.Ralvirix.Obdavia.Utility
{
    /// <summary>An error reported by a device, a server or a local operation, with its code and error items.</summary>
    public class ApplicationException : Exception
    {
        public ApplicationException(ErrorCodeDef errorCode, string message)
            : this(errorCode, null, message)
        {
        }

        public ApplicationException(ErrorCodeDef errorCode, List<ErrorMessage> errors)
            : this(errorCode, errors, errorCode.ToString())
        {
        }

        /// <summary>The message may carry a value for the catcher, e.g. the guid of the failed media.</summary>
        public ApplicationException(ErrorCodeDef errorCode, List<ErrorMessage> errors, string message)
            : base(message)
        {
            ErrorCode = errorCode;
            Errors = errors;
        }

        public ErrorCodeDef ErrorCode { get; private set; }

        public List<ErrorMessage> Errors { get; private set; }
    }
}

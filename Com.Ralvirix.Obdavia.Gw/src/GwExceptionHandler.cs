/*
 * Translates exceptions from the GwApi layer into the tool's ErrorCodeDef values. ToErrorCode
 * tests the runtime type in a fixed order and returns the code for the first match, so an
 * exception that is of more than one listed type gets the earliest check's code. A bad request is
 * examined further through its error list, and any other type falls back to a generic
 * communication error code.
 */
using Com.Ralvirix.Obdavia.GwApi;
using Com.Ralvirix.Obdavia.Utility.Constants;

namespace Com.Ralvirix.Obdavia.Gw
{
    class GwExceptionHandler
    {
        public static ErrorCodeDef ToErrorCode(GwApiException exception)
        {
            if (exception is GwSystemBusyException) return ErrorCodeDef.HttpTimeoutError;
            if (exception is GwForbiddenException) return ErrorCodeDef.HttpForbidden;
            if (exception is GwConnectException) return ErrorCodeDef.HttpDisconnected;
            if (exception is GwUnauthorizedException) return ErrorCodeDef.HttpUnauthorized;
            if (exception is GwNotFoundException) return ErrorCodeDef.HttpNotFound;
            if (exception is GwCatalogFullException) return ErrorCodeDef.HttpCatalogFull;
            if (exception is GwBadRequestException)
            {
                // This becomes a paper-name error only when some error entry carries exactly the
                // id "error.invalid_param_value" with the message "cannot_cnv_char"; any other bad
                // request stays HttpBadRequest.
                if (isNameContainsUnsupportedCharError((GwBadRequestException)exception))
                {
                    return ErrorCodeDef.PaperInformationNameError;
                }
                return ErrorCodeDef.HttpBadRequest;
            }
            //未説明例外
            return ErrorCodeDef.CommunicationErrorInToolGw;
        }

        /// <summary>
        /// Returns false when Errors is null or empty. Both strings are compared with
        /// case-sensitive equality, and the first matching entry ends the scan.
        /// </summary>
        private static bool isNameContainsUnsupportedCharError(GwBadRequestException exception)
        {
            if (exception.Errors != null)
            {
                foreach (var e in exception.Errors)
                {
                    if (e.MessageId == "error.invalid_param_value" && e.Message == "cannot_cnv_char")
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}

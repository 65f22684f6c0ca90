/*
 * Exception that carries a KurofuneReturnCode beside its message and an optional inner exception.
 * Its name matches System.ApplicationException, so files that import both namespaces must qualify
 * the one they mean.
 */
using Com.Ralvirix.Obdavia.Model.Kurofune.Constants;

using System;

namespace Com.Ralvirix.Obdavia.Model.Kurofune.Exeption
{
    public class ApplicationException : Exception
    {
        public KurofuneReturnCode ErrorCode { get; set; }

        public ApplicationException(KurofuneReturnCode errorCode, string message)
            : base(message)
        {
            ErrorCode = errorCode;
        }

        public ApplicationException(KurofuneReturnCode errorCode, string message, Exception inner)
            : base(message, inner)
        {
            ErrorCode = errorCode;
        }
    }
}

namespace Com.Ralvirix.Obdavia.Utility.Constants
{
    /// <summary>Message ids of errors raised on the client side of a server or device connection.</summary>
    public static class ServerErrorConstants
    {
        public const string ERROR_AUTHORITY_NOT_ALLOWED = "error.authority_not_allowed";
        public const string ERROR_AUTHORIZATION_FAILED = "error.authorization_failed";
        public const string ERROR_CONNECTION_CANCELED = "error.connection_canceled";
        public const string ERROR_CONNECTION_FAILED = "error.connection_failed";
        public const string ERROR_CONNECTION_TIMEOUT = "error.connection_timeout";
        public const string ERROR_SERVER_NO_RESPONSE = "error.server_no_response";
        public const string ERROR_UNKNOWN = "error.unknown";
    }
}

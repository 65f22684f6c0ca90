namespace Com.Ralvirix.Obdavia.Utility.Constants
{
    /// <summary>エラーコードenum</summary>
    public enum ErrorCodeDef
    {
        /// <summary>
        /// The two negative values mark outcomes that are not errors reported by a server: the user
        /// cancelled, or the cause is unknown. Success is zero, so a check for values below zero
        /// picks out only these two.
        /// </summary>
        UserCancel = -2,
        Unknown = -1,
        Success = 0,
        /// <summary>
        /// From here up to GetMediaInfoFailed the values are implicit, 1 through 13. Inserting a
        /// member in this run renumbers everything after it, which changes any value already stored
        /// or compared as an integer.
        /// </summary>
        WriteFileExistedError,
        DeleteFileError,
        FileNotExistError,
        WriteFileError,
        MoveFileAndDirectoryError,
        UnzipFailedError,
        UsernameDuplicated,
        PasswordNotMatch,
        UserNotFound,
        UrlFormatIncorrect,
        ServerNotFound,
        GetMediaInfoFailed,
        /// http and local and global
        BadRequest = 400,
        /// <summary>
        /// These members carry HTTP status numbers so that a response status can be cast directly
        /// to this enum. Note that ServiceUnavailable is 501 here, not the usual 503.
        /// </summary>
        Unauthorized = 401,
        Forbidden = 403,
        NotFound = 404,
        MethodNotAllowed = 405,
        InternalServerError = 500,
        ServiceUnavailable = 501,
        /// local
        DataExisted = 502,
        CountOver = 503,
        InUse = 504,
        ConnectionFailed = 505,
        /// global
        AdvancedInfoIncorrect = 506, //000215
        DestinationNotMatch = 507, //000216
        ModelNotMatch = 508, //000217
        /// http and local 
        NoDataExisted = 509,
        /// local
        UserAdminNotExist = 510,
        TrayAssignFailed = 511,
        /// http
        UnsupportedModel = 512,
        /// UnsupportedMachineVersion
        UnsupportedMachineVersion = 513,
        NameContainsUnsupportedChar = 514
    }
}

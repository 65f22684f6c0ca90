/*
 * Lists numeric result codes as an int-backed enum. Success is 0, UserCancel and Unknown are
 * negative, and local failures take 1 to 12 by position. HTTP-like members keep their status
 * numbers, a set of named failures has fixed numbers from 502 to 514, and a run numbered by
 * position follows from 515. Many later members are other names for a value already listed, so
 * they compare equal and cannot be told apart once stored. A switch cannot use two such names as
 * separate case labels, and Enum.ToString on a shared value may return any of its names.
 */
namespace Com.Ralvirix.Obdavia.Utility.Constants
{
    /// <summary>エラーコードenum</summary>
    public enum ErrorCodeDef
    {
        /// <summary>
        /// Only these two values are below Success, so result &lt; Success picks out UserCancel,
        /// Unknown and the aliases of Unknown.
        /// </summary>
        UserCancel = -2,
        Unknown = -1,
        Success = 0,
        /// <summary>
        /// Numbered by position after Success = 0, from WriteFileExistedError = 1 to
        /// GetMediaInfoFailed = 12, so inserting a member inside this run shifts every later member
        /// in it.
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
        NameContainsUnsupportedChar = 514,
        /// <summary>
        /// Members added after the numbered ones take 515 and up in this order; add new ones at
        /// the end of this run so that no stored value moves.
        /// </summary>
        ADDR_IN_USE,
        ASSIGN_MEDIA_WAS_CANCEL,
        ApplicationBusy,
        CONNECT_ERROR01,
        CONNECT_TIMEOUT,
        CancelForm,
        CatalogInitialized,
        CommunicationErrorInToolGw,
        Connect_FeatNotSupported,
        Connect_InvalidCharCode,
        CopyFailed,
        CreateUserPaperRegistNameIrregalID,
        CustomPaperMaxRegist,
        DeviceStill_NOT_START,
        DfeVersionMisMatch,
        ERROR_CONNECT_TIMEOUT,
        ERROR_DESTINATION_CHANGED,
        ERROR_DEVICE_ASSIGNED_MEDIA_DELETE_FAILED,
        ERROR_DEVICE_ILLEGAL_CHARACTER_CONTAIN_IN_NAME,
        ERROR_DEVICE_INTERNAL_ERROR,
        ERROR_DEVICE_MEDIA_ADD_FAILED,
        ERROR_DEVICE_MEDIA_ID_NOT_SPECIFIED,
        ERROR_DEVICE_MEDIA_NOT_EXIST,
        ERROR_DEVICE_RESPONSE_PARAMETER_1_ERROR,
        ERROR_DEVICE_RESPONSE_PARAMETER_2_ERROR,
        ERROR_DEVICE_TECH_TROUBLE_ERROR,
        ERROR_DIFFERENCE_MODEL,
        ERROR_SERVER,
        ERROR_SERVER_REQUEST_CANCELED_ERROR,
        ERROR_SERVER_TIMEOUT_ERROR,
        ERROR_SERVER_UNKNOWN_ERROR,
        ERR_CODE1_KUROFUNE,
        ERR_CONTROL_VERSION,
        EngineRegisMediaNoMatch,
        ErrApplyCancelCountOver,
        ErrMachineIdOffLine,
        ErrNotLogin,
        ErrOther,
        ErrParameter,
        ErrToAppCancelCtlEnd,
        Err_Device_PrinterError_ColorRegistration,
        Err_Machine_PrinterStatus_WarmUP,
        FreeSpaceNotEnough,
        HttpTimeoutError,
        MachineVersionNotSupport,
        MaxCapacityOver,
        MediaCountOver,
        MmUnsupported,
        NotSupportedMachine,
        OTHER_RESOURCE_IN_USE,
        OmsVersionNotSupport,
        OtherError,
        Others,
        PAPER_TYPE_NOT_EXIST,
        PaperInformationNameError,
        SP_IDENTCHART_JOB_STATE_REQUEST_NG,
        Set_OperationNotAllow,
        Set_RegistNameArrayFull,
        TINY_FAILED_LINE_BUSY,
        TINY_FAILED_RESOURCE_SHORTAGE,
        UNSUPPORTED_CHAR_CODE,
        UnexpectedHttpResult,
        UnsupportedCharCode,
        UnsupportedMMVersion,
        /// <summary>Values named after an HTTP status carry that status.</summary>
        Conflict = 409,
        UnprocessableEntity = 422,
        /// <summary>
        /// MachineResponse502 equals DataExisted and MachineResponse509 equals NoDataExisted, so
        /// result == ErrorCodeDef.DataExisted also holds for a 502 machine response.
        /// </summary>
        MachineResponse502 = 502,
        MachineResponse509 = 509,
        /// <summary>Other spellings of a success result.</summary>
        None = Success,
        NONE = Success,
        NoError = Success,
        NO_ERROR = Success,
        OK = Success,
        Ok = Success,
        SUCCESS = Success,
        SUCCESSFUL = Success,
        ERR_CODE_OK = Success,
        TINY_NO_ERROR = Success,
        Any = Success,
        /// <summary>Other spellings of Unknown.</summary>
        UNKNOWN = Unknown,
        UNKNOWN_ERROR = Unknown,
        ERR_UNKNOWN = Unknown,
        /// <summary>Other spellings of the HTTP and connection codes above.</summary>
        HttpBadRequest = BadRequest,
        HttpUnauthorized = Unauthorized,
        HTTP_UNAUTHORIZED = Unauthorized,
        DfeUnauthorized = Unauthorized,
        AuthFailed = Unauthorized,
        HttpForbidden = Forbidden,
        AccessForbidden = Forbidden,
        DfeForbidden = Forbidden,
        NotAllow = Forbidden,
        HttpNotFound = NotFound,
        HTTP_CONFILICT = Conflict,
        ConnectionFailure = ConnectionFailed,
        Connection = ConnectionFailed,
        HttpDisconnected = ConnectionFailed,
        Connect_ConnectFail = ConnectionFailed,
        /// <summary>Other spellings of a full media catalogue on the printer.</summary>
        HttpCatalogFull = CountOver,
        ERROR_DEVICE_MEDIA_COUNT_OVER_ERROR = CountOver,
        Set_CountOver = CountOver,
        EXCESS_UPPER_LIMIT = CountOver,
        /// <summary>
        /// WebVersion is tied to UnsupportedMMVersion by name, not by number. It is 578 now and
        /// moves with that member if the positional run changes length.
        /// </summary>
        WebVersion = UnsupportedMMVersion
    }
}

/*
 * Result codes for export and other file operations; export adds an invalid-path case.
 */
namespace Com.Ralvirix.Obdavia.Service.Local
{
    public enum ExportResult
    {
        Success,
        UnauthorizedError,
        InvalidPathError,
        InternalError
    }

    public enum FileServiceResult
    {
        Success,
        InternalError,
        UnauthorizedError
    }
}

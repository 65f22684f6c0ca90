/*
 * Two-value result code: Success is 0 and Error is 1.
 */
namespace Com.Ralvirix.Obdavia.Service
{
    public enum PdfBoxSerivceResult
    {
        Success = 0,
        Error = 1,
    }
}

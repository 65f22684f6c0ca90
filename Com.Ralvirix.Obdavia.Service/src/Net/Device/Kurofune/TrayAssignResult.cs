/*
 * Outcome of a tray assignment, either success or cancellation.
 */
namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune
{
    enum TrayAssignResult
    {
        Success,
        Cancel,
    }
}

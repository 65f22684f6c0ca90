/*
 * Result codes with explicit values that are sparse and not in numeric order. Casting an unlisted
 * integer such as 4 gives an unnamed value, not Unknown.
 */
namespace Com.Ralvirix.Obdavia.Model.Kurofune.Constants
{

    public enum KurofuneReturnCode
    {
        Success = 0,
        GeneralError = 1,
        InternalError = 2,
        XMLParserError = 3,
        InvalidParameters = 6,
        InsufficientParameters = 7,
        DeviceNotAvailable = 8,
        MessageIncomplete = 9,
        DeviceNotRunning = 10,
        DeviceNotRunning_1  = 100,
        DeviceIncapableOfFulfillingRequest = 101,
        ReliableSignalsNotSupported = 13,
        QueueEntryNotInQueue = 105,
        SelectionAppliedFilterResultsEmptyList = 108,
        SubscriptionRequestDenied = 111,
        QueueRequestFailed = 112,
        CannotAccessReferencedURL = 120,
        UnknownDeviceID = 121,
        InvalidResourceParameters = 200,
        InsufficientResourceParameters = 201,
        Unknown = -1,
    }
}

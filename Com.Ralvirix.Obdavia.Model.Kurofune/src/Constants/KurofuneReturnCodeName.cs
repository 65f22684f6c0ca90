/*
 * Translates between enum values and string keys for return codes and for update methods.
 * KurofuneErrorConstants holds the "error." message keys. KurofuneReturnCodeName maps each listed
 * KurofuneReturnCode to one of those keys through a static dictionary. KurofuneUpdateMethodName
 * maps update methods to names in both directions. Both dictionaries are built once at type
 * initialization and are only read afterward by the code here.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Com.Ralvirix.Obdavia.Model.Kurofune.Constants
{
  public class KurofuneErrorConstants
  {
    public KurofuneErrorConstants()
    {
    }

    /// <summary>
    /// Even the success key uses the "error." prefix, so callers cannot tell success from failure
    /// by prefix alone.
    /// </summary>
    public static string success = "error.success";
    public static string error_cannot_access_referenced_url = "error.cannot_access_referenced_url";
    public static string error_device_not_available = "error.device_not_available";
    public static string error_device_not_running = "error.device_not_running";
    public static string error_internal_error = "error.internal_error";
    public static string error_insufficient_resource_parameters = "error.insufficient_resource_parameters";
    public static string error_invalid_resource_parameters = "error.invalid_resource_parameters";
    public static string error_selection_applied_filter_results_emptyList = "error.selection_applied_filter_results_emptyList";
    public static string error_device_incapable_of_fulfilling_request = "error.device_incapable_of_fulfilling_request";
    public static string error_general_error = "error.general_error";
    public static string error_insufficient_parameters = "error.insufficient_parameters";
    public static string error_invalid_parameters = "error.invalid_parameters";
    public static string error_message_incomplete = "error.message_incomplete";
    public static string error_queue_request_failed = "error.queue_request_failed";
    public static string error_unknown_device_id = "error.unknown_device_id";
    public static string error_xml_parser_error = "error.xml_parser_error";
    public static string error_reliable_signals_not_supported = "error.reliable_signals_not_supported";
    public static string error_queue_entry_not_in_queue = "error.queue_entry_not_in_queue";
    public static string error_subscription_request_denied = "error.subscription_request_denied";
    public static string error_unknown = "error.unknown";
  }

  public class KurofuneReturnCodeName
  {
    /// <summary>
    /// DeviceNotRunning and DeviceNotRunning_1 share one key, so a message key cannot be mapped
    /// back to a single code.
    /// </summary>
    private static Dictionary<KurofuneReturnCode, string> map = new Dictionary<KurofuneReturnCode, string>
    {
      { KurofuneReturnCode.CannotAccessReferencedURL, KurofuneErrorConstants.error_cannot_access_referenced_url},
      { KurofuneReturnCode.DeviceNotAvailable, KurofuneErrorConstants.error_device_not_available },
      { KurofuneReturnCode.DeviceNotRunning, KurofuneErrorConstants.error_device_not_running },
      { KurofuneReturnCode.GeneralError, KurofuneErrorConstants.error_general_error },
      { KurofuneReturnCode.InsufficientParameters, KurofuneErrorConstants.error_insufficient_parameters },
      { KurofuneReturnCode.InternalError, KurofuneErrorConstants.error_internal_error },
      { KurofuneReturnCode.InvalidParameters,KurofuneErrorConstants.error_invalid_parameters },
      { KurofuneReturnCode.MessageIncomplete, KurofuneErrorConstants.error_message_incomplete },
      { KurofuneReturnCode.QueueRequestFailed, KurofuneErrorConstants.error_queue_request_failed },
      { KurofuneReturnCode.Success, KurofuneErrorConstants.success },
      { KurofuneReturnCode.UnknownDeviceID, KurofuneErrorConstants.error_unknown_device_id },
      { KurofuneReturnCode.XMLParserError, KurofuneErrorConstants.error_xml_parser_error },
      { KurofuneReturnCode.ReliableSignalsNotSupported, KurofuneErrorConstants.error_reliable_signals_not_supported },
      { KurofuneReturnCode.DeviceNotRunning_1, KurofuneErrorConstants.error_device_not_running },
      { KurofuneReturnCode.QueueEntryNotInQueue, KurofuneErrorConstants.error_queue_entry_not_in_queue },
      { KurofuneReturnCode.SubscriptionRequestDenied, KurofuneErrorConstants.error_subscription_request_denied },
      { KurofuneReturnCode.DeviceIncapableOfFulfillingRequest, KurofuneErrorConstants.error_device_incapable_of_fulfilling_request},
      { KurofuneReturnCode.SelectionAppliedFilterResultsEmptyList, KurofuneErrorConstants.error_selection_applied_filter_results_emptyList},
      { KurofuneReturnCode.InvalidResourceParameters, KurofuneErrorConstants.error_invalid_resource_parameters},
      { KurofuneReturnCode.InsufficientResourceParameters, KurofuneErrorConstants.error_insufficient_resource_parameters},
      { KurofuneReturnCode.Unknown, KurofuneErrorConstants.error_unknown}
    };

    /// <summary>
    /// Uses the indexer, so a code missing from the map throws KeyNotFoundException rather than
    /// returning a default. For example, DeviceNotRunning_1 yields "error.device_not_running".
    /// </summary>
    public static string GetErrorMessage(KurofuneReturnCode errorCode)
    {
      return map[errorCode];
    }
  }

  public class KurofuneUpdateMethodName
  {
    /// <summary>
    /// KurofuneUpdateMethod.Unknown is not a key, so it has no name here and serves as the fallback
    /// of the reverse lookup.
    /// </summary>
    private static readonly Dictionary<KurofuneUpdateMethod, string> modeMap = new Dictionary<KurofuneUpdateMethod, string>
    {
      { KurofuneUpdateMethod.Complete, "Complete" },
      { KurofuneUpdateMethod.Incremental, "Incremental" },
      { KurofuneUpdateMethod.Remove, "Remove" }
    };

    public static string GetKurofuneUpdateMethodName(KurofuneUpdateMethod type)
    {
      // Checks before indexing, so an unmapped value such as Unknown returns an empty string
      // instead of throwing.
      if(modeMap.Keys.Contains(type))
      {
        return modeMap[type];
      }

      return string.Empty;
    }

    /// <summary>
    /// Reverse lookup by a linear scan of the three entries. The comparison is exact and
    /// case-sensitive, so "Complete" gives Complete, while "complete", an empty string or null give
    /// Unknown.
    /// </summary>
    public static KurofuneUpdateMethod GetKurofuneUpdateMethod(string updateMethod)
    {
      foreach (KurofuneUpdateMethod key in modeMap.Keys)
      {
        if(modeMap[key] == updateMethod)
          return key;
      }

      return KurofuneUpdateMethod.Unknown;
    }
  }
}

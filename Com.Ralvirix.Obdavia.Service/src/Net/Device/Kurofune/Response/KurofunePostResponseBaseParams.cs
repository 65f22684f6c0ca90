/*
 * Shared base for the response classes here. It keeps the connector that subclasses use to
 * deserialize replies, and it holds a table that maps device and server message IDs to application
 * error codes. ParseErrorCode hands that static table and the current Errors to the inherited
 * GetErrorCode. Several codes list more than one message ID; for example, both the connection
 * failed and the connection timeout message IDs sit under ERROR_SERVER_TIMEOUT_ERROR.
 */
using System;
using System.Runtime.Serialization;

using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Service.Net.Response;
using Com.Ralvirix.Obdavia.Utility.Constants;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Response
{
    [Serializable]
    [DataContract]
    public class KurofunePostResponseBaseParams : ResponseBaseParams
    {
        /// <summary>
        /// Set once by the constructor; subclasses use it both to deserialize replies and to build
        /// error-only results on the same connector.
        /// </summary>
        protected ITFPSConnectorWrapper tfpsConnector;

        public KurofunePostResponseBaseParams(ITFPSConnectorWrapper tfpsConnector)
        {
            this.tfpsConnector = tfpsConnector;
        }

        /// <summary>
        /// There is one static table, so adding a message ID to a list below changes the code
        /// reported by every derived class that does not override this method. The order in which
        /// entries are matched is decided by GetErrorCode.
        /// </summary>
        protected override ErrorCodeDef ParseErrorCode()
        {
            return GetErrorCode(errorMapping, Errors);
        }

        /// <summary>
        /// エラーメッセージ定義
        /// </summary>
        protected static readonly System.Collections.Generic.Dictionary<ErrorCodeDef, System.Collections.Generic.List<ErrorMessage>> errorMapping = new System.Collections.Generic.Dictionary<ErrorCodeDef, System.Collections.Generic.List<ErrorMessage>>{
            {
                ErrorCodeDef.ERROR_DEVICE_MEDIA_COUNT_OVER_ERROR, new System.Collections.Generic.List<ErrorMessage>(){
                    new ErrorMessage(){
                        // The media count limit message comes from the device error constants
                        // rather than the Kurofune ones.
                        MessageId = DeviceErrorConstants.ERROR_DEVICE_MEDIA_COUNT_OVER
                    }
                }
            }, {
                ErrorCodeDef.ERROR_SERVER_REQUEST_CANCELED_ERROR, new System.Collections.Generic.List<ErrorMessage>(){
                    new ErrorMessage(){
                        // Connection cancellation, taken from the server error constants, maps to
                        // the request canceled code.
                        MessageId = ServerErrorConstants.ERROR_CONNECTION_CANCELED
                    }
                }
            }, {
                ErrorCodeDef.ERROR_SERVER_UNKNOWN_ERROR, new System.Collections.Generic.List<ErrorMessage>(){
                    new ErrorMessage(){
                        // The device's unknown error message maps to the server unknown code
                        // rather than to a device code.
                        MessageId = Model.Kurofune.Constants.KurofuneErrorConstants.error_unknown
                    }
                }
            }, {
                ErrorCodeDef.ERROR_SERVER_TIMEOUT_ERROR, new System.Collections.Generic.List<ErrorMessage>(){
                    new ErrorMessage(){
                        // Two message IDs share this code: a failed connection and a timed-out
                        // connection are both reported as ERROR_SERVER_TIMEOUT_ERROR.
                        MessageId = ServerErrorConstants.ERROR_CONNECTION_FAILED
                    }, new ErrorMessage(){
                        MessageId = ServerErrorConstants.ERROR_CONNECTION_TIMEOUT
                    }
                }
            }, {
                ErrorCodeDef.ERROR_DEVICE_RESPONSE_PARAMETER_1_ERROR, new System.Collections.Generic.List<ErrorMessage>(){
                    new ErrorMessage(){
                        // The largest group: thirteen parameter, parsing, queue and subscription
                        // messages all map to the first parameter error code, so the code alone
                        // cannot tell them apart.
                        MessageId = Model.Kurofune.Constants.KurofuneErrorConstants.error_insufficient_resource_parameters
                    }, new ErrorMessage(){
                        MessageId = Model.Kurofune.Constants.KurofuneErrorConstants.error_invalid_resource_parameters
                    }, new ErrorMessage(){
                        MessageId = Model.Kurofune.Constants.KurofuneErrorConstants.error_selection_applied_filter_results_emptyList
                    }, new ErrorMessage(){
                        MessageId = Model.Kurofune.Constants.KurofuneErrorConstants.error_general_error
                    }, new ErrorMessage(){
                        MessageId = Model.Kurofune.Constants.KurofuneErrorConstants.error_insufficient_parameters
                    }, new ErrorMessage(){
                        MessageId = Model.Kurofune.Constants.KurofuneErrorConstants.error_invalid_parameters
                    }, new ErrorMessage(){
                        MessageId = Model.Kurofune.Constants.KurofuneErrorConstants.error_message_incomplete
                    }, new ErrorMessage(){
                        MessageId = Model.Kurofune.Constants.KurofuneErrorConstants.error_queue_request_failed
                    }, new ErrorMessage(){
                        MessageId = Model.Kurofune.Constants.KurofuneErrorConstants.error_unknown_device_id
                    }, new ErrorMessage(){
                        MessageId = Model.Kurofune.Constants.KurofuneErrorConstants.error_xml_parser_error
                    }, new ErrorMessage(){
                        MessageId = Model.Kurofune.Constants.KurofuneErrorConstants.error_reliable_signals_not_supported
                    }, new ErrorMessage(){
                        MessageId = Model.Kurofune.Constants.KurofuneErrorConstants.error_queue_entry_not_in_queue
                    }, new ErrorMessage(){
                        MessageId = Model.Kurofune.Constants.KurofuneErrorConstants.error_subscription_request_denied
                    }
                }
            }, {
                ErrorCodeDef.ERROR_DEVICE_RESPONSE_PARAMETER_2_ERROR, new System.Collections.Generic.List<ErrorMessage>(){
                    new ErrorMessage(){
                        // An unreachable referenced URL is the only message under the second
                        // parameter code.
                        MessageId = Model.Kurofune.Constants.KurofuneErrorConstants.error_cannot_access_referenced_url
                    }
                }
            }, {
                ErrorCodeDef.ERROR_DEVICE_INTERNAL_ERROR, new System.Collections.Generic.List<ErrorMessage>(){
                    new ErrorMessage(){
                        // Device internal errors get their own code, kept apart from the technical
                        // trouble group below.
                        MessageId = Model.Kurofune.Constants.KurofuneErrorConstants.error_internal_error
                    }
                }
            }, {
                ErrorCodeDef.ERROR_DEVICE_TECH_TROUBLE_ERROR, new System.Collections.Generic.List<ErrorMessage>(){
                    new ErrorMessage(){
                        // Three availability messages (device not available, device not running,
                        // and device incapable of the request) share the technical trouble code.
                        MessageId = Model.Kurofune.Constants.KurofuneErrorConstants.error_device_not_available
                    }, new ErrorMessage(){
                        MessageId = Model.Kurofune.Constants.KurofuneErrorConstants.error_device_not_running
                    }, new ErrorMessage(){
                        MessageId = Model.Kurofune.Constants.KurofuneErrorConstants.error_device_incapable_of_fulfilling_request
                    }
                }
            }, {
                ErrorCodeDef.ERROR_DEVICE_MEDIA_NOT_EXIST, new System.Collections.Generic.List<ErrorMessage>(){
                    new ErrorMessage(){
                        // From here on, entries use the device error constants for media and tray
                        // conditions.
                        MessageId = DeviceErrorConstants.ERROR_MEDIA_NOT_EXIST
                    }
                }
            }, {
                ErrorCodeDef.ERROR_DEVICE_ASSIGNED_MEDIA_DELETE_FAILED, new System.Collections.Generic.List<ErrorMessage>(){
                    new ErrorMessage(){
                        // Deleting media that is still assigned to a tray maps to its own delete
                        // failure code.
                        MessageId = DeviceErrorConstants.ERROR_DELETE_TRAY_ASSINGED_MEDIA
                    }
                }
            }, {
                ErrorCodeDef.ERROR_DEVICE_MEDIA_ADD_FAILED, new System.Collections.Generic.List<ErrorMessage>(){
                    new ErrorMessage(){
                        // Media that already exists maps to the media add failure code.
                        MessageId = DeviceErrorConstants.ERROR_MEIDA_EXISTED
                    }
                }
            }, {
                ErrorCodeDef.ERROR_DEVICE_MEDIA_ID_NOT_SPECIFIED, new System.Collections.Generic.List<ErrorMessage>(){
                    new ErrorMessage(){
                        // Media not assigned to a tray maps to the code named for an unspecified
                        // media ID.
                        MessageId = DeviceErrorConstants.ERROR_MEDIA_NOT_ASSIGNED_TO_TRAY
                    }
                }
            }, {
                ErrorCodeDef.ERROR_DEVICE_ILLEGAL_CHARACTER_CONTAIN_IN_NAME, new System.Collections.Generic.List<ErrorMessage>(){
                    new ErrorMessage(){
                        // Unsupported characters in a name map to the illegal character code. This
                        // is the last entry, and any message ID not listed in the table is left to
                        // GetErrorCode.
                        MessageId = DeviceErrorConstants.ERROR_NAME_CONTAINS_UNSUPPORTED_CHAR
                    }
                }
            }
        };
    }
}

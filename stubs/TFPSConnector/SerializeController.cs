// SerializeController: stand-in for the maker's TFPSConnector serializer library, which is not available
// here. It builds the Kurofune controller requests and reads its replies as plain XML; the Kurofune
// controller stand-in speaks the same messages.
//
// Requests: one root element per operation, parameters as child elements, xml:lang = the UI culture.
//   DeviceInfosRequest         SenderId, DeviceName
//   CalibrationListRequest     SenderId, DetailsFull
//   MediaListRequest           SenderId, TrayNumbers (left out when null), ResourceType, DetailsFull
//   MediaModifyRequest         SenderId, UpdateMethod, TrayNumber, EngineDataIsNotChanged, KurofuneMedia
//   MediaDeleteRequest         SenderId, PaperCatalog
//   MediaExistCheckingRequest  SenderId, PaperCatalog
//   TrayAssignRequest          SenderId, PaperCatalog, TrayNumber
//   TrayUnAssignRequest        SenderId, TrayNumber
//   JobStatusRequest           SenderId, JobId
//   JobCancelRequest           SenderId, JobId
//   SubmitJobRequest (JMF)     SenderId, DeviceUUID, InternalJobName, JobTicketRef "cid:JDF1@<ContentId>";
//     JobTicket (JDF)          every SubmitJobParams property, CatalogInfo as a nested media element
// Objects (KurofuneMedia, its PrintControl, result types) are written property by property: one child
// element per public property, named after it; enums by member name, bool as true/false, numbers in
// invariant culture, byte[] as base64, lists as one child per item (<Item> for simple values, the type
// name for objects); null properties are left out.
//
// Replies: root <Operation>Response (the name is not checked) holding the result type's properties in
// that format, plus an optional <ReturnCode> (JMF code, 0 = success) and
// <Errors><Error MessageId=".." Message=".."/></Errors>.
//   DeviceInfosResponse        DeviceDescriptionInfo{ModelNumber, ControlVersion, SerialNumber, DeviceID, ...},
//                              InputTrays, OutputTrays, DeviceStatus, DeviceStatusDetail, HoleMakingCounts,
//                              ErrorID, FiveStationTonerSetting, SwapKSpecialToners
//   CalibrationListResponse    CalibrationList/CalibrationInfo/ProductID
//   MediaListResponse          MediaList/KurofuneMedia, ManualList/KurofuneMedia
//   MediaModifyResponse        (modify and delete) ModifiedMedias/Item, ErrorId, CommentDescription
//   MediaExistCheckingResponse CommentDescription
//   SubmitJobResponse          JobId, QueueEntryID, ReturnCode
//   JobStatusResponse          Status, StatusDetail, DeviceStatus, DeviceStatusDetail, PercentCompleted
//   TrayAssignResponse, TrayUnAssignResponse, JobCancelResponse: errors only
// Errors stays null on success. A non-zero ReturnCode without <Errors> gives one error whose MessageId is
// the code's KurofuneReturnCodeName key; a reply that cannot be read gives error.xml_parser_error.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using Com.Ralvirix.Obdavia.Model.Kurofune;
using Com.Ralvirix.Obdavia.Model.Kurofune.Constants;

namespace TFPSConnector
{
    /// <summary>
    /// Builds the controller's request messages and reads its replies into the Model.Kurofune types.
    /// </summary>
    public class SerializeController : ITFPSConnector
    {
        private readonly string cultureName;

        public SerializeController(string cultureName)
        {
            this.cultureName = cultureName;
        }

        public string SerializeDeviceInfosRequestParams(string senderID, string deviceName)
        {
            return Request("DeviceInfosRequest", senderID, Param("DeviceName", deviceName));
        }

        public string SerializeCalibrationListRequestParams(string senderId, bool detailsFullFlg)
        {
            return Request("CalibrationListRequest", senderId, Param("DetailsFull", detailsFullFlg));
        }

        public string SerializeMediaListRequestParams(string trayNumbers, string senderId, KurofuneResourceName resourceType, bool detailsFullFlg)
        {
            return Request("MediaListRequest", senderId, Param("TrayNumbers", trayNumbers), Param("ResourceType", resourceType), Param("DetailsFull", detailsFullFlg));
        }

        public string SerializeMediaModifyRequestParams(string updateMethod, KurofuneMedia updateMedia, string trayName, string senderId, bool engineDataIsNotChanged)
        {
            return Request("MediaModifyRequest", senderId, Param("UpdateMethod", updateMethod), Param("TrayNumber", trayName),
                Param("EngineDataIsNotChanged", engineDataIsNotChanged), Param("KurofuneMedia", updateMedia));
        }

        public string SerializeMediaDeleteRequestParams(string paperCatalog, string senderId)
        {
            return Request("MediaDeleteRequest", senderId, Param("PaperCatalog", paperCatalog));
        }

        public string SerializeMediaExistCheckingRequestParams(string paperCatalogName, string senderId)
        {
            return Request("MediaExistCheckingRequest", senderId, Param("PaperCatalog", paperCatalogName));
        }

        public string SerializeTrayAssign(string paperCatalog, string trayNumber, string senderId)
        {
            return Request("TrayAssignRequest", senderId, Param("PaperCatalog", paperCatalog), Param("TrayNumber", trayNumber));
        }

        public string SerializeTrayUnAssign(string trayNumber, string senderId)
        {
            return Request("TrayUnAssignRequest", senderId, Param("TrayNumber", trayNumber));
        }

        public string SerializeJobStatusRequestParams(string jobId, string senderID)
        {
            return Request("JobStatusRequest", senderID, Param("JobId", jobId));
        }

        public string SerializeJobCancelRequestParams(string jobId, string senderId)
        {
            return Request("JobCancelRequest", senderId, Param("JobId", jobId));
        }

        /// <summary>
        /// The JMF message names the job and points at the ticket part (Content-ID JDF1@ContentId); the
        /// JDF ticket carries the print settings.
        /// </summary>
        public SubmitJobData SerializeSubmitJobRequestParams(SubmitJobParams param)
        {
            return new SubmitJobData
            {
                JMFData = Request("SubmitJobRequest", param.SenderId, Param("DeviceUUID", param.DeviceUUID),
                    Param("InternalJobName", param.InternalJobName), Param("JobTicketRef", "cid:JDF1@" + param.ContentId)),
                JDFData = Param("JobTicket", param).ToString()
            };
        }

        public DeviceInfo DeserializeDeviceInfosResponseParams(string reponseData, string senderId)
        {
            return Reply<DeviceInfo>(reponseData);
        }

        public CalibrationResult DeserializeCalibrationListResponseParams(string responseData, string senderId)
        {
            return Reply<CalibrationResult>(responseData);
        }

        public MediaListResult DeserializeMediaListResponseParams(string responseData, string senderId)
        {
            return Reply<MediaListResult>(responseData);
        }

        public MediaModifyResult DeserializeMediaModifyResponseParams(string responseData, string senderId)
        {
            return Reply<MediaModifyResult>(responseData);
        }

        public MediaExistCheckingResult DeserializeMediaExistCheckingResponseParams(string responseData, string senderId)
        {
            return Reply<MediaExistCheckingResult>(responseData);
        }

        public BaseInfos DeserializeTrayAssigneResponseParams(string responseData, string senderId)
        {
            return Reply<BaseInfos>(responseData);
        }

        public BaseInfos DeserializeTrayUnAssigneResponseParams(string responseData, string senderId)
        {
            return Reply<BaseInfos>(responseData);
        }

        public SubmitJobResult DeserializeSubmitJobResponseParams(string responseData, string senderId)
        {
            return Reply<SubmitJobResult>(responseData);
        }

        public JobStatus DeserializeJobStatusResponseParams(string responseData, string senderId, string jobId)
        {
            return Reply<JobStatus>(responseData);
        }

        public BaseInfos DeserializeJobCancelResponseParams(string responseData, string jobId, string senderId)
        {
            return Reply<BaseInfos>(responseData);
        }

        private string Request(string operation, string senderId, params object[] parameters)
        {
            var root = new XElement(operation, Param("SenderId", senderId), parameters);
            if (!string.IsNullOrEmpty(cultureName))
            {
                root.SetAttributeValue(XNamespace.Xml + "lang", cultureName);
            }
            return root.ToString();
        }

        private static T Reply<T>(string responseData) where T : BaseInfos, new()
        {
            var result = new T();
            try
            {
                var root = XElement.Parse(responseData, LoadOptions.PreserveWhitespace);
                ReadProperties(root, result);
                var returnCode = root.Element("ReturnCode");
                var code = returnCode == null ? 0 : int.Parse(returnCode.Value.Trim(), CultureInfo.InvariantCulture);
                if (code != 0 && (result.Errors == null || result.Errors.Count == 0))
                {
                    result.Errors = new List<KurofuneErrorMessage> { new KurofuneErrorMessage { MessageId = MessageIdOf(code), Message = "ReturnCode " + code } };
                }
            }
            catch (Exception ex) when (ex is XmlException || ex is FormatException || ex is ArgumentException || ex is OverflowException || ex is InvalidCastException)
            {
                result = new T();
                result.Errors = new List<KurofuneErrorMessage> { new KurofuneErrorMessage { MessageId = KurofuneErrorConstants.error_xml_parser_error, Message = ex.Message } };
            }
            if (result.Errors != null && result.Errors.Count == 0)
            {
                result.Errors = null;
            }
            return result;
        }

        private static string MessageIdOf(int code)
        {
            try
            {
                return KurofuneReturnCodeName.GetErrorMessage((KurofuneReturnCode)code);
            }
            catch (KeyNotFoundException)
            {
                return KurofuneErrorConstants.error_unknown;
            }
        }

        private static IEnumerable<PropertyInfo> Properties(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0);
        }

        private static XElement Param(string name, object value)
        {
            if (value == null)
            {
                return null;
            }
            var element = new XElement(name);
            var list = value as IList;
            if (value is byte[])
                element.Value = Convert.ToBase64String((byte[])value);
            else if (value is string || value is Enum)
                element.Value = value.ToString();
            else if (value is bool)
                element.Value = (bool)value ? "true" : "false";
            else if (value is double)
                element.Value = XmlConvert.ToString((double)value);
            else if (value is IFormattable)
                element.Value = ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
            else if (list != null)
            {
                foreach (var item in list)
                {
                    element.Add(Param(ItemName(item), item));
                }
            }
            else
            {
                foreach (var p in Properties(value.GetType()))
                {
                    var propertyValue = p.GetValue(value, null);
                    // An error is written as <Error MessageId=".." Message=".."/>.
                    if (value is KurofuneErrorMessage && propertyValue != null)
                        element.SetAttributeValue(p.Name, propertyValue);
                    else
                        element.Add(Param(p.Name, propertyValue));
                }
            }
            return element;
        }

        private static string ItemName(object item)
        {
            if (item is KurofuneErrorMessage)
                return "Error";
            var type = item == null ? typeof(string) : item.GetType();
            return type.IsPrimitive || type.IsEnum || type == typeof(string) ? "Item" : type.Name;
        }

        private static object ReadValue(XElement element, Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            var text = element.Value;
            if (type == typeof(string))
                return text;
            if (type == typeof(byte[]))
                return Convert.FromBase64String(text);
            if (type.IsEnum)
                return Enum.Parse(type, text.Trim(), true);
            if (type == typeof(bool))
                return XmlConvert.ToBoolean(text.Trim().ToLowerInvariant());
            if (type == typeof(double))
                return XmlConvert.ToDouble(text);
            if (type.IsPrimitive || type == typeof(decimal))
                return Convert.ChangeType(text.Trim(), type, CultureInfo.InvariantCulture);
            if (typeof(IList).IsAssignableFrom(type) && type.IsGenericType)
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in element.Elements())
                {
                    list.Add(ReadValue(item, type.GetGenericArguments()[0]));
                }
                return list;
            }
            return ReadProperties(element, Activator.CreateInstance(type));
        }

        /// <summary>
        /// Fills each property from the child element, or else the attribute, of the same name; others
        /// keep the value the constructor gave them.
        /// </summary>
        private static object ReadProperties(XElement element, object target)
        {
            foreach (var p in Properties(target.GetType()))
            {
                var child = element.Element(p.Name);
                var attribute = element.Attribute(p.Name);
                if (child == null && attribute != null)
                    child = new XElement(p.Name, attribute.Value);
                if (child != null)
                    p.SetValue(target, ReadValue(child, p.PropertyType), null);
            }
            return target;
        }
    }
}

/*
 * Contract for turning controller operations into request text and turning response text back into
 * typed result objects. Most operations come as a pair: a Serialize method builds a request string
 * from ids and names, and a Deserialize method takes the raw response text plus the sender id and
 * returns a result. Tray assignment, tray unassignment and job cancel responses come back as plain
 * BaseInfos. Job submission is the exception, yielding a SubmitJobData instead of a string.
 */
using Com.Ralvirix.Obdavia.Model.Kurofune.Constants;

namespace Com.Ralvirix.Obdavia.Model.Kurofune
{
    public interface ITFPSConnector
    {
        string SerializeJobCancelRequestParams(string jobId, string senderId);

        string SerializeMediaExistCheckingRequestParams(string paperCatalogName, string senderId);

        /// <summary>
        /// resourceType selects which KurofuneResourceName kind is listed, with All as one choice.
        /// detailsFullFlg asks for full detail, as the calibration list request also does.
        /// </summary>
        string SerializeMediaListRequestParams(string trayNumbers, string senderId, KurofuneResourceName resourceType, bool detailsFullFlg);

        /// <summary>
        /// Send DeviceInfos Request to get DL infomation
        /// </summary>
        string SerializeDeviceInfosRequestParams(string senderID, string deviceName);

        DeviceInfo DeserializeDeviceInfosResponseParams(string reponseData, string senderId);

        /// <summary>
        /// Call JobStatus api to serialize request object
        /// </summary>
        string SerializeJobStatusRequestParams(string jobId, string senderID);

        JobStatus DeserializeJobStatusResponseParams(string responseData, string senderId, string jobId);

        /// <summary>
        /// Takes a single SubmitJobParams bundle rather than loose ids and returns two documents,
        /// JMF and JDF, together.
        /// </summary>
        SubmitJobData SerializeSubmitJobRequestParams(SubmitJobParams param);

        MediaModifyResult DeserializeMediaModifyResponseParams(string responseData, string senderId);

        string SerializeMediaDeleteRequestParams(string paperCatalog, string senderId);

        string SerializeMediaModifyRequestParams(string updateMethod, KurofuneMedia updateMedia, string trayName, string senderId, bool engineDataIsNotChanged);

        /// <summary>
        /// Call CalibrationList api to serialize request object
        /// </summary>
        string SerializeCalibrationListRequestParams(string senderId, bool detailsFullFlg);

        SubmitJobResult DeserializeSubmitJobResponseParams(string responseData, string senderId);

        MediaListResult DeserializeMediaListResponseParams(string responseData, string senderId);

        CalibrationResult DeserializeCalibrationListResponseParams(string responseData, string senderId);

        string SerializeTrayUnAssign(string trayNumber, string senderId);

        BaseInfos DeserializeTrayUnAssigneResponseParams(string responseData, string senderId);

        string SerializeTrayAssign(string paperCatalog, string trayNumber, string senderId);

        BaseInfos DeserializeTrayAssigneResponseParams(string responseData, string senderId);

        MediaExistCheckingResult DeserializeMediaExistCheckingResponseParams(string responseData, string senderId);

        /// <summary>
        /// jobId comes before senderId here, the reverse of DeserializeJobStatusResponseParams, so
        /// positional callers must keep this order.
        /// </summary>
        BaseInfos DeserializeJobCancelResponseParams(string responseData, string jobId, string senderId);
    }
}

/*
 * Declares the layer that converts typed request and response parameter objects to and from the
 * text exchanged with the device. Each Serialize method turns a request object into a string, and
 * the device-info one builds its request from a sender id alone. Each Deserialize method turns
 * received text back into a response object. Most deserializers also take the sender id, and the
 * job-cancel and job-status ones take the job id, so the caller must pass the values that belong
 * to that exchange.
 */
using Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Request;
using Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Response;
using System.IO;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune
{
    public interface ITFPSConnectorWrapper
    {
        JobCancelResponseParams DeserializeJobCancelResponseParams(string json, string senderId, string jobId);
        string SerializeJobCancelRequestParams(JobCancelRequestParams jobCancelRequestParams);
        string SerializeMediaExistCheckingRequestParams(MediaExistCheckingRequestParams mediaExistCheckingRequestParams);
        string SerializeMediaListRequestParams(MediaListRequestParams mediaListRequestParams);
        /// <summary>
        /// Argument order differs across these methods: here, as for calibration, the sender id
        /// comes before the text, so check positions when calling.
        /// </summary>
        StatusSystemResponseParams DeserializeDeviceInfosResponseParams(string senderId, string json);
        string SerializeDeviceInfosRequestParams(string senderId);
        JobStatusResponseParams DeserializeJobStatusResponseParams(string json, string senderId, string jobId);
        MediaModifyResponseParams DeserializeMediaModifyResponseParams(string json);
        string SerializeJobStatusRequestParams(JobStatusRequestParams jobStatusRequestParams);
        SubmitJobResponseParams DeserializeSubmitJobResponseParams(string json, string senderId);
        /// <summary>
        /// Unlike the other serializers, job submission yields a Stream rather than a string, so
        /// callers handle it as a stream instead of text.
        /// </summary>
        Stream SerializeSubmitJobRequestParams(SubmitJobRequestParams submitJobRequestParams);
        string SerializeMediaDeleteRequestParams(MediaDeleteRequestParams mediaDeleteRequestParams);
        string SerializeMediaModifyRequestParams(MediaModifyRequestParams mediaModifyRequestParams);
        /// <summary>
        /// Besides the response text, this takes the machine type, the model and a logging flag,
        /// which no other deserializer here needs.
        /// </summary>
        MediaListResponseParams DeserializeMediaListResponseParams(string responseData, Com.Ralvirix.Obdavia.Model.Enums.MachineType machine, Com.Ralvirix.Obdavia.Model.Enums.MachineModel model, bool isLogInfo);
        string SerializeCalibrationListRequestParams(CalibrationListRequestParams requestParam);
        CalibrationResponseParams DeserializeCalibrationResponseParams(string senderId, string response);
        string SerializeTrayUnAssign(TrayUnAssignRequestParams request);
        string SerializeTrayAssign(TrayAssignRequestParams request);
        TrayUnAssignResponseParams DeserializeTrayUnAssigneResponseParams(string responseData, string senderId);
        TrayAssignResponseParams DeserializeTrayAssigneResponseParams(string responseData, string senderId);
        MediaExistCheckingResponseParams DeserializeMediaExistCheckingResponseParams(string responseData, string senderId);
    }
}

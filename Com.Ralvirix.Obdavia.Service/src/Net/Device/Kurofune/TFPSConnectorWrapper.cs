/*
 * Translates between the service's request and response parameter objects and the device connector
 * held in `tfpsConnector`, which produces and parses the device's wire formats. Serialize methods
 * unpack request fields and hand them to the connector. Deserialize methods usually log the raw
 * payload, let the connector parse it, then copy the parsed attributes into a response object
 * built with this wrapper. Along the way they turn connector errors into `ErrorMessage` lists and
 * device or job codes into names. Job submission assembles a MIME multipart/related stream from
 * JMF, JDF and an optional base64 PDF. Media objects cross between the two models through
 * `KurofuneMediaMapper`, and the injected connector is the only state every call shares.
 */
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Streams;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Response;
using Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Request;
using System.Text;
using Com.Ralvirix.Obdavia.Service.Net.Job.Printing;
using Com.Ralvirix.Obdavia.Service.Local;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune
{
	/// <summary>
	/// Some public members are virtual and some are not, so only the virtual ones can be overridden
	/// by a subclass.
	/// </summary>
	public class TFPSConnectorWrapper : ITFPSConnectorWrapper
	{
		static ILog log = LogManager.GetLogger(typeof(TFPSConnectorWrapper));
		/// <summary>
		/// Set once by the constructor and used by every serialize and deserialize call; nothing
		/// checks it, so a null connector only fails with a NullReferenceException at the first
		/// call.
		/// </summary>
		private Model.Kurofune.ITFPSConnector tfpsConnector;

		public TFPSConnectorWrapper(Com.Ralvirix.Obdavia.Model.Kurofune.ITFPSConnector connector)
		{
			this.tfpsConnector = connector;
		}


		/// <summary>
		/// Serialize Calibration Request
		/// </summary>
		public virtual string SerializeCalibrationListRequestParams(Request.CalibrationListRequestParams requestParam)
		{
			using (dev.LogMethod(log, "SerializeCalibrationListRequestParams"))
			{
				// Passes a fixed false as the second argument, while
				// `SerializeMediaListRequestParams` passes a fixed true; the flag's meaning is
				// decided inside the connector.
				return this.tfpsConnector.SerializeCalibrationListRequestParams(requestParam.SenderId, false);
			}
		}


		/// <summary>
		/// Serialize Media List Request
		/// </summary>
		public virtual string SerializeMediaListRequestParams(Request.MediaListRequestParams mediaListRequestParams)
		{
			using (dev.LogMethod(log, "SerializeMediaListRequestParams"))
			{
				// Tray numbers, sender id and resource type are handed over unchanged.
				return tfpsConnector.SerializeMediaListRequestParams(mediaListRequestParams.TrayNumbers, mediaListRequestParams.SenderId, mediaListRequestParams.ResourceType, true);
			}
		}

		/// <summary>
		/// Serialize tray assigned Request
		/// </summary>
		public string SerializeTrayAssign(Request.TrayAssignRequestParams request)
		{
			using (dev.LogMethod(log, "SerializeTrayAssign"))
			{
				return this.tfpsConnector.SerializeTrayAssign(request.PaperCatalog, request.TrayNumber, request.SenderId);
			}
		}

		/// <summary>
		/// Serialize medias existed check Request
		/// </summary>
		public string SerializeMediaExistCheckingRequestParams(Request.MediaExistCheckingRequestParams mediaExistCheckingRequestParams)
		{
			using (dev.LogMethod(log, "SerializeMediaExistCheckingRequestParams"))
			{
				return this.tfpsConnector.SerializeMediaExistCheckingRequestParams(mediaExistCheckingRequestParams.PaperCatalog, mediaExistCheckingRequestParams.SenderId);
			}
		}

		/// <summary>
		/// Deserialize medias existed check Response
		/// </summary>
		public Response.MediaExistCheckingResponseParams DeserializeMediaExistCheckingResponseParams(string responseData, string senderId)
		{
			using (dev.LogMethod(log, "DeserializeMediaExistCheckingResponseParams"))
			{
				// The raw payload is logged before parsing, so it still reaches the log if the
				// connector throws on it.
				log.Info(string.Format("Media existed checking response: {0}", Environment.NewLine + responseData));

				var responseParam = new Response.MediaExistCheckingResponseParams(this, senderId);
				var responseAttrs = this.tfpsConnector.DeserializeMediaExistCheckingResponseParams(responseData, senderId);
				// Errors is assigned only when the parsed list has at least one entry; otherwise
				// it keeps whatever the response constructor set.
				if (responseAttrs.Errors != null && responseAttrs.Errors.Count > 0)
				{
					responseParam.Errors = new List<ErrorMessage>();
					foreach (var error in responseAttrs.Errors)
					{
						responseParam.Errors.Add(new ErrorMessage() { Message = error.Message, MessageId = error.MessageId });
					}
				}
				// CommentDescription is copied whether or not errors were reported.
				responseParam.CommentDescription = responseAttrs.CommentDescription;
				return responseParam;
			}
		}

		/// <summary>
		/// Same pattern as the media-exist deserializer, except the response object is built before
		/// logging and only the MessageId of each error is carried over.
		/// </summary>
		public Response.TrayAssignResponseParams DeserializeTrayAssigneResponseParams(string responseData, string senderId)
		{
			using (dev.LogMethod(log, "DeserializeTrayAssigneResponseParams"))
			{
				var responseParam = new Response.TrayAssignResponseParams(this, senderId);

				log.Info(string.Format("Tray assign response: {0}", Environment.NewLine + responseData));
				Model.Kurofune.BaseInfos responseAttrs = this.tfpsConnector.DeserializeTrayAssigneResponseParams(responseData, senderId);
				if (responseAttrs.Errors != null && responseAttrs.Errors.Count > 0)
				{
					responseParam.Errors = new List<ErrorMessage>();
					foreach (var error in responseAttrs.Errors)
					{
						// Message text from the connector is dropped here; callers get only the
						// id.
						responseParam.Errors.Add(new ErrorMessage() { MessageId = error.MessageId });
					}
				}

				return responseParam;
			}
		}

		/// <summary>
		/// Serialize tray un-assigned Request
		/// </summary>
		public virtual string SerializeTrayUnAssign(Request.TrayUnAssignRequestParams request)
		{
			using (dev.LogMethod(log, "SerializeTrayUnAssign"))
			{
				// Only tray number and sender id are needed to unassign, unlike assignment, which
				// also sends the paper catalog.
				return this.tfpsConnector.SerializeTrayUnAssign(request.TrayNumber, request.SenderId);
			}
		}

		/// <summary>
		/// Deserialize Tray Un-assign Response
		/// </summary>
		public virtual Response.TrayUnAssignResponseParams DeserializeTrayUnAssigneResponseParams(string responseData, string senderId)
		{
			using (dev.LogMethod(log, "DeserializeTrayUnAssigneResponseParams"))
			{
				var responseParam = new Response.TrayUnAssignResponseParams(this, senderId);

				log.Info(string.Format("Tray UnAssign response: {0}", Environment.NewLine + responseData));
				Model.Kurofune.BaseInfos responseAttrs = this.tfpsConnector.DeserializeTrayUnAssigneResponseParams(responseData, senderId);
				if (responseAttrs.Errors != null && responseAttrs.Errors.Count > 0)
				{
					responseParam.Errors = new List<ErrorMessage>();
					foreach (var error in responseAttrs.Errors)
					{
						// As with tray assign, only MessageId is copied.
						responseParam.Errors.Add(new ErrorMessage() { MessageId = error.MessageId });
					}
				}
				return responseParam;
			}
		}

		/// <summary>
		/// Deserialize Device capabilities Response
		/// </summary>
		public virtual Response.StatusSystemResponseParams DeserializeDeviceInfosResponseParams(string senderId, string json)
		{
			using (dev.LogMethod(log, "DeserializeDeviceInfosResponseParams"))
			{
				// Logged at Debug level, unlike the Info level most other deserializers use for
				// their payloads.
				log.Debug(string.Format("Device capability: {0}", Environment.NewLine + json));

				var responseParam = new Response.StatusSystemResponseParams(this, senderId);
				var responseAttrs = this.tfpsConnector.DeserializeDeviceInfosResponseParams(json, senderId);

				// The description is built only when the connector parsed one; field names differ
				// between models (DeviceID to DeviceUUID, ModelNumber to ModelName, Manufacture to
				// VendorName).
				if (responseAttrs.DeviceDescriptionInfo != null)
				{
					responseParam.DeviceDescriptionInfo = new DeviceDescription();
					responseParam.DeviceDescriptionInfo.Description = responseAttrs.DeviceDescriptionInfo.Description;
					responseParam.DeviceDescriptionInfo.Destination = responseAttrs.DeviceDescriptionInfo.Destination;
					responseParam.DeviceDescriptionInfo.DeviceUUID = responseAttrs.DeviceDescriptionInfo.DeviceID;
					responseParam.DeviceDescriptionInfo.Location = responseAttrs.DeviceDescriptionInfo.Location;
					responseParam.DeviceDescriptionInfo.ModelName = responseAttrs.DeviceDescriptionInfo.ModelNumber;
					responseParam.DeviceDescriptionInfo.PaperSizeType = responseAttrs.DeviceDescriptionInfo.PaperSizeType;
					responseParam.DeviceDescriptionInfo.SerialNumber = responseAttrs.DeviceDescriptionInfo.SerialNumber;
					responseParam.DeviceDescriptionInfo.ControlVersion = responseAttrs.DeviceDescriptionInfo.ControlVersion;
					responseParam.DeviceDescriptionInfo.CatalogMaxEntries = responseAttrs.DeviceDescriptionInfo.CatalogMaxEntries;
					// Both null and empty serials become "0", so later code always gets a
					// non-empty serial number.
					if (string.IsNullOrEmpty(responseParam.DeviceDescriptionInfo.SerialNumber))
					{
						// Trường hợp là máy giả lập thì serialcode trả ra null (không có file .cf_)
						responseParam.DeviceDescriptionInfo.SerialNumber = "0";
					}

					responseParam.DeviceDescriptionInfo.VendorName = responseAttrs.DeviceDescriptionInfo.Manufacture;
				}

				responseParam.OutputTrays = responseAttrs.OutputTrays;
				responseParam.InputTrays = responseAttrs.InputTrays;
				// Raw status values are turned into service-side values through the
				// `KurofuneDeviceStatusNames` lookups.
				responseParam.DeviceStatus = KurofuneDeviceStatusNames.GetDeviceStatus(responseAttrs.DeviceStatus);
				responseParam.DeviceStatusDetail = KurofuneDeviceStatusNames.GetDeviceStatusDetail(responseAttrs.DeviceStatusDetail);

				// Punch unit
				responseParam.PunchUnit = PunchUnitTwoHolesType.NoPunchUnit;
				// Default is NoPunchUnit; a non-null count list means a punch unit exists, and a
				// -1 anywhere marks it optional. For example [2, -1] gives TWO_HOLES_OPTIONAL, [2]
				// gives Type2Holes, and an empty but non-null list also gives Type2Holes.
				if (responseAttrs.HoleMakingCounts != null)
				{
					if (responseAttrs.HoleMakingCounts.Contains(-1))
						responseParam.PunchUnit = PunchUnitTwoHolesType.TWO_HOLES_OPTIONAL;
					else
						responseParam.PunchUnit = PunchUnitTwoHolesType.Type2Holes;
				}

				// Get toner type
				responseParam.FiveStationTonerType = toGeneralFiveStattionTonnerType(responseAttrs.FiveStationTonerSetting);
				responseParam.SwapKSpecialToners = responseAttrs.SwapKSpecialToners;

				// Device Error
				responseParam.ErrorID = responseAttrs.ErrorID;

				// Response Errors
				if (responseAttrs.Errors != null)
				{
					responseParam.Errors = new List<ErrorMessage>();
					foreach (var error in responseAttrs.Errors)
					{
						responseParam.Errors.Add(new ErrorMessage() { Message = error.Message, MessageId = error.MessageId });
					}
				}

				return responseParam;
			}
		}

		/// <summary>
		/// Maps the four recognised device toner codes one-to-one onto the service enum; any other
		/// value throws with the value shown in the message.
		/// </summary>
		private static FiveStationTonerType toGeneralFiveStattionTonnerType(Model.Kurofune.Constants.KurofuneFiveStationTonerType type)
		{
			switch (type)
			{
				case Model.Kurofune.Constants.KurofuneFiveStationTonerType.AKICMYOR:
					return FiveStationTonerType.ARMY;
				case Model.Kurofune.Constants.KurofuneFiveStationTonerType.AKKKMYOR:
					return FiveStationTonerType.KKK;
				case Model.Kurofune.Constants.KurofuneFiveStationTonerType.ARCMYOR:
					return FiveStationTonerType.RCMY;
				case Model.Kurofune.Constants.KurofuneFiveStationTonerType.ARKKMYOR:
					return FiveStationTonerType.RKKK;
				default:
					throw new ArgumentException(string.Format("unknown type [{0}]", type));
			}
		}

		/// <summary>
		/// Serialize device capabilities Request
		/// </summary>
		public virtual string SerializeDeviceInfosRequestParams(string senderId)
		{
			using (dev.LogMethod(log, "SerializeDeviceInfosRequestParams"))
			{
				// A fixed device identifier string is sent along with the caller's sender id.
				return this.tfpsConnector.SerializeDeviceInfosRequestParams(senderId, "Device1");
			}
		}


		/// <summary>
		/// Deserialize JobStatus Response
		/// </summary>
		public virtual Response.JobStatusResponseParams DeserializeJobStatusResponseParams(string json, string senderId, string jobId)
		{
			using (dev.LogMethod(log, "DeserializeJobStatusResponseParams"))
			{
				var responseParam = new Response.JobStatusResponseParams(this, senderId, jobId);
				var responseAttrs = this.tfpsConnector.DeserializeJobStatusResponseParams(json, senderId, jobId);

				// Status, status detail and device status are mapped through the name tables;
				// PercentCompleted is copied raw.
				responseParam.JobStatusDetail = KurofuneJobStatusName.GetJobStatusDetailStatus(responseAttrs.StatusDetail);
				responseParam.JobStatus = KurofuneJobStatusName.GetJobStatus(responseAttrs.Status);
				responseParam.DeviceStatus = KurofuneDeviceStatusNames.GetDeviceStatus(responseAttrs.DeviceStatus);
				responseParam.DeviceStatusDetail = KurofuneDeviceStatusNames.GetDeviceStatusDetail(responseAttrs.DeviceStatusDetail);
				responseParam.PercentCompleted = responseAttrs.PercentCompleted;
				// As in the device-info method, a non-null but empty error list still produces an
				// empty Errors list.
				if (responseAttrs.Errors != null)
				{
					responseParam.Errors = new List<ErrorMessage>();
					foreach (var error in responseAttrs.Errors)
					{
						responseParam.Errors.Add(new ErrorMessage() { Message = error.Message, MessageId = error.MessageId });
					}
				}

				return responseParam;
			}
		}


		/// <summary>
		/// Deserialize media modify Response
		/// </summary>
		public virtual Response.MediaModifyResponseParams DeserializeMediaModifyResponseParams(string json)
		{
			using (dev.LogMethod(log, "DeserializeMediaModifyResponseParams"))
			{
				log.Info(string.Format("Media modify response: {0}", Environment.NewLine + json));

				var responseParam = new Response.MediaModifyResponseParams(this);
				// This method receives no sender id, so a fresh random GUID string goes in the
				// position where the other deserializers pass one; each call therefore uses a
				// different value.
				var responseAttrs = this.tfpsConnector.DeserializeMediaModifyResponseParams(json, Guid.NewGuid().ToString());

				responseParam.ModifiedMedias = responseAttrs.ModifiedMedias;
				if (responseAttrs.Errors != null)
				{
					responseParam.Errors = new List<ErrorMessage>();
					foreach (var error in responseAttrs.Errors)
					{
						responseParam.Errors.Add(new ErrorMessage() { Message = error.Message, MessageId = error.MessageId });
					}
				}

				// ErrorId and CommentDescription are copied even when errors were reported.
				responseParam.ErrorId = responseAttrs.ErrorId;
				responseParam.CommentDescription = responseAttrs.CommentDescription;
				return responseParam;
			}
		}


		/// <summary>
		/// Serialize JobStatus request
		/// </summary>
		public virtual string SerializeJobStatusRequestParams(Request.JobStatusRequestParams jobStatusRequestParams)
		{
			using (dev.LogMethod(log, "SerializeJobStatusRequestParams"))
			{
				// Only a fixed message is logged; the job id and the serialized request are not.
				log.Info("Request job and device status");

				return this.tfpsConnector.SerializeJobStatusRequestParams(jobStatusRequestParams.JobId, jobStatusRequestParams.SenderId);
			}
		}

		/// <summary>
		/// Deserialize SubmitJob Response
		/// </summary>
		public virtual Response.SubmitJobResponseParams DeserializeSubmitJobResponseParams(string json, string senderId)
		{
			using (dev.LogMethod(log, "DeserializeSubmitJobResponseParams"))
			{
				log.Info(string.Format("Submit job response: {0}", Environment.NewLine + json));

				var responseParam = new SubmitJobResponseParams(this, senderId);
				Model.Kurofune.SubmitJobResult responseAttrs = this.tfpsConnector.DeserializeSubmitJobResponseParams(json, senderId);

				// Ids are copied before errors are examined, so they are set even on a failed
				// submission.
				responseParam.JobId = responseAttrs.JobId;
				responseParam.QueueEntryId = responseAttrs.QueueEntryID;

				log.Debug("JobId: " + responseParam.JobId);
				log.Debug("QueueEntryId: " + responseParam.QueueEntryId);

				if (responseAttrs.Errors != null && responseAttrs.Errors.Count > 0)
				{
					responseParam.Errors = new List<ErrorMessage>();
					foreach (var error in responseAttrs.Errors)
					{
						responseParam.Errors.Add(new ErrorMessage() { Message = error.Message, MessageId = error.MessageId });
					}
				}

				return responseParam;
			}
		}


		/// <summary>
		/// Serialize SubmitJob request
		/// </summary>
		public virtual Stream SerializeSubmitJobRequestParams(Request.SubmitJobRequestParams submitJobRequestParams)
		{
			using (dev.LogMethod(log, "SerializeSubmitJobRequestParams"))
			{
				// WhiteBlackColorMode is true only for B_W. PaperCatalog and CatalogInfo both read
				// `Media`, so `Media` and its `PrintControl` must be non-null or this initializer
				// throws NullReferenceException.
				var submitJobParams = new Model.Kurofune.SubmitJobParams()
				{
					ContentId = submitJobRequestParams.ContentId,
					PaperNumber = submitJobRequestParams.PaperNumber,
					PrintKind = submitJobRequestParams.PrintKind,
					SenderId = submitJobRequestParams.SenderId,
					TrayNumber = submitJobRequestParams.TrayNumber,
					FuserAttributeType = submitJobRequestParams.FuserAttributeType,
					InternalJobName = submitJobRequestParams.InternalJobName,
					WhiteBlackColorMode = submitJobRequestParams.PrintColor == PrintColorSettingType.B_W ? true : false,
					NumberOfCopies = submitJobRequestParams.NumberOfCopies,
					PrintSide = submitJobRequestParams.PrintSide,
					PaperCatalog = submitJobRequestParams.Media.PrintControl.UserRegisName,
					CatalogInfo = ConvertToDeviceMedia(submitJobRequestParams.Media),
					OutputBinName = submitJobRequestParams.OutputBinName,
					LongEdgeFeed = submitJobRequestParams.LongEdgeFeed,
					Orientation = submitJobRequestParams.Orientation
				};
				if (!string.IsNullOrEmpty(submitJobRequestParams.DeviceUUID))
				{
					// Example: a DeviceUUID of "abc" is sent as "abc:Totalflow"; a null or empty
					// UUID leaves the property at its default.
					submitJobParams.DeviceUUID = string.Format("{0}:Totalflow", submitJobRequestParams.DeviceUUID);
				}

				var serializedSubmitJob = tfpsConnector.SerializeSubmitJobRequestParams(submitJobParams);

				// A PDF is attached only when InternalJobName is null or empty and the file
				// exists. A job with InternalJobName "X" gets no PDF part even if the file is
				// present, and a null path makes File.Exists return false.
				var hasPdfFile = String.IsNullOrEmpty(submitJobParams.InternalJobName) && File.Exists(submitJobRequestParams.PrintDataFilePath);

				// Write serialized submit job
				System.IO.MemoryStream documentContentStream = new System.IO.MemoryStream();
				var endHeaderStream = new System.IO.MemoryStream();
				// UTF-8 without a byte order mark keeps stray bytes out of the MIME header.
				// leaveOpen is true so disposing the writers flushes them but leaves both memory
				// streams open to be read afterwards.
				using (var documentContentWriter = new System.IO.StreamWriter(documentContentStream, new UTF8Encoding(false), 1024, true))
				using (var endHeaderWriter = new System.IO.StreamWriter(endHeaderStream, new UTF8Encoding(false), 1024, true))
				{
					// Xử lý tách file
					string boundaryString = Guid.NewGuid().ToString();
					// These top-level headers and the blank line after them end the MIME header
					// block before the first part.
					documentContentWriter.WriteLine("MIME-Version: 1.0");
					documentContentWriter.WriteLine(string.Format("Content-Type: multipart/related; boundary={0}", boundaryString));
					documentContentWriter.WriteLine();

					// JMF Part
					if (!string.IsNullOrEmpty(serializedSubmitJob.JMFData))
					{
						documentContentWriter.WriteLine(string.Format("--{0}", boundaryString));
						documentContentWriter.WriteLine("Content-Type: application/vnd.cip4-jmf+xml");
						documentContentWriter.WriteLine("Content-Transfer-Encoding: 8bit");
						documentContentWriter.WriteLine();
						documentContentWriter.WriteLine(serializedSubmitJob.JMFData);
						documentContentWriter.WriteLine();
					}



					// JDF part
					if (!string.IsNullOrEmpty(serializedSubmitJob.JDFData))
					{
						documentContentWriter.WriteLine(string.Format("--{0}", boundaryString));
						documentContentWriter.WriteLine("Content-Type: application/vnd.cip4-jdf+xml");
						documentContentWriter.WriteLine("Content-Transfer-Encoding: 8bit");
						// The JDF part is labelled with the request's ContentId; the attachment
						// disposition is added only when a PDF part will follow.
						documentContentWriter.WriteLine(string.Format("Content-ID: <JDF1@{0}>", submitJobParams.ContentId));
						if (hasPdfFile)
						{
							documentContentWriter.WriteLine(string.Format("Content-Disposition: attachment; filename=\"submitJobTicket\";"));
						}
						documentContentWriter.WriteLine();
						documentContentWriter.WriteLine(serializedSubmitJob.JDFData);
						documentContentWriter.WriteLine();
					}

					if (hasPdfFile)
					{
						// Only the PDF part's headers are written here; its body comes later from
						// the Base64Stream inserted between the two buffers.
						documentContentWriter.WriteLine(string.Format("--{0}", boundaryString));
						documentContentWriter.WriteLine("Content-type: application/pdf");
						documentContentWriter.WriteLine("Content-Transfer-Encoding: base64");
						documentContentWriter.WriteLine(string.Format("Content-ID: <pdf@{0}>", submitJobParams.ContentId));
						documentContentWriter.WriteLine(string.Format("Content-Disposition: attachment; filename=\"{0}\";", Path.GetFileName(submitJobRequestParams.PrintDataFilePath)));
						documentContentWriter.WriteLine();
						// Ngắt dòng cho đủ số byte base64
						endHeaderWriter.WriteLine();
					}

					// Written without a newline, so the stream ends exactly at the closing
					// "--boundary--" delimiter.
					endHeaderWriter.Write(string.Format("--{0}--", boundaryString));
				}

				var streams = new List<System.IO.Stream>();
				// The writers have already been disposed and flushed, so both buffers are at their
				// end; without rewinding, a reader would get no bytes from them.
				documentContentStream.Position = 0;
				endHeaderStream.Position = 0;
				streams.Add(documentContentStream);
				if (hasPdfFile)
				{
					// The file is opened read-only with FileShare.Read, so other readers can still
					// open it while the job stream is in use.
					streams.Add(new Base64Stream(new System.IO.FileStream(submitJobRequestParams.PrintDataFilePath, FileMode.Open, FileAccess.Read, FileShare.Read)));
				}
				streams.Add(endHeaderStream);
				// Part order in the combined stream is header buffer, optional encoded PDF, then
				// the trailing buffer holding the closing delimiter.
				return new CombinedStream(streams.ToArray());
			}
		}



		/// <summary>
		/// Serialize MediaDelete request
		/// </summary>
		public virtual string SerializeMediaDeleteRequestParams(Request.MediaDeleteRequestParams mediaDeleteRequestParams)
		{
			using (dev.LogMethod(log, "SerializeMediaDeleteRequestParams"))
			{
				// Only the first media entry is sent; any further entries are ignored, and an
				// empty list throws from the indexer.
				return this.tfpsConnector.SerializeMediaDeleteRequestParams(mediaDeleteRequestParams.MediaList[0], mediaDeleteRequestParams.SenderId);
			}
		}


		/// <summary>
		/// Serialize MediaModify request
		/// </summary>
		public virtual string SerializeMediaModifyRequestParams(Request.MediaModifyRequestParams mediaModifyRequestParams)
		{
			using (dev.LogMethod(log, "SerializeMediaModifyRequestParams"))
			{
				// As with delete, only the first media entry is used; it is converted to the
				// device model before serializing.
				var media = ConvertToDeviceMedia(mediaModifyRequestParams.MediaList[0]);
				return this.tfpsConnector.SerializeMediaModifyRequestParams(mediaModifyRequestParams.UpdateMethod, media, mediaModifyRequestParams.TrayNumber, mediaModifyRequestParams.SenderId, mediaModifyRequestParams.EngineDataIsNotChanged);
			}
		}




		/// <summary>
		/// Deserialize Calibration Response
		/// </summary>
		public virtual Response.CalibrationResponseParams DeserializeCalibrationResponseParams(string senderId, string response)
		{
			using (dev.LogMethod(log, "DeserializeCalibrationResponseParams"))
			{
				var responseParam = new Response.CalibrationResponseParams(this, senderId);
				// Note that the argument order flips: this method takes sender id first, the
				// connector takes the response text first.
				var responseAttrs = this.tfpsConnector.DeserializeCalibrationListResponseParams(response, senderId);

				if (responseAttrs.Errors != null && responseAttrs.Errors.Count > 0)
				{
					responseParam.Errors = new List<ErrorMessage>();
					foreach (var error in responseAttrs.Errors)
					{
						responseParam.Errors.Add(new ErrorMessage() { Message = error.Message, MessageId = error.MessageId });
					}
				}

				// CalibrationList is copied even when errors were reported.
				responseParam.CalibrationList = responseAttrs.CalibrationList;

				return responseParam;
			}
		}

		/// <summary>
		/// Deserialize Media List Response
		/// </summary>
		public virtual Response.MediaListResponseParams DeserializeMediaListResponseParams(string responseData, MachineType machineType, MachineModel model, bool isLogInfo)
		{
			using (dev.LogMethod(log, "DeserializeMediaListResponseParams"))
			{
				// The caller decides whether the payload is logged, so repeated polling can skip
				// it.
				if (isLogInfo)
				{
					log.Info(string.Format("Media list response: {0}", Environment.NewLine + responseData));
				}

				var responseParam = new Response.MediaListResponseParams(this);
				// As in the media-modify deserializer, a fresh GUID goes where a sender id would
				// go.
				var responseAttrs = this.tfpsConnector.DeserializeMediaListResponseParams(responseData, Guid.NewGuid().ToString());

				if (responseAttrs.Errors != null && responseAttrs.Errors.Count > 0)
				{
					responseParam.Errors = new List<ErrorMessage>();
					foreach (var error in responseAttrs.Errors)
					{
						responseParam.Errors.Add(new ErrorMessage() { Message = error.Message, MessageId = error.MessageId });
					}
				}

				// Media are converted first, then merged by UserRegisName, keeping the first
				// occurrence. Example: A(tray 1), B, A(tray 3) becomes A(trays 1 and 3), B. A
				// later duplicate that is not assigned to a tray is dropped entirely.
				if (responseAttrs.MediaList != null)
				{
					responseParam.MediaList = new List<KurofuneMedia>();
					List<KurofuneMedia> tempMediaList = new List<KurofuneMedia>();
					foreach (var media in responseAttrs.MediaList)
					{
						tempMediaList.Add(ConvertToStandardMedia(media, machineType, model));
					}

					foreach (var item in tempMediaList)
					{
						var foundMedia = responseParam.MediaList.Find(x => x.PrintControl.UserRegisName == item.PrintControl.UserRegisName);
						if (foundMedia != null)
						{
							if (item.IsAssignedToTray)
							{
								// The merged tray list is the earlier entry's trays followed by
								// the later entry's; duplicates between them are not removed.
								var finalTray = foundMedia.GetTrayList().Concat(item.GetTrayList());
								foundMedia.SetTrayList(finalTray);
							}
						}
						else
						{
							responseParam.MediaList.Add(item);
						}
					}

				}

				return responseParam;
			}
		}



		/// <summary>
		/// Convert Media to Attribute target media
		/// </summary>
		private Model.Kurofune.KurofuneMedia ConvertToDeviceMedia(Com.Ralvirix.Obdavia.Model.Media.KurofuneMedia toolMedia)
		{
			// A new mapper is created for each conversion; no mapper instance is shared between
			// calls.
			var converter = new KurofuneMediaMapper();
			return converter.ToDeviceMedia(toolMedia);
		}


		private Com.Ralvirix.Obdavia.Model.Media.KurofuneMedia ConvertToStandardMedia(Model.Kurofune.KurofuneMedia deviceMedia, MachineType machineType, MachineModel model)
		{
			var converter = new KurofuneMediaMapper();
			// The converted media depend on the machine type and model, and on the shared
			// `LocalFileService` instance passed to the mapper.
			return converter.ToToolMedia(deviceMedia, machineType, model, LocalFileService.GetInstance());
		}

		/// <summary>
		/// Unlike most methods here, this one opens no LogMethod scope. The connector takes job id
		/// before sender id, the reverse of this method's order, and only MessageId is copied from
		/// each error.
		/// </summary>
		public Response.JobCancelResponseParams DeserializeJobCancelResponseParams(string json, string senderId, string jobId)
		{
			log.Info(string.Format("Job cancel response: {0}", Environment.NewLine + json));

			var responseParam = new Response.JobCancelResponseParams(this, senderId, jobId);
			var responseAttrs = this.tfpsConnector.DeserializeJobCancelResponseParams(json, jobId, senderId);
			if (responseAttrs.Errors != null && responseAttrs.Errors.Count > 0)
			{
				responseParam.Errors = new List<ErrorMessage>();
				foreach (var error in responseAttrs.Errors)
				{
					responseParam.Errors.Add(new ErrorMessage() { MessageId = error.MessageId });
				}
			}

			return responseParam;
		}

		/// <summary>
		/// Straight pass-through of job id and sender id, also without a LogMethod scope.
		/// </summary>
		public string SerializeJobCancelRequestParams(Request.JobCancelRequestParams jobCancelRequestParams)
		{
			return tfpsConnector.SerializeJobCancelRequestParams(jobCancelRequestParams.JobId, jobCancelRequestParams.SenderId);
		}
	}
}

/*
 * Exercises the service layer through its public entry points, using reflection where a value is
 * held only privately. The address theory reads, through HostOf, the host a Kurofune service was
 * built with. The mapping fact sends the media from ToolMedia to the controller shape and back.
 * The reply facts feed XML text to the parser of a modify response bound to a local connector. The
 * last two facts work on the real application data folders and delete and recreate shared folders,
 * so each clears what the other may leave before it starts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Kurofune.Constants;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Service.Compatibility;
using Com.Ralvirix.Obdavia.Service.Net;
using Com.Ralvirix.Obdavia.Service.Net.Device;
using Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune;
using Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune.Response;
using Com.Ralvirix.Obdavia.Service.Repositories.PaperSettings;
using Com.Ralvirix.Obdavia.Service.Repositories.VersionInfo;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Xunit;
using KurofuneMedia = Com.Ralvirix.Obdavia.Model.Media.KurofuneMedia;

namespace MediaManagementTool.Tests.Service
{
    /// <summary>
    /// Rules the Service jobs rest on: the Kurofune address, the media mapping to and from the
    /// controller, the reading of its error replies, the local media catalog and the start-up
    /// cleanup of the data folder.
    /// </summary>
    public class ServiceRulesTests
    {
        #region DeviceConnectorFactory

        /// <summary>
        /// Reads the private _host field by reflection; if that field is renamed, GetField returns
        /// null and the helper fails with a NullReferenceException.
        /// </summary>
        private static string HostOf(WebServiceBase service)
        {
            return (string)typeof(WebServiceBase).GetField("_host", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(service);
        }

        [Theory]
        [InlineData("192.168.1.20", 80, "http://192.168.1.20:80")]
        [InlineData("https://printer.local", 443, "https://printer.local:443")]
        [InlineData("http://printer.local", 80, "http://printer.local:80")]
        [InlineData("printer.local:8443", 0, "https://printer.local:8443")]
        [InlineData("http://printer.local:8080", 0, "http://printer.local:8080")]
        public void Kurofune_address_gets_the_scheme_and_the_default_port_unless_it_names_one(string address, int port, string host)
        {
            var info = new KurofuneConnectInfo(address);

            var service = DeviceConnectorFactory.CreateKurofuneService(info);

            Assert.Equal(port, info.PortNumber);
            Assert.Equal(host, HostOf(service));
            Assert.NotNull(service.GetConnector());
        }

        #endregion

        #region KurofuneMediaMapper

        /// <summary>
        /// Engine definitions are not needed by the mapping; the mapper only requires a manager.
        /// </summary>
        private class NoEngine : IEngineConfigurationManager
        {
            /// <summary>
            /// The collection initializer adds the requested machine to the Machines list the
            /// structure already holds.
            /// </summary>
            public EngineStructure GetEngineParamsStructure(MachineType machine) => new EngineStructure { Machines = { machine } };
            public EngineScreenSetting GetEngineScreenStructure(MachineType machine, string systemVersion) => new EngineScreenSetting();
            public IFlexibleDefaultValueConfiguration GetFlexibleDefalutValueConfiguration(MachineType machine, MachineModel model, Destination destination) => null;
        }

        /// <summary>
        /// Every field is set to a value other than its default, so a round trip can tell a dropped
        /// field from a kept one. EngineParam holds 0, 1, 2 … up to the preset engine size of
        /// TaurusC3, wrapping past 255 through the byte cast. MosesParam holds the 60 bytes 1 to
        /// 60.
        /// </summary>
        private static KurofuneMedia ToolMedia()
        {
            var media = new KurofuneMedia
            {
                Machine = MachineType.TaurusC3,
                MachineModel = (MachineModel)1,
                Description = "coated, 157 g",
                EdgeSensitive = true,
                MqpComment = "from mqp",
                MqpStatus = MqpStatus.Success,
                MediaPrintRegistrationSimplexX = 1.5,
                MediaPrintRegistrationDuplexBackY = -0.8,
                TabMethod = TabMethod.None,
                PaperSizeUnit = PaperSizeUnit.Millimeter,
                Revision = 3,
                Vendor = "Ralvirix",
                TrayList = "1",
                EngineParam = Enumerable.Range(0, MachineType.TaurusC3.GetPresetEngineSize()).Select(i => (byte)i).ToArray(),
            };
            var c = media.PrintControl;
            c.UserRegisName = "Gloss 157";
            c.MediaName = "Gloss";
            c.MakerName = "Maker";
            c.PaperType = (byte)PaperTypeCode.Plain;
            c.Color = (byte)PaperColorType.Yellow;
            c.PaperCoated = (byte)PaperCoatedCode.Gloss;
            c.PaperWeight = (uint)PaperWeightCode.G157g;
            c.PaperSizeCode = (uint)PaperSize.A4_SEF;
            c.PaperSizeUnknownMain = 2970;
            c.PaperSizeUnknownVertical = 2100;
            c.PaperTypeIndexNumber = 2;
            c.Thickness = 150;
            c.Punched = true;
            c.TwoSidedPrinting = true;
            c.MosesParam = Enumerable.Range(1, 60).Select(i => (byte)i).ToArray();
            c.PaperSeriaNumber = "SN1234";
            return media;
        }

        [Fact]
        public void KurofuneMediaMapper_sends_a_media_in_controller_units_and_reads_the_reply_back_unchanged()
        {
            var mapper = new KurofuneMediaMapper();
            var tool = ToolMedia();

            // ToDeviceMedia converts to controller units: the weight code becomes 157 and
            // MqpStatus.Success becomes 2. 2970 tenths of a millimetre become 297 / 25.4 × 72 ≈
            // 841.89 points, 1.5 mm of registration becomes 1.5 / 25.4 × 72 ≈ 4.25, and the serial
            // text is padded with zero bytes to 9.
            var device = mapper.ToDeviceMedia(tool);

            Assert.Equal("Gloss 157", device.PrintControl.UserRegisName);
            Assert.Equal(157, device.PrintControl.PaperWeight);
            Assert.Equal(150, device.PrintControl.Thickness);
            Assert.Equal(2, device.PrintControl.MqpStatus);
            Assert.Equal(841.89, device.PrintControl.PaperSizeUnknownMain, 2);
            Assert.Equal(4.25, device.MediaPrintRegistrationSimplexX, 2);
            Assert.Equal(tool.EngineParam, device.EngineParam);
            Assert.Equal(new byte[] { (byte)'S', (byte)'N', (byte)'1', (byte)'2', (byte)'3', (byte)'4', 0, 0, 0 }, device.PrintControl.SerialNumber);

            var engine = new NoEngine();
            // The reverse mapping gets the machine, model and engine manager as arguments. The
            // result must match the source field by field, including the fractional registrations
            // that went through the point conversion.
            var back = mapper.ToToolMedia(device, MachineType.TaurusC3, (MachineModel)1, engine);

            Assert.True(tool.PrintControl.Equals(back.PrintControl));
            Assert.Equal((uint)PaperWeightCode.G157g, back.PrintControl.PaperWeight);
            Assert.Equal((uint)PaperSize.A4_SEF, back.PrintControl.PaperSizeCode);
            Assert.Equal("SN1234", back.PrintControl.PaperSeriaNumber);
            Assert.Equal(tool.EngineParam, back.EngineParam);
            Assert.Equal(1.5, back.MediaPrintRegistrationSimplexX);
            Assert.Equal(-0.8, back.MediaPrintRegistrationDuplexBackY);
            Assert.Equal(MqpStatus.Success, back.MqpStatus);
            Assert.Equal("coated, 157 g", back.Description);
            Assert.Equal("1", back.TrayList);
            // Media read from the controller are marked as such.
            Assert.Equal(2, back.DataChanged);
            // The manager passed in is kept by reference on the result.
            Assert.Same(engine, back.EngineConfigrationManager);
        }

        #endregion

        #region ResponseErrorChecker

        private static MediaModifyResponseParams ModifyReply(string xml)
        {
            var connector = DeviceConnectorFactory.CreateKurofuneService(new KurofuneConnectInfo("127.0.0.1")).GetConnector();
            return (MediaModifyResponseParams)new MediaModifyResponseParams(connector).Parser(xml);
        }

        private static string Error(string messageId) => "<Error MessageId=\"" + messageId + "\" Message=\"m\"/>";

        [Fact]
        public void A_modify_reply_without_errors_is_success_for_every_check()
        {
            // With no Errors element the code is SUCCESSFUL, each Item under ModifiedMedias
            // becomes one entry, and none of the checks reports an error.
            var reply = ModifyReply("<MediaModifyResponse><ModifiedMedias><Item>Gloss 157</Item></ModifiedMedias></MediaModifyResponse>");

            Assert.Equal(ErrorCodeDef.SUCCESSFUL, reply.ErrorCode);
            Assert.Equal(new[] { "Gloss 157" }, reply.ModifiedMedias);
            Assert.False(ResponseErrorChecker.IsCancelError(reply));
            Assert.False(ResponseErrorChecker.IsCountOverError(reply));
            Assert.False(ResponseErrorChecker.IsMediaNotAssignedToTrayError(reply));
        }

        [Fact]
        public void A_full_catalog_reply_is_a_parameter_error_that_reads_as_count_over()
        {
            // A resource-parameter error id with a no-more-room comment is what the count-over
            // check recognizes, while the reply code itself stays the generic parameter-1 error.
            var reply = ModifyReply("<MediaModifyResponse><Errors>" + Error(KurofuneErrorConstants.error_invalid_resource_parameters)
                + "</Errors><CommentDescription>Paper catalog has No More Room.</CommentDescription></MediaModifyResponse>");

            Assert.Equal(ErrorCodeDef.ERROR_DEVICE_RESPONSE_PARAMETER_1_ERROR, reply.ErrorCode);
            Assert.True(ResponseErrorChecker.IsCountOverError(reply));
            Assert.False(ResponseErrorChecker.IsCancelError(reply));
            Assert.False(ResponseErrorChecker.IsNameContainsUnsupportedCharError(reply));
        }

        [Fact]
        public void Comment_texts_tell_the_tray_and_the_name_errors_apart()
        {
            // Both replies carry the same error id, so only the CommentDescription text separates
            // the tray error from the unsupported-character error.
            var tray = ModifyReply("<MediaModifyResponse><Errors>" + Error(KurofuneErrorConstants.error_invalid_parameters)
                + "</Errors><CommentDescription>Media not assigned to tray.</CommentDescription></MediaModifyResponse>");
            var name = ModifyReply("<MediaModifyResponse><Errors>" + Error(KurofuneErrorConstants.error_invalid_parameters)
                + "</Errors><CommentDescription>Name string contains unsupported char.</CommentDescription></MediaModifyResponse>");

            Assert.True(ResponseErrorChecker.IsMediaNotAssignedToTrayError(tray));
            Assert.False(ResponseErrorChecker.IsNameContainsUnsupportedCharError(tray));
            Assert.True(ResponseErrorChecker.IsNameContainsUnsupportedCharError(name));
            Assert.False(ResponseErrorChecker.IsCountOverError(name));
        }

        [Fact]
        public void A_cancelled_request_and_an_unreadable_reply_map_to_their_codes()
        {
            // The cancel id comes from the server constants and maps to its own request-canceled
            // code. The second reply's unclosed Errors element cannot be parsed and falls back to
            // the parameter-1 code, which the cancel check does not accept.
            var cancelled = ModifyReply("<MediaModifyResponse><Errors>" + Error(ServerErrorConstants.ERROR_CONNECTION_CANCELED) + "</Errors></MediaModifyResponse>");
            var broken = ModifyReply("<MediaModifyResponse><Errors>");

            Assert.Equal(ErrorCodeDef.ERROR_SERVER_REQUEST_CANCELED_ERROR, cancelled.ErrorCode);
            Assert.True(ResponseErrorChecker.IsCancelError(cancelled));
            Assert.Equal(ErrorCodeDef.ERROR_DEVICE_RESPONSE_PARAMETER_1_ERROR, broken.ErrorCode);
            Assert.False(ResponseErrorChecker.IsCancelError(broken));
        }

        #endregion

        #region Local data folder

        [Fact]
        public void MediaFileManager_saves_a_custom_catalog_per_machine_and_reads_it_back()
        {
            // Fresh Guids for the machine and the media keep the saved catalog and its entry apart
            // from any other.
            var machine = new MachineSetting { Machine = MachineType.TaurusC3, MachineModel = (MachineModel)1, Guid = Guid.NewGuid().ToString(), ExternalType = ExternalControlType.Kurofune };
            var media = ToolMedia();
            media.Guid = Guid.NewGuid().ToString();
            // Catalogs other tests left behind would be counted too.
            if (Directory.Exists(CommonConstants.CUSTOM_FOLDER)) Directory.Delete(CommonConstants.CUSTOM_FOLDER, true);
            try
            {
                // Add takes an array of CustomMedia, so the KurofuneMedia is passed as its base
                // type and must still come back as KurofuneMedia.
                new MediaFileManager().GetCustomMediaFile(machine).Add(new CustomMedia[] { media });

                // A new manager finds the catalog again through the production and machine indexes.
                var read = new MediaFileManager().GetCustomMediaFile(machine).Read().ToList();

                // IsType checks the exact runtime type, so a catalog that returns the base
                // CustomMedia fails here even with equal fields.
                var saved = Assert.IsType<KurofuneMedia>(Assert.Single(read));
                Assert.Equal(media.Guid, saved.Guid);
                Assert.True(media.PrintControl.Equals(saved.PrintControl));
                Assert.Equal(media.EngineParam, saved.EngineParam);
                Assert.True(File.Exists(Path.Combine(CommonConstants.CUSTOM_FOLDER, CommonConstants.PRODUCTION_FOLDER_MNG_FILE)));
                Assert.Single(new MediaFileManager().GetCustomMediaFileList());
            }
            finally
            {
                // The start-up cleanup test must not find catalogs to convert.
                if (Directory.Exists(CommonConstants.CUSTOM_FOLDER)) Directory.Delete(CommonConstants.CUSTOM_FOLDER, true);
            }
        }

        [Fact]
        public void RepositoriesConverter_keeps_the_data_folders_and_deletes_everything_else()
        {
            // Media catalogs and machine settings other tests left behind are not of the old version this converts.
            foreach (var folder in new[] { CommonConstants.MASTER_FOLDER, CommonConstants.CUSTOM_FOLDER })
            {
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
            // File.Delete does not throw for a missing file. The repository cache is cleared next
            // so settings read before are not served from memory.
            File.Delete(Path.Combine(CommonConstants.SETTING_FOLDER, CommonConstants.MACHINE_SETTING_FILE));
            Com.Ralvirix.Obdavia.Service.Repositories.Machines.MachineRepository.GetInstance().ClearCache();
            // Each folder the conversion must keep gets a marker file. OldCache with its subfolder
            // and User.dat are the entries it must remove.
            var kept = new[] { CommonConstants.MASTER_FOLDER, CommonConstants.CUSTOM_FOLDER, CommonConstants.SETTING_FOLDER, CommonConstants.USER_FOLDER, CommonConstants.PDF_USER_FOLDER, CommonConstants.APPLICATION_LOG_FOLDER };
            foreach (var folder in kept)
            {
                Directory.CreateDirectory(folder);
                File.WriteAllText(Path.Combine(folder, "keep.txt"), "data");
            }
            File.WriteAllText(CommonConstants.FILE_VERSION_INFOR, "<VersionInfo/>");
            var oldFolder = Path.Combine(CommonConstants.APPLICATION_DATA_FOLDER, "OldCache");
            Directory.CreateDirectory(Path.Combine(oldFolder, "sub"));
            var oldFile = Path.Combine(CommonConstants.APPLICATION_DATA_FOLDER, "User.dat");
            File.WriteAllText(oldFile, "old");

            // The assertions pass only if all six kept folders still hold keep.txt, the version
            // file survives, and both old entries are gone.
            new RepositoriesConverter().Convert(VersionType.Product);

            Assert.All(kept, folder => Assert.True(File.Exists(Path.Combine(folder, "keep.txt")), folder));
            Assert.True(File.Exists(CommonConstants.FILE_VERSION_INFOR));
            Assert.False(Directory.Exists(oldFolder));
            Assert.False(File.Exists(oldFile));
        }

        #endregion
    }
}

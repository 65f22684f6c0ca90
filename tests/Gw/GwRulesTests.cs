/*
 * Checks three groups of GW rules: a custom-paper payload mapped onto a GwMedia and back, JSON
 * readers for payload and device info, and the PJL header and retry behaviour. The round trip goes
 * payload → GwMediaMapper.ToGwMedia → media → ToPaperCatalog → payload → ToGwMedia again, and
 * compares every field at both ends. The PJL tests compare the exact bytes of PjlCommandBuilder
 * and PjlWriter output. The retry tests run CannotGetOfflineRetryRequestSender against a
 * LocalHttpServer whose Paths list records one entry per request, so the request count shows how
 * many retries happened.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using Com.Ralvirix.Obdavia.Gw;
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.DeviceInfo;
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.SettingsInfo;
using Com.Ralvirix.Obdavia.GwApi.Commons;
using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Enums;
using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Primitives;
using Com.Ralvirix.Obdavia.GwApi.Pjl;
using PaperSize = Com.Ralvirix.Obdavia.Model.Enums.PaperSize;
using Xunit;

namespace MediaManagementTool.Tests.Gw
{
    /// <summary>
    /// Rules the GW jobs rest on: the custom-paper mapping, the PJL header and the
    /// cannot_get_offline retry.
    /// </summary>
    public class GwRulesTests
    {
        /// <summary>
        /// Fixes the id, name, thickness, flags and analysis parameter, so each case varies only
        /// size, weight, type, coat and colour; coat may be null.
        /// </summary>
        private static CustomPaperPayload Paper(SizeName? size, Weight weight, PaperType type, CoatedPaperType? coat, PaperColor color)
        {
            return new CustomPaperPayload
            {
                CustomPaperId = "custom_7",
                CustomPaperName = "Paper A",
                SizeName = size,
                Weight = weight,
                Thickness = 120,
                Type = new CustomizableEnum<PaperType>(type),
                Coat = coat,
                Color = color,
                Punch = true,
                Texture = false,
                Duplex = true,
                AutoPaperSelect = false,
                CustomPaperTypeAutoAnalysisParameter = "AAECAwQF",
            };
        }

        /// <summary>
        /// The first case has no coat, so the mapping of a null coat is covered as well as two
        /// coated kinds.
        /// </summary>
        [Theory]
        [InlineData(SizeName.IsoA4, Weight.PaperWeight2, PaperType.PlainPaper, null, PaperColor.White)]
        [InlineData(SizeName.IsoA3Landscape, Weight.PaperWeight5, PaperType.GlossyPaper, CoatedPaperType.CoatedPaperGlossy, PaperColor.Black)]
        [InlineData(SizeName.Kaku2Env, Weight.PaperWeight4, PaperType.Envelope, CoatedPaperType.CoatedPaperMatted, PaperColor.Yellow)]
        public void Media_maps_to_the_custom_paper_payload_and_back_without_loss(SizeName size, Weight weight, PaperType type, CoatedPaperType? coat, PaperColor color)
        {
            AssertRoundTrip(Paper(size, weight, type, coat, color));
        }

        [Fact]
        public void Free_size_and_index_shift_survive_the_round_trip()
        {
            // Sets the free main and sub dimensions and the index shift and number, which the
            // Paper helper leaves unset, so they are checked to survive the round trip too.
            var paper = Paper(SizeName.Auto, Weight.PaperWeight0, PaperType.GlossyPaper3000, CoatedPaperType.CoatedPaperHighGlossy, PaperColor.LightBlue);
            paper.FreeMain = 210;
            paper.FreeSub = 297;
            paper.IndexShift = 2;
            paper.IndexNum = 5;
            AssertRoundTrip(paper);
        }

        private static void AssertRoundTrip(CustomPaperPayload sent)
        {
            var mapper = new GwMediaMapper();
            var media = new GwMedia();
            mapper.ToGwMedia(sent, media);
            // The media keeps only the number after the "custom_" prefix: "custom_7" becomes "7".
            // ToPaperCatalog must add the prefix back, as checked below.
            Assert.Equal("7", media.CustomPaperId);

            // media -> payload: every field the machine stores comes back as it was sent
            var payload = mapper.ToPaperCatalog(media);
            Assert.Equal(sent.CustomPaperId, payload.CustomPaperId);
            Assert.Equal(sent.CustomPaperName, payload.CustomPaperName);
            Assert.Equal(sent.SizeName, payload.SizeName);
            Assert.Equal(sent.FreeMain, payload.FreeMain);
            Assert.Equal(sent.FreeSub, payload.FreeSub);
            Assert.Equal(sent.Weight, payload.Weight);
            Assert.Equal(sent.Thickness, payload.Thickness);
            Assert.Equal(sent.Type.EnumValue, payload.Type.EnumValue);
            Assert.Equal(sent.IndexShift, payload.IndexShift);
            Assert.Equal(sent.IndexNum, payload.IndexNum);
            Assert.Equal(sent.Coat, payload.Coat);
            Assert.Equal(sent.Color, payload.Color);
            Assert.Equal(sent.Punch, payload.Punch);
            Assert.Equal(sent.Texture, payload.Texture);
            Assert.Equal(sent.Duplex, payload.Duplex);
            Assert.Equal(sent.AutoPaperSelect, payload.AutoPaperSelect);
            Assert.Equal(sent.CustomPaperTypeAutoAnalysisParameter, payload.CustomPaperTypeAutoAnalysisParameter);
            // The mapper gives the returned payload no icon, even though the other fields match.
            Assert.Null(payload.Icon);
            // IsSame must agree with the field-by-field checks above, so a field it ignores or
            // compares wrongly shows up here.
            Assert.True(sent.IsSame(payload));

            // payload -> media again: the media is unchanged
            var again = new GwMedia();
            // Maps the returned payload onto a fresh media. A field that survives one direction
            // but is rewritten in the other then differs between the two print controls.
            mapper.ToGwMedia(payload, again);
            var a = media.PrintControl;
            var b = again.PrintControl;
            Assert.Equal(media.CustomPaperId, again.CustomPaperId);
            Assert.Equal(media.MqpStatus, again.MqpStatus);
            Assert.Equal(a.UserRegisName, b.UserRegisName);
            Assert.Equal(a.PaperSizeCode, b.PaperSizeCode);
            Assert.Equal(a.PaperSizeUnknownMain, b.PaperSizeUnknownMain);
            Assert.Equal(a.PaperSizeUnknownVertical, b.PaperSizeUnknownVertical);
            Assert.Equal(a.PaperWeight, b.PaperWeight);
            Assert.Equal(a.Thickness, b.Thickness);
            Assert.Equal(a.PaperType, b.PaperType);
            Assert.Equal(a.PaperTypeIndexShiftQuality, b.PaperTypeIndexShiftQuality);
            Assert.Equal(a.PaperTypeIndexNumber, b.PaperTypeIndexNumber);
            Assert.Equal(a.PaperCoated, b.PaperCoated);
            Assert.Equal(a.Color, b.Color);
            Assert.Equal(a.Punched, b.Punched);
            Assert.Equal(a.TexturesSetting, b.TexturesSetting);
            Assert.Equal(a.TwoSidedPrinting, b.TwoSidedPrinting);
            Assert.Equal(a.PaperAutoSelect, b.PaperAutoSelect);
            Assert.Equal(a.MosesParamBase64String, b.MosesParamBase64String);
        }

        [Fact]
        public void A_custom_paper_on_a_tray_the_tool_does_not_know_reads_with_no_tray()
        {
            // An unknown tray name gives an empty Tray, not null and not an error. Assert.Empty
            // would fail on null, and the id beside it must still be read.
            var paper = Newtonsoft.Json.JsonConvert.DeserializeObject<CustomPaperPayload>("{\"customPaperId\":\"custom_7\",\"tray\":\"bypass_tray\"}");
            Assert.Equal("custom_7", paper.CustomPaperId);
            Assert.Empty(paper.Tray);
        }

        [Fact]
        public void The_scanner_section_of_the_device_info_reads_its_color_support()
        {
            // The scanner object also carries paperTransportDirection. Only the colour support is
            // checked: "full_color" must read as ColorSupported.FullColor.
            var info = Newtonsoft.Json.JsonConvert.DeserializeObject<DeviceInfoPayload>("{\"scanner\":{\"colorSupported\":\"full_color\",\"paperTransportDirection\":\"vertical\"}}");
            Assert.Equal(ColorSupported.FullColor, info.Scanner.ColorSupported);
        }

        /// <summary>The command for the paper size whose PJL name is A4, found without naming a PaperSize member.</summary>
        private static FitToPagesizeCommand A4Command()
        {
            // Tries every PaperSize value. Sizes whose command constructor throws
            // ArgumentException are skipped, and the first command that prints the A4 line is
            // returned.
            foreach (PaperSize size in Enum.GetValues(typeof(PaperSize)))
            {
                FitToPagesizeCommand command;
                try { command = new FitToPagesizeCommand(size); }
                catch (ArgumentException) { continue; }
                if (command.GetCommand() == "@PJL SET FITTOPAGESIZE=A4\n") return command;
            }
            // Reached only when no size yields the A4 line, so the test fails with a clear reason
            // rather than a null command.
            throw new InvalidOperationException("no paper size maps to the PJL size A4");
        }

        [Fact]
        public void Pjl_header_has_tray_bin_fuser_and_size_in_order()
        {
            var builder = new PjlCommandBuilder();
            builder.AddCommand(new InputTraySetCommand(MediaTray.Tray2));
            builder.AddCommand(new OutputTraySetCommand(OutputTray.StackerTray));
            builder.AddCommand(new FuserSetCommand(true));
            builder.AddCommand(A4Command());

            // The header is the PJL Universal Exit Language escape followed by each command in the
            // order added, each ending in "\n". FuserSetCommand(true) prints UNIDIRECTIONAL.
            Assert.Equal(
                "\u001B%-12345X" +
                "@PJL SET TRAY=TRAY2\n" +
                "@PJL SET OUTBIN=STACKER\n" +
                "@PJL SET PRINTHEADDIRECTION=UNIDIRECTIONAL\n" +
                "@PJL SET FITTOPAGESIZE=A4\n",
                builder.CreateCommand());
            // A builder with no commands gives an empty string, without the escape prefix.
            Assert.Equal("", new PjlCommandBuilder().CreateCommand());
        }

        [Fact]
        public void Pjl_writer_puts_the_header_before_the_print_data()
        {
            var writer = new PjlWriter();
            writer.AddCommand(new InputTraySetCommand(MediaTray.TrayA));
            writer.AddCommand(new OutputTraySetCommand(OutputTray.FinisherShiftTray));
            // With false, the fuser command prints PRINTHEADDIRECTION=AUTO, as the expected output
            // below shows.
            writer.AddCommand(new FuserSetCommand(false));
            using (var source = new MemoryStream(Encoding.ASCII.GetBytes("%PDF-1.4")))
            using (var destination = new MemoryStream())
            {
                // The destination gets the header and then the source bytes unchanged, with
                // nothing between the last "\n" and "%PDF-1.4".
                writer.Write(source, destination);
                Assert.Equal(
                    "\u001B%-12345X@PJL SET TRAY=TRAYA\n@PJL SET OUTBIN=FINISHERSHIFT\n@PJL SET PRINTHEADDIRECTION=AUTO\n%PDF-1.4",
                    Encoding.ASCII.GetString(destination.ToArray()));
            }
        }

        /// <summary>
        /// A 503 body whose message_id is error.system_busy and whose message is
        /// cannot_get_offline. Only this message is retried, as the last test shows.
        /// </summary>
        private const string CannotGetOffline = "{\"errors\":[{\"message_id\":\"error.system_busy\",\"message\":\"cannot_get_offline\"}]}";

        /// <summary>
        /// Each call builds a sender that blocks on GetAsync(...).Result against the local server's
        /// trays path. The retry count is passed straight to CannotGetOfflineRetryRequestSender.
        /// </summary>
        private static HttpResponseMessage SendWithRetry(LocalHttpServer server, int retryTimes)
        {
            var client = new HttpClient();
            var inner = new RequestSender(() => client.GetAsync(new Uri(server.BaseUri, "rws/status/trays")).Result, new WaitingCounter(15, 100));
            return new CannotGetOfflineRetryRequestSender(inner, retryTimes, 1).Send();
        }

        [Fact]
        public void Cannot_get_offline_is_retried_until_the_machine_answers()
        {
            int calls = 0;
            // ++calls < 3 answers 503 to requests 1 and 2 and 200 to request 3, so the retry stops
            // at the first success.
            using (var server = new LocalHttpServer(r => ++calls < 3 ? (503, CannotGetOffline) : (200, "{}")))
            {
                var response = SendWithRetry(server, 12);
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                // Three requests: the first attempt plus two retries, far below the twelve
                // allowed.
                Assert.Equal(3, server.Paths.Count);
            }
        }

        [Fact]
        public void Cannot_get_offline_gives_up_after_the_retry_count()
        {
            using (var server = new LocalHttpServer(r => (503, CannotGetOffline)))
            {
                // The server always answers cannot_get_offline, so every allowed retry is used.
                var response = SendWithRetry(server, 3);
                Assert.Equal(HttpStatusCode.ServiceUnavailable, response.StatusCode);
                // A retry count of 3 means 4 requests: the first attempt plus three retries. The
                // last 503 is then returned to the caller.
                Assert.Equal(4, server.Paths.Count);
            }
        }

        [Fact]
        public void Other_busy_answers_are_not_retried()
        {
            // Same message_id but message "executing". This answer must not start the retry loop.
            using (var server = new LocalHttpServer(r => (503, "{\"errors\":[{\"message_id\":\"error.system_busy\",\"message\":\"executing\"}]}")))
            {
                var response = SendWithRetry(server, 3);
                Assert.Equal(HttpStatusCode.ServiceUnavailable, response.StatusCode);
                // A single request: the 503 is returned as it came, and the retry count plays no
                // part.
                Assert.Single(server.Paths);
            }
        }
    }
}

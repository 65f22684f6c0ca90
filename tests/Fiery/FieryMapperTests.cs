/*
 * Tests for the mappers that turn the model's paper size, type and weight, tray, output bin,
 * color, fuser, duplex and copy count into job-setting JSON, and a job response back into a print
 * state. The Setting helper builds one PrintDataSetting with fixed values. The other print-setting
 * tests change a single field of it, so each one shows the effect of that one change. Every mapper
 * also gets an input it does not know: an indeterminate size, an unlisted paper type, a custom
 * weight, an unknown tray and a null job.
 */
using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Fiery;
using Com.Ralvirix.Obdavia.FieryApi.ApiProviders;
using Com.Ralvirix.Obdavia.FieryApi.ApiProviders.Jobs;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Model.Media;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MediaManagementTool.Tests.Fiery
{
    /// <summary>
    /// The model's values mapped to the Fiery job settings, with each mapper's unknown-value branch.
    /// </summary>
    public class FieryMapperTests
    {
        /// <summary>
        /// Both A4 orientations give the same name, so the orientation is not carried over.
        /// Indeterminate gives a separate placeholder for each of the two fields.
        /// </summary>
        [Theory]
        [InlineData(PaperSize.A4_SEF, "A4", "A4")]
        [InlineData(PaperSize.A4_LEF, "A4", "A4")]
        [InlineData(PaperSize.DLT_SEF, "Tabloid", "Tabloid")]
        [InlineData(PaperSize.Indeterminate, "custom", "CustomPrintSize")]
        public void Paper_size_maps_to_the_fiery_name_or_custom(PaperSize size, string pageSize, string printSize)
        {
            var mapper = new FieryPaperSizeMapper();
            Assert.Equal(pageSize, mapper.ToFieryPageSize(size));
            Assert.Equal(printSize, mapper.ToFieryEFPrintSize(size));
        }

        /// <summary>
        /// The cases fix the rule order. Type 5 with coated 1 is GlossyTabstock, while coated 0
        /// falls to Tabstock. Color 10 decides when type and coating are 0. Unlisted type 99 falls
        /// back to Plain.
        /// </summary>
        [Theory]
        [InlineData(5, 1, 0, "GlossyTabstock")]
        [InlineData(5, 0, 0, "Tabstock")]
        [InlineData(8, 2, 0, "MatteEnvelope")]
        [InlineData(0, 3, 0, "CoatedGlossLaser")]
        [InlineData(0, 0, 10, "Black")]
        [InlineData(1, 0, 0, "Recycled")]
        [InlineData(99, 0, 0, "Plain")]
        public void Paper_type_takes_the_first_matching_rule(byte type, byte coated, byte color, string expected)
        {
            var control = new Control { PaperType = type, PaperCoated = coated, Color = color };
            Assert.Equal(expected, new FieryPaperTypeMapper().ToEfMediaType(control));
        }

        /// <summary>
        /// A code with no listed range, such as Custom, maps to the full range 1_300.
        /// </summary>
        [Theory]
        [InlineData(PaperWeightCode.D64g, "52_63")]
        [InlineData(PaperWeightCode.F105g, "80_105")]
        [InlineData(PaperWeightCode.Custom, "1_300")]
        public void Weight_maps_to_its_range_or_the_default(PaperWeightCode weight, string expected)
        {
            Assert.Equal(expected, new FieryWeightMapper().ToEFMediaWeight(weight));
        }

        /// <summary>
        /// The custom dimensions 2100 and 2970 matter only for an Indeterminate size code. For
        /// A4_SEF the test expects no CustomPageSize.
        /// </summary>
        private static PrintDataSetting Setting(PaperSize size)
        {
            var media = new CustomMedia();
            media.PrintControl = new Control
            {
                PaperSizeCode = (uint)size,
                PaperWeight = (uint)PaperWeightCode.E80g,
                PaperSizeUnknownVertical = 2100,
                PaperSizeUnknownMain = 2970,
            };
            return new PrintDataSetting
            {
                MediaInfo = media,
                TrayNumber = "2",
                OutputBinName = "UC_EXT_TRAY_FINISHER_SHIFT",
                PrintColor = PrintColorSettingType.B_W,
                FuserSetting = FuserSetting.Standard,
                PrintSide = PrintSide.TwoSidedOpenToTopBottom,
                NumberOfCopies = 3,
            };
        }

        [Fact]
        public void Print_setting_maps_every_job_field()
        {
            // Traced: tray 2 gives Tray2, the finisher shift bin gives Lower and B_W gives
            // Grayscale. Standard fuser gives Normal, the top-bottom two-sided setting gives
            // TopBottom and E80g gives 63_80. The copy count 3 is sent as a string.
            var json = new FieryPrintSettingMapper().ToFieryPrintSetting(Setting(PaperSize.A4_SEF));
            Assert.Equal("Tray2", (string)json["InputSlot"]);
            Assert.Equal("Lower", (string)json["EFOutputBin"]);
            Assert.Equal("Grayscale", (string)json["EFColorMode"]);
            Assert.Equal("Normal", (string)json["EFFuserSetting"]);
            Assert.Equal("TopBottom", (string)json["EFDuplex"]);
            Assert.Equal("63_80", (string)json["EFMediaWeight"]);
            Assert.Equal("A4", (string)json["PageSize"]);
            Assert.Null(json["CustomPageSize"]);
            Assert.Equal("3", (string)json["numcopies"]);
        }

        [Fact]
        public void Print_setting_sends_the_custom_size_in_points_for_an_indeterminate_size()
        {
            var json = new FieryPrintSettingMapper().ToFieryPrintSetting(Setting(PaperSize.Indeterminate));
            Assert.Equal("custom", (string)json["PageSize"]);
            // Worked: taken as tenths of a millimetre, 2100 and 2970 are 210 and 297 mm. Times
            // 72/25.4 they become 595.28 and 841.89 points, vertical first, joined by a space.
            Assert.Equal("595.28 841.89", (string)json["CustomPageSize"]);
            Assert.Equal((string)json["CustomPageSize"], (string)json["CustomPrintSize"]);
        }

        [Theory]
        [InlineData("UC_EXT_TRAY_STACKER_PROOF", "Stacker_2")]
        [InlineData("UC_EXT_TRAY_STACKER2_PROOF", "Stacker2_2")]
        public void Each_stacker_proof_tray_maps_to_its_own_stacker(string outputBin, string expected)
        {
            var setting = Setting(PaperSize.A4_SEF);
            setting.OutputBinName = outputBin;
            // The two bin names differ only by the 2 after STACKER, and the test holds that each
            // maps to its own stacker.
            Assert.Equal(expected, (string)new FieryPrintSettingMapper().ToFieryPrintSetting(setting)["EFOutputBin"]);
        }

        [Fact]
        public void Print_setting_refuses_an_unknown_tray()
        {
            var setting = Setting(PaperSize.A4_SEF);
            setting.TrayNumber = "9";
            // An unknown tray name throws instead of falling back to a default slot, unlike the
            // paper mappers.
            Assert.Throws<KeyNotFoundException>(() => new FieryPrintSettingMapper().ToFieryPrintSetting(setting));
        }

        [Theory]
        [InlineData("completed", FieryPrintState.Completed)]
        [InlineData("errored", FieryPrintState.Errored)]
        [InlineData("canceled", FieryPrintState.Canceled)]
        [InlineData("spooling", FieryPrintState.Printing)]
        public void Job_state_maps_to_the_print_state(string state, FieryPrintState expected)
        {
            // The job item carries only a state. Any state other than completed, errored and
            // canceled, such as spooling, counts as Printing.
            var job = new ApiResponse<GetJobResponsePayload> { Data = new GetJobResponsePayload { Item = new JObject { ["state"] = state } } };
            Assert.Equal(expected, new FieryPrintSettingMapper().GetFieryApiPrintState(job));
            // A null response maps to Errored instead of throwing.
            Assert.Equal(FieryPrintState.Errored, new FieryPrintSettingMapper().GetFieryApiPrintState(null));
        }
    }
}

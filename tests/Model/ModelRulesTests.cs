/*
 * Pins the paper-size and media-file rules of the model layer with xUnit facts. It covers
 * conversion between size codes and tenth-millimetre dimensions, the unit handling and clamping of
 * a custom size, and the reading of a binary media file. The custom-size facts build their object
 * through NewCustomSize under one fixed tray limit. The parser facts assemble a file image in
 * memory with MqpFile and Record and hand it to a parser from NewParser, whose configuration and
 * media-type check accept everything. No fact here touches the disk or shares state with another.
 */
using System;
using System.Linq;
using System.Text;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.MQP;
using Com.Ralvirix.Obdavia.Model.Paper;
using Xunit;
using CustomSize = Com.Ralvirix.Obdavia.Model.Paper.CustomSize;
using MediaItem = Com.Ralvirix.Obdavia.Model.Media.Media;

namespace MediaManagementTool.Tests.Model
{
    public class ModelRulesTests
    {
        #region PaperSizeConversion

        [Fact]
        public void PaperSizeConversion_maps_a_code_to_its_size_and_a_size_back_to_its_code()
        {
            // Sizes come back in tenths of a millimetre, so A4 short-edge feed is 2970 by 2100,
            // which is 297 by 210 mm.
            double width, height;
            Assert.True(PaperSizeConversion.GetHWFromPaperSizeCode(PaperSize.A4_SEF, out width, out height));
            Assert.Equal(2970, width);
            Assert.Equal(2100, height);

            // Within 0.5 mm the size snaps to the table values.
            double w = 2968, h = 2102;
            // Each side is 2 tenths (0.2 mm) off the table entry, so the match succeeds and both
            // ref arguments are rewritten to 2970 and 2100.
            Assert.Equal(PaperSize.A4_SEF, PaperSizeConversion.GetPaperSizeCodeFromWH(ref w, ref h));
            Assert.Equal(2970, w);
            Assert.Equal(2100, h);

            // The default unit follows the code: a Letter code reads as inches and an A4 code as
            // millimetres.
            Assert.Equal(PaperSizeUnit.Inch, PaperSizeConversion.GetDefaultUnit(PaperSize.Letter_SEF));
            Assert.Equal(PaperSizeUnit.Millimeter, PaperSizeConversion.GetDefaultUnit(PaperSize.A4_SEF));
        }

        [Fact]
        public void PaperSizeConversion_leaves_an_unknown_size_unchanged()
        {
            // No table entry lies near 1234 by 5678, so the result is Indeterminate and the ref
            // values stay exactly as passed in.
            double w = 1234, h = 5678;
            Assert.Equal(PaperSize.Indeterminate, PaperSizeConversion.GetPaperSizeCodeFromWH(ref w, ref h));
            Assert.Equal(1234, w);
            Assert.Equal(5678, h);
        }

        #endregion

        #region CustomSize

        /// <summary>
        /// Fixed tray limit handed to every CustomSize built here, reporting custom sizes as
        /// supported.
        /// </summary>
        private class Limit : IPaperSizeLimit
        {
            // Tenths of a millimetre: main (X) 100-330 mm, sub (Y) 148-487.7 mm.
            public int MinXSize => 1000;
            public int MaxXSize => 3300;
            public int MinYSize => 1480;
            public int MaxYSize => 4877;
            public bool IsCustomSizeSupported => true;
        }

        /// <summary>
        /// Builds a custom size under the fixed limit for the given tray names and the Kurofune
        /// control type; the tray list changes the result, as trays 3 and 5 allow a longer X than
        /// trays 1 and 3.
        /// </summary>
        private static CustomSize NewCustomSize(params string[] trays)
        {
            return new CustomSize(new Limit(), trays, ExternalControlType.Kurofune);
        }

        [Fact]
        public void CustomSize_keeps_a_size_in_millimetres_and_in_tool_units()
        {
            // 210 by 297 mm lies inside every range of Limit, so nothing is clamped; tool units
            // are tenths of a millimetre, hence 2100 and 2970, and an X shorter than Y is expected
            // to read as LEF.
            var size = NewCustomSize("1");
            size.SetSize(210, 297, PaperSizeUnit.Millimeter);

            Assert.Equal(210, size.GetX(PaperSizeUnit.Millimeter));
            Assert.Equal(297, size.GetY(PaperSizeUnit.Millimeter));
            Assert.Equal(2100, size.GetToolSizeX());
            Assert.Equal(2970, size.GetToolSizeY());
            Assert.Equal(PaperFeedOrientation.LEF, size.FeedOrientation);
        }

        [Fact]
        public void CustomSize_converts_inches_to_millimetres_and_back()
        {
            // Inches are stored as millimetres, 11 × 25.4 = 279.4 and 8.5 × 25.4 = 215.9, and
            // reading back in inches must return the input to six decimal places; with X now
            // longer than Y the orientation is SEF.
            var size = NewCustomSize("1");
            size.SetSize(11, 8.5, PaperSizeUnit.Inch);

            Assert.Equal(279.4, size.GetX(PaperSizeUnit.Millimeter), 6);
            Assert.Equal(215.9, size.GetY(PaperSizeUnit.Millimeter), 6);
            Assert.Equal(11, size.GetX(PaperSizeUnit.Inch), 6);
            Assert.Equal(8.5, size.GetY(PaperSizeUnit.Inch), 6);
            Assert.Equal(PaperFeedOrientation.SEF, size.FeedOrientation);
        }

        [Fact]
        public void CustomSize_clamps_to_the_tray_limits_and_Kurofune_long_trays_allow_700mm()
        {
            // With trays 1 and 3, the X of 1000 mm is cut to 487.7 mm, the value of MaxYSize, and
            // the Y of 50 mm is raised to 100 mm, the value of MinXSize.
            var size = NewCustomSize("1", "3");
            size.SetSize(1000, 50, PaperSizeUnit.Millimeter);
            Assert.Equal(487.7, size.GetX(PaperSizeUnit.Millimeter), 6);
            Assert.Equal(100, size.GetY(PaperSizeUnit.Millimeter), 6);

            // With trays 3 and 5, the X of 1000 mm stops at 700 mm instead, while a Y of 300 mm is
            // within range and kept.
            var longTray = NewCustomSize("3", "5");
            longTray.SetSize(1000, 300, PaperSizeUnit.Millimeter);
            Assert.Equal(700, longTray.GetX(PaperSizeUnit.Millimeter), 6);
            Assert.Equal(300, longTray.GetY(PaperSizeUnit.Millimeter), 6);
        }

        #endregion

        #region MQPParser

        /// <summary>
        /// Parser configuration that supplies an empty engine structure and null for the screen and
        /// flexible default settings.
        /// </summary>
        private class EngineConfiguration : IEngineConfigurationManager
        {
            public EngineStructure GetEngineParamsStructure(MachineType machine) => new EngineStructure();
            public EngineScreenSetting GetEngineScreenStructure(MachineType machine, string systemVersion) => null;
            public IFlexibleDefaultValueConfiguration GetFlexibleDefalutValueConfiguration(MachineType machine, MachineModel model, Destination destination) => null;
        }

        /// <summary>
        /// Media-type check that accepts every media, so only the file layout decides what the
        /// parser returns.
        /// </summary>
        private class AnyMediaType : IMediaTypeValidation
        {
            public bool IsValid(MediaItem media) => true;
        }

        // Taurus2/Andromeda1 layout: 32-byte header, then per media a 221-byte control block and a
        // 200-byte engine block. Values of 4 bytes are big-endian.
        private const int HeaderLength = 32, ControlLength = 221, EngineLength = 200;

        /// <summary>
        /// Writes the value most significant byte first; for example 3300 (0x00000CE4) becomes 00
        /// 00 0C E4 at offset through offset + 3.
        /// </summary>
        private static void WriteUInt32(byte[] buffer, int offset, uint value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        /// <summary>
        /// Builds a file image: a 32-byte header with the model code at 0, the value 1 at 4 and the
        /// ASCII texts "1.00" at 8 and "test" at 16, followed by the records concatenated in order
        /// with nothing between them.
        /// </summary>
        private static byte[] MqpFile(uint modelName, params byte[][] records)
        {
            var header = new byte[HeaderLength];
            WriteUInt32(header, 0, modelName);
            WriteUInt32(header, 4, 1);
            Encoding.ASCII.GetBytes("1.00").CopyTo(header, 8);
            Encoding.ASCII.GetBytes("test").CopyTo(header, 16);
            return header.Concat(records.SelectMany(x => x)).ToArray();
        }

        /// <summary>
        /// Builds one 421-byte record, control block then engine block, with every byte not written
        /// here left zero.
        /// </summary>
        private static byte[] Record(string name, uint weight, uint sizeCode, uint main, uint vertical, bool punched)
        {
            var record = new byte[ControlLength + EngineLength];
            Encoding.UTF8.GetBytes(name).CopyTo(record, 1);     // name code 0, name 71 bytes
            Encoding.UTF8.GetBytes("user").CopyTo(record, 73);  // register name code 72, name 39 bytes
            WriteUInt32(record, 112, weight);
            // Punched is a single byte, 1 or 0, unlike the 4-byte numeric fields around it.
            record[131] = (byte)(punched ? 1 : 0);
            WriteUInt32(record, 136, sizeCode);
            WriteUInt32(record, 140, main);
            WriteUInt32(record, 144, vertical);
            record[150] = 0;                                    // 0 = two-sided
            Encoding.ASCII.GetBytes("SN01").CopyTo(record, 152);
            record[161] = 0x12;                                 // first byte of the Moses parameter
            return record;
        }

        private static MqpParser NewParser()
        {
            // Every parser here reads the Mqp file type with the accepting configuration and
            // media-type check above.
            return new MqpParser(new EngineConfiguration(), new AnyMediaType(), FileType.Mqp);
        }

        [Fact]
        public void MqpParser_reads_every_record_of_a_Taurus2_file()
        {
            // The two full records take 842 bytes after the header; the 100 extra bytes are fewer
            // than one 421-byte record, so the parser is expected to stop after two medias.
            byte[] file = MqpFile((uint)MachineType.TaurusC2,
                Record("Plain 80", 80, (uint)PaperSize.A4_SEF, 0, 0, false),
                Record("Long custom", 200, 31, 3300, 4877, true),
                new byte[100]);   // trailing bytes short of a record are ignored

            // ToList runs the whole parse at once, so the counts and indexes below refer to one
            // fixed list.
            var medias = NewParser().Parse(file).ToList();

            Assert.Equal(2, medias.Count);
            MediaItem plain = medias[0], custom = medias[1];
            Assert.All(medias, m => Assert.Equal(MachineType.TaurusC2, m.Machine));
            Assert.All(medias, m => Assert.Equal(MqpStatus.MqpOriginal, m.MqpStatus));
            Assert.All(medias, m => Assert.Equal(EngineLength, m.EngineParam.Length));

            Assert.Equal("Plain 80", plain.PrintControl.MediaName.TrimEnd('\0'));
            Assert.Equal("user", plain.PrintControl.UserRegisName.TrimEnd('\0'));
            Assert.Equal(80u, plain.PrintControl.PaperWeight);
            Assert.Equal((uint)PaperSize.A4_SEF, plain.PrintControl.PaperSizeCode);
            Assert.Equal(2970, plain.PrintControl.PaperSizeUnknownMain);     // standard size from the table
            Assert.Equal(2100, plain.PrintControl.PaperSizeUnknownVertical);
            Assert.False(plain.PrintControl.Punched);
            Assert.True(plain.PrintControl.TwoSidedPrinting);
            Assert.Equal("SN01", plain.PrintControl.PaperSeriaNumber);
            Assert.Equal(0x12, plain.PrintControl.MosesParam[0]);

            // Code 31 is a custom size: the raw lengths are kept, main and vertical swapped.
            Assert.Equal("Long custom", custom.PrintControl.MediaName.TrimEnd('\0'));
            Assert.Equal(200u, custom.PrintControl.PaperWeight);
            Assert.Equal(4877, custom.PrintControl.PaperSizeUnknownMain);
            Assert.Equal(3300, custom.PrintControl.PaperSizeUnknownVertical);
            Assert.True(custom.PrintControl.Punched);
        }

        [Fact]
        public void MqpParser_rejects_a_file_of_an_unknown_machine()
        {
            // The model code written here is not a known machine, so parsing must throw
            // MqpException; ToList inside the lambda makes a lazily built sequence enumerate
            // before Assert.Throws returns.
            byte[] file = MqpFile(0x7FFF0000u, Record("x", 80, 31, 0, 0, false));
            Assert.Throws<MqpException>(() => NewParser().Parse(file).ToList());
        }

        #endregion
    }
}

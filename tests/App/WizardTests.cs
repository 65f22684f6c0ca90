/*
 * Tests of the wizard's calculations and setting rules, run without any UI. The engine and fusing
 * tests each build a fresh CustomMedia through NewMedia. Its EngineConfig stub supplies two engine
 * items, so every value the code stores can be read back through media.GetItem. The fusing view
 * model also asks a Limits stub for per-paper limits. A test can change that stub's dictionary
 * later to show when the limits are read again. No media or limits object is shared between tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Security;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Wizard;
using Com.Ralvirix.Obdavia.Wizard.FusingSetting;
using Com.Ralvirix.Obdavia.Wizard.ImagePosition;
using Com.Ralvirix.Obdavia.Wizard.PaperFeedSetting;
using Xunit;

namespace MediaManagementTool.Tests.App
{
    /// <summary>
    /// Wizard rules below WPF: the magnification calculation, the limits the fusing pages apply to
    /// the engine items, the jam reduction tray kinds and item ids, and the access code gate.
    /// </summary>
    public class WizardTests
    {
        /// <summary>
        /// Engine items 114 (150–200) and 116 (150–190), whole numbers, default 170.
        /// </summary>
        private class EngineConfig : IEngineConfigurationManager, IFlexibleDefaultValueConfiguration, IDefaultValueCondition
        {
            /// <summary>
            /// The two items share the minimum 150 but have different maximums (200 and 190). The
            /// fusing tests use that gap to tell a per-paper limit from an item's own range. Step 1
            /// is the setting the rounding test relies on.
            /// </summary>
            public EngineStructure GetEngineParamsStructure(MachineType machine) => new EngineStructure
            {
                Machines = { machine },
                EngineParams =
                {
                    new EngineParam { ItemId = 114, ByteOffset = 0, Min = 150, Max = 200, Step = 1, InitValue = 170 },
                    new EngineParam { ItemId = 116, ByteOffset = 1, Min = 150, Max = 190, Step = 1, InitValue = 170 },
                },
            };

            /// <summary>
            /// These members give fixed answers: an empty screen setting, and this object as its
            /// own flexible-default configuration and condition. Every item id gets the default
            /// 170, the same as InitValue.
            /// </summary>
            public EngineScreenSetting GetEngineScreenStructure(MachineType machine, string systemVersion) => new EngineScreenSetting();
            public IFlexibleDefaultValueConfiguration GetFlexibleDefalutValueConfiguration(MachineType machine, MachineModel model, Destination destination) => this;
            public IDefaultValueCondition CreateCondition(Control c) => this;
            public double GetDefaultValue(int itemId, IDefaultValueCondition condition) => 170;
        }

        /// <summary>Per-paper limits handed out for the ids it holds.</summary>
        private class Limits : IEngineMinMaxEx
        {
            /// <summary>
            /// The field is public so a test can change an entry after the view model is built.
            /// GetMinMaxValue hands out this same dictionary, so later edits are seen on the next
            /// read.
            /// </summary>
            public Dictionary<int, MaxMin> Values = new Dictionary<int, MaxMin>();
            public Dictionary<int, MaxMin> GetMinMaxValue(MediaBase media) => Values;
        }

        private static CustomMedia NewMedia()
        {
            // Each call builds a new media and a new engine configuration, so item values never
            // carry from one test to another.
            return new CustomMedia { Machine = MachineType.TaurusC2, EngineConfigrationManager = new EngineConfig(), Guid = "guid-wizard" };
        }

        [Fact]
        public void Position_correction_is_ideal_minus_measured()
        {
            // Worked: ideal 10 minus measured 10.4 gives -0.4, and ideal 15 minus measured 14.75
            // gives 0.25. The last argument compares to 10 decimal places, which absorbs
            // floating-point noise.
            Assert.Equal(-0.4, MagnificationCalculation.GetRegistAdj(10.4, 10), 10);
            Assert.Equal(0.25, MagnificationCalculation.GetRegistAdj(14.75, 15), 10);
        }

        [Fact]
        public void Magnification_correction_is_percent_snapped_to_quarter_tenths()
        {
            // 199 of an ideal 200 is 0.5 % short; 201 is 0.5 % long.
            Assert.Equal(0.5, MagnificationCalculation.GetMagnificationAdj(199, 200), 10);
            Assert.Equal(-0.5, MagnificationCalculation.GetMagnificationAdj(201, 200), 10);
            // 0.015 % is snapped to the next 0.025 step.
            Assert.Equal(0.025, MagnificationCalculation.GetMagnificationAdj(199.97, 200), 10);
            // Equal measured and ideal lengths give no correction.
            Assert.Equal(0, MagnificationCalculation.GetMagnificationAdj(400, 400), 10);
        }

        [Fact]
        public void Engine_item_setting_clamps_to_its_range_and_rounds()
        {
            var media = NewMedia();
            // The label is the caller's text followed by the item id in brackets.
            var setting = new EngineItemSetting(media, 114, "BW");

            Assert.Equal("BW [114]", setting.Label);
            // 250 is above the item's maximum of 200 and is stored as 200. 10 is below its minimum
            // of 150 and is stored as 150. 172.6 is inside the range and is stored rounded to 173.
            setting.Value = 250;
            Assert.Equal(200, media.GetItem(114).Value);
            setting.Value = 10;
            Assert.Equal(150, media.GetItem(114).Value);
            setting.Value = 172.6;
            Assert.Equal(173, media.GetItem(114).Value);
        }

        [Fact]
        public void A2_fusing_temperatures_keep_the_per_paper_limits()
        {
            var media = NewMedia();
            var limits = new Limits();
            limits.Values[114] = new MaxMin { Min = 160, Max = 180 };
            // The view model takes item 114's per-paper limits from the stub when it is built,
            // narrowing 150–200 to 160–180.
            var vm = new A2FusingOptimizationViewModel(media, limits);
            int changes = 0;
            // Counts the ParameterChangedEvent raises, so the test can check that a write is
            // reported.
            vm.ParameterChangedEvent += () => changes++;

            Assert.Equal(160, vm.FixingTemSettingBW.Min);
            Assert.Equal(180, vm.FixingTemSettingBW.Max);
            // Item 116 has no per-paper entry and keeps its own range.
            Assert.Equal(190, vm.FixingTemSettingFC.Max);

            // 195 is inside the item's own maximum of 200 but above the per-paper 180. It is
            // stored as 180, so the narrower limit wins.
            vm.FixingTemSettingBW.Value = 195;
            Assert.Equal(180, media.GetItem(114).Value);
            Assert.True(changes > 0);

            // A paper attribute change reads the limits again.
            limits.Values[114] = new MaxMin { Min = 165, Max = 175 };
            // Setting PaperWeight on the print control makes the view model read the limits again.
            // The new maximum of 175 shows only after this.
            media.PrintControl.PaperWeight = 5;
            Assert.Equal(175, vm.FixingTemSettingBW.Max);
        }

        [Fact]
        public void A2_same_value_copies_each_temperature_within_its_own_limits()
        {
            var media = NewMedia();
            var limits = new Limits();
            limits.Values[114] = new MaxMin { Min = 160, Max = 180 };
            // UseSameValue is set in the initializer, before any write, so the first
            // FixingTemSettingFC write is already copied.
            var vm = new A2FusingOptimizationViewModel(media, limits) { UseSameValue = true };

            // Worked: 188 is stored for item 116, since it is within 150–190. The copy to item 114
            // is clamped to the per-paper 180 instead of being set to 188.
            vm.FixingTemSettingFC.Value = 188;

            Assert.Equal(188, media.GetItem(116).Value);
            Assert.Equal(180, media.GetItem(114).Value);

            // With UseSameValue off, a FixingTemSettingFC write no longer changes item 114, which
            // keeps 180.
            vm.UseSameValue = false;
            vm.FixingTemSettingFC.Value = 160;
            Assert.Equal(180, media.GetItem(114).Value);
        }

        [Fact]
        public void Jam_reduction_page_gets_the_tray_kind_of_the_wizard_tray()
        {
            // For the machines used here, tray names 1 and 2 give Tray1 and Tray2, 5 gives Other
            // and A gives MultiBypassTray. These cases pass no machine setting.
            Assert.Equal(InputTrayInfoType.Tray1, JamReductionTrayType.Get(MachineType.AndromedaP1, null, "1"));
            Assert.Equal(InputTrayInfoType.Tray2, JamReductionTrayType.Get(MachineType.TaurusC3, null, "2"));
            Assert.Equal(InputTrayInfoType.Other, JamReductionTrayType.Get(MachineType.TaurusP3, null, "5"));
            Assert.Equal(InputTrayInfoType.MultiBypassTray, JamReductionTrayType.Get(MachineType.TaurusC2, null, "A"));
            // Passing a machine setting that lists three input trays changes the answer for tray 1
            // to Siberia.
            var siberia = new MachineSetting { InputTrays = new List<string> { "1", "2", "3" } };
            Assert.Equal(InputTrayInfoType.Siberia, JamReductionTrayType.Get(MachineType.TaurusP2, siberia, "1"));
        }

        [Fact]
        public void T2_jam_reduction_ids_differ_from_each_other_and_from_the_detail_items()
        {
            // Reads every public field of EngineId by reflection as an int. Any field added to
            // that class changes the count of 8 and must still keep both rules below.
            var ids = typeof(EngineId).GetFields().Select(f => (int)f.GetValue(null)).ToList();
            Assert.Equal(8, ids.Count);
            Assert.Equal(ids.Count, ids.Distinct().Count());
            // None of the listed detail item ids may be used again as a jam reduction id.
            Assert.Empty(ids.Intersect(new[] { 116, 117, 118, 119, 121, 122 }));
        }

        [Theory]
        [InlineData("")]
        [InlineData("0000")]
        [InlineData("wrong access code")]
        public void Access_code_refuses_a_wrong_entry(string entry)
        {
            // Empty, all-zero and arbitrary text all give IsValid false instead of throwing.
            Assert.False(new AccessCode(entry).IsValid);
        }

        [Fact]
        public void Access_code_refuses_no_entry()
        {
            // Only null throws, unlike the empty string in the test above.
            Assert.Throws<ArgumentNullException>(() => new AccessCode(null));
        }
    }
}

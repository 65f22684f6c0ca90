/*
 * Exercises cloning, copying and comparing media through CustomMedia. An in-file engine
 * configuration defines two engine items, and only item 1 appears on a screen. FullMedia sets
 * almost every property to a non-default value so that AssertSameValues can show Clone and Copy
 * carry each one. The copies share the engine configuration object but hold their own PrintControl
 * and EngineParam instances. Further tests show that edited engine values travel before
 * SubmitChangedEngineItems writes them into EngineParam, and that MediaComparer lists differences
 * under display names built from resource keys.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Media.Comparision;
using Com.Ralvirix.Obdavia.Model.Setting;
using Xunit;

namespace MediaManagementTool.Tests.Model
{
    /// <summary>
    /// MediaBase copies and clones through a real subclass, and MediaComparer over two media.
    /// </summary>
    public class MediaTests
    {
        /// <summary>
        /// Engine definitions for a TaurusC2: item 1 is on a screen, item 2 is not.
        /// </summary>
        private class EngineConfig : IEngineConfigurationManager, IFlexibleDefaultValueConfiguration, IDefaultValueCondition
        {
            /// <summary>
            /// Item 1 sits at byte 0 with initial value 5, and item 2 at byte 1 with initial value
            /// 3. These are the values GetItem reports before any edit. After item 1 is set to 8
            /// and submitted, the first two EngineParam bytes read 8 and 3.
            /// </summary>
            public EngineStructure GetEngineParamsStructure(MachineType machine) => new EngineStructure
            {
                Machines = { machine },
                EngineParams =
                {
                    new EngineParam { ItemId = 1, ByteOffset = 0, Min = 0, Max = 10, InitValue = 5 },
                    new EngineParam { ItemId = 2, ByteOffset = 1, Min = 0, Max = 10, InitValue = 3 },
                },
            };

            /// <summary>
            /// ScreenTitle and DisplayName hold resource key names. The comparer's row label for
            /// item 1 is expected to be the resolved Tray text, the separator, and the resolved
            /// PaperWeight text.
            /// </summary>
            public EngineScreenSetting GetEngineScreenStructure(MachineType machine, string systemVersion) => new EngineScreenSetting
            {
                ScreenSettings =
                {
                    new ScreenSetting
                    {
                        ScreenTitle = nameof(Resources.Tray),
                        GroupSettings = { new GroupSetting { Settings = { new SettingBase { ItemId = 1, DisplayName = nameof(Resources.PaperWeight) } } } },
                    },
                },
            };

            /// <summary>
            /// One object serves as configuration, flexible-default source and condition. It
            /// reports a default value of 1 for every item id.
            /// </summary>
            public IFlexibleDefaultValueConfiguration GetFlexibleDefalutValueConfiguration(MachineType machine, MachineModel model, Destination destination) => this;
            public IDefaultValueCondition CreateCondition(Control c) => this;
            public double GetDefaultValue(int itemId, IDefaultValueCondition condition) => 1;
        }

        private static CustomMedia NewMedia(string name)
        {
            // The Guid is derived from the name, so the copy test can tell which media's Guid
            // survived.
            var media = new CustomMedia { Machine = MachineType.TaurusC2, EngineConfigrationManager = new EngineConfig(), Guid = "guid-" + name };
            media.PrintControl.UserRegisName = name;
            return media;
        }

        private static CustomMedia FullMedia()
        {
            var media = NewMedia("Paper A");
            // The casts only need a value different from the enum default of zero.
            media.MachineModel = (MachineModel)1;
            media.Destination = (Destination)1;
            media.Vendor = "Ralvirix";
            media.State = 3;
            media.MqpStatus = MqpStatus.MqpCopy;
            media.MqpComment = "comment";
            media.MqpFileVersion = "1.02";
            media.MQPDataVersion = 7;
            media.Revision = 4;
            media.Version = 2;
            media.DataChanged = 1;
            media.PaperSizeUnit = (PaperSizeUnit)1;
            media.EngineParam = new byte[] { 6, 7 };
            media.Id = 42;
            media.UserSpecific1 = "u1";
            media.UserSpecific2 = "u2";
            media.Conformability = 80;
            media.MachineGuid = "machine";
            media.TrayList = "1,2";
            media.SynchState = true;
            media.DeviceSerialNumber = "SN1";
            media.CommittedCheck = 0x11u;
            media.MediaManual = "manual";
            media.PrintControl.MediaName = "Coated 128";
            media.PrintControl.PaperWeight = 128;
            media.PrintControl.PaperSizeUnknownMain = 4961;
            media.PrintControl.TwoSidedPrinting = true;
            return media;
        }

        /// <summary>
        /// Guid is not compared here because Copy keeps the target's own. EngineConfigrationManager
        /// must be the same instance, while PrintControl and EngineParam must be equal in value but
        /// distinct objects.
        /// </summary>
        private static void AssertSameValues(CustomMedia expected, CustomMedia actual)
        {
            Assert.Equal(expected.Machine, actual.Machine);
            Assert.Equal(expected.MachineModel, actual.MachineModel);
            Assert.Equal(expected.Destination, actual.Destination);
            Assert.Equal(expected.Vendor, actual.Vendor);
            Assert.Equal(expected.State, actual.State);
            Assert.Equal(expected.MqpStatus, actual.MqpStatus);
            Assert.Equal(expected.MqpComment, actual.MqpComment);
            Assert.Equal(expected.MqpFileVersion, actual.MqpFileVersion);
            Assert.Equal(expected.MQPDataVersion, actual.MQPDataVersion);
            Assert.Equal(expected.Revision, actual.Revision);
            Assert.Equal(expected.Version, actual.Version);
            Assert.Equal(expected.DataChanged, actual.DataChanged);
            Assert.Equal(expected.PaperSizeUnit, actual.PaperSizeUnit);
            Assert.Same(expected.EngineConfigrationManager, actual.EngineConfigrationManager);
            Assert.Equal(expected.Id, actual.Id);
            Assert.Equal(expected.UserSpecific1, actual.UserSpecific1);
            Assert.Equal(expected.UserSpecific2, actual.UserSpecific2);
            Assert.Equal(expected.Conformability, actual.Conformability);
            Assert.Equal(expected.MachineGuid, actual.MachineGuid);
            Assert.Equal(expected.TrayList, actual.TrayList);
            Assert.Equal(expected.SynchState, actual.SynchState);
            Assert.Equal(expected.DeviceSerialNumber, actual.DeviceSerialNumber);
            Assert.Equal(expected.CommittedCheck, actual.CommittedCheck);
            Assert.Equal(expected.MediaManual, actual.MediaManual);
            Assert.True(expected.PrintControl.Equals(actual.PrintControl));
            Assert.NotSame(expected.PrintControl, actual.PrintControl);
            Assert.Equal(expected.EngineParam, actual.EngineParam);
            Assert.NotSame(expected.EngineParam, actual.EngineParam);
            Assert.True(expected.Equals(actual));
        }

        [Fact]
        public void Clone_keeps_every_property_and_copies_control_and_engine_data()
        {
            var media = FullMedia();

            var clone = (CustomMedia)media.Clone();

            Assert.IsType<CustomMedia>(clone);
            AssertSameValues(media, clone);
            Assert.Equal(media.Guid, clone.Guid);

            // The clone owns its values: changing it leaves the source as it was.
            clone.PrintControl.PaperWeight = 200;
            clone.EngineParam[0] = 9;
            // The literal is unsigned to match PaperWeight's type for Assert.Equal.
            Assert.Equal(128u, media.PrintControl.PaperWeight);
            Assert.Equal(6, media.EngineParam[0]);
        }

        [Fact]
        public void Copy_takes_every_value_but_keeps_the_own_guid()
        {
            var source = FullMedia();
            var target = NewMedia("other");

            target.Copy(source);

            AssertSameValues(source, target);
            Assert.Equal("guid-other", target.Guid);
        }

        [Fact]
        public void Engine_values_not_yet_submitted_pass_to_clone_and_copy()
        {
            var media = NewMedia("Paper A");
            Assert.Equal(5, media.GetItem(1).Value);
            // Editing the item changes only the in-memory item; EngineParam stays null until a
            // submit.
            media.GetItem(1).Value = 8;

            var clone = (CustomMedia)media.Clone();
            var target = NewMedia("other");
            target.Copy(media);

            Assert.Equal(8, clone.GetItem(1).Value);
            Assert.Equal(8, target.GetItem(1).Value);
            // The clone holds its own item object, so later edits to either media do not leak into
            // the other.
            Assert.NotSame(media.GetItem(1), clone.GetItem(1));
            Assert.Null(media.EngineParam);

            media.SubmitChangedEngineItems();
            Assert.Equal(new byte[] { 8, 3 }, media.EngineParam.Take(2));
        }

        private static MediaComparedResult Compare(CustomMedia x, CustomMedia y)
        {
            // An empty calibration list is enough for these comparisons.
            var machine = new MachineSetting { Machine = MachineType.TaurusC2, Calibrations = new List<CalibrationInfo>() };
            return new MediaComparer(new EngineConfig(), machine).Compare(x, y);
        }

        [Fact]
        public void MediaComparer_reports_the_differing_properties()
        {
            var x = NewMedia("Paper A");
            var y = NewMedia("Paper B");
            // Only the registered name and item 1 differ. The expected rows are the name row and
            // then item 1 under its screen title, in that order.
            y.GetItem(1).Value = 7;

            var result = Compare(x, y);

            Assert.True(result.IsDifferent);
            var diffs = result.ResultList.Where(r => r.IsDifferent).ToList();
            Assert.Equal(new[] { Resources.UserRegisName, Resources.Tray + Resources.APP_ComparedItemSeparator + Resources.PaperWeight },
                         diffs.Select(r => r.DisplayName));
            Assert.Equal("Paper A", diffs[0].DisplayValueX);
            Assert.Equal("Paper B", diffs[0].DisplayValueY);
            // Item 2 is on no screen; it only feeds the combined row, which stays "same".
            Assert.Contains(result.ResultList, r => r.DisplayName == Resources.APP_ComparedOthersName && !r.IsDifferent);
        }

        [Fact]
        public void MediaComparer_finds_no_difference_between_a_media_and_its_clone()
        {
            var x = NewMedia("Paper A");
            // Item 2 is on no screen, so this unsubmitted value reaches only the combined row. The
            // clone carries it over, which keeps that row equal.
            x.GetItem(2).Value = 9;

            var result = Compare(x, (CustomMedia)x.Clone());

            Assert.False(result.IsDifferent);
            // Every row, including the combined one, shows the same text on both sides.
            Assert.All(result.ResultList, r => Assert.Equal(r.DisplayValueX, r.DisplayValueY));
        }
    }
}

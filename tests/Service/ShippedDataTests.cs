/*
 * Checks that the machine data embedded in the Service assembly resolves for each machine family
 * in the Machines table. That table feeds the theories directly, and MachinesByDestination crosses
 * it with every supported destination for the per-destination ones. The tests read the data
 * through the instances returned by GetInstance and through freshly built ProductionManager,
 * EngineItemsFactory and CustomMedia objects. They assert names, counts, byte ranges and values
 * taken from that data.
 */
using System.Linq;
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Service;
using Com.Ralvirix.Obdavia.Service.Engine;
using Com.Ralvirix.Obdavia.Service.Local;
using Xunit;

namespace MediaManagementTool.Tests.Service
{
    /// <summary>
    /// The machine data embedded in the Service assembly (Resource/MachineData): one shipped model
    /// per machine family, and every resource the code names for it.
    /// </summary>
    public class ShippedDataTests
    {
        /// <summary>Machine type, model and the model name a device of each family reports.</summary>
        public static readonly TheoryData<MachineType, MachineModel, string> Machines = new TheoryData<MachineType, MachineModel, string>
        {
            { MachineType.TaurusC3, MachineModel.TAURUS3_A, "IM C8000" },       // GW
            { MachineType.AndromedaP2, MachineModel.ANDROMEDAP2_A, "Pro C9500" }, // Kurofune
            { MachineType.TaurusC2, MachineModel.All, "Pro C5300S" },          // Fiery
            { MachineType.AndromedaP1, MachineModel.All, "Pro A1" },           // GW
        };

        /// <summary>
        /// Crosses each Machines row with each destination from DestinationEx.GetSupported and
        /// drops the model-name column, so four machines and three destinations would give twelve
        /// rows.
        /// </summary>
        public static TheoryData<MachineType, MachineModel, Destination> MachinesByDestination()
        {
            var data = new TheoryData<MachineType, MachineModel, Destination>();
            foreach (var m in Machines)
            {
                foreach (var destination in DestinationEx.GetSupported())
                {
                    // TheoryData rows enumerate as object arrays, so m[0] and m[1] are cast back
                    // to their types; m[2], the model name, is not needed here.
                    data.Add((MachineType)m[0], (MachineModel)m[1], destination);
                }
            }
            return data;
        }

        [Fact]
        public void ProductionManager_reads_the_production_names_from_system1()
        {
            var manager = new ProductionManager();

            // Assert.Equal compares the two sequences element by element, so the production list
            // must hold exactly the Machines types in the same order.
            Assert.Equal(Machines.Select(x => (MachineType)x[0]), manager.ProductionList.Select(x => x.DefinedMachineType));
            foreach (var m in Machines)
            {
                // Each reported model name must lead back to its type and first model, and
                // GetProductionName must give the same name from type and model, so the lookup
                // works in both directions.
                var production = manager.GetProduction((string)m[2]);
                Assert.Equal((MachineType)m[0], production.DefinedMachineType);
                Assert.Equal((MachineModel)m[1], production.FirstMachineModel);
                Assert.Equal((string)m[2], LocalFileService.GetProductionName((MachineType)m[0], (MachineModel)m[1]));
            }
            // An unknown model name gives null instead of throwing.
            Assert.Null(manager.GetProduction("Unknown Printer"));
        }

        [Theory]
        [MemberData(nameof(MachinesByDestination))]
        public void PaperLibraryReader_lists_the_media_sizes_and_types_of_each_machine(MachineType machine, MachineModel model, Destination destination)
        {
            var reader = PaperLibraryReader.GetInstance();

            // Trays 1, 2, 3 and A must all offer A4 LEF in every destination; sizes are matched by
            // ObjectName against the integer value of the PaperSize member.
            foreach (var tray in new[] { "1", "2", "3", "A" })
            {
                var sizes = reader.GetSupportMediaSize(machine, destination, tray, null).Select(x => x.ObjectName).ToList();
                Assert.Contains((int)PaperSize.A4_LEF, sizes);
            }
            // Tray 1 must report no custom-size support and tray 2 must report it, and Single also
            // requires exactly one tray entry for each ID.
            Assert.False(reader.GetSupportInputTray(NewSetting(machine, destination), "1").Single().CMIsCustomSizeSupported);
            Assert.True(reader.GetSupportInputTray(NewSetting(machine, destination), "2").Single().CMIsCustomSizeSupported);
            // These two checks fix their own destination instead of the theory's, so they run
            // again for every destination row.
            Assert.Contains((int)PaperSize.A3_SEF, reader.GetSupportMediaSize(machine, Destination.Japan, "2", null).Select(x => x.ObjectName));
            Assert.Contains((int)PaperSize.Letter_SEF, reader.GetSupportMediaSize(machine, Destination.NorthAmerica, "2", null).Select(x => x.ObjectName));

            // The distinct paper type names for tray A, sorted, must be exactly these five,
            // whatever the destination.
            var types = reader.GetSupportMediaType(machine, destination, new[] { "A" }, null);
            Assert.Equal(new[] { "black", "color", "gloss", "plain", "recycled" }, types.Select(x => x.PaperTypeName).Distinct().OrderBy(x => x));
            // The plain_E80g entry must carry the weight range 641 to 800, and gloss_D64g must be
            // absent from the list.
            Assert.Contains(types, x => x.ObjectName == "plain_E80g" && x.WeightNumber == "E80g" && x.CMMinWeight == 641 && x.CMMaxWeight == 800);
            Assert.DoesNotContain(types, x => x.ObjectName == "gloss_D64g");
            // Each machine must have five conversion types, and the last test loops over these
            // same entries.
            Assert.Equal(5, reader.GetConversionType(machine).Count);
        }

        [Theory]
        [MemberData(nameof(Machines))]
        public void LocalFileService_finds_the_engine_structure_of_each_machine(MachineType machine, MachineModel model, string modelName)
        {
            // The engine parameter structure returned for a machine must list that machine among
            // its Machines.
            var structure = LocalFileService.GetInstance().GetEngineParamsStructure(machine);

            Assert.Contains(machine, structure.Machines);
            int size = machine.GetPresetEngineSize();
            // Both the value bytes and the default bytes of each parameter must fit in the preset
            // size; for example, offset 10 with 4 bytes needs a size of at least 14.
            Assert.All(structure.EngineParams, p => Assert.True(p.ByteOffset + p.ByteNumber <= size && p.ByteDefOffset + p.ByteNumber <= size));
            // Item IDs must be unique, so the count of distinct IDs equals the parameter count.
            Assert.Equal(structure.EngineParams.Count, structure.EngineParams.Select(x => x.ItemId).Distinct().Count());

            // Items built for Japan must match the preset data size and hold one item per
            // structure parameter.
            var items = new EngineItemsFactory(LocalFileService.GetInstance()).Create(machine, model, Destination.Japan);
            Assert.Equal(size, items.EngineDataSize);
            Assert.Equal(structure.EngineParams.Count, items.GetItems().Count());
        }

        /// <summary>
        /// For every paper the machine's library converts: the media is valid, its flexible engine
        /// defaults come from the EngineDefaultValue data and its limits from the EngineMinMax data;
        /// the screen structure and the machine picture settings are there too.
        /// </summary>
        [Theory]
        [MemberData(nameof(MachinesByDestination))]
        public void Every_resource_the_code_names_for_a_shipped_machine_resolves(MachineType machine, MachineModel model, Destination destination)
        {
            var files = LocalFileService.GetInstance();
            var reader = PaperLibraryReader.GetInstance();

            // Screen settings must exist both with a null version and with "9.99".
            Assert.NotEmpty(files.GetEngineScreenStructure(machine, null).ScreenSettings);
            Assert.NotEmpty(files.GetEngineScreenStructure(machine, "9.99").ScreenSettings);
            var image = files.GetMachineImageManagementInfors(machine);
            Assert.Contains(image.ImageBlockListInfor.ImageBlockInforList, x => x.TrayBlocName == "MainBody");

            foreach (var conversion in reader.GetConversionType(machine))
            {
                // A new media is built for each conversion, so print-control values from one
                // conversion do not carry into the next.
                var media = new CustomMedia { Machine = machine, MachineModel = model, Destination = destination, EngineConfigrationManager = files };
                media.PrintControl.PaperType = (byte)PaperTypeCodeTypeName.GetPaperTypeCodeFromLibName(conversion.PaperType);
                media.PrintControl.PaperCoated = (byte)PaperCoatedName.GetPaperCoatedTypeFromPaperLibName(conversion.Coated);
                // "white" and "black" map to their own colour types, and any other colour name
                // maps to Multicolor.
                media.PrintControl.Color = (byte)(conversion.Color == "white" ? PaperColorType.White : conversion.Color == "black" ? PaperColorType.Black : PaperColorType.Multicolor);
                // The weight is fixed at F105g so that the fusing defaults asserted below are the
                // same for every conversion.
                media.PrintControl.PaperWeight = (uint)PaperWeightCode.F105g;

                // ManualType is the failure message, so a failure names the conversion that broke.
                Assert.True(reader.IsValid(media), conversion.ManualType);
                // The fusing items 60-63 take 165/165/160/160 from the data for weight F105g (the range midpoint would be 170).
                Assert.Equal(new double[] { 165, 165, 160, 160 }, Enumerable.Range(60, 4).Select(id => media.GetItem(id).DefaultValue));
                // Exactly items 60 to 63 must carry min/max entries; the keys are sorted before
                // the comparison.
                Assert.Equal(new[] { 60, 61, 62, 63 }, MinMaxExService.GetInstance().GetMinMaxValue(media).Keys.OrderBy(x => x));
                // The two families registered with MachineModel.All are checked through
                // K4DefaultValueService initial values, and the others through the K5 flexible
                // default resource stream.
                if (machine == MachineType.TaurusC2 || machine == MachineType.AndromedaP1)
                {
                    Assert.NotEmpty(K4DefaultValueService.GetInstance().GetInitializeValue(machine, (PaperCoatedCode)media.PrintControl.PaperCoated,
                        (PaperTypeCode)media.PrintControl.PaperType, false, false, (PaperColorType)media.PrintControl.Color));
                }
                else
                {
                    Assert.NotNull(new K5FlexibleDefautValueConfigurationResourceManager(machine, model, destination).GetResourceStream());
                }
            }
        }

        /// <summary>
        /// A setting with only machine and destination set is enough for the tray queries above.
        /// </summary>
        private static Com.Ralvirix.Obdavia.Model.Setting.MachineSetting NewSetting(MachineType machine, Destination destination)
        {
            return new Com.Ralvirix.Obdavia.Model.Setting.MachineSetting { Machine = machine, Destination = destination };
        }
    }
}

/*
 * Builds the name of an embedded XML resource from a machine, model and destination once, at
 * construction, and opens a new stream for it on each GetResourceStream call. Each helper maps one
 * enum to a name fragment and throws NotSupportedException for any unmapped value. As a result, an
 * unsupported combination fails in the constructor rather than at lookup time.
 */
using System.IO;
using System.Reflection;
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Model.Enums;

namespace Com.Ralvirix.Obdavia.Service.Engine
{
    public class K5FlexibleDefautValueConfigurationResourceManager : IK5FlexibleDefautValueConfigurationResourceManager
    {
        private string _resourceName;

        private static string _resourceRoot
        {
            get
            {
                return string.Format("{0}.Resource.MachineData.EngineDefaultValue", System.Reflection.Assembly.GetExecutingAssembly().GetName().Name);
            }
        }

        public K5FlexibleDefautValueConfigurationResourceManager(MachineType machine, MachineModel model,
                                                                 Destination destination)
        {
            // For example, TaurusC3, TAURUS3_B and Europe give "<root>.Taurus3_B_EU.xml".
            _resourceName = string.Format("{0}.{1}_{2}_{3}.xml",
                                          _resourceRoot, getK5ResourceMachineValue(machine),
                                          getK5ResourceModelValue(model), getK5ResourceDestinationValue(destination));
        }

        public Stream GetResourceStream()
        {
            // GetManifestResourceStream returns null when no resource has this name, so an
            // unlisted mapped combination reaches the caller as null; the caller owns and disposes
            // the returned stream.
            return Assembly.GetExecutingAssembly().GetManifestResourceStream(_resourceName);
        }

        private static string getK5ResourceMachineValue(MachineType type)
        {
            switch (type)
            {
                // The C3 and P3 variants share the Taurus3 data.
                case MachineType.TaurusC3:
                case MachineType.TaurusP3:
                    return "Taurus3";
                case MachineType.AndromedaP2:
                    return "AndromedaP2";
                default:
                    throw new System.NotSupportedException(string.Format("unknown type [{0}]", type));
            }
        }

        private static string getK5ResourceModelValue(MachineModel model)
        {
            switch (model)
            {
                // TAURUS3_A and ANDROMEDAP2_A both map to "A"; the model is not checked against
                // the machine here.
                case MachineModel.TAURUS3_A:
                case MachineModel.ANDROMEDAP2_A:
                    return "A";
                case MachineModel.TAURUS3_B:
                    return "B";
                default:
                    throw new System.NotSupportedException(string.Format("unknown model [{0}]", model));
            }
        }

        private static string getK5ResourceDestinationValue(Destination destination)
        {
            switch (destination)
            {
                // Japan maps to "DOM", and Europe and MiddleEast share the EU data.
                case Destination.Japan:
                    return "DOM";
                case Destination.NorthAmerica:
                    return "NA";
                case Destination.Europe:
                case Destination.MiddleEast:
                    return "EU";
                default:
                    throw new System.NotSupportedException(string.Format("unknown destination [{0}]", destination));
            }
        }
    }
}

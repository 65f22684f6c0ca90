using Com.Ralvirix.Obdavia.Model.Enums;

namespace Com.Ralvirix.Obdavia.Service.Net.Device.Kurofune
{
    /// <summary>
    /// The controller keeps the paper weight in g/m², the tool a weight class (PaperWeightCode).
    /// A class is sent as its heaviest weight and a weight read back as the class holding it;
    /// -1 is "not specified" (Custom) and goes both ways, also for machines the tool does not know.
    /// </summary>
    public static class KurofunePaperWeight
    {
        // Heaviest weight of each class, lightest class first.
        private static readonly int[] _maxWeights = { 63, 80, 105, 157, 216, 256, 300, 350, 400 };
        private static readonly PaperWeightCode[] _codes =
        {
            PaperWeightCode.D64g, PaperWeightCode.E80g, PaperWeightCode.F105g, PaperWeightCode.G157g, PaperWeightCode.H216g,
            PaperWeightCode.I256g, PaperWeightCode.J300g, PaperWeightCode.K350g, PaperWeightCode.L200g,
        };

        public static double GetPaperWeight(MachineType machine, int weightCode)
        {
            int index = System.Array.IndexOf(_codes, (PaperWeightCode)weightCode);
            return machine.IsSupported() && index >= 0 ? _maxWeights[index] : -1;
        }

        /// <summary>Custom for -1 or 0, Unknown above the heaviest class.</summary>
        public static PaperWeightCode GetPaperWeightType(MachineType machine, double weight)
        {
            if (!machine.IsSupported() || weight <= 0)
            {
                return PaperWeightCode.Custom;
            }
            for (int i = 0; i < _maxWeights.Length; i++)
            {
                if (weight <= _maxWeights[i]) return _codes[i];
            }
            return PaperWeightCode.Unknown;
        }
    }
}

using Com.Ralvirix.Obdavia.Model.Machine;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.GwApi.ApiProviders.DeviceInfo
{
    /// <summary>
    /// Information of Feeder/Finisher/Output options
    /// </summary>
    public class OptionInfo
    {
        /// <summary>
        /// Feeder options
        /// </summary>
        public IEnumerable<FeederOption> FeederOptions { get; private set; }

        /// <summary>
        /// Finisher options
        /// </summary>
        public IEnumerable<FinisherOption> FinisherOptions { get; private set; }

        /// <summary>
        /// Output options
        /// </summary>
        public IEnumerable<OutputOption> OutputOptions { get; private set; }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="feederOpions">feeder</param>
        /// <param name="finisherOptions">finisher</param>
        /// <param name="outputOptions">output options</param>
        public OptionInfo(IEnumerable<FeederOption> feederOpions, IEnumerable<FinisherOption> finisherOptions, IEnumerable<OutputOption> outputOptions)
        {
            // A null argument becomes an empty list, so these properties are never null.
            FeederOptions = feederOpions == null ? new List<FeederOption>() : feederOpions;
            FinisherOptions = finisherOptions == null ? new List<FinisherOption>() : finisherOptions;
            // Non-null sequences are stored as given, not copied, so later changes by the caller
            // show through.
            OutputOptions = outputOptions == null ? new List<OutputOption>() : outputOptions;
        }
    }
}

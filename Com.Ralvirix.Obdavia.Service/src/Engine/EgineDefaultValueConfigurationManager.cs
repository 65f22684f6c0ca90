/*
 * Hands out one shared, lazily built flexible default-value configuration per machine key through
 * a single instance that GetInstance returns. GetFlexibleDefalutValueConfiguration uses the
 * machine type to pick the K4 or K5 family. Each family keeps its own cache dictionary, so
 * repeated requests for the same key return the same object. K4 entries are built from the machine
 * and the K4DefaultValueService singleton. K5 entries are built from a resource manager created
 * for the exact machine, model and destination.
 */
using System;
using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Model.Enums;

namespace Com.Ralvirix.Obdavia.Service.Engine
{
	public class EgineDefaultValueConfigurationManager
	{
		/// <summary>
		/// Created eagerly when the type initializes; the private constructor keeps it the only
		/// instance.
		/// </summary>
		private static EgineDefaultValueConfigurationManager _instance = new EgineDefaultValueConfigurationManager();
		private Dictionary<Tuple<MachineType, MachineModel, Destination>, K5FlexibleDefaultValueConfiguration> _k5ConfigCacheMap
			= new Dictionary<Tuple<MachineType, MachineModel, Destination>, K5FlexibleDefaultValueConfiguration>();

		private Dictionary<MachineType, K4FlexibleDefaultValueConfiguration> _k4ConfigCacheMap
			= new Dictionary<MachineType, K4FlexibleDefaultValueConfiguration>();
		private EgineDefaultValueConfigurationManager()
		{
        }

        public static EgineDefaultValueConfigurationManager GetInstance()
        {
            return _instance;
        }
        /// <summary>
        /// AndromedaP1, TaurusC2 and TaurusP2 share the K4 configuration keyed by machine only, so model and destination
        /// are ignored for them. AndromedaP2, TaurusC3 and TaurusP3 are keyed by machine, model and destination. Any
        /// other machine throws ArgumentException.
        /// </summary>
        public IFlexibleDefaultValueConfiguration GetFlexibleDefalutValueConfiguration(MachineType machine, MachineModel model, Destination destination)
        {
            switch (machine)
            {
                case MachineType.AndromedaP1:
                case MachineType.TaurusC2:
                case MachineType.TaurusP2:
                    return getK4Config(machine);

                case MachineType.AndromedaP2:
                case MachineType.TaurusC3:
                case MachineType.TaurusP3:
                    return getK5Config(machine, model, destination);

                default:
                    throw new ArgumentException($"unsupported machine [{machine}]");
            }
        }

        private IFlexibleDefaultValueConfiguration getK4Config(MachineType machine)
        {
			if(!_k4ConfigCacheMap.ContainsKey(machine))
			{
				// Built on the first request for this machine only; later calls return the cached
				// object.
				_k4ConfigCacheMap[machine] = new K4FlexibleDefaultValueConfiguration(machine, K4DefaultValueService.GetInstance());
			}
			return _k4ConfigCacheMap[machine];
		}

		private IFlexibleDefaultValueConfiguration getK5Config(MachineType machine, MachineModel model, Destination destination)
		{
			// Tuple.Create gives structural equality, so (TaurusC3, m, d) built twice finds the
			// same cache entry.
			var key = Tuple.Create(machine, model, destination);
			if(!_k5ConfigCacheMap.ContainsKey(key))
			{
				var resourceManager = new K5FlexibleDefautValueConfigurationResourceManager(machine, model, destination);
                _k5ConfigCacheMap[key] = new K5FlexibleDefaultValueConfiguration(resourceManager);
			}
			return _k5ConfigCacheMap[key];
		}
	}
}

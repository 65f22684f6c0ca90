/*
 * Groups machine settings by machine type and then by machine model, and answers display-name
 * queries from that grouping. The first call to GetInstance builds one shared instance from the
 * default repository. That instance reads all settings once and then rebuilds the whole map each
 * time the repository raises its settings-update event. Each type/model pair is held by a
 * ModelMachineName. It buckets settings by their ModelName and supplies the slash-joined model
 * names and the flattened setting lists that the public queries return.
 */
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Machine;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Service.Repositories.Machines;
using System.Collections.Generic;
using System.Linq;

namespace Com.Ralvirix.Obdavia.Service.Local
{
    public class MachineModelService
    {
        /// <summary>
        /// Used as the separator between model names in every joined string this service returns.
        /// </summary>
        private static readonly string ConcatSeparetor = "/";

        private static MachineModelService _instance;
        private IMachineRepository _machineRepository;

        /// <summary>
        /// Built lazily on the first call; later calls return the same object, so every caller
        /// shares one map.
        /// </summary>
        public static MachineModelService GetInstance()
        {
            if (_instance == null)
            {
                _instance = new MachineModelService(MachineRepository.GetInstance());
                return _instance;
            }
            else
            {
                return _instance;
            }
        }

        /// <summary>
        /// Maps machine type, then machine model, to the group of settings for that pair.
        /// SetMachines replaces its whole contents on each rebuild.
        /// </summary>
        private Dictionary<MachineType, Dictionary<MachineModel, ModelMachineName>> _map = new Dictionary<MachineType, Dictionary<MachineModel, ModelMachineName>>();

        protected MachineModelService(IMachineRepository machineRepository)
        {
            _machineRepository = machineRepository;
            // The map is filled before the handler is attached, so the instance starts with the
            // current settings and then follows later updates.
            SetMachines(_machineRepository.GetAll());
            _machineRepository.OnUpdateMachineSettings += MachineRepository_OnUpdateMachineSettings;
        }

        private void MachineRepository_OnUpdateMachineSettings(IEnumerable<MachineSetting> newMachineSettings)
        {
            SetMachines(newMachineSettings);
        }

        /// <summary>
        /// Clears the map first so that settings no longer in the repository disappear. The
        /// production name is looked up for every setting, but only the first setting for a
        /// type/model pair creates the group and fixes its Name.
        /// </summary>
        private void SetMachines(IEnumerable<MachineSetting> machineSettings)
        {
            _map.Clear();
            foreach (var machine in machineSettings)
            {
                string productionName = LocalFileService.GetProductionName(machine.Machine, machine.MachineModel);
                if (!_map.ContainsKey(machine.Machine))
                {
                    _map[machine.Machine] = new Dictionary<MachineModel, ModelMachineName>();
                }
                if (!_map[machine.Machine].ContainsKey(machine.MachineModel))
                {
                    _map[machine.Machine][machine.MachineModel] = new ModelMachineName(machine.MachineModel, productionName);
                }
                _map[machine.Machine][machine.MachineModel].AddMachine(machine);
            }
        }

        /// <summary>
        /// Has three outcomes. A known type/model pair returns its own model names joined by "/". A
        /// known type with model 0 returns the union of model names across all models of that type,
        /// for example {X,Y} and {Y,Z} give X, Y and Z once each. In every other case it falls back
        /// to the production name.
        /// </summary>
        public string GetJoinModelNames(MachineType type, MachineModel model)
        {
            if (_map.ContainsKey(type) && _map[type].ContainsKey(model))
            {
                return _map[type][model].JoinModelNames(ConcatSeparetor);
            }

            if (_map.ContainsKey(type) && model == 0)
            {
                // HP7&WD-CoEはセットで利用する為
                HashSet<string> modelNames = new HashSet<string>();
                foreach (var temp in _map[type].Values)
                {
                    foreach (var name in temp.ModelNames)
                    {
                        modelNames.Add(name);
                    }
                }
                return string.Join(ConcatSeparetor, modelNames.ToArray());
            }
            return LocalFileService.GetProductionName(type, model);
        }

        /// <summary>
        /// Keys each group by (production name, joined model names) and maps it to all its
        /// settings. If two type/model pairs produce the same key, the pair visited later replaces
        /// the earlier one.
        /// </summary>
        public Dictionary<KeyValuePair<string, string>, IList<MachineSetting>> GetMachineTypeModelNameMap()
        {
            Dictionary<KeyValuePair<string, string>, IList<MachineSetting>> map = new Dictionary<KeyValuePair<string, string>, IList<MachineSetting>>();

            foreach (var type in _map.Keys)
            {
                foreach (var model in _map[type].Keys)
                {
                    var machineTypeName = _map[type][model].Name;
                    var machineModelName = _map[type][model].JoinModelNames(ConcatSeparetor);
                    KeyValuePair<string, string> createKey = new KeyValuePair<string, string>(machineTypeName, machineModelName);
                    map[createKey] = _map[type][model].MachineSettings;
                }
            }

            return map;
        }

        /// <summary>
        /// Returns the production name as Key and the same joined model-name string as
        /// GetJoinModelNames, including its model-0 and fallback cases, as Value.
        /// </summary>
        public KeyValuePair<string, string> GetUsedMachineModelNames(MachineType type, MachineModel model)
        {
            string typeName = LocalFileService.GetProductionName(type, model);

            string modelName = GetJoinModelNames(type, model);

            return new KeyValuePair<string, string>(typeName, modelName);
        }
    }

    /// <summary>
    /// Holds the settings for one type/model pair, bucketed by each setting's ModelName. The bucket
    /// keys are the distinct model names that get joined.
    /// </summary>
    internal class ModelMachineName
    {
        private Dictionary<string, List<MachineSetting>> _machineMap = new Dictionary<string, List<MachineSetting>>();

        public ModelMachineName(MachineModel model, string name)
        {
            Model = model;
            Name = name;
        }

        public MachineModel Model { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        /// A setting whose ModelName is already present is appended to that bucket, so duplicate
        /// settings are kept rather than replaced.
        /// </summary>
        public void AddMachine(MachineSetting machineSetting)
        {
            if (!_machineMap.ContainsKey(machineSetting.ModelName))
            {
                _machineMap[machineSetting.ModelName] = new List<MachineSetting>();
            }
            _machineMap[machineSetting.ModelName].Add(machineSetting);
        }

        public string JoinModelNames(string separator)
        {
            return string.Join(separator, _machineMap.Keys.ToArray());
        }

        /// <summary>
        /// Returns a new list on each read, so changing the result does not affect the buckets.
        /// </summary>
        public List<string> ModelNames
        {
            get
            {
                return _machineMap.Keys.ToList();
            }
        }

        /// <summary>
        /// Flattens all buckets into a fresh list on each read. Callers of
        /// GetMachineTypeModelNameMap therefore receive a separate list per key.
        /// </summary>
        public List<MachineSetting> MachineSettings
        {
            get
            {
                var joinList = new List<MachineSetting>();
                foreach (var spareMachines in this._machineMap.Values)
                {
                    joinList.AddRange(spareMachines);
                }

                return joinList;
            }
        }
    }
}

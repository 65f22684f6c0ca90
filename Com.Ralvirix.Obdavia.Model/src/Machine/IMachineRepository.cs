/*
 * Declares a repository of machine settings that supports lookup by predicate, by id or in full,
 * along with create, update and delete. It also raises an event that hands subscribers the new
 * settings.
 */
using System;
using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Model.Setting;

namespace Com.Ralvirix.Obdavia.Model.Machine
{
    public delegate void UpdateMachineEvent(IEnumerable<MachineSetting> newMachineSettings);

    public interface IMachineRepository
    {
        event UpdateMachineEvent OnUpdateMachineSettings;
        IList<MachineSetting> Get(Predicate<MachineSetting> match);
        IList<MachineSetting> GetAll();
        MachineSetting GetById(string guid);
        void Create(MachineSetting info);
        void Update(MachineSetting info);
        void Delete(MachineSetting info);
    }
}

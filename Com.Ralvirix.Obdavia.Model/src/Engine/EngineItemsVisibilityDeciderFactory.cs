/*
 * Chooses the visibility decider by machine type. TaurusC2, AndromedaP1 and TaurusP2 get the base
 * decider, which accepts every parameter. TaurusC3 and TaurusP3 share one subclass, and
 * AndromedaP2 gets its own.
 */
using System;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Setting;

namespace Com.Ralvirix.Obdavia.Model.Engine
{
    public class EngineItemsVisibilityDeciderFactory
    {
        public EngineItemsVisibilityDecider Create(MachineSetting machineSetting)
        {
            switch (machineSetting.Machine)
            {
                case MachineType.TaurusC2:
                case MachineType.AndromedaP1:
                case MachineType.TaurusP2:
                    return new EngineItemsVisibilityDecider(machineSetting);
                case MachineType.TaurusC3:
                    return new TaurusC3P3EngineItemsVisibilityDecider(machineSetting);
                case MachineType.TaurusP3:
                    return new TaurusC3P3EngineItemsVisibilityDecider(machineSetting);
                case MachineType.AndromedaP2:
                    return new AndromedaP2EngineItemsVisibilityDecider(machineSetting);
                default:
                    // Any other machine type is rejected, and the message names the type.
                    throw new NotSupportedException(
                        string.Format("unsupported machine type [{0}]", machineSetting.Machine));
            }
        }
    }
}

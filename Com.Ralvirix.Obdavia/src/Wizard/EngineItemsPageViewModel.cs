using System;
using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.ViewModel;

namespace Com.Ralvirix.Obdavia.Wizard
{
    /// <summary>
    /// Base of the wizard pages that show a fixed set of engine items of one media. Every value
    /// change of a shown item raises ParameterChangedEvent, so the wizard clears the page's done
    /// mark. Items given to UsePaperLimits follow the per-paper limits, recomputed whenever one of
    /// the paper attributes of the PrintControl changes.
    /// </summary>
    public abstract class EngineItemsPageViewModel : ViewModelBase, IWizardViewModel
    {
        private static readonly HashSet<string> _paperAttributes =
            new HashSet<string>(Enum.GetNames(typeof(FusingSetting.MediaAttribute)));

        private readonly List<EngineItemSetting> _limited = new List<EngineItemSetting>();

        protected CustomMedia Media { get; private set; }

        /// <summary>
        /// Source of the per-paper limits; set before UsePaperLimits is called.
        /// </summary>
        protected IEngineMinMaxEx LimitService { get; set; }

        public event NotifyParameterChangeDelegate ParameterChangedEvent;

        protected EngineItemsPageViewModel(CustomMedia media)
        {
            Media = media;
        }

        /// <summary>
        /// Wraps engine item id of the media for the screen.
        /// </summary>
        protected EngineItemSetting Add(int id, string name)
        {
            var setting = new EngineItemSetting(Media, id, name);
            setting.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(EngineItemSetting.Value))
                {
                    ParameterChangedEvent?.Invoke();
                }
            };
            return setting;
        }

        protected void UsePaperLimits(params EngineItemSetting[] settings)
        {
            if (_limited.Count == 0)
            {
                Media.PrintControl.PropertyChanged += (sender, e) =>
                {
                    if (_paperAttributes.Contains(e.PropertyName))
                    {
                        EngineItemSetting.ApplyLimits(Media, LimitService, _limited);
                    }
                };
            }
            _limited.AddRange(settings);
            EngineItemSetting.ApplyLimits(Media, LimitService, settings);
        }

        protected void NotifyParameterChanged()
        {
            ParameterChangedEvent?.Invoke();
        }

        #region IWizardViewModel
        public virtual bool VerifyData()
        {
            return true;
        }

        public abstract string GetHelpFileName();

        /// <summary>
        /// The host page builds a new page for another media, so this page keeps its own.
        /// </summary>
        public virtual void SettingMachineAndMedia(CustomMedia media, MachineSetting machineSetting)
        {
        }

        public virtual void SettingTrayNumber(string traynumber)
        {
        }
        #endregion
    }
}

/*
 * Finds, for an engine item ID, the screen setting that defines it and wraps it in a display
 * service that turns item values into a screen-qualified label and a readable value. The
 * constructor resolves the screen settings for the machine and system version once.
 * GetEngineDisplayService then checks a per-instance cache before searching those settings. Found
 * services are kept by ID, so every comparer built for the same item shares one instance.
 */
using System;
using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Model.Setting;

namespace Com.Ralvirix.Obdavia.Model.Media.Comparision
{
    /// <summary>
    /// エンジン表示を提供するサービス
    /// </summary>
    class DisplayService
    {
        private List<ScreenSetting> _screenSettings;
        private List<CalibrationInfo> _calibrations;

        /// <summary>
        /// Holds only successful lookups. IDs with no setting are not stored, so they are searched
        /// again on each request.
        /// </summary>
        private Dictionary<int, IEngineDisplayService> _engineServiceCache
                    = new Dictionary<int, IEngineDisplayService>();

        public DisplayService(IEngineConfigurationManager configManager, MachineSetting machineSetting)
        {
            if(configManager == null)
            {
                throw new ArgumentNullException("configManager");
            }

            if(machineSetting == null)
            {
                throw new ArgumentNullException("machineSetting");
            }

            // The screen structure is resolved only here, and later lookups read only this list,
            // so a different machine or system version needs a new instance.
            _screenSettings = configManager.GetEngineScreenStructure(machineSetting.Machine, machineSetting.SystemVersion).ScreenSettings;
            _calibrations = machineSetting.Calibrations;
        }

        /// <summary>
        /// アイテムIDを指定して表示情報を取得する
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IEngineDisplayService GetEngineDisplayService(int itemId)
        {
            if (_engineServiceCache.ContainsKey(itemId))
            {
                return _engineServiceCache[itemId];
            }
            else
            {
                var dispService = createEngineDisplayService(_screenSettings, itemId);
                if(dispService != null)
                {
                    _engineServiceCache[itemId] = dispService;
                }

                return dispService;
            }
        }

        /// <summary>
        /// EngineDisplayService を生成する
        /// </summary>
        /// <param name="screenSettings"></param>
        /// <param name="itemId"></param>
        /// <returns></returns>
        private IEngineDisplayService createEngineDisplayService(IEnumerable<ScreenSetting> screenSettings, int itemId)
        {
            // Walks the screens in order and the groups within each screen, and returns at the
            // first group whose GetSettingById finds the ID. If two screens define the same ID,
            // the earlier screen's title is used. A ListSetting gets the list-aware service and
            // any other setting gets the value-plus-unit service.
            foreach (ScreenSetting entry in _screenSettings)
            {
                if (entry.GroupSettings != null)
                {
                    foreach (GroupSetting group in entry.GroupSettings)
                    {
                        var setting = group.GetSettingById(itemId);
                        if (setting != null)
                        {
                            if (setting is ListSetting)
                            {
                                return new ListEngineDisplayService(entry.ScreenTitle, setting as ListSetting, itemId);
                            }
                            else
                            {
                                return new NormalEngineDisplayService(entry.ScreenTitle, setting, itemId);
                            }
                        }
                    }
                }
            }

            return null;
        }
    }
}

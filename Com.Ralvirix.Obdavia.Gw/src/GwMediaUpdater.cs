/*
 * Pushes an edited custom paper and its engine items to the printer and reconciles which input
 * trays hold it. Update maps the media and compares the catalog with the printer's current paper.
 * Only a difference triggers a full update, and before it the paper is unassigned from all of its
 * trays; if the update fails, the old trays are reassigned where possible. Advanced items are
 * always sent afterwards. Tray assignments are then adjusted by difference, so trays that stay the
 * same are not touched.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Ralvirix.Obdavia.GwApi.ApiProviders;
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.AdvancedInfo;
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.SettingsInfo;
using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Enums;
using Com.Ralvirix.Obdavia.Model.Setting;

namespace Com.Ralvirix.Obdavia.Gw
{
    internal class GwMediaUpdater
    {
        private ISettingsInfoApi _settingsInfoApi;
        private IAdvancedInfoApi _advancedInfoApi;
        private GwMediaMapper _mapper;

        public GwMediaUpdater(ISettingsInfoApi settingInfoApi, IAdvancedInfoApi advancedInfoApi)
        {
            if (settingInfoApi == null)
                throw new System.ArgumentNullException("settingInfoApi");
            if (advancedInfoApi == null)
                throw new System.ArgumentNullException("advancedInfoApi");

            _settingsInfoApi = settingInfoApi;
            _advancedInfoApi = advancedInfoApi;

            _mapper = new GwMediaMapper();
        }

        /// <summary>
        /// カスタム用紙を更新する。
        /// </summary>
        public void Update(GwMedia media, MachineSetting machieSetting)
        {
            media.SubmitChangedEngineItems();
            var mapper = new GwMediaMapper();

            var catalog = mapper.ToPaperCatalog(media);
            var advancedItems = mapper.ToAdvancedInfoEngineItems(media, machieSetting);

            var current = _settingsInfoApi.GetCustomPaper(catalog.CustomPaperId);
            // Tracks whether the printer still holds tray assignments for the paper; it becomes
            // false once they are removed before a full update.
            var hasAssign = current.Tray != null && current.Tray.Count > 0;
            if (!catalog.IsSame(current))
            {
                log.Info("custom papers are different");
                if (hasAssign)
                {
                    log.Info(string.Format("unassign from trays before updating ({0})", string.Join(", ", current.Tray)));
                    unassignFromTrays(current.Tray);
                    hasAssign = false;
                }

                try
                {
                    _settingsInfoApi.UpdateCustomPaper(catalog, true);
                }
                catch (GwApi.GwApiException)
                {
                    // The check uses current.Tray because hasAssign is already false here. The
                    // original exception is rethrown, and a failure to reassign is only logged.
                    if (current.Tray != null && current.Tray.Count > 0)
                    {
                        log.Info("failed to update, try to restore assigning to trays");
                        try
                        {
                            assignToTrays(current.CustomPaperId, current.Tray);
                        }
                        catch (GwApi.GwApiException e)
                        {
                            log.Error("failed to assign to tray", e);
                        }
                    }
                    throw;
                }
            }
            else
            {
                log.Info("custom papers are the same, only update advancedInfo");
            }
            // Sent both when the catalog changed and when it did not.
            _advancedInfoApi.ModifyAdvancedInfo(advancedItems);

            // Nothing is left to reconcile when the media wants no trays and none remain assigned.
            // After a changed catalog this leaves the previously assigned trays empty.
            if (!media.IsAssignedToTray && !hasAssign)
                return;

            var obdaviaTrays = new GwInputTrayMapper().ToGwTrayNumbers(media.GetTrayList());

            // With current trays {T1,T2} and target {T2,T3} on an unchanged catalog, only T1 is
            // unassigned.
            var unassignedTrays = !hasAssign ?
                   new List<MediaTray>()
                 : current.Tray.Where(x => !obdaviaTrays.Any(y => y == x));
            log.Info(string.Format("unassignedTrays={0}", string.Join(",", unassignedTrays)));

            unassignFromTrays(unassignedTrays);

            // In the same example only T3 is assigned. When hasAssign is false, every target tray
            // is assigned.
            var assignedTrays = !hasAssign ?
                  obdaviaTrays
                : obdaviaTrays.Where(x => !current.Tray.Any(y => y == x));
            log.Info(string.Format("assignedTrays trays={0}", string.Join(",", assignedTrays)));

            assignToTrays(catalog.CustomPaperId, assignedTrays);

        }

        private void assignToTrays(string customPaperId, IEnumerable<MediaTray> trays)
        {
            // A null sequence is treated as no trays.
            if (trays == null) return;

            foreach (var t in trays)
            {
                _settingsInfoApi.AssignCustomPaperToTray(customPaperId, t, false);
            }
        }

        private void unassignFromTrays(IEnumerable<MediaTray> trays)
        {
            if (trays == null) return;

            foreach (var t in trays)
            {
                _settingsInfoApi.UnAssignCustomPaperToTray(t, false);
            }
        }

        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}

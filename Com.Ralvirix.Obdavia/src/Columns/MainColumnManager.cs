/*
 * Column manager for the main grid, pairing the full set of registered column defaults with the
 * main grid's own settings repository. The order of the list is the default left-to-right order
 * that Initialize applies, starting after the checkbox column at index 0.
 */
using Com.Ralvirix.Obdavia.Service.Repositories.AppSettings;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Columns
{
    public class MainColumnManager : ColumnManager
    {
        private MainColumnInfoRepository _repository;
        /// <summary>
        /// Built once per process. Each GetConfig call makes sure ColumnKeyExt's static constructor
        /// has already filled its table, and an unregistered key here would make type
        /// initialization fail.
        /// </summary>
        private static readonly List<ColumnConfig> _configList = new List<ColumnConfig>()
        {
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.Id),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.SynchronizedStatus),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.MqpStatus),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.UserRegistrationName),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.CustomPaperId),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.Vendor),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.MakerName),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.PaperSize),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.Weight),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.Thickness),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.ModelName),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.Status),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.MachineName),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.TrayNumber),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.PaperType),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.Color),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.Coated),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.Textured),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.PrePunched),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.SerialNumber),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.MediaName),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.Notes1),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.Notes2),
        };

        /// <summary>
        /// Returns a read-only wrapper, so the base class and callers cannot modify the shared
        /// static list.
        /// </summary>
        protected override IEnumerable<ColumnConfig> ConfigList => _configList.AsReadOnly();

        protected override ColumnInfoRepositoryBase Repository
        {
            get
            {
                // The repository is created on first use and then reused by this instance, so
                // constructing the manager does no storage work.
                if (_repository == null)
                {
                    _repository = new MainColumnInfoRepository();
                }
                return _repository;
            }
        }

    }

}

using Com.Ralvirix.Obdavia.Service.Repositories.AppSettings;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Columns
{
    /// <summary>
    /// Column manager for the main grid, storing its layout through MainColumnInfoRepository.
    /// </summary>
    public class MainColumnManager : ColumnManager
    {
        private MainColumnInfoRepository _repository;
        /// <summary>
        /// This order is the default display order used by Initialize; every key must be registered
        /// in ColumnKeyExt or type initialization fails.
        /// </summary>
        private static readonly List<ColumnConfig> _configList = new List<ColumnConfig>()
        {
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.MediaId),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.SyncStatus),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.MediaOpMode),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.OwnerName),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.MediaCategory),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.Vendor),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.MfgName),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.PaperSizeCode),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.PaperWeight),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.PaperThickness),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.ModelName),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.State),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.Machine),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.TrayNumber),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.PaperType),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.Color),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.PaperCoated),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.PaperTextures),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.PaperDrilled),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.Serial),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.Name),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.UserSetting1),
            ColumnKeyExt.GetConfig(Model.Setting.Columns.ColumnKey.UserSetting2),
        };

        protected override IEnumerable<ColumnConfig> ConfigList => _configList.AsReadOnly();

        /// <summary>
        /// The repository is created on first use and then reused for this instance.
        /// </summary>
        protected override ColumnInfoRepositoryBase Repository
        {
            get
            {
                if (_repository == null)
                {
                    _repository = new MainColumnInfoRepository();
                }
                return _repository;
            }
        }

    }

}

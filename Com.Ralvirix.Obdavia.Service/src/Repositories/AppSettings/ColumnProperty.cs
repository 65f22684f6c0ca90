using Com.Ralvirix.Obdavia.Model.Setting.Columns;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Utility.Helper;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Com.Ralvirix.Obdavia.Service.Repositories.AppSettings
{
    /// <summary>
    /// column info setting is data access abstraction
    /// </summary>
    public abstract class ColumnInfoRepositoryBase
    {
        /// <summary>
        /// data store file path
        /// </summary>
        protected abstract string DataFilePath { get; }

        /// <summary>
        /// Store column info setting
        /// </summary>
        /// <param name="infoList">list of ColumnInfo</param>
        public void Set(IEnumerable<ColumnInfo> infoList)
        {
            // Rewrites the whole file each time, so the stored layout is exactly the given list.
            XmlHelper.Serialize(new ColumnInfoFile() { Columns = infoList.ToList() }, 
                DataFilePath);
        }

        /// <summary>
        /// Get stored column info setting
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ColumnInfo> Get()
        {
            // Returns null, not an empty list, when nothing has been saved yet. Callers must tell
            // "no saved layout" apart from "saved, but empty".
            if (File.Exists(DataFilePath) == false)
                return null;
            return XmlHelper.Deserialize<ColumnInfoFile>(DataFilePath).Columns;
        }

        /// <summary>
        /// Delete column info setting file
        /// </summary>
        public void Delete()
        {
            if (File.Exists(DataFilePath))
            {
                File.Delete(DataFilePath);
            }
        }
    }

    /// <summary>
    /// store file of ColumnInfo
    /// </summary>
    public class ColumnInfoFile
    {
        public List<ColumnInfo> Columns { get; set; }
    }

    /// <summary>
    /// storage of old data
    /// </summary>
    /// <remarks>
    /// this is version 2.3.?? data file, non serialized, 
    /// </remarks>
    public class OldDataPathSet
    {
        /// <summary>
        /// Only holds the three paths and reads none of these files.
        /// </summary>
        public OldDataPathSet(string widthFilePath, string displayIndexFilePath, string sortDirectionFilePath)
        {
            this.WidthFilePath = widthFilePath;
            this.DisplayIndexFilePath = displayIndexFilePath;
            this.SortDirectionFilePath = sortDirectionFilePath;
        }
        /// <summary>
        /// Column with setting file path
        /// </summary>
        public string WidthFilePath { get; private set; }
        /// <summary>
        /// display index setting file
        /// </summary>
        public string DisplayIndexFilePath { get; private set; }
        /// <summary>
        /// sort direction setting file
        /// </summary>
        public string SortDirectionFilePath { get; private set; }
    }

    /// <summary>
    /// data access layer of Machine Management Tool's column
    /// </summary>
    /// <remarks>
    /// this class is implementation of Abstract class ColumnInfoRepositoryBase 
    /// </remarks>
    public class MainColumnInfoRepository : ColumnInfoRepositoryBase
    {
        /// <summary>
        /// ColumnProperties xml's path
        /// </summary>
        private static readonly string _dataPath = Path.Combine(CommonConstants.SETTING_FOLDER, "ColumnProperties.xml");

        /// <summary>
        /// Each subclass points to its own file, so the main and server table layouts never
        /// overwrite each other.
        /// </summary>
        protected override string DataFilePath
        {
            get
            {
                return _dataPath;
            }
        }
    }

    /// <summary>
    /// data access layer of Server's column
    /// </summary>
    public class ServerColumnInfoRepository : ColumnInfoRepositoryBase
    {
        /// <summary>
        /// ServerColumnProperties.xml's path
        /// </summary>
        private static readonly string _dataPath = Path.Combine(CommonConstants.SETTING_FOLDER, "ServerColumnProperties.xml");

        protected override string DataFilePath
        {
            get
            {
                return _dataPath;
            }
        }
    }
}

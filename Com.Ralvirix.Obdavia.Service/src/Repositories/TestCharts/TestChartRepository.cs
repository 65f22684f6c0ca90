/*
 * Stores test chart definitions in two XML files: a preset file in the preset folder, and a user
 * file in the setting folder that every change rewrites in full. Each repository call reloads the
 * user file, edits the list in memory and saves it back through SaveUserTestChartList, so user
 * charts are not cached between calls. Preset charts are loaded once into a static cache and
 * handed out as clones. They appear in GetAll, but FindById, FindTestChartByStatus, Update and
 * Delete search only the user list. Charts are matched by Guid, and entries read without one get a
 * new Guid that is saved straight away.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using log4net;

using Com.Ralvirix.Obdavia.Model.TestChart;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Utility.Helper;
using System.Xml.Linq;
using System.Reflection;


namespace Com.Ralvirix.Obdavia.Service.Repositories.TestCharts
{
    /// <summary>テストチャート情報を保存するためのオブジェクトです。</summary>
    [Serializable]
    [XmlRootAttribute(ElementName = "TestChartInfoSerializeObject")]
    public class TestChartInfoSerializeObject
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        [XmlElement("Version")]
        public int Version { get; set; } = 1;

        [XmlElement("TestChartInfoList")]
        public List<TestChartInfo> TestChartInfoList { get; set; }

        /// <summary>
        /// Reads the file through TestChartInfo's XElement constructor instead of XmlSerializer. On
        /// any failure it logs the error and leaves an empty list, so it never throws to the
        /// caller.
        /// </summary>
        public void Parse(string fileName)
        {
            try
            {
                var doc = XDocument.Load(fileName);
                // Every TestChartInfoList element under a TestChartInfoSerializeObject element,
                // the root included, becomes one TestChartInfo.
                var infoList = doc.Descendants("TestChartInfoSerializeObject")
                                  .Descendants("TestChartInfoList").Select(x => new TestChartInfo(x)).ToList();
                TestChartInfoList = infoList;
            }
            catch (Exception e)
            {
                log.Error(String.Format("Failed to parse file[{0}]", fileName), e);
                TestChartInfoList = new List<TestChartInfo>();
            }

        }

    }

    /// <summary>テストチャート情報のリポジトリの実装です。</summary>
    public class TestChartRepository : ITestChartRepository
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(TestChartRepository));

        /// <summary>プリセットの一覧</summary>
        private static List<TestChartInfo> _presetList = null;

        #region implements ITestChartRepository

        /// <summary>指定した TestChartInfo を作成し、次にアクセスした時取得できるようにします。</summary>
        /// <param name="info">作成するテストチャートの情報。</param>
        public void Create(TestChartInfo info)
        {
            // A Guid is generated only when none is set. A supplied Guid is kept without checking
            // the list, so creating an entry whose Guid already exists adds a second copy.
            if (string.IsNullOrEmpty(info.Guid))
            {
                info.Guid = Guid.NewGuid().ToString();
            }

            // Reloading from disk here also triggers the Guid backfill in GetUserTestChartList
            // before the new entry is appended.
            var list = this.GetUserTestChartList();
            list.Add(info);

            this.SaveUserTestChartList(list);
        }

        /// <summary>指定した TestChartInfo を次にアクセスした時、取得できないように削除します。</summary>
        /// <param name="info">削除するテストチャートの情報。</param>
        public void Delete(TestChartInfo info)
        {
            var list = this.GetUserTestChartList();
            var removeTarget = list.Find(x => x.Guid == info.Guid);
            // An unknown Guid returns without saving, so deleting a preset or an already removed
            // chart changes nothing.
            if (removeTarget == null)
            {
                return;
            }

            list.Remove(removeTarget);

            this.SaveUserTestChartList(list);
        }

        /// <summary>TestChartInfo の一覧を取得します。</summary>
        /// <returns>テストチャートの情報の一覧。</returns>
        public IEnumerable<TestChartInfo> GetAll()
        {
            // Presets come first and user charts after; both lists are fresh objects, so changing
            // the result does not touch the cache or the file.
            var presetList = this.GetPresetTestChartList();
            var list = this.GetUserTestChartList();

            List<TestChartInfo> resultList = new List<TestChartInfo>();
            resultList.AddRange(presetList);
            resultList.AddRange(list);
            return resultList;
        }

        /// <summary>指定した guid に対応する TestChartInfo を取得します。</summary>
        /// <param name="guid">取得するテストチャートの guid。</param>
        /// <returns>取得したテストチャートの情報。</returns>
        public TestChartInfo FindById(string guid)
        {
            // Only user charts are searched, so asking for a preset's Guid returns null.
            var list = this.GetUserTestChartList();
            return list.Find(x => x.Guid == guid);
        }

        /// <summary>指定した状態 status で保存された TestChartInfo を取得します。</summary>
        /// <param name="status">取得する状態。</param>
        /// <returns>取得したテストチャートの情報の一覧。</returns>
        public IEnumerable<TestChartInfo> FindTestChartByStatus(TestChartStatus status)
        {
            var list = this.GetUserTestChartList();
            // Presets are not included here, whatever their status.
            return list.FindAll(x => x.Status == status);
        }

        /// <summary>指定した TestChartInfo を更新します。</summary>
        /// <param name="info">更新するテストチャートの情報。</param>
        public void Update(TestChartInfo info)
        {
            // As with Delete, a Guid that is not in the user list, including a preset's, returns
            // without saving.
            var list = this.GetUserTestChartList();
            var target = list.Find(x => x.Guid == info.Guid);
            if (target == null)
            {
                return;
            }

            // order of elements does not matter
            // it just make list overwritted with new element
            var idx = list.IndexOf(target);
            // The new object replaces the old one at the same index, so an entry at position 2
            // stays at position 2 in the saved file.
            list.RemoveAt(idx);
            list.Insert(idx, info);

            this.SaveUserTestChartList(list);
        }

        #endregion

        #region file access

        /// <summary>指定された TestChartInfo のリストを保存します。</summary>
        /// <param name="list">保存するテストチャートの情報の一覧。</param>
        private void SaveUserTestChartList(List<TestChartInfo> list)
        {
            // The whole list is written each time, so the file always holds exactly the list
            // passed in.
            var o = new TestChartInfoSerializeObject()
            {
                TestChartInfoList = list
            };

            // A false result from the serializer becomes an IOException, so Create, Update and
            // Delete fail loudly instead of silently losing the change.
            var result = XmlHelper.Serialize(o, CommonConstants.SETTING_FOLDER, CommonConstants.TEST_CHART_SETTING);
            if (!result)
            {
                throw new IOException("failed to save the test chart.");
            }
        }

        /// <summary>ユーザーが設定した TestChartInfo のリストを取得します。</summary>
        /// <returns>ユーザーが設定したテストチャートの情報の一覧。</returns>
        private List<TestChartInfo> GetUserTestChartList()
        {
            var list = this.GetTestChartListFromFile(Path.Combine(CommonConstants.SETTING_FOLDER, CommonConstants.TEST_CHART_SETTING));
            // Entries read without a Guid get a new one here, so the matching by Guid in the
            // public methods always has something to compare.
            var noGuidList = list.FindAll(x => string.IsNullOrEmpty(x.Guid));
            foreach (var item in noGuidList)
            {
                item.Guid = Guid.NewGuid().ToString();
            }

            // The file is rewritten only when at least one Guid was added, so ordinary reads do
            // not write to disk.
            if (noGuidList.Count > 0)
            {
                // GUID wasn't exist in old version.
                // Therefore, save them once.
                this.SaveUserTestChartList(list);
            }

            return list;
        }

        /// <summary>プリセットフォルダから TestChartInfo のリストを取得します。</summary>
        /// <returns>プリセットのテストチャートの情報の一覧。</returns>
        private List<TestChartInfo> GetPresetTestChartList()
        {
            // The static cache is shared by all repository instances and filled once per process,
            // so later edits to the preset file are not seen until restart.
            if (_presetList == null)
            {
                _presetList = this.GetTestChartListFromFile(Path.Combine(CommonConstants.PDF_PRESET_FOLDER, CommonConstants.TEST_CHART_SETTING));
            }

            // Each call hands out clones, so callers can modify the returned charts without
            // changing the cached presets.
            var copyList = new List<TestChartInfo>();
            foreach (var item in _presetList)
            {
                copyList.Add(item.Clone());
            }

            return copyList;
        }

        /// <summary>指定したファイルから TestChartInfo のリストを取得します。</summary>
        /// <param name="settingFilePath">取得するファイルのパス。</param>
        /// <returns>見つかったテストチャートの情報の一覧。</returns>
        private List<TestChartInfo> GetTestChartListFromFile(string settingFilePath)
        {
            // A missing file counts as no charts, so the first Create starts from an empty list
            // and creates the user file.
            if (!File.Exists(settingFilePath))
            {
                return new List<TestChartInfo>();
            }

            // The file is read with XmlHelper.Deserialize, not with
            // TestChartInfoSerializeObject.Parse.
            var obj = XmlHelper.Deserialize<TestChartInfoSerializeObject>(settingFilePath);
            return obj.TestChartInfoList;
        }

        #endregion
    }
}

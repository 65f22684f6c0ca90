/*
 * Adds, updates, deletes, converts and reads master and custom media by locating the right media
 * file through MediaFileManager and handing the list to it. Custom media belong to one machine, so
 * each call resolves that machine's file from the MachineSetting. Master media are grouped by
 * machine type and model, and each group goes to its own master file. Add methods stamp new
 * sequential ids and GUIDs before writing, and delete methods release ids to the
 * ISequentialIdGenerator only after the file call returns. Each method creates a fresh
 * MediaFileManager, which rereads the management files from disk.
 */
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Media.Storage;
using Com.Ralvirix.Obdavia.Model.Setting;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Com.Ralvirix.Obdavia.Service.Repositories.PaperSettings
{
    /// <summary>
    /// マスター用紙・カスタム用紙リポジトリクラス.
    /// </summary>
    public class MediaRepository
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region カスタム用紙

        /// <summary>
        /// カスタム用紙の追加.
        /// </summary>
        /// <param name="mediaList">用紙リスト</param>
        /// <param name="machineSetting">機械設定</param>
        /// <param name="idGenerator">IDジェネレーター</param>
        public void AddCustomMedia(IEnumerable<CustomMedia> mediaList, MachineSetting machineSetting, ISequentialIdGenerator idGenerator)
        {            
            if (null == mediaList)
            {
                throw new ArgumentNullException("mediaList");
            }

            if (null == machineSetting)
            {
                throw new ArgumentNullException("machineSetting");
            }

            // The machine GUID selects the machine folder, so it must be present before any media
            // is stamped with it.
            if (null == machineSetting.Guid)
            {
                throw new ArgumentNullException("Guid");
            }

            if (null == idGenerator)
            {
                throw new ArgumentNullException("idGenerator");
            }

            //採番
            foreach (var media in mediaList)
            {
                // Each media gets a new sequential id and GUID and is bound to this machine, so it
                // lands in this machine's file.
                media.Id = idGenerator.NewId();
                media.Guid = Guid.NewGuid().ToString();
                media.MachineGuid = machineSetting.Guid;
                media.Machine = machineSetting.Machine;
                media.MachineModel = machineSetting.MachineModel;
            }

            MediaFileManager fileManager = new MediaFileManager();

            IMediaFile<CustomMedia> customFile = fileManager.GetCustomMediaFile(machineSetting);
            // Add enumerates mediaList again, so it must yield the same objects each time; a
            // lazily projected sequence would hand over fresh objects without the values set
            // above.
            customFile.Add(mediaList);
        }

        /// <summary>
        /// カスタム用紙の更新.
        /// </summary>
        /// <param name="mediaList">用紙リスト</param>
        /// <param name="machineSetting">機械設定（同じIDで異なるカスタム用紙更新するため）</param>
        /// <param name="idGenerator">IDジェネレーター</param>
        /// <return>結果</return>
        public void UpdateCustomMedia(IEnumerable<CustomMedia> mediaList, MachineSetting machineSetting, ISequentialIdGenerator idGenerator)
        {
            if (null == mediaList)
            {
                throw new ArgumentNullException("mediaList");
            }

            if (null == machineSetting)
            {
                throw new ArgumentNullException("machineSetting");
            }

            if (null == machineSetting.Guid)
            {
                throw new ArgumentNullException("Guid");
            }

            if (null == idGenerator)
            {
                throw new ArgumentNullException("idGenerator");
            }

            // Every media must carry a GUID; one empty GUID rejects the whole list before any
            // media is changed.
            if (mediaList.Any(x => string.IsNullOrEmpty(x.Guid)))
            {
                throw new ArgumentException("invalid media (guid is null)");
            }

            foreach (var media in mediaList)
            {
                // Ids stay as they are; only the machine fields are restamped so they match the
                // target file.
                media.MachineGuid = machineSetting.Guid;
                media.Machine = machineSetting.Machine;
                media.MachineModel = machineSetting.MachineModel;
            }

            MediaFileManager fileManager = new MediaFileManager();
            IMediaFile<CustomMedia> customFile = fileManager.GetCustomMediaFile(machineSetting);
            customFile.Update(mediaList);
        }

        /// <summary>
        /// カスタム用紙の削除（複数）.
        /// </summary>
        /// <param name="mediaList">用紙リスト</param>
        /// <param name="machineSetting">機械設定（同じIDで異なる機械からのカスタム用紙更新するため）</param>
        /// <param name="idGenerator">IDジェネレーター</param>
        public void DeleteCustomMedia(IEnumerable<CustomMedia> mediaList, MachineSetting machineSetting, ISequentialIdGenerator idGenerator)
        {
            if (null == mediaList)
            {
                throw new ArgumentNullException("mediaList");
            }

            if (null == machineSetting)
            {
                throw new ArgumentNullException("machineSetting");
            }

            if (null == idGenerator)
            {
                throw new ArgumentNullException("idGenerator");
            }

            if (mediaList.Any(x => string.IsNullOrEmpty(x.Guid)))
            {
                throw new ArgumentException("invalid media (guid is null)");
            }

            MediaFileManager fileManager = new MediaFileManager();

            IMediaFile<CustomMedia> customFile = fileManager.GetCustomMediaFile(machineSetting);
            // Delete runs first and the ids go back to the generator only after it returns, so a
            // throwing Delete keeps them reserved.
            customFile.Delete(mediaList);

            // 採番済IDを削除する
            idGenerator.DeletetUsedId(mediaList.Select(x => (int)x.Id));
        }

        /// <summary>
        /// カスタム用紙の全削除.
        /// ※装置単位でカスタム紙を削除
        /// </summary>
        /// <param name="machineSetting">対象装置の設定</param>        
        /// <param name="idGenerator">IDジェネレーター</param>
        public void DeleteCustomMediaAll(MachineSetting machineSetting, ISequentialIdGenerator idGenerator)
        {
            if (null == machineSetting)
            {
                throw new ArgumentNullException("machineSetting");
            }

            if (null == idGenerator)
            {
                throw new ArgumentNullException("idGenerator");
            }

            MediaFileManager fileManager = new MediaFileManager();
                        
            // Resolving the file can register a machine not yet listed in the management file;
            // DeleteMachine removes that entry again below.
            IMediaFile<CustomMedia> customFile = fileManager.GetCustomMediaFile(machineSetting);

            // 採番済IDを退避する
            var backupDelIds = customFile.Read().Select(x => (int)x.Id).ToList();

            // ファイル削除
            customFile.DeleteAll();

            // 採番済IDを削除する
            idGenerator.DeletetUsedId(backupDelIds);

            // Ids are read before DeleteAll because the file no longer holds them afterwards; the
            // machine's management entry and folder go last, once the media and ids are gone.
            fileManager.DeleteMachine(machineSetting);
        }

        #endregion
        
        #region マスター紙

        /// <summary>
        /// マスター用紙の追加
        /// </summary>
        /// <param name="mediaList">用紙リスト</param>
        /// <param name="idGenerator">IDジェネレーター</param>
        /// <return>結果</return>
        public void AddMasterMedia(IEnumerable<Media> mediaList, ISequentialIdGenerator idGenerator)
        {
            //採番
            foreach (var media in mediaList)
            {
                // Nothing here checks for null; each media's Machine and MachineModel must already
                // be set, since they choose the master file below.
                media.Id = idGenerator.NewId();
                media.Guid = Guid.NewGuid().ToString();
            }

            // ファイル処理中断の考慮：「用紙の追加」の特性より、採番済IDを削除しない.
            crudMasterMedia(mediaList, (file, list) =>
            {
                file.Add(list);
            });
        }

        /// <summary>
        /// マスター用紙の更新
        /// </summary>
        /// <param name="mediaList">用紙リスト</param>
        public void UpdateMasterMedia(IEnumerable<Media> mediaList)
        {
            // Media are grouped by type and model, and each group updates its own master file.
            crudMasterMedia(mediaList, (file, list) =>
            {
                file.Update(list);
            });
        }

        /// <summary>
        /// マスター用紙の削除（複数）
        /// </summary>
        /// <param name="mediaList">用紙リスト</param>
        /// <param name="idGenerator">IDジェネレーター</param>
        public void DeleteMasterMedia(IEnumerable<Media> mediaList, ISequentialIdGenerator idGenerator)
        {
            // Ids are released only after every group's Delete has returned.
            crudMasterMedia(mediaList, (file, list) =>
            {
                file.Delete(list);
            });

            // 採番済IDを削除する
            idGenerator.DeletetUsedId(mediaList.Select(x => (int)x.Id));
        }

        /// <summary>
        /// マスター用紙のコンバート
        /// </summary>
        public void ConvertMasterMedias()
        {

            MediaFileManager fileManager = new MediaFileManager();

            var files = fileManager.GetMasterMediaFileList();
            foreach (var file in files)
            {
                // Files are converted one after another; an exception stops the remaining files.
                file.Convert();
            }

        }
        public void ConvertCustomMedias()
        {
            MediaFileManager fileManager = new MediaFileManager();

            var files = fileManager.GetCustomMediaFileList();
            foreach (var file in files)
            {
                // Covers every machine registered under every custom production folder.
                file.Convert();
            }

        }

        private void crudMasterMedia(IEnumerable<Media> mediaList, Action<IMediaFile<Media>, IEnumerable<Media>> action)
        {
            // Example: media for (A, X), (A, X) and (B, Y) form two groups, so the action runs
            // twice, once with two media and once with one.
            var mediaMap = createMediaMap(mediaList);

            MediaFileManager fileManager = new MediaFileManager();

            foreach (var key in mediaMap.Keys)
            {
                // May register a new type and model pair in the master production management file.
                var file = fileManager.GetMasterMediaFile(key.Item1, key.Item2);
                action(file, mediaMap[key]);
            }
        }

        private Dictionary<Tuple<Model.Enums.MachineType, Model.Enums.MachineModel>, List<Media>> createMediaMap(IEnumerable<Media> mediaList)
        {
            var mediaMap = new Dictionary<Tuple<Model.Enums.MachineType, Model.Enums.MachineModel>, List<Media>>();

            foreach (var media in mediaList)
            {
                // Tuple equality compares the two values, so media with the same type and model
                // share one list.
                var key = Tuple.Create(media.Machine, media.MachineModel);

                // 無ければ追加
                if (!mediaMap.ContainsKey(key))
                {
                    mediaMap[key] = new List<Media>();
                }

                mediaMap[key].Add(media);
            }

            return mediaMap;
        }

        #endregion

        #region 取得系

        /// <summary>
        /// マスター紙とカスタム紙を取得する.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Media> GetAll()
        {
            var result = new List<Media>();

            // Master media come first, then the custom media of every registered machine.
            result.AddRange(this.getMasterMediaAll());
            result.AddRange(this.getCustomMediaAll());

            return result;
        }

        public IEnumerable<CustomMedia> GetCustomMedia(MachineSetting machine)
        {
            if (null == machine)
            {
                throw new ArgumentNullException("machine");
            }

            var mediaFile = new MediaFileManager();

            // Asking for a machine not yet listed registers it in the management files before
            // reading.
            var file = mediaFile.GetCustomMediaFile(machine);

            return file.Read();
        }

        /// <summary>
        /// カスタム用紙を全て取得（各装置分）
        /// </summary>
        /// <returns>結果</returns>
        private IEnumerable<CustomMedia> getCustomMediaAll()
        {
            var mediaFile = new MediaFileManager();

            var files = mediaFile.GetCustomMediaFileList();

            var result = new List<CustomMedia>();

            foreach (var file in files)
            {
                // Files are read one by one and concatenated in management file order.
                result.AddRange(file.Read());
            }


            return result;
        }

        /// <summary>
        /// マスター用紙を全て取得
        /// </summary>
        /// <returns>マスター用紙リスト</returns>
        private IEnumerable<Media> getMasterMediaAll()
        {
            // 結果
            var mediaList = new List<Media>();

            // ファイル取得取得
            MediaFileManager fileManager = new MediaFileManager();
            // One file per production folder listed in the master production management file.
            var files = fileManager.GetMasterMediaFileList();

            foreach (var file in files)
            {
                mediaList.AddRange((file.Read()));
            }

            return mediaList;
        }
                
        #endregion
    }
}

/*
 * Reads and writes media catalog files in XML. The serialized catalog classes hold the media list,
 * remove entries by Guid, and can rebuild themselves element by element through Parse when the
 * serializer cannot read a file. MediaFile wraps one catalog path. Every Add, Update and Delete
 * loads the whole file, changes the list in memory and writes the whole file back. Read loads the
 * file and attaches the engine configuration manager to each media, and Convert reparses,
 * validates and rewrites an existing file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using System.Xml.Serialization;
using Com.Ralvirix.Obdavia.Model.Media.Storage;
using Com.Ralvirix.Obdavia.Utility.Helper;
using log4net;

namespace Com.Ralvirix.Obdavia.Model.Media.Storage
{
    /// <summary>
    /// シリアライズオブジェクト
    /// </summary>
    public abstract class MediaSerializedObject
    {
        /// <summary>
        /// Guidを指定してメディアを削除する。
        /// </summary>
        /// <param name="guids">削除対象GUID</param>
        /// <returns>削除対象</returns>
        public abstract IEnumerable<Media> RemoveMediaByGuids(IEnumerable<string> guids);

        /// <summary>
        /// テキストファイルからのデシリアライズ
        /// </summary>
        public static MediaSerializedObject Deserialize(string path, Type type)
        {
            // KurofuneMedia catalogs get their own file object. Any other type, including null,
            // falls back to the general catalog.
            if (type == typeof(KurofuneMedia))
            {
                return XmlHelper.Deserialize<KurofuneMediaSerializeObject>(path);
            }

            return XmlHelper.Deserialize<MasterMediaSerializeObject>(path);
        }
    }


    /// <summary>
    /// 汎デシリアライズオブジェクト
    /// </summary>
    [DataContract]
    [Serializable]
    [XmlRoot("MediaCatalog")]
    public class MasterMediaSerializeObject : MediaSerializedObject, IMediaCatalogSerializedFile<Media>
    {
        #region Member
        private static readonly ILog log = LogManager.GetLogger(typeof(MasterMediaSerializeObject));
        #endregion

        #region Property
        /// <summary>
        /// メディア一覧
        /// </summary>
        [XmlElement("Media")]
        public List<Media> Medias { get; set; }
        #endregion


        /// <summary>
        /// Guidを指定してメディアを削除する。
        /// </summary>
        /// <param name="guids">削除対象GUID</param>
        /// <returns>削除対象</returns>
        public override IEnumerable<Media> RemoveMediaByGuids(IEnumerable<string> guids)
        {
            if (guids == null)
            {
                throw new ArgumentNullException("guids");
            }

            // A catalog whose parse failed has a null list, which counts as nothing to remove.
            if (Medias == null)
            {
                return new List<Media>();
            }

            // The matches are materialized before removal, so the list is not changed while a
            // query over it is running. guids is enumerated once per stored media, and a media is
            // removed only once even if its Guid is listed twice.
            var removedMedias = Medias.Where(x => guids.Any(y => y == x.Guid)).ToList();

            foreach (var m in removedMedias)
            {
                Medias.Remove(m);
            }

            return removedMedias;
        }

        /// <summary>
        /// カタログのファイルをパース
        /// </summary>
        /// <param name="fileName"></param>
        public void Parse(string fileName)
        {
            // Any failure while loading or parsing is logged and leaves Medias null instead of
            // throwing. Callers must check Medias to tell a failed parse from an empty catalog.
            try
            {
                var xDocument = XDocument.Load(fileName);
                var mediasXml = xDocument.Descendants("MediaCatalog").Descendants("Media");

                this.Medias = new List<Media>();

                foreach (XElement mediaXml in mediasXml)
                {
                    var media = new Media();
                    media.Parse(mediaXml);
                    // Each media read here is marked MqpOriginal, replacing any status Media.Parse
                    // may have set.
                    media.MqpStatus = MqpStatus.MqpOriginal;

                    this.Medias.Add(media);
                }
            }
            catch (Exception e)
            {
                this.Medias = null;
                log.Error(e);
            }
        }

        
    }

    /// <summary>
    /// 黒船デシリアライズオブジェクト
    /// </summary>
    [DataContract]
    [Serializable]
    [XmlRoot("MediaCatalog")]
    public class KurofuneMediaSerializeObject : MediaSerializedObject, IMediaCatalogSerializedFile<KurofuneMedia>
    {
        #region Member
        private static readonly ILog log = LogManager.GetLogger(typeof(KurofuneMediaSerializeObject));
        #endregion

        /// <summary>
        /// HFCファイルバージョン
        /// </summary>
        [XmlElement("Version")]
        public int Version { get; set; } = 1;

        /// <summary>
        /// メディア一覧
        /// </summary>
        [XmlElement("Media")]
        public List<KurofuneMedia> Medias { get; set; }

        /// <summary>
        /// カタログのファイルをパース
        /// </summary>
        /// <param name="fileName"></param>
        public void Parse(string fileName)
        {
            try
            {
                var xDocument = XDocument.Load(fileName);
                var mediasXml = xDocument.Descendants("MediaCatalog").Descendants("Media");

                // The version is read from the Version element directly under the catalog root
                // element. Otherwise Version keeps its default of 1.
                string ver = xDocument.Root?.Element("Version")?.Value;
                int verValue;
                if (!string.IsNullOrEmpty(ver) && int.TryParse(ver, out verValue))
                {
                    Version = verValue;
                }

                // Version is already set at this point, so if a media element then fails to parse,
                // the object keeps the file's version while Medias becomes null.
                this.Medias = new List<KurofuneMedia>();

                foreach (XElement mediaXml in mediasXml)
                {
                    var media = new KurofuneMedia();
                    media.Parse(mediaXml);

                    this.Medias.Add(media);
                }
            }
            catch (Exception e)
            {
                this.Medias = null;
                log.Error(e);
            }
        }

        /// <summary>
        /// Guidを指定してメディアを削除する。
        /// </summary>
        /// <param name="guids">削除対象GUID</param>
        /// <returns>削除対象</returns>
        public override IEnumerable<Media> RemoveMediaByGuids(IEnumerable<string> guids)
        {
            if (guids == null)
            {
                throw new ArgumentNullException("guids");
            }

            if (Medias == null)
            {
                return new List<KurofuneMedia>();
            }

            var removedMedias = Medias.Where(x => guids.Any(y => y == x.Guid)).ToList();

            foreach (var m in removedMedias)
            {
                Medias.Remove(m);
            }

            return removedMedias;
        }
    }

    /// <summary>
    /// メディアを操作するクラスのための基底クラス
    /// </summary>
    public class MediaFile<BM, CM, F> : IMediaFile<BM>
        where BM : Media
        where CM : BM
        where F : IMediaCatalogSerializedFile<CM>, new()
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(MediaFile<BM, CM, F>));

        /// <summary>
        /// ファイルパス
        /// </summary>
        protected string FilePath { get; private set; }

        /// <summary>
        /// _engineManager is attached to each media returned by Read and to each media revalidated
        /// by Convert. _mediaTypeValidator is used only by Convert.
        /// </summary>
        private Com.Ralvirix.Obdavia.Model.Engine.IEngineConfigurationManager _engineManager;
        private IMediaTypeValidation _mediaTypeValidator;

        /// <summary>
        /// 適切な値で初期化
        /// </summary>
        /// <param name="filePath"></param>
        public MediaFile(string filePath, Com.Ralvirix.Obdavia.Model.Engine.IEngineConfigurationManager engineManager, IMediaTypeValidation mediaTypeValidator)
        {
            this.FilePath = filePath;
            this._engineManager = engineManager;
            this._mediaTypeValidator = mediaTypeValidator;
        }

        /// <summary>
        /// メディアを追加する
        /// </summary>
        /// <param name="list"></param>
        public void Add(IEnumerable<BM> list)
        {
            // The cast rejects a null list, or any element that is not CM, before the file is
            // touched. An empty list returns without reading or writing.
            IList<CM> concreteList = castToConcreteMediaList(list);
            if (concreteList.Count == 0)
            {
                return;
            }

            foreach (var media in concreteList)
            {
                // SubmitChangedEngineItems runs on each media before the file is loaded, so it has
                // already run even if loading then throws.
                media.SubmitChangedEngineItems();
            }

            // Loading with forWrite makes an unreadable file throw here instead of being treated
            // as empty, which would otherwise replace its stored entries with only the new ones.
            // Entries are appended without any lookup of an existing Guid.
            var obj = load(this.FilePath, true);

            //カタログファイルも同様にして追加
            obj.Medias.AddRange(concreteList);

            save(obj, this.FilePath);
        }

        /// <summary>
        /// メディアを一覧を返す
        /// </summary>
        /// <returns></returns>
        public IEnumerable<BM> Read()
        {
            var obj = this.load(this.FilePath);
            // Media returned by Read carry this instance's engine configuration manager. The cast
            // to BM is deferred, so it runs on each enumeration. A missing file yields an empty
            // sequence.
            obj.Medias.ForEach(x => x.EngineConfigrationManager = this._engineManager);
            return obj.Medias.Select(x => (BM)x);
        }

        /// <summary>
        /// メディアを一覧を更新する。
        /// </summary>
        /// <param name="list"></param>
        /// <exception cref="System.ArgumentNullException"></exception>
        public void Update(IEnumerable<BM> list)
        {
            IList<CM> concreteList = castToConcreteMediaList(list);
            if (concreteList.Count == 0)
            {
                return;
            }

            // Loaded without forWrite. An unreadable file yields an empty list, and the count
            // check below then throws before anything is saved.
            var obj = load(this.FilePath);

            List<CM> removeTargetMedias = obj.Medias.Where(x => concreteList.Any(y => y.Guid == x.Guid)).ToList();
            // Counts the stored entries whose Guid appears in the input. If an input media is not
            // in the file, the counts differ and the method throws without saving. For example,
            // two inputs with only one found compares 1 with 2.
            if (removeTargetMedias.Count() != concreteList.Count())
            {
                throw new Exception("更新対象が見つからない (適切な例外クラスを作ること)");
            }

            foreach (var m in concreteList)
            {
                m.SubmitChangedEngineItems();
            }

            //入れ替え: 同じ位置に挿入して順番を保つ
            foreach (var item in removeTargetMedias)
            {
                // Each old entry is replaced at its own index, so a file [A, B, C] updated with a
                // new B stays [A, B', C].
                var pos = obj.Medias.IndexOf(item);
                obj.Medias.RemoveAt(pos);
                var newMedia = concreteList.First(x=>x.Guid == item.Guid);
                obj.Medias.Insert(pos, newMedia);
            }

            save(obj, this.FilePath);
        }

        /// <summary>
        /// メディアを削除する
        /// </summary>
        /// <param name="list"></param>
        public void Delete(IEnumerable<BM> list)
        {
            IList<CM> concreteList = castToConcreteMediaList(list);
            if (concreteList.Count == 0)
            {
                return;
            }

            var obj = load(this.FilePath);

            // The same Guid count check as in Update applies here, so deleting a media that is not
            // stored throws and leaves the file unchanged.
            var removeTargetMedias = obj.Medias.Where(x => concreteList.Any(y => y.Guid == x.Guid)).ToList();
            if (removeTargetMedias.Count != concreteList.Count)
            {
                throw new Exception("削除対象の数が合わない (適切な例外クラスを作ること)");
            }

            foreach (var m in removeTargetMedias)
            {
                obj.Medias.Remove(m);
            }

            save(obj, this.FilePath);
        }

        public void DeleteAll()
        {
            // Removes the whole file rather than emptying its list. A later load finds no file and
            // returns an empty catalog.
            if (File.Exists(this.FilePath))
            {
                File.Delete(this.FilePath);
            }
        }

        /// <summary>
        /// BaseMediaを具象クラスのメディアのリストに変換する
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private IList<CM> castToConcreteMediaList(IEnumerable<BM> list)
        {
            if (list == null)
            {
                throw new ArgumentNullException("list");
            }

            // A null element also fails the is check, so it raises this exception too.
            if (!list.All(x => x is CM))
            {
                throw new ArgumentException("list contains other media");
            }

            return list.Select(x => x as CM).ToList();
        }

        /// <summary>
        /// オブジェクトを生成する
        /// 正常作動の場合、ファイルが存在しない場合以外だと参照がnullにはなりません
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        protected F load(string filePath, bool forWrite = false)
        {
            F obj = default(F);

            if (File.Exists(filePath))
            {
                try
                {
                    // The serializer is tried first. If it throws, the file is parsed element by
                    // element, and Parse logs its own failure and leaves Medias null.
                    obj = XmlHelper.Deserialize<F>(filePath);
                }
                catch (Exception)
                {
                    obj = new F();
                    obj.Parse(filePath);
                    if (forWrite && obj.Medias == null)
                    {
                        throw new InvalidDataException("The catalog file could not be read: " + filePath);
                    }
                }

            }
            else
            {
                // A missing file is an empty catalog, which lets Add create the file on first use.
                obj = new F();
            }

            // Medias is never null on return, so callers can call AddRange and ForEach without
            // checking. A file that cannot be read at all looks like an empty catalog to a read,
            // but throws when loaded for a write, so Add cannot overwrite the stored entries.
            if (obj.Medias == null)
            {
                obj.Medias = new List<CM>();
            }

            return obj;
        }

        /// <summary>
        /// オブジェクトを保存する
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="filePath"></param>
        protected void save(F obj, string filePath)
        {
            var dir = Path.GetDirectoryName(filePath);
            // Path.GetDirectoryName returns an empty string for a bare file name. In that case no
            // directory is created and the file is written relative to the current directory.
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            XmlHelper.Serialize(obj, filePath);
        }

        /// <summary>
        /// 設定を適用する
        /// </summary>
        public void Convert()
        {
            if (File.Exists(this.FilePath))
            {
                var obj = new F();
                // Reads with Parse rather than the serializer, then writes back through save. The
                // file is therefore rewritten by XmlHelper.Serialize.
                obj.Parse(FilePath);

                // A missing file, an unreadable one (Medias null) or an empty catalog is left
                // untouched.
                if (obj.Medias != null && obj.Medias.Count > 0)
                {
                    foreach (var item in obj.Medias)
                    {
                        item.EngineConfigrationManager = this._engineManager;
                        item.MediaTypeValidation = this._mediaTypeValidator;
                        // Validate runs only after both the engine manager and the type validator
                        // are attached to the media.
                        item.Validate();
                    }

                    save(obj, this.FilePath);
                }
            }
        }
    }
}

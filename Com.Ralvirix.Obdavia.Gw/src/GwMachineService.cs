/*
 * Talks to one printer through the Gw APIs. Every server call in this class goes through a new
 * ApiProvidersManager built from the ConnectionInfo that the constructor creates. Most operations
 * catch GwApiException and return a result object whose StatusCode comes from
 * GwExceptionHandler.ToErrorCode instead of throwing. Print and the image registration methods
 * instead pass their result, and any exception, straight through. Media operations first use
 * castToGwMediaList to require that every CustomMedia is a GwMedia, then map to and from server
 * payloads with GwMediaMapper. On the server a catalog id carries the "custom_" prefix, which
 * register strips before storing it in GwMedia.CustomPaperId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;
using System.Reflection;
using Com.Ralvirix.Obdavia.Machine;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.GwApi;
using Com.Ralvirix.Obdavia.GwApi.ApiProviders;
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.SettingsInfo;
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.AdvancedInfo;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Constants;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.ModelInfo;
using Com.Ralvirix.Obdavia.Model.Enums;

namespace Com.Ralvirix.Obdavia.Gw
{
    /// <summary>
    /// 印刷機との通信を行う。
    /// </summary>
    public class GwMachineService : IMachineService
    {
        /// <summary>ロガー</summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Machine types for which CanAdjustAutoImageRegistration returns true; the check uses
        /// _setting.Machine, so any type not listed here reports no support.
        /// </summary>
        private static readonly HashSet<MachineType> _autoImageAdjustmentSupportMachines = new HashSet<MachineType>()
        {
            MachineType.TaurusC3,
            MachineType.TaurusP3,
            MachineType.AndromedaP2,

        };

        /// <summary>専用紙カタログIDの接頭辞</summary>
        private const string PrefixCustomPaperId = "custom_";

        /// <summary>印刷機に依存する設定</summary>
        private MachineSetting _setting;

        /// <summary>接続情報</summary>
        protected ConnectionInfo _connectionInfo;

        /// <summary>用紙サービス</summary>
        private IPaperService _paperService;

        /// <summary>エンジン設定管理</summary>
        private IEngineConfigurationManager _engineManager;

        /// <summary>OFFICIE向けの処理の管理</summary>
        private IProductionManager _productionManager;

        /// <summary>コンストラクタ</summary>
        /// <param name="machine">印刷機に依存する設定</param>
        /// <param name="paperService">用紙サービスの実装</param>
        /// <param name="engineManager">エンジン設定管理</param>
        /// <param name="productionManager">OFFICIE向けの処理を管理する</param>
        /// <exception cref="ArgumentNullException">PrinterConnectionSettings is null.</exception>
        public GwMachineService(MachineSetting machine, IPaperService paperService, IEngineConfigurationManager engineManager, IProductionManager productionManager)
        {
            // nullチェック
            if (machine == null)
            {
                throw new ArgumentNullException("machine");
            }

            // PrinterConnectionSettings is dereferenced below for host, user and password, so a
            // null is rejected here rather than failing later with a NullReferenceException.
            if (machine.PrinterConnectionSettings == null)
            {
                throw new ArgumentNullException("PrinterConnectionSettings");
            }

            // engineManager is later handed to every GwMedia built in toCustomMeidaList, and
            // productionManager is handed to GwMachineInformationMapper in GetMachineInfo.
            this._paperService = paperService;
            this._engineManager = engineManager;
            this._productionManager = productionManager;

            this._setting = machine;
            // Built once; every later call reuses these three values through a fresh
            // ApiProvidersManager.
            this._connectionInfo = new ConnectionInfo(machine.PrinterConnectionSettings.HostName, machine.PrinterConnectionSettings.UserName, machine.PrinterConnectionSettings.Password);
        }

        /// <summary>自動画像位置調整に対応した機種かを取得</summary>
        public bool CanAdjustAutoImageRegistration()
        {
            // For example, a setting whose Machine is TaurusC3 returns true, while a machine type
            // missing from the set returns false.
            return _autoImageAdjustmentSupportMachines.Contains(this._setting.Machine);
        }

        /// <summary>任意のトレイの自動調整を行う</summary>
        /// <param name="setting">調整の設定</param>
        /// <returns>処理結果</returns>
        public AdjustAutoImageRegistrationResult AdjustAutoImageRegistration(ImageRegistrationSetting setting)
        {
            // Each of the three registration methods builds its own manager and registrar, so no
            // registrar state is shared between Adjust, PrintTest and GetPaperCount calls;
            // exceptions from them are not caught here.
            var registrar = new AutoImageRegistration.AutoImageRegistrar(new ApiProvidersManager(this._connectionInfo).AutoRegistAdjustmentApi);
            return registrar.Adjust(setting);
        }

        /// <summary>テスト印刷を行う</summary>
        /// <param name="setting">調整の設定</param>
        /// <returns>処理結果</returns>
        public AdjustAutoImageRegistrationResult PrintTestImageRegistration(ImageRegistrationSetting setting)
        {
            var registrar = new AutoImageRegistration.AutoImageRegistrar(new ApiProvidersManager(this._connectionInfo).AutoRegistAdjustmentApi);
            return registrar.PrintTest(setting);
        }

        /// <summary>指定トレイの給紙可能な用紙の枚数を取得する</summary>
        /// <param name="tray">トレイ</param>
        /// <returns>処理結果</returns>
        public AdjustAutoImageGetPaperCountResult AdjustAutoImageRegistrationGetPaperCount(string tray)
        {
            var registrar = new AutoImageRegistration.AutoImageRegistrar(new ApiProvidersManager(this._connectionInfo).AutoRegistAdjustmentApi);
            return registrar.GetPaperCount(tray);
        }

        /// <summary>専用紙カタログを削除する</summary>
        /// <param name="mediaList">削除する用紙情報</param>
        /// <returns>処理結果</returns>
        public DeleteMediaResult DeleteMedia(IEnumerable<CustomMedia> mediaList)
        {
            // The cast runs before any server call, so a null list or a list holding a non-GwMedia
            // item throws and deletes nothing.
            var castedList = castToGwMediaList(mediaList);
            var connection = new ApiProvidersManager(this._connectionInfo);
            try
            {
                // Medias are deleted in order, and the first GwApiException stops the loop.
                // Catalogs deleted before it stay deleted, and the result carries only that one
                // error code.
                foreach (var media in castedList)
                {
                    deleteMedia(connection.SettingsInfoApi, media);
                }

                return new DeleteMediaResult()
                {
                    StatusCode = ErrorCodeDef.Ok,
                };
            }
            catch (GwApiException ex)
            {
                log.Warn("Failed to delete media", ex);

                return new DeleteMediaResult()
                {
                    StatusCode = GwExceptionHandler.ToErrorCode(ex),
                };
            }
        }

        /// <summary>
        /// カタログを削除する。
        /// 用紙トレイを使用中の場合、先にトレイとの関連付けを削除する
        /// </summary>
        /// <param name="settingsInfo">settingsInfo</param>
        /// <param name="media">削除する用紙タイプ</param>
        private void deleteMedia(ISettingsInfoApi settingsInfo, GwMedia media)
        {
            // A media that was never registered has no catalog to delete, so it is skipped and
            // still counts toward an Ok result.
            if (media.CustomPaperId == null)
            {
                return;
            }
            // For example, CustomPaperId "12" becomes the server id "custom_12".
            var paperCatalogId = PrefixCustomPaperId + media.CustomPaperId;
            // A GwNotFoundException from the lookup, an unassign or the delete ends work on this
            // media without error. Any other exception propagates to DeleteMedia.
            try
            {
                // catalogを取得し、使用中のトレイがあればunassignしてから削除
                var catalog = settingsInfo.GetCustomPaper(paperCatalogId);

                if (catalog.Tray != null)
                {
                    log.Info($"unasign trays before deleting media catalog ({string.Join(",", catalog.Tray.ToArray())})");
                    foreach (var tray in catalog.Tray)
                    {
                        // Trays are unassigned one at a time. If one call fails with a
                        // non-not-found error, the catalog is left in place with some trays
                        // already unassigned.
                        settingsInfo.UnAssignCustomPaperToTray(tray, false);
                    }
                }

                settingsInfo.DeleteCustomPaper(paperCatalogId, false);
            }
            catch (GwNotFoundException)
            {
                // 用紙が無くてもエラーにしない
            }
        }

        /// <summary>印刷機に接続を試行する。</summary>
        /// <returns>結果</returns>
        virtual public ConnectionResult TryConnect()
        {
            // TryConnect is virtual, so a subclass can replace this probe.
            var connection = new ApiProvidersManager(this._connectionInfo);

            try
            {
                // The TestUpdate call serves as the reachability probe. Only GwApiException
                // becomes an error result; other exceptions propagate to the caller.
                connection.SettingsInfoApi.TestUpdate();
                return ConnectionResult.CreateSuccessResult();
            }
            catch (GwApiException ex)
            {
                log.Warn("failed to test update", ex);
                return ConnectionResult.CreateErrorResult(GwExceptionHandler.ToErrorCode(ex));
            }
        }

        /// <summary>サーバーから印刷機情報を取得する。</summary>
        /// <returns>結果</returns>
        public MachineInfoResult GetMachineInfo()
        {
            var connection = new ApiProvidersManager(this._connectionInfo);

            // The mapper reads device, paper capability and version data from three APIs of the
            // same manager.
            var mapper = new GwMachineInformationMapper(this._productionManager);
            try
            {
                var machineInfo = mapper.GetInformation(
                    connection.DeviceInfoApi,
                    connection.PaperCapabilityApi,
                    connection.VersionListApi
                );
                // IsPrinting makes another status request through a new manager. A GwApiException
                // from it is caught below, so a failed status check turns the whole result into an
                // error.
                machineInfo.IsPrinting = IsPrinting();

                return MachineInfoResult.CreateSuccessResult(machineInfo);
            }
            catch (UnsupportedModelException ex)
            {
                log.Warn("unsupported model", ex);
                // An unsupported model is reported with the fixed NotSupportedMachine code rather
                // than a code derived from the exception.
                return MachineInfoResult.CreateErrorResult(ErrorCodeDef.NotSupportedMachine);
            }
            catch (GwApiException ex)
            {
                log.Warn("failed to get device info", ex);
                return MachineInfoResult.CreateErrorResult(GwExceptionHandler.ToErrorCode(ex));
            }
        }

        /// <summary>印刷中かチェックする</summary>
        virtual protected bool IsPrinting()
        {
            // Virtual so a subclass can supply the printing state without a server call.
            return new ApiProvidersManager(this._connectionInfo).PrinterApi.GetStatus().IsPrinting;
        }

        /// <summary>サーバーから専用紙カタログを取得する。</summary>
        /// <returns>結果</returns>
        public MachineMediaListResult GetMediaList()
        {
            try
            {
                var connection = new ApiProvidersManager(this._connectionInfo);

                // The number of catalogs requested is capped by CatalogMaxEntries.
                var catalogList = connection.SettingsInfoApi.GetCustomPapers(this._setting.CatalogMaxEntries);
                // Each catalog triggers one more GetAdvancedInfo request, so N catalogs cost N+1
                // calls. Any failure discards the whole list, and only an error code is returned
                // with MediaList unset.
                var mediaList = toCustomMeidaList(catalogList, connection.AdvancedInfoApi);

                return new MachineMediaListResult()
                {
                    StatusCode = ErrorCodeDef.Ok,
                    MediaList = mediaList,
                };
            }
            catch (GwApiException ex)
            {
                log.Warn("failed to get media list", ex);
                return new MachineMediaListResult()
                {
                    StatusCode = GwExceptionHandler.ToErrorCode(ex),
                };
            }
        }

        /// <summary>
        /// サーバーからの応答値(CustomPaperPayload, GetAdvancedItemsPayload)を、
        /// CustomMediaListに変換する。
        /// </summary>
        /// <param name="catalogList">専用紙情報</param>
        /// <param name="advancedInfo">エンジン設定情報</param>
        /// <returns>専用紙一覧</returns>
        private List<CustomMedia> toCustomMeidaList(IEnumerable<CustomPaperPayload> catalogList, IAdvancedInfoApi advancedInfo)
        {
            var list = new List<CustomMedia>();
            var mapper = new GwMediaMapper();
            foreach (var catalog in catalogList)
            {
                // A new Guid is generated on every read, so reading the same catalog twice yields
                // two different Guids. Matching across reads therefore relies on CustomPaperId, as
                // GwMedia.IsSame does.
                var media = new GwMedia()
                {
                    Guid = Guid.NewGuid().ToString(),
                    Destination = this._setting.Destination,
                    Machine = this._setting.Machine,
                    MachineModel = this._setting.MachineModel,
                    MachineGuid = this._setting.Guid,
                    EngineConfigrationManager = this._engineManager,
                };
                mapper.ToGwMedia(catalog, media);

                // Engine items are fetched with the id exactly as the catalog payload holds it,
                // with their number capped by AdvancedInfoMax.
                var advancedItems = advancedInfo.GetAdvancedInfo(catalog.CustomPaperId, this._setting.AdvancedInfoMax);
                mapper.ToGwMediaEngineItems(advancedItems, media);

                // Medias that fail IsValid are logged and dropped, so the returned list can be
                // shorter than catalogList.
                if (media.IsValid())
                {
                    list.Add(media);
                }
                else
                {
                    log.Warn($"Invalid media [{media.PrintControl.UserRegisName}](catalogId={catalog.CustomPaperId})");
                }
            }
            return list;
        }

        /// <summary>引数の用紙が印刷機に存在するか調べる。</summary>
        /// <param name="media">用紙</param>
        /// <returns>見つかった</returns>
        public MachineMediaExistedResult IsExistedMedia(CustomMedia media)
        {
            var gwMedia = media as GwMedia;
            // A non-GwMedia or a media without an id is reported as NotExisted with an Ok status,
            // and no server call is made.
            if (gwMedia == null || string.IsNullOrEmpty(gwMedia.CustomPaperId))
            {
                return new MachineMediaExistedResult()
                {
                    StatusCode = ErrorCodeDef.Ok,
                    MediaStatus = MachineMediaStatus.NotExisted,
                };
            }

            var connection = new ApiProvidersManager(this._connectionInfo);
            try
            {
                // Existence is tested by fetching the catalog; the returned payload itself is
                // ignored.
                connection.SettingsInfoApi.GetCustomPaper(PrefixCustomPaperId + gwMedia.CustomPaperId);
                return new MachineMediaExistedResult()
                {
                    StatusCode = ErrorCodeDef.Ok,
                    MediaStatus = MachineMediaStatus.Existed,
                };
            }
            catch (GwNotFoundException)
            {
                // A missing catalog is a normal answer here: the status stays Ok and only
                // MediaStatus changes. Other API failures give Unknown together with an error
                // code.
                log.Info($"media not found ({gwMedia.CustomPaperId})");

                return new MachineMediaExistedResult()
                {
                    StatusCode = ErrorCodeDef.Ok,
                    MediaStatus = MachineMediaStatus.NotExisted,
                };
            }
            catch (GwApiException ex)
            {
                log.Warn("failed to get customPaper", ex);
                return new MachineMediaExistedResult()
                {
                    StatusCode = GwExceptionHandler.ToErrorCode(ex),
                    MediaStatus = MachineMediaStatus.Unknown,
                };
            }
        }

        /// <summary>印刷を実行する</summary>
        /// <param name="printSetting">印刷する情報</param>
        /// <param name="timeout">タイムアウト時間</param>
        /// <returns>結果</returns>
        virtual public PrintResult Print(PrintDataSetting printSetting, TimeSpan timeout)
        {
            if (printSetting == null)
            {
                // Unlike the other operations, a null argument throws instead of returning an
                // error result.
                throw new ArgumentNullException("printSetting");
            }

            var connection = new ApiProvidersManager(this._connectionInfo);
            var gwPrinter = new GwPrinter(connection.PrinterApi);

            // The printer's result, and any exception from it, reaches the caller unchanged.
            return gwPrinter.Print(printSetting);
        }

        /// <summary>専用紙カタログに登録する</summary>
        /// <param name="mediaList">登録する用紙情報</param>
        /// <param name="temporary">一時登録</param>
        /// <returns>処理結果</returns>
        public RegisterMediaResult RegisterMedia(IEnumerable<CustomMedia> mediaList, bool temporary = false)
        {
            var connection = new ApiProvidersManager(this._connectionInfo);

            var castedList = castToGwMediaList(mediaList);

            GwMediaRestorer restorer = null;
            // An empty list leaves target null, so no restorer is created and Ok is returned
            // without any server call.
            var target = castedList.FirstOrDefault(); // 連番でない場合も先頭のみと比較する
            try
            {
                if (temporary && target != null)
                {
                    // The restorer is built before the loop, so it receives the first media's id
                    // from before registration. For example, it gets "12" even after register
                    // replaces it with the newly created id.
                    restorer = new GwMediaRestorer(this._setting, target.CustomPaperId);
                }

                foreach (var media in castedList)
                {
                    // The first GwApiException stops the loop. Medias registered before it stay on
                    // the server, and the error result carries no Restorer.
                    register(media, connection);
                }

                return new RegisterMediaResult()
                {
                    StatusCode = ErrorCodeDef.Ok,
                    Restorer = restorer,
                };
            }
            catch (GwApiException ex)
            {
                log.Warn("failed to register media", ex);

                return new RegisterMediaResult()
                {
                    StatusCode = GwExceptionHandler.ToErrorCode(ex),
                };
            }
        }

        /// <summary>専用紙カタログへ登録する。</summary>
        /// <param name="media">登録する用紙</param>
        /// <param name="connection">API</param>
        private void register(GwMedia media, ApiProvidersManager connection)
        {
            // 変更されたエンジン設定を反映
            media.SubmitChangedEngineItems();

            // 強制的に新規作成する
            media.CustomPaperId = null;

            // Engine changes are submitted and the id is cleared first, so the payload built next
            // describes a new catalog that includes the edited engine items.
            var mapper = new GwMediaMapper();

            // 専用紙カタログを登録する
            var payload = mapper.ToPaperCatalog(media);
            // After this call the code reads payload.CustomPaperId, so it relies on the call
            // filling in the server-assigned id.
            connection.SettingsInfoApi.CreateCustomPaper(payload, this._setting.CatalogMaxEntries, true);
            // For example, "custom_34" becomes "34". Replace removes every occurrence of the
            // prefix, not just a leading one.
            media.CustomPaperId = payload.CustomPaperId.Replace(PrefixCustomPaperId, string.Empty); // サーバーから返ってきた値をmediaに設定する

            // 用紙のエンジン設定を登録する
            var advancedInfo = mapper.ToAdvancedInfoEngineItems(media, this._setting);
            // This is built after the new id has been stored in media, so the mapper reads the
            // updated media.
            connection.AdvancedInfoApi.ModifyAdvancedInfo(advancedInfo);

            //トレイに紐づける
            var gwMediaTrayMapper = new GwInputTrayMapper(); // Mediaの登録先に関する設定
            // Trays come from media.GetTrayList and are converted to Gw tray numbers; an empty
            // tray list leaves the new catalog unassigned.
            var trayNumberList = gwMediaTrayMapper.ToGwTrayNumbers(media.GetTrayList());
            foreach (var trayNumber in trayNumberList)
            {
                // Trays are assigned with the prefixed id. A failure here leaves the catalog
                // created with only some of its trays assigned.
                connection.SettingsInfoApi.AssignCustomPaperToTray(payload.CustomPaperId, trayNumber, false);
            }
        }

        /// <summary>
        /// 用紙情報を複製から更新する。
        /// temporaryがtrueの場合未更新の場合でもRestorerが返り値となる。
        /// </summary>
        /// <param name="mediaList">更新する用紙情報</param>
        /// <param name="temporary">一時更新する</param>
        /// <returns>処理結果</returns>
        public UpdateMediaResult UpdateMedia(IEnumerable<CustomMedia> mediaList, bool temporary = false)
        {
            var connection = new ApiProvidersManager(this._connectionInfo);
            var castedList = castToGwMediaList(mediaList);

            GwMediaRestorer restorer = null;
            var target = castedList.FirstOrDefault(); // 連番でない場合も先頭のみと比較する

            // One updater is shared by all medias in the list, using the two APIs of the same
            // manager.
            var updater = new GwMediaUpdater(connection.SettingsInfoApi, connection.AdvancedInfoApi);
            try
            {
                if (temporary && (target != null))
                {
                    // As in RegisterMedia, the restorer is built before any update from the first
                    // media's current id.
                    restorer = new GwMediaRestorer(this._setting, target.CustomPaperId);

                }

                foreach (var media in castedList)
                {
                    // A media without an id stops the loop with EngineRegisMediaNoMatch. Medias
                    // earlier in the list have already been updated, and the restorer is still
                    // returned.
                    if (string.IsNullOrEmpty(media.CustomPaperId))
                    {
                        return new UpdateMediaResult()
                        {
                            StatusCode = ErrorCodeDef.EngineRegisMediaNoMatch,
                            Restorer = restorer,
                        };
                    }
                    updater.Update(media, this._setting);
                }

                return new UpdateMediaResult()
                {
                    StatusCode = ErrorCodeDef.Ok,
                    Restorer = restorer,
                };
            }
            catch (GwNotFoundException)
            {
                // A catalog missing on the server gives the same no-match code and keeps the
                // restorer.
                return new UpdateMediaResult()
                {
                    StatusCode = ErrorCodeDef.EngineRegisMediaNoMatch,
                    Restorer = restorer,
                };
            }
            catch (GwApiException ex)
            {
                log.Warn("failed to update media", ex);

                // Unlike the two no-match paths, this error result carries no Restorer.
                return new UpdateMediaResult()
                {
                    StatusCode = GwExceptionHandler.ToErrorCode(ex),
                };
            }
        }

        /// <summary>CustomMediaをGwMediaにキャストする</summary>
        /// <param name="list">CutomMedia</param>
        /// <returns>Gwメディア</returns>
        /// <exception cref="System.ArgumentNullException">listがnullの場合</exception>
        /// <exception cref="System.ArgumentException">listの型がGW未対応の場合</exception>
        private IList<GwMedia> castToGwMediaList(IEnumerable<CustomMedia> list)
        {
            if (list == null)
            {
                throw new ArgumentNullException("list");
            }

            // A null element fails the is-check and causes ArgumentException. An empty list passes
            // and yields an empty result.
            if (!list.All(x => x is GwMedia))
            {
                throw new ArgumentException("list contains other media tpyes");
            }

            // The result is materialized into a list, so callers loop over a fixed copy rather
            // than re-enumerating the input.
            return (from x in list select x as GwMedia).ToList();
        }

        /// <summary>各装置での用紙設定照合で、プリンタグループ情報が一致して、各装置ごとの用紙色設定が不一致の場合の照合可否の戻り値を取得する。</summary>
        /// <returns>trueを返却する場合、可として扱われる。</returns>
        public bool IsImagePositionAdjustmentSpecificationChange()
        {
            // A new model info is created from Machine, MachineModel and ModelName on each call,
            // and the answer depends on SystemVersion.
            return new ModelInfoFactory().Create(this._setting.Machine, this._setting.MachineModel, this._setting.ModelName).IsImagePositionAdjustmentSpecificationChange(this._setting.SystemVersion);
        }
    }
}

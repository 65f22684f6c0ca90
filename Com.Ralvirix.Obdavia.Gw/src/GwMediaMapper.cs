/*
 * Converts paper media settings between the tool's model (GwMedia with its PrintControl codes and
 * engine items) and the web server's payload types, in both directions. Static dictionaries pair
 * each server enum with a tool code. Server-to-tool steps index them directly and throw on a miss,
 * while tool-to-server steps search them by value. ToPaperCatalog and ToAdvancedInfoEngineItems
 * build outgoing payloads from a media; ToGwMedia and ToGwMediaEngineItems write incoming payloads
 * back into an existing media, with ToGwMedia handing the required fields to snyc. Several fields
 * are written in inverted or swapped form on the way out and undone on the way back, so a round
 * trip keeps the tool values.
 */
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.AdvancedInfo;
using Com.Ralvirix.Obdavia.GwApi.ApiProviders.SettingsInfo;
using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Enums;
using Com.Ralvirix.Obdavia.GwApi.JsonTypes.Primitives;
using Com.Ralvirix.Obdavia.Model.Engine;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.ModelInfo;
using Com.Ralvirix.Obdavia.Model.Setting;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Com.Ralvirix.Obdavia.Gw
{
    /// <summary>
    /// GWサーバーメディア情報変換クラス
    /// </summary>
    public class GwMediaMapper
    {

        #region 定数宣言

        /// <summary>お客様登録IDの接頭辞</summary>
        private const string PrefixCustomPaperId = "custom_";

        /// <summary>
        /// Logger for the declaring type, looked up once through reflection when the class is first
        /// used.
        /// </summary>
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);          // ロガー

        #region Webサーバーの表記

        /// <summary>MQPアイコン</summary>
        /// <remarks>MQPステータスに対する、アイコンのマッピング。</remarks>
        private static readonly Dictionary<Icon, MqpStatus> _mqpStatusMap = new Dictionary<Icon, MqpStatus>
        {
            [Icon.MasterLib] = MqpStatus.MqpOriginal,
            [Icon.FromMasterLib] = MqpStatus.MqpCopy,
            [Icon.FromMasterLibMod] = MqpStatus.MqpCopyModify,
            [Icon.CustomPaper] = MqpStatus.UserCreate
        };

        /// <summary>FE533の坪量</summary>
        /// <remarks>Webサーバーの坪量に対する、ツールの坪量パラメータ値のマッピング。</remarks>
        private static readonly Dictionary<Weight, PaperWeightCode> _weightMap = new Dictionary<Weight, PaperWeightCode>
        {
            [Weight.PaperWeight0] = PaperWeightCode.Custom,
            [Weight.PaperWeight1] = PaperWeightCode.D64g,
            [Weight.PaperWeight2] = PaperWeightCode.E80g,
            [Weight.PaperWeight3] = PaperWeightCode.F105g,
            [Weight.PaperWeight4] = PaperWeightCode.G157g,
            [Weight.PaperWeight5] = PaperWeightCode.H216g,
            [Weight.PaperWeight6] = PaperWeightCode.I256g,
            [Weight.PaperWeight7] = PaperWeightCode.J300g,
            [Weight.PaperWeight8] = PaperWeightCode.K350g,
            [Weight.PaperWeight9] = PaperWeightCode.L200g
        };
        /// <summary>FE533の用紙タイプ</summary>
        /// <remarks>Webサーバーの用紙タイプに対する、ツールの用紙タイプ(コード)値のマッピング。</remarks>
        private static readonly Dictionary<PaperType, PaperTypeCode> _paperTypeMap = new Dictionary<PaperType, PaperTypeCode>
        {
            [PaperType.PlainPaper] = PaperTypeCode.Plain,
            [PaperType.PlainPaper2] = PaperTypeCode.Universal,
            [PaperType.Vlbp] = PaperTypeCode.VLBP,
            [PaperType.Uneven] = PaperTypeCode.Smoothness,
            [PaperType.GlossyPaper] = PaperTypeCode.Coating,
            [PaperType.GlossyPaper3000] = PaperTypeCode.Coating3000,
            [PaperType.SpecialPaper2] = PaperTypeCode.Ev,
            [PaperType.OhpTransparency] = PaperTypeCode.Oht,
            [PaperType.LabelPaper] = PaperTypeCode.Label,
            [PaperType.Postcard] = PaperTypeCode.Postcard,
            [PaperType.InkjetPostcard] = PaperTypeCode.Inkjetpostcard,
            [PaperType.Envelope] = PaperTypeCode.Envelope,
            [PaperType.PurePulpPaper] = PaperTypeCode.OTSU,
            [PaperType.SpecialPaper] = PaperTypeCode.Special1,
        };
        /// <summary>FE533の塗工モード</summary>
        /// <remarks>Webサーバーの塗工モードに対する、ツールの塗工モード(コード)値のマッピング。</remarks>
        private static readonly Dictionary<CoatedPaperType, PaperCoatedCode> _paperCoatedMap = new Dictionary<CoatedPaperType, PaperCoatedCode>
        {
            [CoatedPaperType.CoatedPaperGlossy] = PaperCoatedCode.Gloss,
            [CoatedPaperType.CoatedPaperHighGlossy] = PaperCoatedCode.GlossGassed,
            [CoatedPaperType.CoatedPaperMatted] = PaperCoatedCode.Matte,
        };
        /// <summary>FE533の用紙色</summary>
        /// <remarks>Webサーバーの用紙色に対する、ツールの用紙色(コード)値のマッピング。</remarks>
        private static readonly Dictionary<PaperColor, PaperColorType> _paperColorMap = new Dictionary<PaperColor, PaperColorType>
        {
            [PaperColor.White] = PaperColorType.White,
            [PaperColor.Black] = PaperColorType.Black,
            [PaperColor.Yellow] = PaperColorType.Yellow,
            [PaperColor.Orange] = PaperColorType.Orange,
            [PaperColor.Green] = PaperColorType.Green,
            [PaperColor.LightBlue] = PaperColorType.LightBlue,
            [PaperColor.Pink] = PaperColorType.Pink,
            [PaperColor.LightGreen] = PaperColorType.LightGreen,
            [PaperColor.Blue] = PaperColorType.Blue,
            [PaperColor.WaterBlue] = PaperColorType.WaterBlue,
            [PaperColor.Red] = PaperColorType.Red,
            [PaperColor.Gray] = PaperColorType.Gray,
            [PaperColor.FineWhite] = PaperColorType.JyoshituWhite,
            [PaperColor.StandardWhite] = PaperColorType.NamiWhite,
        };
        /// <summary>FE533の用紙サイズ</summary>
        /// <remarks>Webサーバーの用紙サイズに対する、ツールの用紙サイズ(コード)値のマッピング。</remarks>
        private static readonly Dictionary<SizeName, PaperSize> _paperSizeCodeMap = new Dictionary<SizeName, PaperSize>
        {
            [SizeName.FreeSize] = PaperSize.Free,
            [SizeName.Dh27] = PaperSize.DH27,
            [SizeName.Dh24] = PaperSize.DH24,
            [SizeName.Di27] = PaperSize.DI27,
            [SizeName.Di24] = PaperSize.DI24,
            [SizeName.Dj27] = PaperSize.Dj27,
            [SizeName.Dj24] = PaperSize.Dj24,
            [SizeName.OtherSize] = PaperSize.Other,
            [SizeName.Sra3] = PaperSize.SRA3_SEF,
            [SizeName.Sra3Landscape] = PaperSize.SRA3_LEF,
            [SizeName.Sra4] = PaperSize.SRA4_SEF,
            [SizeName.Sra4Landscape] = PaperSize.SRA4_LEF,
            [SizeName.IsoA3] = PaperSize.A3_SEF,
            [SizeName.IsoA3Landscape] = PaperSize.A3_LEF,
            [SizeName.JisB4] = PaperSize.B4_SEF,
            [SizeName.JisB4Landscape] = PaperSize.B4_LEF,
            [SizeName.IsoA4] = PaperSize.A4_SEF,
            [SizeName.IsoA4Landscape] = PaperSize.A4_LEF,
            [SizeName.IsoA5] = PaperSize.A5_SEF,
            [SizeName.IsoA5Landscape] = PaperSize.A5_LEF,
            [SizeName.JisB5] = PaperSize.B5_SEF,
            [SizeName.JisB5Landscape] = PaperSize.B5_LEF,
            [SizeName.Yoh2Env] = PaperSize.Youkei2,
            [SizeName.Yoh4Env] = PaperSize.Youkei4,
            [SizeName.Yoh6Env] = PaperSize.E6,
            [SizeName.YohChou3Env] = PaperSize.Yousei,
            [SizeName.Yoh12Env] = PaperSize.Youkei12,
            [SizeName.Yoh0Env] = PaperSize.Yousei0,
            [SizeName.JapaneseEnv4] = PaperSize.Nagakei4,
            [SizeName.EiChou3Env] = PaperSize.Eiken,
            [SizeName.Kaku0Env] = PaperSize.Kaku0,
            [SizeName.KakuA4Env] = PaperSize.KakuA4,
            [SizeName.Kaku2Env] = PaperSize.Kaku2,
            [SizeName.Kaku20Env] = PaperSize.Kaku20,
            [SizeName.Kaku3Env] = PaperSize.Kaku3,
            [SizeName.Kaku8Env] = PaperSize.Kaku8,
            [SizeName.Kaku2Shiki2Env] = PaperSize.Kaku2Shiki2,
            [SizeName.Kaku6Env] = PaperSize.Kaku6,
            [SizeName.JapaneseEnv0] = PaperSize.Nagakei0,
            [SizeName.JapaneseEnv2] = PaperSize.Nagakei2,
            [SizeName.JapaneseEnv3] = PaperSize.Nagakei3,
            [SizeName.JapaneseEnv5] = PaperSize.Nagakei5,
            [SizeName.JapaneseEnv12] = PaperSize.Nagakei12,
            [SizeName.KeichouEnv] = PaperSize.Keicyou,
            [SizeName.WesternEnv] = PaperSize.Western,
            [SizeName.KakuA3Env] = PaperSize.KakuA3,
            [SizeName.KakuA4YohEnv] = PaperSize.KakuA4Y,
            [SizeName.KakuA5YohEnv] = PaperSize.KakuA5Y,
            [SizeName.KakuA6YohEnv] = PaperSize.KakuA6Y,
            [SizeName.Kaku6A4Env] = PaperSize.Kaku6A4,
            [SizeName.Kaku7A3Env] = PaperSize.Kaku7A3,
            [SizeName.Kaku8B3Env] = PaperSize.A3Kaku8B3,
            [SizeName.KakuGaiEnv] = PaperSize.Kakugai,
            [SizeName.ChouGaiEnv] = PaperSize.Nagagai,
            [SizeName.YohEnv] = PaperSize.Youkei,
            [SizeName.YohGaiEnv] = PaperSize.Youkeigai,
            [SizeName.KakuBEnv] = PaperSize.KakuB,
            [SizeName.Kaku2YohEnv] = PaperSize.Kaku2Y,
        };
        /// <summary>MQPランク</summary>
        /// <remarks>WebサーバーのMQPランクに対する、ツールのMQPランクのマッピング。</remarks>
        private static readonly Dictionary<MqpRnak, MqpRank> _mqpRankMap = new Dictionary<MqpRnak, MqpRank>
        {
            [MqpRnak.RankA] = MqpRank.A,
            [MqpRnak.RankB] = MqpRank.B,
            [MqpRnak.RankC] = MqpRank.C,
        };

        #endregion

        #region 変換用

        /// <summary>
        /// Turns each server tray into the tool's tray number when ToGwMedia builds the tray list;
        /// one instance serves every call on this mapper.
        /// </summary>
        private GwInputTrayMapper _inputTrayMapper = new GwInputTrayMapper();

        #endregion

        #endregion

        #region コンストラクタ

        /// <summary>
        /// クラスの初期化
        /// </summary>
        public GwMediaMapper()
        {
        }

        #endregion

        #region マッピング(アドバンス版)
        /// <summary>
        /// メディア情報(FWメディア設定 お客様登録項目)
        /// </summary>    
        /// <param name="media">メディア</param>
        /// <returns>マッピングしたメディア情報（GW）</returns>  
        public CustomPaperPayload ToPaperCatalog(GwMedia media)
        {
            // Only media itself is checked; its PrintControl is read below without a check.
            if (media == null)
            {
                throw new ArgumentNullException(nameof(media));
            }

            // A null CustomPaperId stays null; otherwise the prefix is added, so "12" is sent as
            // "custom_12", which ToGwMedia strips again.
            CustomPaperPayload payload = new CustomPaperPayload()
            {
                CustomPaperId = media.CustomPaperId == null ? null : PrefixCustomPaperId + media.CustomPaperId,
                CustomPaperName = media.PrintControl.UserRegisName,
                SizeName = GetGwSizeNameFromToolPaperSize((PaperSize)media.PrintControl.PaperSizeCode),
            };
            // 不定形横サイズ・不定形たて
            if (media.PrintControl.PaperSizeCode == (uint)PaperSize.Indeterminate)
            {
                // FreeMain takes the vertical value and FreeSub the main value; snyc pairs them
                // the same way back, so a round trip keeps each dimension in place. The int cast
                // drops any fraction, e.g. 210.7 becomes 210.
                payload.FreeMain = (int)media.PrintControl.PaperSizeUnknownVertical;
                payload.FreeSub = (int)media.PrintControl.PaperSizeUnknownMain;
            }

            // A weight code with no map entry comes back as the Weight enum's zero value, not as
            // an error.
            payload.Weight = GetGwWeightFromToolPaperWeightCode((PaperWeightCode)media.PrintControl.PaperWeight);
            payload.Thickness = media.PrintControl.Thickness;
            // The paper type lookup returns null for a code missing from the map, and reading
            // Value on that null throws InvalidOperationException, so every paper type sent must
            // be mapped.
            payload.Type = new CustomizableEnum<PaperType>(GetGwPaperTypeFromToolPaperTypeCode((PaperTypeCode)media.PrintControl.PaperType).Value);

            // 特殊紙向けインデックスシフト設定
            if (payload.Type.EnumValue == PaperType.GlossyPaper3000)
            {
                // Index shift is sent only for GlossyPaper3000. The count goes out as 0 unless it
                // is above 1: 1 becomes 0 and 5 stays 5; snyc turns a received 0 back into 1.
                payload.IndexShift = (int)media.PrintControl.PaperTypeIndexShiftQuality;
                payload.IndexNum = media.PrintControl.PaperTypeIndexNumber > 1 ? media.PrintControl.PaperTypeIndexNumber : 0;
            }

            // A coat code not in the map, such as NoCoat, gives null; snyc reads a missing coat
            // back as NoCoat.
            payload.Coat = GetGwCoatedPaperTypeFromToolPaperCoatedCode((PaperCoatedCode)media.PrintControl.PaperCoated);
                
            payload.Color = GetGwPaperColorFromToolPaperColorType((PaperColorType)media.PrintControl.Color);
            payload.Punch = media.PrintControl.Punched;
            payload.Texture = media.PrintControl.TexturesSetting;
            // Duplex and AutoPaperSelect carry the negation of the tool flags. snyc negates them
            // again, so TwoSidedPrinting true goes out as Duplex false and returns as true.
            payload.Duplex = !media.PrintControl.TwoSidedPrinting;
            payload.AutoPaperSelect = !media.PrintControl.PaperAutoSelect;
            payload.CustomPaperTypeAutoAnalysisParameter = media.PrintControl.MosesParamBase64String;

            // Only MqpOriginal and MqpCopy send product, maker and an icon; both statuses are in
            // the icon map, so the lookup cannot throw here. MqpCopyModify and UserCreate send no
            // icon, which snyc reads back as UserCreate.
            if (media.MqpStatus == MqpStatus.MqpOriginal || media.MqpStatus == MqpStatus.MqpCopy)
            {
                // MQP解析エラー/印刷不可(用紙エラー) ⇒ アイコン＋MQPの情報を記載

                // MQP関連の情報
                payload.ProductName = media.PrintControl.MediaName ?? null;
                payload.MakerName = media.PrintControl.MakerName ?? null;

                // Icon
                payload.Icon = getGwIconFromToolMqpStatus(media.MqpStatus);
            }
            else
            {
                // With no icon the payload carries no product or maker name either, since those
                // are set only in the branch above.
                payload.Icon = null;
            }
            
            return payload;
        }

        /// <summary>
        /// メディア情報(FWメディア設定 エンジンアイテム)
        /// </summary>    
        /// <param name="media">メディア</param>
        /// <param name="machineSetting">装置設定</param>
        /// <returns>マッピングしたメディア情報（GW）</returns>  
        public AdvancedInfoRequestPayload<ModifyAdvancedItemsPayload> ToAdvancedInfoEngineItems(GwMedia media, MachineSetting machineSetting)
        {
            if (media == null)
            {
                throw new ArgumentNullException(nameof(media));
            }
            if (machineSetting == null)
            {
                throw new ArgumentNullException(nameof(machineSetting));
            }

            AdvancedInfoRequestPayload<ModifyAdvancedItemsPayload> payload = new AdvancedInfoRequestPayload<ModifyAdvancedItemsPayload>();
            // Unlike ToPaperCatalog, the prefix is added without a null check, so a null id is
            // sent as the bare prefix.
            payload.customPaperId = PrefixCustomPaperId + media.CustomPaperId;
            payload.AdvancedItems = new List<ModifyAdvancedItemsPayload>();
            ModelInfoFactory factory = new ModelInfoFactory();
            // The engine items sent come from the model info the factory builds for the machine,
            // model and model name, given the media's items and the machine's system version.
            foreach (EngineItem item in factory.Create(machineSetting.Machine, machineSetting.MachineModel, machineSetting.ModelName).GetItemsWithVersionConsideration(media.GetItems(),machineSetting.SystemVersion))
            {
                ModifyAdvancedItemsPayload advancedItem = new ModifyAdvancedItemsPayload();
                advancedItem.ItemId = item.Id;
                // Each value is scaled to an integer by its magnification: 1.5 with magnification
                // 10 goes out as 15. Convert.ToInt32 rounds halves to even and throws
                // OverflowException for results outside the int range.
                advancedItem.Value = Convert.ToInt32(item.Value * item.Magnification);
                payload.AdvancedItems.Add(advancedItem);
            }

            return payload;
        }
        #endregion

        #region マッピング

        /// <summary>
        /// メディア情報(FEメディア設定)
        /// </summary>
        /// <param name="catalog">Web版(アドバンス)メディア情報</param>
        /// <param name="toMedia">反映先メディア</param>
        public void ToGwMedia(CustomPaperPayload catalog, GwMedia toMedia)
        {
            if (catalog == null)
            {
                throw new ArgumentNullException(nameof(catalog));
            }
            if (toMedia == null)
            {
                throw new ArgumentNullException(nameof(toMedia));
            }

            // お客様登録IDを反映
            if (!string.IsNullOrEmpty(catalog.CustomPaperId))
            {
                // Replace removes every occurrence of the prefix, not just a leading one;
                // "custom_12" becomes "12". A null or empty id leaves the media's id unchanged.
                toMedia.CustomPaperId = catalog.CustomPaperId.Replace(PrefixCustomPaperId, string.Empty);
            }
            // 適用給紙段が指定されている場合のみ、反映
            List<string> trayList = new List<string>();
            // Without trays the list stays empty, yet SetTrayList is still called, so the media's
            // previous trays are replaced by an empty list.
            if (catalog.Tray != null)
            {
                foreach (MediaTray tray in catalog.Tray)
                {
                    // Trays are converted in payload order, one entry per tray.
                    trayList.Add(this._inputTrayMapper.ToToolInputTrayNumber(tray));
                }
            }
            toMedia.SetTrayList(trayList);

            // 任意入力項目
            toMedia.PrintControl.MediaName = catalog.ProductName ?? string.Empty;
            // Missing product or maker names become empty strings, while CustomPaperName is copied
            // as it is, null included.
            toMedia.PrintControl.MakerName = catalog.MakerName ?? string.Empty;
            toMedia.PrintControl.UserRegisName = catalog.CustomPaperName;

            // 必須入力項目をマッピング
            snyc(catalog, toMedia);
        }


        /// <summary>
        /// エンジンアイテム情報(FEメディア設定の調整)
        /// </summary>
        /// <param name="advancedItems">Web版(アドバンス)エンジンアイテム情報</param>
        /// <param name="media">反映先メディア</param>
        public void ToGwMediaEngineItems(IEnumerable<GetAdvancedItemsPayload> advancedItems, GwMedia media)
        {
            // Only advancedItems is checked; media is used inside the loop, so with an empty
            // sequence a null media is never touched.
            if (advancedItems == null)
            {
                throw new ArgumentNullException(nameof(advancedItems));
            }

            foreach (GetAdvancedItemsPayload getAdvancedItems in advancedItems)
            {
                // Items the media does not hold are skipped without error.
                EngineItem item = media.GetItem(getAdvancedItems.ItemId);
                if (item != null)
                {
                    // Reverses the scaling of ToAdvancedInfoEngineItems: 15 with magnification 10
                    // becomes 1.5. The division is done in double, so no fraction is lost.
                    item.Value = (double)getAdvancedItems.Value / (double)item.Magnification;
                    if (getAdvancedItems.InitData.HasValue)
                    {
                        // The default value is stored as received, without dividing by the
                        // magnification, and only when the server sends one.
                        item.DefaultValue = (double)getAdvancedItems.InitData.Value;
                    }
                }
            }
        }

        /// <summary>
        /// メディアアイテム設定値取得ペイロード情報をメンテナンスアイテム設定ペイロード情報に変換する。
        /// </summary>
        /// <param name="customPaperId">お客様登録ID</param>
        /// <param name="advancedItems">メディアアイテム設定値取得ペイロード情報</param>
        /// <returns>メンテナンスアイテム設定値取得ペイロード情報</returns>
        public AdvancedInfoRequestPayload<ModifyAdvancedItemsPayload> GetAdvancedItemsPayloadToAdvancedInfoEngineItems(string customPaperId, IEnumerable<GetAdvancedItemsPayload> advancedItems)
        {
            // Builds a write payload from values read from the server. Id and values are copied
            // unchanged: no prefix is added and no magnification applied, so customPaperId must
            // already be in server form.
            if (customPaperId == null)
            {
                throw new ArgumentNullException(nameof(customPaperId));
            }
            if (advancedItems == null)
            {
                throw new ArgumentNullException(nameof(advancedItems));
            }

            AdvancedInfoRequestPayload<ModifyAdvancedItemsPayload> payload = new AdvancedInfoRequestPayload<ModifyAdvancedItemsPayload>();
            payload.customPaperId = customPaperId;
            payload.AdvancedItems = new List<ModifyAdvancedItemsPayload>();
            foreach (GetAdvancedItemsPayload getAdvancedItem in advancedItems)
            {
                ModifyAdvancedItemsPayload advancedItem = new ModifyAdvancedItemsPayload();
                advancedItem.ItemId = getAdvancedItem.ItemId;
                advancedItem.Value = getAdvancedItem.Value;

                payload.AdvancedItems.Add(advancedItem);
            }

            return payload;
        }

        #endregion
        #region メソッド

        /// <summary>
        /// Writes the payload's required and optional fields into toMedia.PrintControl and
        /// MqpStatus in a fixed order. It throws ArgumentException for an unmapped size name, a
        /// type that is not a known enum value, an unmapped paper type or an unmapped coat. Fields
        /// absent from the payload often keep the media's earlier value. Steps before a throw have
        /// already been applied, so a failing call can leave the media partly updated.
        /// </summary>
        private void snyc(CustomPaperPayload payLoad, GwMedia toMedia)
        {
            // サイズ
            if (payLoad.SizeName != null && payLoad.SizeName != SizeName.Auto && payLoad.SizeName != SizeName.CustomSize)
            {
                // A size name missing from the map throws. Null, Auto and CustomSize all mean a free
                // size, stored as Unknown.
                toMedia.PrintControl.PaperSizeCode = _paperSizeCodeMap.ContainsKey(payLoad.SizeName.Value)
                                                 ? (uint)_paperSizeCodeMap[payLoad.SizeName.Value]
                                                 : throw new ArgumentException("SizeName is no match");
            }
            else
            {
                // Null, Auto and CustomSize all land here as the indeterminate size code, which
                // the next block tests.
                toMedia.PrintControl.PaperSizeCode = (uint)PaperSize.Indeterminate;
            }
            // 不定形横サイズ・不定形たて
            if (toMedia.PrintControl.PaperSizeCode == (uint)PaperSize.Indeterminate)
            {
                // Each free dimension is written only when present, so a missing one keeps the
                // media's earlier value.
                if (payLoad.FreeMain.HasValue)
                {
                    toMedia.PrintControl.PaperSizeUnknownVertical = payLoad.FreeMain.Value;
                }
                if (payLoad.FreeSub.HasValue)
                {
                    toMedia.PrintControl.PaperSizeUnknownMain = payLoad.FreeSub.Value;
                }
            }
            else
            {
                // For a fixed size the stored free dimensions are reset to that size's standard
                // height and width, so values left over from an earlier free size do not remain.
                PaperSizeConversion.GetHWFromPaperSizeCode((PaperSize)toMedia.PrintControl.PaperSizeCode, out double defaultHeight, out double defaultWidth);
                toMedia.PrintControl.PaperSizeUnknownMain = defaultHeight;
                toMedia.PrintControl.PaperSizeUnknownVertical = defaultWidth;
            }

            // 坪量
            toMedia.PrintControl.PaperWeight = _weightMap.ContainsKey(payLoad.Weight)
                                             ? (uint)_weightMap[payLoad.Weight]
                                             : (uint)PaperWeightCode.Unknown;
            // 厚さ
            toMedia.PrintControl.Thickness = payLoad.Thickness.HasValue ? payLoad.Thickness.Value : 0;

            // 用紙種類
            if(!(payLoad.Type.EnumValue.HasValue))
            {
                // A type the server sends as a value outside the known enum has no EnumValue and
                // is rejected here.
                throw new ArgumentException("Type is custom_XX");
            }

            if(!(_paperTypeMap.ContainsKey(payLoad.Type.EnumValue.Value)))
            {
                throw new ArgumentException("Type is no match");
            }

            // Paper type codes are stored as bytes, as are coat and color below.
            toMedia.PrintControl.PaperType = (byte)_paperTypeMap[payLoad.Type.EnumValue.Value];

            // 特殊紙向けインデックスシフト設定
            if(payLoad.IndexShift.HasValue)
            {
                // Both index shift fields are written only when present. A received count of 0 is
                // stored as 1, undoing the 0 that ToPaperCatalog sends for a count of 1.
                toMedia.PrintControl.PaperTypeIndexShiftQuality = payLoad.IndexShift.Value;
            }
            // 特殊紙向けインデックスシフト適用枚数
            if (payLoad.IndexNum.HasValue)
            {
                toMedia.PrintControl.PaperTypeIndexNumber = payLoad.IndexNum.Value != 0 ? payLoad.IndexNum.Value : 1;
            }

            // 塗工モード
            if (payLoad.Coat.HasValue)
            {
                // An absent coat means uncoated; a coat value present but not in the map is an
                // error.
                if (_paperCoatedMap.ContainsKey(payLoad.Coat.Value))
                {
                    toMedia.PrintControl.PaperCoated = (byte)_paperCoatedMap[payLoad.Coat.Value];
                }
                else
                {
                    throw new ArgumentException("Coat is no match");
                }
            }
            else
            {
                toMedia.PrintControl.PaperCoated = (byte)PaperCoatedCode.NoCoat;
            }
            // 用紙色
            if (payLoad.Color.HasValue)
            {
                // Color is looked up with the indexer, so a color missing from the map throws
                // KeyNotFoundException instead of ArgumentException.
                toMedia.PrintControl.Color = (byte)_paperColorMap[payLoad.Color.Value];
            }
            // Punch用紙
            if (payLoad.Punch.HasValue)
            {
                toMedia.PrintControl.Punched = payLoad.Punch.Value;
            }
            // テクスチャ設定
            if (payLoad.Texture.HasValue)
            {
                toMedia.PrintControl.TexturesSetting = payLoad.Texture.Value;
            }
            // 両面印刷
            toMedia.PrintControl.TwoSidedPrinting = !payLoad.Duplex;
            // 用紙の自動選択の反映
            toMedia.PrintControl.PaperAutoSelect = !payLoad.AutoPaperSelect;

            // MQP情報
            if (payLoad.MqpRank4st.HasValue)
            {
                // The rank indexer throws KeyNotFoundException for a rank missing from the map; an
                // absent rank leaves the media's value unchanged.
                toMedia.PrintControl.MQPRank4st = _mqpRankMap[payLoad.MqpRank4st.Value];
            }
            if (payLoad.MqpRank5st.HasValue)
            {
                toMedia.PrintControl.MQPRank5stClear = _mqpRankMap[payLoad.MqpRank5st.Value];
            }
            if (payLoad.MqpRank5st.HasValue)
            {
                toMedia.PrintControl.MQPRank5stWhite = _mqpRankMap[payLoad.MqpRank5st.Value];
            }
            // The version is always written; when absent it becomes 0, and the cast to byte keeps
            // only the low 8 bits.
            toMedia.PrintControl.MqpEvaluationResultsManagementVersion = payLoad.MqpVersion.HasValue ? (byte)payLoad.MqpVersion.Value : (byte)0;
            
            // カスタム用紙種類自動判別モーゼス算出パラメタ(base64)
            if(payLoad.CustomPaperTypeAutoAnalysisParameter != null)
            {
                // A null parameter keeps the media's existing string.
                toMedia.PrintControl.MosesParamBase64String = payLoad.CustomPaperTypeAutoAnalysisParameter;
            }
            // アイコン
            toMedia.MqpStatus = payLoad.Icon.HasValue ? _mqpStatusMap[payLoad.Icon.Value] : MqpStatus.UserCreate;
        }
        #endregion

        #region PRIVATE

        #region マッピング前処理

        /// <summary>
        /// MQPステータスをアイコンに変換する
        /// </summary>
        /// <param name="mqpStatus">MQPステータス</param>
        /// <returns>アイコン</returns>
        private static Icon? getGwIconFromToolMqpStatus(MqpStatus mqpStatus)
        {
            // Reverse lookup by value. Each status appears once in the map, so First finds the
            // only matching icon. Statuses outside the map, MqpCopyModify among them, throw.
            if(_mqpStatusMap.Any(x => x.Value == mqpStatus))
            {
                return _mqpStatusMap.First(x => x.Value == mqpStatus).Key;
            }
            throw new ArgumentException($"invalid mqpStatus [{mqpStatus}]");
        }

        #endregion
        #region マッピング関数

        /// <summary>
        /// FEの坪量をGWの坪量へ変換する
        /// </summary>
        /// <param name="paperWeightCode">用紙坪量コード</param>
        /// <returns>坪量</returns>
        public Weight GetGwWeightFromToolPaperWeightCode(PaperWeightCode paperWeightCode)
        {
            // Searches the map by value. A code with no entry, for example
            // PaperWeightCode.Unknown, gives the default pair, whose Key is the Weight enum's zero
            // value.
            return _weightMap.FirstOrDefault(x => x.Value == paperWeightCode).Key;
        }

        /// <summary>
        /// FEの用紙タイプをGWの用紙タイプへ変換する
        /// </summary>
        /// <param name="paperTypeCode">用紙タイプコード</param>
        /// <returns>用紙タイプ</returns>
        public PaperType? GetGwPaperTypeFromToolPaperTypeCode(PaperTypeCode paperTypeCode)
        {
            // Returns null for an unmapped code, so callers must handle the missing case. The map
            // is scanned twice: once to test and once to fetch.
            if (!_paperTypeMap.Any(x => x.Value == paperTypeCode))
            {
                return default;
            }
            var paperType = _paperTypeMap.FirstOrDefault(x => x.Value == paperTypeCode);
            return paperType.Key;
        }

        /// <summary>
        /// FEの塗工モードをGWの塗工モードへ変換する
        /// </summary>
        /// <param name="paperCoatedCode">用紙塗工モードコード</param>
        /// <returns>塗工モード</returns>
        public CoatedPaperType? GetGwCoatedPaperTypeFromToolPaperCoatedCode(PaperCoatedCode paperCoatedCode)
        {
            // ContainsValue guards First, so First cannot throw; NoCoat has no entry and yields
            // null.
            return (_paperCoatedMap.ContainsValue(paperCoatedCode))
                ? _paperCoatedMap.First(x => x.Value == paperCoatedCode).Key
                : default(CoatedPaperType?);
        }

        /// <summary>
        /// FEの用紙色をGWの用紙色へ変換する
        /// </summary>
        /// <param name="paperColorType">用紙色タイプ</param>
        /// <returns>用紙色</returns>
        public PaperColor GetGwPaperColorFromToolPaperColorType(PaperColorType paperColorType)
        {
            // A color type with no entry gives the PaperColor enum's zero value.
            return _paperColorMap.FirstOrDefault(x => x.Value == paperColorType).Key;
        }

        /// <summary>
        /// FEの用紙サイズがGWの用紙サイズ名の取得する
        /// </summary>
        /// <param name="paperSizeCode">用紙サイズコード</param>
        /// <returns>用紙サイズ名</returns>
        public SizeName GetGwSizeNameFromToolPaperSize(PaperSize paperSizeCode)
        {
            // A size code with no entry gives the SizeName enum's zero value.
            // PaperSize.Indeterminate is not a value in the map, so it falls under this case.
            return _paperSizeCodeMap.FirstOrDefault(x => x.Value == paperSizeCode).Key;
        }

        /// <summary>
        /// FEのサイズ名がGWの用紙サイズへ変換する
        /// </summary>
        /// <remarks>サイズ名(KEY)に対する、ツールの用紙サイズコード(VALUE)値のマッピング</remarks>
        /// <param name="sizeName">用紙サイズ名</param>
        /// <returns>用紙サイズ</returns>
        public PaperSize GetToolPaperSizeFromGwSizeName(SizeName sizeName)
        {
            // Throws KeyNotFoundException for a name missing from the map, including Auto and
            // CustomSize.
            return _paperSizeCodeMap[sizeName];
        }

        #endregion
        #endregion
    }
}

/*
 * Collects, for one paper type, the distinct textured, coated, colour and pre-punched values from
 * conversion entries, together with the distinct media types. It turns them into the collections a
 * paper dialog shows. Entries arrive through AddConversionData and AddMediaType; each keeps
 * first-seen order and skips values it already holds. The view methods then read these lists:
 * colours are looked up in the Kurofune colour list, weights are built per media type through a
 * static cache shared by all instances, and coatings are mapped to PaperCoated with their display
 * names and codes.
 */
namespace Com.Ralvirix.Obdavia.Model.Paper
{
    using Model.Common;
    using log4net;
    using Media;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Text;
    using Model.Enums;
    using Utility;
    using Lang.Properties;

    /// <summary>
    /// プリチューン群保持情報
    /// </summary>
    public class PaperTypeDetailData
    {
        /// <summary>
        /// 黒船の場合に用紙サイズダイアログの用紙色で表示する色リスト
        /// </summary>
        private static readonly List<PaperColor> KurofuneColorList = PaperColorName.GetPaperColorListForKurofune();

        /// <summary>
        /// GW台の場合に用紙サイズダイアログの用紙色で表示する色リスト
        /// </summary>
        private static readonly List<PaperColor> GwColorList = PaperColorName.GetPaperColorListForGW();

        /// <summary>
        /// マスター用紙の色リスト
        /// </summary>
        private static readonly List<PaperColor> MasterColorList = PaperColorName.GetMasterPaperColorList();

        /// <summary>
        /// Textured and pre-punched values are held as paper-library names; the Is...Supported
        /// properties test them for the supported name.
        /// </summary>
        private List<string> _texturedList = new List<string>();
        private List<string> _prePunchedList = new List<string>();
        /// <summary>
        /// 色情報。
        /// 黒船:カラーレーザーのmediaColorを返却。GW:mediaColor+Defaultを返却。
        /// </summary>
        private List<string> _colorList = new List<string>();
        private List<CMMediaType> _mediaTypeList = new List<CMMediaType>();
        private List<string> _coatedList = new List<string>();
        /// <summary>
        /// Static, so one PaperWeight per media type is built for the whole process; keys compare
        /// by CMMediaType equality and entries are never removed.
        /// </summary>
        private static Dictionary<CMMediaType, PaperWeight> _weightDisplayNameMap = new Dictionary<CMMediaType, PaperWeight>();

        /// <summary>
        /// ロガー
        /// </summary>
        private static ILog log = LogManager.GetLogger(typeof(PaperTypeDetailData));

        // ------------------------------------------------------------
        // 外部公開アクセサ
        // ------------------------------------------------------------
        /// <summary>
        /// _textureList取得
        /// </summary>
        /// <returns>_textureList</returns>
        public List<string> TexuredList
        {
            // The list itself is returned, so callers can change it without the duplicate check
            // that the Add methods apply.
            get { return this._texturedList; }
        }

        /// <summary>
        /// PrePunchedList取得
        /// </summary>
        /// <returns>_prePunchedList</returns>
        public List<string> PrePunchedList
        {
            get { return this._prePunchedList; }
        }

        /// <summary>
        /// プレパンチ有無。
        /// trey-mqp-conversionで定義されているプレパンチ可かどうかの値を返却。
        /// </summary>
        /// <returns>判定結果</returns>
        public virtual bool IsPrePunchedSupported
        {
            // True only when the paper-library name for PunchedType.Punched has been added; an
            // empty list gives false.
            get { return this._prePunchedList.Contains(PunchedTypeCodeTypeName.GetPaperLibName(PunchedType.Punched)); }
        }

        /// <summary>
        /// 点字対応可否判定
        /// </summary>
        /// <returns>点字対応可否</returns>
        public virtual bool IsTexuredSupported
        {
            // True only when the paper-library name for TextureType.TextureOn has been added.
            get { return this._texturedList.Contains(TextureTypeCodeTypeName.GetPaperLibName(TextureType.TextureOn)); }
        }

        /// <summary>
        /// _colorList取得
        /// </summary>
        /// <returns>_colorList</returns>
        public List<string> ColorList
        {
            get { return this._colorList; }
        }

        /// <summary>
        /// リストに保持する用紙色情報を用紙色情報化する。
        /// </summary>
        /// <returns>用紙色リスト</returns>
        public virtual ObservableCollection<PaperColor> GetColorListForView(Com.Ralvirix.Obdavia.Model.Media.Media media)
        {
            // Display colours are always taken from the Kurofune list.
            List<PaperColor> areaPaperColorList = KurofuneColorList;

            // A "color" entry means the whole list. Otherwise only white and black can appear,
            // always in that order whatever their order in _colorList, and any other entry is
            // ignored. For example, entries "black" and "white" give White then Black, and an
            // empty list gives an empty collection.
            if (_colorList.Contains("color"))
            {
                return new ObservableCollection<PaperColor>(areaPaperColorList);
            }
            else
            {
                ObservableCollection<PaperColor> result = new ObservableCollection<PaperColor>();
                // A "white" entry adds white.
                if (_colorList.Contains("white"))
                {
                    // A colour missing from the Kurofune list is left out instead of causing a
                    // failure.
                    PaperColor white = areaPaperColorList.FirstOrDefault(x => x.Code == PaperColorType.White);
                    if (white != null)
                    {
                        result.Add(white);
                    }
                }
                if (_colorList.Contains("black"))
                {
                    PaperColor black = areaPaperColorList.FirstOrDefault(x => x.Code == PaperColorType.Black);
                    if (black != null)
                    {
                        result.Add(black);
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// _mediaTypeList取得
        /// </summary>
        /// <returns>_mediaType</returns>
        public List<CMMediaType> MediaTypeList
        {
            get { return this._mediaTypeList; }
        }

        /// <summary>
        /// 坪量群
        /// </summary>
        public virtual ObservableCollection<PaperWeight> GetWeightListForView()
        {
            List<PaperWeight> weightList = new List<PaperWeight>();

            // Each media type is turned into a PaperWeight through the shared cache, keeping the
            // order of _mediaTypeList.
            foreach (CMMediaType mediaType in _mediaTypeList)
            {
                weightList.Add(CreatePaperWeight(mediaType));
            }

            if (weightList.Count == 0)
            {
                log.Warn("WeightCollection is Empty.");
            }
            // Distinct uses PaperWeight equality, so media types with the same weight name and
            // range collapse into the first one. An empty list only logs a warning and returns an
            // empty collection.
            return new ObservableCollection<PaperWeight>(weightList.Distinct());
        }

        /// <summary>
        /// 坪量名を取得する。
        /// </summary>
        /// <param name="mediaType">メディアタイプ</param>
        /// <returns>坪量名</returns>
        public static string GetWeightDisplayName(CMMediaType mediaType)
        {
            // Null gives an empty string here, whereas CreatePaperWeight throws for null.
            if (mediaType == null)
            {
                return string.Empty;
            }

            return CreatePaperWeight(mediaType).DisplayName;
        }

        /// <summary>
        /// 坪量をチホウから作成する。
        /// </summary>
        /// <param name="mediaType">メディアタイプ</param>
        private static PaperWeight CreatePaperWeight(CMMediaType mediaType)
        {
            if (mediaType == null)
            {
                log.Error("mediaType is Null.");
                throw new ArgumentNullException();
            }

            // A cached entry is returned before WeightNumber is checked, so a media type keeps the
            // display name it was first cached with.
            if (_weightDisplayNameMap.ContainsKey(mediaType))
            {
                return _weightDisplayNameMap[mediaType];
            }

            // A missing weight number throws, and nothing is cached for that media type.
            if (string.IsNullOrWhiteSpace(mediaType.WeightNumber))
            {
                log.Error("mediaType.WeightNumber is Null or Empty.");
                throw new ArgumentNullException();
            }

            StringBuilder sb = new StringBuilder();

            // Builds the weight's display name followed by its range in brackets. CMMinWeight and
            // CMMaxWeight are in tenths and are printed with one decimal, so 520 and 630 become
            // 52.0 and 63.0, followed by the gsm unit.
            sb.Append(PaperWeightName.GetDisplayNameFromPaperLibName(mediaType.WeightNumber));
            sb.Append(Resources.Left_parenthesis);
            sb.Append(ConvertDouble.ToString(mediaType.CMMinWeight / 10d, "f1"));
            sb.Append(Resources.HalfSize_Hyphen);
            sb.Append(ConvertDouble.ToString(mediaType.CMMaxWeight / 10d, "f1"));
            sb.Append(" " + Resources.APP_DisplayUnit_gsm);
            sb.Append(Resources.Right_parenthesis);
            string displayName = sb.ToString();

            // Name keeps the raw weight number and Code is resolved from it, so two media types
            // with the same number get equal codes.
            _weightDisplayNameMap[mediaType] = new PaperWeight()
            {
                Name = mediaType.WeightNumber,
                DisplayName = displayName,
                Code = PaperWeightName.GetPaperWeightCodeFromPaperLibName(mediaType.WeightNumber)
            };

            return _weightDisplayNameMap[mediaType];
        }

        /// <summary>
        /// 被膜群
        /// </summary>
        public virtual ObservableCollection<PaperCoated> GetCoatedListForView()
        {
            ObservableCollection<PaperCoated> paperCoatedList = new ObservableCollection<PaperCoated>();

            // One PaperCoated per stored coating, in the order added; _coatedList holds no
            // duplicates, so neither does the result.
            foreach (string coated in _coatedList)
            {
                paperCoatedList.Add(new PaperCoated()
                {
                    // MediaクラスのCMConversionCodeはチホウのCoated情報を翻訳したもの
                    // つまり下記を変換。
                    // <Coated PDLName="">
                    Name = coated,

                    // コード→名前 ヒューマンリーダブル
                    // <Coated_Type PDLName="">
                    DisplayName = PaperCoatedName.GetDisplayNameFromPaperLibName(coated),

                    // 名前→コード データの受け渡し用enum
                    // <Coated_Type QuickprinterId="">
                    Code = PaperCoatedName.GetPaperCoatedTypeFromPaperLibName(coated),
                });
            }

            return paperCoatedList;
        }

        /// <summary>
        /// _coatedList取得
        /// </summary>
        /// <returns>_coatedList</returns>
        public List<string> CoatedList
        {
            get { return this._coatedList; }
        }
        // ------------------------------------------------------------

        // ------------------------------------------------------------
        // 用紙タイプ情報の各情報群のAdd(登録用メソッド)
        // ------------------------------------------------------------
        /// <summary>
        /// PaperTypeDataに各情報を登録
        /// </summary>
        /// <param name="conversionType">登録対象情報</param>
        public void AddConversionData(CMRicConversionType conversionType)
        {
            // The entry's four values are added separately, so each list grows only when its own
            // value is new.
            this.AddTextured(conversionType.Textured);
            this.AddCoated(conversionType.Coated);
            this.AddColor(conversionType.Color);
            this.AddPrePunched(conversionType.PrePunched);
        }

        /// <summary>
        /// 点字対応有効無効
        /// </summary>
        /// <param name="value">対象データ</param>
        private void AddTextured(string value)
        {
            // List.Contains compares strings by value and is case-sensitive; a null value can be
            // stored once.
            if (!this._texturedList.Contains(value))
            {
                this._texturedList.Add(value);
            }
        }

        /// <summary>
        /// 穿孔有効無効情報
        /// </summary>
        /// <param name="value">対象データ</param>
        private void AddPrePunched(string value)
        {
            if (!this._prePunchedList.Contains(value))
            {
                this._prePunchedList.Add(value);
            }
        }

        /// <summary>
        /// カラー判別情報
        /// </summary>
        /// <param name="value">対象データ</param>
        private void AddColor(string value)
        {
            if (!this._colorList.Contains(value))
            {
                this._colorList.Add(value);
            }
        }

        /// <summary>
        /// Duplicates are judged by CMMediaType's Equals through List.Contains; this list feeds
        /// GetWeightListForView.
        /// </summary>
        public void AddMediaType(CMMediaType value)
        {
            if (!this._mediaTypeList.Contains(value))
            {
                this._mediaTypeList.Add(value);
            }
        }

        /// <summary>
        /// 用紙表面被膜情報情報
        /// </summary>
        /// <param name="value">対象データ</param>
        private void AddCoated(string value)
        {
            if (!this._coatedList.Contains(value))
            {
                this._coatedList.Add(value);
            }
        }
    }
}

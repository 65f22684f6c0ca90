/*
 * Paper support data for one input tray. Its media size list gives the standard sizes offered for
 * the tray. Its first input tray entry supplies the custom-size flag and the size limits, in
 * tenths of a millimetre, that CustomSize uses. Conversion entries are grouped by paper type into
 * PaperTypeDetailData.
 */
namespace Com.Ralvirix.Obdavia.Model.Paper
{
    using Model.Common;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>
    /// 用紙場面専用Data群
    /// </summary>
    public class SupportedTrayData : ISupportedTrayData, IPaperSizeLimit
    {
        /// <summary>
        /// トレイ名
        /// </summary>
        private string _trayName;

        /// <summary>
        /// 用紙サイズ情報
        /// </summary>
        private List<CMMediaSize> _mediaSizeList;

        /// <summary>
        /// 用紙サポート情報
        /// </summary>
        private List<CMInputTray> _inputTrayList;

        /// <summary>
        /// One PaperTypeDetailData per paper type name, created on first use by AddPaperTypeData.
        /// </summary>
        private Dictionary<string, PaperTypeDetailData> _paperTypeDataMap = new Dictionary<string, PaperTypeDetailData>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        protected SupportedTrayData()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="trayName">トレイ名</param>
        /// <param name="cmMediaSizeList">用用紙サイズ情報</param>
        /// <param name="cmInputTrayList">用紙サポート情報</param>
        public SupportedTrayData(string trayName, List<CMMediaSize> cmMediaSizeList, List<CMInputTray> cmInputTrayList)
        {
            // The lists are kept as the references passed in.
            this._trayName = trayName;
            this._mediaSizeList = cmMediaSizeList;
            this._inputTrayList = cmInputTrayList;
        }

        /// <summary>
        /// 用紙定義一覧取得
        /// </summary>
        /// <returns>用紙定義一覧</returns>
        /// <remarks>RevolverでもねじでもMediaSizeDefine<br/>引数の標準用紙リストの選択値を取得</remarks>
        public ObservableCollection<StandardPaperSize> GetPaperSizeListForView(Enums.PaperSize? essentialSize = null)
        {
            var result = new ObservableCollection<StandardPaperSize>();
            // With no essential size there is nothing to insert, so the flag starts as already
            // done.
            bool insertedEssentialSize = essentialSize == null; // 必須項目がなかったら追加したことにしておく

            // 親類メソッドの説明
            // セットまでやっているのはUIとのかねあい。選択値が複数用紙間で違うとき最小公倍数の用紙で複数用紙を表示したいが、わからない。
            // 現状、複数選択してプリチューンごと引っ張ってきて要素の交差を使って表示する用紙サイズを絞り込んでいるため
            // 選択している用紙間の用紙サイズのintersectを表示したい。
            // であると・・・
            // ダイアログで選択されている値に依存してしまっているので、一つのトレイしか選択されていない時はそのトレイの表示だったりする
            // 複数の場合そのトレイ持ってる用紙の組み合わせの表示だったりする・・・

            foreach (var mediaSize in _mediaSizeList)
            {
                // PaperSizeNameなどで表示していいものとそうでないものを区分しないといけないので上記処理に組み込まれてる
                // SupportedMediaSizeCodeSets.filterSupportedPaperSizes
                if (mediaSize.ObjectName != -1)
                {
                    // Entries with ObjectName -1 are skipped; every other entry becomes a cached
                    // StandardPaperSize in list order, and a repeated code appears again.
                    if (!insertedEssentialSize && mediaSize.ObjectName == (int)essentialSize.Value)
                    {
                        insertedEssentialSize = true;
                    }
                    result.Add(StandardPaperSize.Create((Enums.PaperSize)mediaSize.ObjectName));
                }
            }

            if (!insertedEssentialSize)
            {
                // An essential size that is not already in the list goes first. Example: entries
                // for codes 5, -1 and 7 with essential size 9 give 9, 5, 7; with essential size 7
                // they give 5, 7.
                result.Insert(0, StandardPaperSize.Create(essentialSize.Value));
            }

            return result;
        }

        /// <summary>
        /// 黒船or切断機サポート検証
        /// </summary>
        public bool IsCustomSizeSupported
        {
            // Only the first input tray is read, so the list must hold at least one entry.
            get { return this._inputTrayList[0].CMIsCustomSizeSupported; }
        }

        /// <summary>
        /// 禁止有りut-common「KurofuneLimitConvert.minX」
        /// </summary>
        public int MinXSize
        {
            get
            {
                if (!this.IsCustomSizeSupported)
                {
                    // Without custom size support the limits become 0 and int.MaxValue, so
                    // clamping in CustomSize has practically no effect.
                    return 0;
                }
                return _inputTrayList[0].MinXSizeOfAll;
            }
        }

        /// <summary>
        /// 禁止有りut-common「KurofuneLimitConvert.maxX」
        /// </summary>
        public int MaxXSize
        {
            get
            {
                if (!this.IsCustomSizeSupported)
                {
                    return int.MaxValue;
                }
                return _inputTrayList[0].MaxXSizeOfAll;
            }
        }

        /// <summary>
        /// 禁止有りut-commonの「KurofuneLimitConvert.minY」
        /// </summary>
        public int MinYSize
        {
            get
            {
                if (!this.IsCustomSizeSupported)
                {
                    return 0;
                }
                return _inputTrayList[0].MinYSizeOfAll;
            }
        }

        /// <summary>
        /// 禁止有りut-commonの「KurofuneLimitConvert.maxY」
        /// </summary>
        public int MaxYSize
        {
            get
            {
                if (!this.IsCustomSizeSupported)
                {
                    return int.MaxValue;
                }
                return _inputTrayList[0].MaxYSizeOfAll;
            }
        }

        public void AddPaperTypeData(CMRicConversionType convertionType, CMMediaType mediaType)
        {
            // Entries are grouped by their PaperType string: the first entry of a type creates its
            // holder, later entries add to it, and the media type is added to the same holder.
            if (!this._paperTypeDataMap.ContainsKey(convertionType.PaperType))
            {
                this._paperTypeDataMap[convertionType.PaperType] = new PaperTypeDetailData();
            }

            this._paperTypeDataMap[convertionType.PaperType].AddConversionData(convertionType);
            this._paperTypeDataMap[convertionType.PaperType].AddMediaType(mediaType);
        }
    }
}

/*
 * Wraps a standard paper size code with its display name and hands out one shared instance per
 * code. The constructor is private, and Create looks the code up in a static cache, building and
 * storing a new instance only on a miss. The display name is resolved from the code once, on first
 * creation, and the setters are private, so an instance does not change after it is cached.
 */
using Com.Ralvirix.Obdavia.Model.Enums;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Model.Paper { 
    /// <summary>
    /// 実装用紙サイズ型ラッパー
    /// </summary>
    /// <remarks>
    /// チホウ、コード間のValueオブジェクトなのでModelのネームスペースとした<br/>
    /// 用紙サイズはPaperSize.csで定義されているが、ModelのネームスペースにBMLをつけると使えないので
    /// 勿体ないがunit-machineで(ありがたくも)再定義されてる用紙サイズリストから、ModelのenumのEnum
    /// </remarks>
    public class StandardPaperSize
    {
        /// <summary>
        /// キャッシュインスタンス
        /// </summary>
        private static Dictionary<PaperSize, StandardPaperSize> _cacheInstances = new Dictionary<PaperSize, StandardPaperSize>();

        /// <summary>
        /// 用紙名定義名
        /// </summary>
        public string DisplayName
        {
            get;
            private set;
        }

        /// <summary>
        /// 用紙サイズコード。用紙名も含める
        /// 内緒コードの（実装）I11もある。（各機器でコメント削除済）
        /// </summary>
        public Enums.PaperSize Code
        {
            get;
            private set;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private StandardPaperSize()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="sizeCode">用紙サイズコード</param>
        public static StandardPaperSize Create(Enums.PaperSize sizeCode)
        {
            StandardPaperSize result = null;
            // キャシュにあったらそっから帰す
            if (_cacheInstances.TryGetValue(sizeCode, out result))
            {
                // Repeated calls with the same code return the same object, so reference equality
                // and value equality agree.
                return result;
            }

            result = new StandardPaperSize()
            {
                Code = sizeCode,

                // enumにアノテートしたResource.Resxの項目から標準用紙サイズ用紙名定義を取得
                DisplayName = PaperSizeConversion.GetPaperSizeCodeDisplayName(sizeCode)
            };
            // The static dictionary only grows, holding one entry per distinct code requested.
            _cacheInstances[sizeCode] = result;
            return result;
        }

        /// <summary>
        /// 値の等値性判定メソッド
        /// </summary>
        /// <param name="obj">比較オブジェクト</param>
        /// <returns>等値に値する場合はtrue</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            StandardPaperSize paperSize = obj as StandardPaperSize;
            if (paperSize == null)
            {
                return false;
            }

            // Compares code and display name; instances from Create with the same code already
            // share both.
            return (this.DisplayName == paperSize.DisplayName) && (this.Code == paperSize.Code);
        }

        /// <summary>
        /// ハッシュ値計算
        /// Listに対してContainsや?演算子するとEqualが呼び出される、
        /// GetHashCodeが上書きされていないのでデフォのMMTResourceのハッシュ値計算が呼び出されてエラー
        /// </summary>
        public override int GetHashCode()
        {
            // DisplayName must be non-null for hashing.
            return DisplayName.GetHashCode() ^ Code.GetHashCode();
        }
    }
}

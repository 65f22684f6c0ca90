/*
 * Holds a user-entered custom paper size in millimetres, clamped to the limits of an
 * IPaperSizeLimit that are given in tenths of a millimetre. SetSize converts each side from mm or
 * inches, rounds it and clamps it to its own range. GetX and GetY return the stored value in mm,
 * or in inches clamped to a widened inch range, and the tool-size getters convert the stored mm
 * value. For Kurofune external control with only long-scale trays selected, the limit is wrapped
 * so that the maximum sub-scan size is replaced.
 */
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Com.Ralvirix.Obdavia.Model.Paper
{
    public class CustomSize {

        /// <summary>
        /// Tray names counted as long-scale trays; the constructor checks every selected tray
        /// against this set.
        /// </summary>
        private static readonly HashSet<String> _longScaleTrays = new HashSet<String>() { "3", "5", "7" };

        private IPaperSizeLimit _paperSizeLimit;

        /// <summary>
        /// ツールスケール値変換済み、範囲値Minにクランプ済みの副走査方向サイズ
        /// </summary>
        private double _subSize;

        /// <summary>
        /// ツールスケール値変換済み、範囲値Minにクランプ済みの主走査方向サイズ
        /// </summary>
        private double _mainSize;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomSize(IPaperSizeLimit paperSizeLimit, IEnumerable<string> trayNames, ExternalControlType exControlType)
        {
            if (paperSizeLimit == null)
            {
                throw new ArgumentNullException("paperSizeLimit");
            }

            if (exControlType == ExternalControlType.Kurofune)
            {
                if (trayNames != null)
                {
                    // All is true for an empty sequence, so an empty, non-null tray list also gets
                    // the long-tray limit, while a null list keeps the given limit.
                    if (trayNames.All(x => { return _longScaleTrays.Contains(x); }))
                    {
                        // The wrapper passes every limit through except MaxYSize, which becomes
                        // 7000, that is 700.0 mm after the division by 10 in MaxSub.
                        _paperSizeLimit = new KurofuneLongTrayPaperSizeLimit(paperSizeLimit);
                        return;
                    }
                }
            }
            _paperSizeLimit = paperSizeLimit;
        }

        /// <summary>
        /// カスタムサイズをセットするメソッド
        /// </summary>
        /// <param name="sub">副走査</param>
        /// <param name="main">主走査</param>
        /// <param name="unit">単位</param>
        public void SetSize(double sub, double main, PaperSizeUnit unit)
        {
            // Sub and main are handled independently; until SetSize is called, both sizes stay 0.
            setSub(sub, unit);
            setMain(main, unit);
        }

        /// <summary>
        /// 原稿サイズの給紙方向FeedOrientationを取得します
        /// </summary>
        /// <returns>SEF or LEF</returns>
        public PaperFeedOrientation FeedOrientation
        {
            get
            {
                // Equal sides count as LEF, and so does the initial state where both sides are 0.
                if (_subSize > _mainSize)
                {
                    return PaperFeedOrientation.SEF;
                }
                return PaperFeedOrientation.LEF;
            }
        }

        private void setSub(double value, PaperSizeUnit unit)
        {
            // Millimetres are rounded to one decimal and inches go through the paper-size
            // conversion. Example with MinYSize 1000 and MaxYSize 4320: 450.04 mm rounds to 450.0
            // and is clamped to 432.0, and 95 mm is raised to 100.0.
            double work = (unit == PaperSizeUnit.Millimeter) ? MathUtils.Round(value, 1) : MathUtils.ToMmFromInchInChangePaperSize(value);
            // 登録値はin単位時切捨てしているので、サイズ制限下限としてはin→mmの切り上げを採用する
            _subSize = GetValueInRange(work, this.MinSub, this.MaxSub); // 制限上限丸めも兼ねる
        }

        /// <summary>
        /// ツールスケール値変換済み、下限切捨て・上限切り上げ済み、副走査方向サイズ
        /// </summary>
        /// <param name="unit"></param>
        public double GetX(PaperSizeUnit unit)
        {
            // Millimetre callers get the stored value; inch callers get an unrounded conversion
            // clamped to the inch range from ToValidInchValue.
            if (unit == PaperSizeUnit.Millimeter)
            {
                return _subSize; // 丸め済みなのでそのまま
            }

            // 画面表示用にinchに変換、丸めてはダメ

            // in→mmの丸めは64分の1単位に丸める（切り捨て解釈）
            // mm→inの丸めは、in→mmの丸めに釣り合った値に丸める（四捨五入解釈）
            return ToValidInchValue(_subSize, this.MinSub, this.MaxSub);
        }

        /// <summary>
        /// ツールスケール値変換済み、副走査方向サイズ
        /// </summary>
        public double GetToolSizeX()
        {
            // Converts the stored, already clamped mm value.
            return MathUtils.ToToolSizeFromMilli(_subSize);
        }

        public double GetToolSizeY() {
            return MathUtils.ToToolSizeFromMilli(_mainSize);
        }

        private void setMain(double value, PaperSizeUnit unit)
        {
            double work = (unit == PaperSizeUnit.Millimeter) ? MathUtils.Round(value, 1) : MathUtils.ToMmFromInchInChangePaperSize(value);
            // 登録値はin単位時切捨てしているので、サイズ制限下限としてはin→mmの切り上げを採用する
            _mainSize = GetValueInRange(work, this.MinMain, this.MaxMain); // 制限上限丸めも兼ねる
        }

        /// <summary>
        /// ツールスケール値変換済み、下限切捨て・上限切り上げ済み、主走査方向サイズ
        /// </summary>
        /// <param name="unit"></param>
        public double GetY(PaperSizeUnit unit)
        {
            if (unit == PaperSizeUnit.Millimeter)
            {
                return _mainSize; // 丸め済みなのでそのまま
            }

            // 画面表示用にinchに変換、丸めてはダメ

            // in→mmの丸めは64分の1単位に丸める（切り捨て解釈）
            // mm→inの丸めは、in→mmの丸めに釣り合った値に丸める（四捨五入解釈）
            return ToValidInchValue(_mainSize, this.MinMain, this.MaxMain);
        }


        /// <summary>
        /// 用紙サイズ取得
        /// </summary>
        /// <param name="mmValue">mm値</param>
        /// <param name="mmMinValue">mm最小値</param>
        /// <param name="mmMaxValue">mm最大値</param>
        /// <returns>
        /// in値
        /// </returns>
        private static double ToValidInchValue(double mmValue, double mmMinValue, double mmMaxValue) {
            // in→mmの丸めは64分の1単位に丸める（切り捨て解釈）
            // mm→inの丸めは、in→mmの丸めに釣り合った値に丸める（四捨五入解釈）

            double inValue = MathUtils.ToInchFromMm(mmValue);
            // Rounding the minimum down and the maximum up gives an inch range at least as wide as
            // the exact conversion of the mm range.
            double inMinValue = MathUtils.ToInchFromMm(mmMinValue, RoundMode.Floor);
            double inMaxValue = MathUtils.ToInchFromMm(mmMaxValue, RoundMode.Ceiling);
            return GetValueInRange(inValue, inMinValue, inMaxValue);
        }

        /// <summary>
        /// 範囲値取得
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="min">最小値</param>
        /// <param name="max">最大値</param>
        /// <returns>
        /// トレイ寸法値
        /// </returns>
        private static double GetValueInRange(double value, double min, double max)
        {
            // If min is above max, values below min return min and all other values return max.
            if (value < min)
            {
                return min;
            }
            else if (value > max)
            {
                return max;
            }
            else
            {
                return value;
            }
        }



        /// <summary>
        /// Limits are read from the limit object on every access and divided by 10, so 1000 tenths
        /// is 100.0 mm. A tray without custom size support reports 0 and int.MaxValue, which leave
        /// the range practically open.
        /// </summary>
        public double MinSub { get { return (double)_paperSizeLimit.MinYSize / 10; } }       // mm単位の最小副走査サイズ
        public double MaxSub { get { return (double)_paperSizeLimit.MaxYSize / 10; } }       // mm単位の最大副走査サイズ

        public double MinMain { get { return (double)_paperSizeLimit.MinXSize / 10; } }      // mm単位の最小主走査サイズ
        public double MaxMain { get { return (double)_paperSizeLimit.MaxXSize / 10; } }      // mm単位の最大主走査サイズ
    }

    #region 黒船トレイ制限値情報による制限付与クラス

    /// <summary>
    /// 黒船トレイによる制限付与クラス
    /// </summary>
    internal class KurofuneLongTrayPaperSizeLimit : IPaperSizeLimit {

        private IPaperSizeLimit _baseLimit;

        public KurofuneLongTrayPaperSizeLimit(IPaperSizeLimit baseLimit) {
            _baseLimit = baseLimit;
        }

        /// <summary>
        /// ユーザカスタムサイズサポートトレイ有無
        /// </summary>
        public bool IsCustomSizeSupported
        {
            get { return _baseLimit.IsCustomSizeSupported; }
        }

        /// <summary>
        /// 最大主走査（横）サイズ
        /// </summary>
        public int MaxXSize
        {
            get { return _baseLimit.MaxXSize; }
        }

        /// <summary>
        /// 最大副走査（縦）サイズ
        /// </summary>
        public int MaxYSize
        {
            // ここは保持している制限値に関わらず固定値を返却する
            // 用紙限界値制限はツール機能でコントロールすること
            get { return 7000; }
        }

        /// <summary>
        /// 最小主走査（横）サイズ
        /// </summary>
        public int MinXSize
        {
            get { return _baseLimit.MinXSize; }
        }

        /// <summary>
        /// 最小副走査（縦）サイズ
        /// </summary>
        public int MinYSize
        {
            get { return _baseLimit.MinYSize; }
        }
    }
    #endregion
}

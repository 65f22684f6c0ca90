/*
 * Holds the two groups of property comparers built for a media comparison: those for items that
 * have a screen display service, and those for items that do not.
 */
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Model.Media.Comparision
{
    /// <summary>
    /// エンジンの比較クラス
    /// </summary>
    class EngineComparers
    {
        /// <summary>
        /// 表示されている比較対象
        /// </summary>
        public IEnumerable<IPropertyComparer> DiplayedComparers
        {
            get; private set;
        }

        /// <summary>
        /// 表示されていない比較対象
        /// </summary>
        public IEnumerable<IPropertyComparer> NonDisplayedComparers
        {
            get; private set;
        }

        /// <summary>
        /// 適切な値で初期化する
        /// </summary>
        /// <param name="displayedComparers"></param>
        /// <param name="nonDisplayedComparers"></param>
        public EngineComparers(IEnumerable<IPropertyComparer> displayedComparers, IEnumerable<IPropertyComparer> nonDisplayedComparers)
        {
            // Both sequences are stored by reference as given, with no copy and no null check, so
            // later changes to the caller's collections show through.
            DiplayedComparers = displayedComparers;
            NonDisplayedComparers = nonDisplayedComparers;
        }
    }

}

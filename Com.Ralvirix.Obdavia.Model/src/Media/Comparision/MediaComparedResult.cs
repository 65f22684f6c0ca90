/*
 * Collects the per-property results of comparing two media and records once, at construction,
 * whether any of them differ.
 */
using System.Collections.Generic;
using System.Linq;

namespace Com.Ralvirix.Obdavia.Model.Media.Comparision
{
    /// <summary>
    /// メディアの比較結果
    /// </summary>
    public class MediaComparedResult
    {
        /// <summary>
        /// 比較した結果の差があるか
        /// </summary>
        public bool IsDifferent
        {
            get; private set;
        }

        /// <summary>
        /// 比較結果一覧
        /// </summary>
        public IEnumerable<PropertyComparedResult> ResultList
        {
            get; private set;
        }

        /// <summary>
        /// 適切な値で初期化する
        /// </summary>
        /// <param name="resultList"></param>
        public MediaComparedResult(IEnumerable<PropertyComparedResult> resultList)
        {
            // The input is copied into a new list, so later changes to the source do not alter
            // ResultList. Null becomes an empty list, which gives IsDifferent false.
            var thisResultList = resultList == null ? null : resultList.ToList();
            if (thisResultList == null)
            {
                thisResultList = new List<PropertyComparedResult>();
            }

            this.ResultList = thisResultList;
            this.IsDifferent = ResultList.Any(x => x.IsDifferent);
        }
    }
}

/*
 * Pairs a media identifier with an integer score and orders results by that score in ascending
 * order, so sorting puts the lowest Conformability first.
 */
namespace Com.Ralvirix.Obdavia.Model.Search
{
    using System;

    public class MosesSearchResult : IComparable<MosesSearchResult>
    {
        public string MediaGuid { get; set; }

        public int Conformability { get; set; }

        public int CompareTo(MosesSearchResult other)
        {
            // A null other counts as smaller than this, so nulls sort ahead of every result.
            if (other == null)
            {
                return 1;
            }

            // MediaGuid plays no part, so equal scores compare as 0; List.Sort is not stable, so
            // their relative order is unspecified.
            if (this.Conformability < other.Conformability)
            {
                return -1;
            }

            if (this.Conformability > other.Conformability)
            {
                return 1;
            }

            return 0;
        }
    }
}

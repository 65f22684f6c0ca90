using System;

namespace Com.Ralvirix.Obdavia.ViewModel.MainViewModel
{
    /// <summary>
    /// The custom paper id of a media as the grid shows and sorts it: ids that are numbers sort
    /// by value (2 before 10), an empty id first.
    /// </summary>
    public class CustomPaperId : IComparable
    {
        public string Id { get; private set; }

        private CustomPaperId(string id)
        {
            Id = id;
        }

        /// <summary>Never null; a media without an id gives an instance whose Id is null.</summary>
        public static CustomPaperId Create(string id)
        {
            return new CustomPaperId(id);
        }

        public int CompareTo(object obj)
        {
            string other = (obj as CustomPaperId)?.Id;
            long x, y;
            if (long.TryParse(Id, out x) && long.TryParse(other, out y))
            {
                return x.CompareTo(y);
            }
            return string.CompareOrdinal(Id ?? string.Empty, other ?? string.Empty);
        }

        public override string ToString()
        {
            return Id ?? string.Empty;
        }
    }
}

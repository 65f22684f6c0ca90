/*
 * Property comparer over plain Media, so the base class's cast always succeeds for Media
 * arguments. The two shorter constructors fill in the default equality test and, when no display
 * function is given, ToString with an empty string for null. The four-argument constructor accepts
 * a custom equality function.
 */
using Com.Ralvirix.Obdavia.Model.Media;

namespace Com.Ralvirix.Obdavia.Model.Media.Comparision
{
    public class MediaPropertyComparer<T> : PropertyComparer<T, Media>
    {
        public MediaPropertyComparer(string displayName, System.Func<Media, T> valueGetter, System.Func<T, string> displayValueGetter)
            : this(displayName, valueGetter, displayValueGetter, DefaultComparer)
        {
        }

        public MediaPropertyComparer(string displayName, System.Func<Media, T> valueGetter)
            : this(displayName, valueGetter, x => (x != null ? x.ToString() : null) ?? string.Empty, DefaultComparer)
        {
        }

        public MediaPropertyComparer(string displayName, System.Func<Media, T> valueGetter, System.Func<T, string> displayValueGetter, System.Func<T, T, bool> comparer)
            : base(displayName, valueGetter, displayValueGetter, comparer)
        {
        }
    }
}

/*
 * Property comparer for KurofuneMedia with the default equality test. The base casts both
 * arguments to KurofuneMedia, and the two-argument constructor shows values by ToString, or an
 * empty string for null.
 */
namespace Com.Ralvirix.Obdavia.Model.Media.Comparision
{
    public class KurofuneMediaPropertyComparer<T> : PropertyComparer<T, KurofuneMedia>
    {
        public KurofuneMediaPropertyComparer(string displayName, System.Func<KurofuneMedia, T> valueGetter, System.Func<T, string> displayValueGetter)
            : base(displayName, valueGetter, displayValueGetter, DefaultComparer)
        {
        }

        public KurofuneMediaPropertyComparer(string displayName, System.Func<KurofuneMedia, T> valueGetter)
            : base(displayName, valueGetter, x => (x != null ? x.ToString() : null) ?? string.Empty, DefaultComparer)
        {
        }
    }
}

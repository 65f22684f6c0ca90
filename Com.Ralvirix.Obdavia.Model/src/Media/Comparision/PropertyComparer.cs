/*
 * Compares one property of two media objects. ValueGetter extracts the value, Comparer decides
 * equality, and DisplayValueGetter turns each value into the text placed in the
 * PropertyComparedResult. Compare casts both arguments to M before extracting, so the media passed
 * in must be of type M. Differences are logged at Info level with the display name and both raw
 * values.
 */
using System;
using System.Reflection;
using log4net;

namespace Com.Ralvirix.Obdavia.Model.Media.Comparision
{
    public class PropertyComparer<T, M> : IPropertyComparer where M : Media
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public string DisplayName { get; private set; }
        public Func<T, string> DisplayValueGetter { get; private set; }
        public Func<T, T, bool> Comparer { get; private set; }
        public Func<M, T> ValueGetter { get; private set; }

        public PropertyComparer(string displayName, Func<M, T> valueGetter, Func<T, string> displayValueGetter, Func<T, T, bool> comparer)
        {
            // All four arguments are required; the shorter constructors supply the display
            // function and the default comparer.
            if (displayName == null)
            {
                throw new ArgumentNullException("displayName");
            }

            if (valueGetter == null)
            {
                throw new ArgumentNullException("valueGetter");
            }

            if (displayValueGetter == null)
            {
                throw new ArgumentNullException("displayValueGetter");
            }

            if (comparer == null)
            {
                throw new ArgumentNullException("comparer");
            }

            this.DisplayName = displayName;
            this.ValueGetter = valueGetter;
            this.DisplayValueGetter = displayValueGetter;
            this.Comparer = comparer;
        }

        /// <summary>
        /// A Func&lt;Media, T&gt; is accepted where a Func&lt;M, T&gt; is needed through delegate
        /// contravariance, because M derives from Media.
        /// </summary>
        public PropertyComparer(string displayName, Func<Media, T> valueGetter, Func<T, string> displayValueGetter)
            : this(displayName, valueGetter, displayValueGetter, DefaultComparer)
        {
        }

        public PropertyComparer(string displayName, Func<M, T> valueGetter)
            : this(displayName, valueGetter, x => (x != null ? x.ToString() : null) ?? string.Empty, DefaultComparer)
        {
        }

        /// <summary>
        /// Used when no comparer is given. After the null cases below, equality falls to x's own
        /// Equals.
        /// </summary>
        protected static bool DefaultComparer(T x, T y)
        {
            // 両方nullならtrue
            if (x == null && y == null)
            {
                return true;
            }

            // 一方のみnull
            if (x == null && y != null)
            {
                return false;
            }

            // 上記チェックしているので、xはnullではない
            return x.Equals(y);
        }

        public PropertyComparedResult Compare(Media x, Media y)
        {
            var xValue = this.ValueGetter((M)x);
            var yValue = this.ValueGetter((M)y);
            if (this.Comparer(xValue, yValue))
            {
                // A "same" result shows only x's display value, because the comparer found both
                // values equal.
                return PropertyComparedResult.CreateSameResult(this.DisplayName, this.DisplayValueGetter(xValue));
            }
            log.Info(string.Format("different ({0}) [{1}] != [{2}]", this.DisplayName, xValue, yValue));
            return PropertyComparedResult.CreateDifferentResult(this.DisplayName, this.DisplayValueGetter(xValue), this.DisplayValueGetter(yValue));
        }
    }
}

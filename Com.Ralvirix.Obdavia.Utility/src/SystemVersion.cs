using System;
using System.Linq;

namespace Com.Ralvirix.Obdavia.Utility
{
    /// <summary>
    /// A machine system version such as "1.06", compared part by part as numbers ("1.05" is
    /// below "1.06", "1.10" above it). Missing parts count as 0; non-digits in a part are ignored.
    /// </summary>
    public sealed class SystemVersion : IComparable<SystemVersion>, IComparable
    {
        private readonly long[] _parts;

        public SystemVersion(string version)
        {
            _parts = (version ?? string.Empty).Split('.')
                .Select(p => new string(p.Where(char.IsDigit).ToArray()))
                .Select(p => p.Length == 0 ? 0 : long.Parse(p))
                .ToArray();
        }

        public int CompareTo(SystemVersion other)
        {
            if (other == null)
            {
                return 1;
            }
            for (int i = 0; i < Math.Max(_parts.Length, other._parts.Length); i++)
            {
                int c = Part(i).CompareTo(other.Part(i));
                if (c != 0)
                {
                    return c;
                }
            }
            return 0;
        }

        public int CompareTo(object obj)
        {
            return CompareTo(obj as SystemVersion);
        }

        public override bool Equals(object obj)
        {
            return CompareTo(obj as SystemVersion) == 0;
        }

        /// <summary>Trailing zero parts are left out so that equal versions hash alike.</summary>
        public override int GetHashCode()
        {
            return _parts.Reverse().SkipWhile(p => p == 0).Aggregate(17, (h, p) => h * 31 + p.GetHashCode());
        }

        public override string ToString()
        {
            return string.Join(".", _parts);
        }

        private long Part(int i)
        {
            return i < _parts.Length ? _parts[i] : 0;
        }
    }
}

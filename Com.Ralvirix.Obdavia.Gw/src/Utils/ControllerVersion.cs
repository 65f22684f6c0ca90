/*
 * Parses and orders dotted three-part controller version numbers. The string constructor fills
 * First, Second and Third from up to three dot-separated parts; missing trailing parts become 0,
 * unparsable parts become -1, and a null or empty string leaves all three at -1. CompareTo orders
 * versions field by field.
 */
using System;
using System.Linq;

namespace Com.Ralvirix.Obdavia.Gw.Utils
{
    class ControllerVersion : IComparable
    {
        public static ControllerVersion SupportedMinimumVersion
        {
            get { return _supportedMinimumVersion; }
        }

        /// <summary>
        /// Version 2.0.0; a controller version comparing at or above this passes the minimum.
        /// </summary>
        private static readonly ControllerVersion _supportedMinimumVersion = new ControllerVersion(0x02, 0x00, 0x00);

        public int First { get; private set; } = -1;
        public int Second { get; private set; } = -1;
        public int Third { get; private set; } = -1;

        public ControllerVersion(int first, int second, int third)
        {
            this.First = first;
            this.Second = second;
            this.Third = third;
        }

        public ControllerVersion(String strVersion)
        {
            if (string.IsNullOrEmpty(strVersion))
            {
                return;
            }

            String[] versions = strVersion.Split('.');
            if (versions.Length < 1)
            {
                return;
            }
            First = parseVersion(versions[0]);
            if (versions.Length < 2)
            {
                Second = 0x0;
                Third = 0x0;
                return;
            }

            Second = parseVersion(versions[1]);
            if (versions.Length < 3)
            {
                Third = 0x0;
                return;
            }

            Third = parseVersion(versions[2]);
        }

        private static int parseVersion(String str)
        {
            int ret;
            // Failed parses return -1, which sorts below every real part such as 0.
            if (Int32.TryParse(str, out ret))
            {
                return ret;
            }
            return -1;
        }

        public bool IsTestVersion
        {
            get
            {
                // Only a major part of exactly 0 counts; an unparsed or empty version has First -1
                // and is not a test version.
                return this.First == 0;
            }
        }

        public int CompareTo(object obj)
        {
            // Null or any non-ControllerVersion object ranks below this instance.
            ControllerVersion compareVersion = obj as ControllerVersion;
            if (compareVersion == null)
            {
                return 1;
            }

            // The first differing field decides: 2.0.0 against 1.9.9 returns +1 at First, and
            // 2.0.0 against 2.0.1 returns -1 at Third.
            if (this.First < compareVersion.First)
            {
                return -1;
            }
            else if (this.First > compareVersion.First)
            {
                return +1;
            }

            if (this.Second < compareVersion.Second)
            {
                return -1;
            }
            else if (this.Second > compareVersion.Second)
            {
                return +1;
            }

            if (this.Third < compareVersion.Third)
            {
                return -1;
            }
            else if (this.Third > compareVersion.Third)
            {
                return +1;
            }

            return 0;
        }
    }

}

using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using log4net;

namespace Com.Ralvirix.Obdavia.Utility
{
    /// <summary>Development helpers: method entry/exit logging and argument checks.</summary>
    public static class dev
    {
        /// <summary>
        /// Logs the start of a method at debug level and, when the result is disposed, its end
        /// with the elapsed time. Use as <c>using (dev.LogMethod(log, "Name")) { ... }</c>.
        /// </summary>
        public static IDisposable LogMethod(ILog log, [CallerMemberName] string methodName = "")
        {
            return new MethodScope(log, methodName);
        }

        /// <summary>Throws ArgumentException with the message when the condition is false.</summary>
        public static void Check(bool condition, string paramName, string message = null)
        {
            if (!condition)
            {
                throw new ArgumentException(message ?? paramName + " is invalid", paramName);
            }
        }

        /// <summary>Throws ArgumentNullException when the value is null.</summary>
        public static void CheckNotNull(object value, string paramName, string message = null)
        {
            if (value == null)
            {
                throw new ArgumentNullException(paramName, message ?? paramName + " must not be null");
            }
        }

        /// <summary>Throws ArgumentException when the value is null or empty.</summary>
        public static void CheckNotNullOrEmpty(string value, string paramName, string message = null)
        {
            Check(!string.IsNullOrEmpty(value), paramName, message ?? paramName + " must not be null or empty");
        }

        private sealed class MethodScope : IDisposable
        {
            private readonly ILog _log;
            private readonly string _name;
            private readonly Stopwatch _watch = Stopwatch.StartNew();

            internal MethodScope(ILog log, string name)
            {
                _log = log;
                _name = name;
                if (_log != null && _log.IsDebugEnabled)
                {
                    _log.Debug("Start " + _name);
                }
            }

            public void Dispose()
            {
                if (_log != null && _log.IsDebugEnabled)
                {
                    _log.DebugFormat("End {0} ({1} ms)", _name, _watch.ElapsedMilliseconds);
                }
            }
        }
    }

    /// <summary>
    /// The <c>log.LogMethod()</c> form of <see cref="dev.LogMethod"/>. It lives in its own class
    /// because <c>using static dev</c> does not bring extension methods in as simple names.
    /// </summary>
    public static class LogMethodExtensions
    {
        public static IDisposable LogMethod(this ILog log, [CallerMemberName] string methodName = "")
        {
            return dev.LogMethod(log, methodName);
        }
    }
}

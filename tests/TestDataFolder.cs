using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace MediaManagementTool.Tests
{
    /// <summary>
    /// Points the per-user data folder (CommonConstants, fixed once per process) at a private temp
    /// folder before any test runs: under Mono LocalApplicationData is $XDG_DATA_HOME.
    /// </summary>
    internal static class TestDataFolder
    {
        [ModuleInitializer]
        internal static void Init()
        {
            var folder = Path.GetFullPath(Path.Combine(Path.GetTempPath(), "mmt-tests-" + Guid.NewGuid().ToString("N")));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
            EventHandler cleanup = (s, e) =>
            {
                try { Directory.Delete(folder, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
            };
            AppDomain.CurrentDomain.DomainUnload += cleanup;
            AppDomain.CurrentDomain.ProcessExit += cleanup;
        }
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Not in .NET Framework 4.8; the C# 9 compiler only needs the name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

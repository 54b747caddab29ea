using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LANTATRA.Tests
{
    /// <summary>
    /// Points Mono's registry at a fresh folder, inherited by the programs the tests start.
    /// </summary>
    public static class TestRegistry
    {
        public static readonly string Folder = NewFolder();

        static TestRegistry()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Folder, "registry"));
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "lantatra-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>Writes values under HKLM\key and closes it, so that other processes read them.</summary>
        public static void Set(string key, params string[] namesAndValues)
        {
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(key))
                for (int i = 0; i < namesAndValues.Length; i += 2)
                    k.SetValue(namesAndValues[i], namesAndValues[i + 1]);
        }

        public static string Get(string key, string name)
        {
            using (RegistryKey k = Registry.LocalMachine.OpenSubKey(key))
                return k == null ? null : (string)k.GetValue(name);
        }
    }
}

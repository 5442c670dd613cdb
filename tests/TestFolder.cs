using System;
using System.IO;
using MelleNo.UsefulTipsService.Model;
using Xunit;

// Every test shares the one process-wide XDG_CONFIG_HOME and the files under it.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MelleNo.UsefulTipsService.Tests
{
    /// <summary>
    /// Points the roaming app-data folder at a new temporary folder, so that no test touches the
    /// real user's folders.
    /// </summary>
    internal static class TestFolder
    {
        private static readonly string _configHome =
            Path.Combine(Path.GetTempPath(), "UsefulTipsServiceTests-" + Guid.NewGuid().ToString("N"));

        static TestFolder()
        {
            Directory.CreateDirectory(_configHome);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _configHome);
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => Directory.Delete(_configHome, true);
            if (Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) != _configHome)
            {
                throw new InvalidOperationException("The tests run only where XDG_CONFIG_HOME sets the app-data folder.");
            }
        }

        public static string ConfigHome => _configHome;

        /// <summary>
        /// Deletes what earlier tests left and returns a PathInfo on the emptied folder.
        /// </summary>
        public static PathInfo NewPathInfo()
        {
            var root = Path.Combine(_configHome, "DALDAVEL AppStore");
            if (Directory.Exists(root))
            {
                Directory.Delete(root, true);
            }

            return new PathInfo();
        }
    }
}

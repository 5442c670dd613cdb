/*
 * Tests where PathInfo puts its files. This covers the per-user settings, history and import files
 * under the roaming app-data folder, the install and tips paths built from a version string, and
 * the updater executable next to the assembly.
 */
using System.IO;
using MelleNo.UsefulTipsService.Model;
using Xunit;

namespace MelleNo.UsefulTipsService.Tests
{
    public class PathInfoTests
    {
        [Fact]
        public void PerUserFilesLieInFoldersCreatedOnFirstRead()
        {
            var pathInfo = TestFolder.NewPathInfo();
            var application = Path.Combine(TestFolder.ConfigHome, "DALDAVEL AppStore", "UsefulTipsService");

            // Reading SettingsFile creates the Settings folder, while the Temp folder appears only
            // once TipsImportFile is read.
            Assert.Equal(Path.Combine(application, "Settings", "Settings.xml"), pathInfo.SettingsFile);
            Assert.True(Directory.Exists(Path.Combine(application, "Settings")));
            Assert.Equal(Path.Combine(application, "Settings", "UpdateHistory.xml"), pathInfo.UpdateHistoryFile);
            Assert.False(Directory.Exists(Path.Combine(application, "Temp")));
            Assert.Equal(Path.Combine(application, "Temp", "TipsImport.xml"), pathInfo.TipsImportFile);
            Assert.True(Directory.Exists(Path.Combine(application, "Temp")));
        }

        [Fact]
        public void InstallPathsFollowTheVersionAndUpdaterLiesNextToTheAssembly()
        {
            // Without an argument the install path ends in Studio16, and the string passed here
            // replaces that number in the folder name.
            var studio16 = new PathInfo();
            var studio17 = new PathInfo("17");

            Assert.EndsWith("Studio16", studio16.GetStudioInstallationFullPath());
            Assert.EndsWith("Studio17", studio17.GetStudioInstallationFullPath());
            Assert.Equal(Path.Combine(studio17.GetStudioInstallationFullPath(), "StudioTips", "en-US", "Tips.xml"),
                studio17.GetStudioTipsFile("en-US"));
            Assert.Equal(Path.Combine(Path.GetDirectoryName(typeof(PathInfo).Assembly.Location), "MelleNo.UsefulTipsService.Update.exe"),
                studio16.TipsServiceUpdaterFullPath);
        }
    }
}

/*
 * Tests that ReadSettings writes and returns defaults when the file is absent, and that it reads a
 * present file or returns null when the file cannot be parsed.
 */
using System.IO;
using MelleNo.UsefulTipsService.Services;
using Xunit;

namespace MelleNo.UsefulTipsService.Tests
{
    public class SettingsServiceTests
    {
        [Fact]
        public void MissingFileGivesDefaultsAndIsWritten()
        {
            var pathInfo = TestFolder.NewPathInfo();

            var settings = new SettingsService(pathInfo).ReadSettings();

            Assert.Equal(1, settings.MaxUpdateAttempts);
            Assert.Contains("<MaxUpdateAttempts>1</MaxUpdateAttempts>", File.ReadAllText(pathInfo.SettingsFile));
        }

        [Theory]
        [InlineData("<Settings><MaxUpdateAttempts>3</MaxUpdateAttempts></Settings>", 3)]
        [InlineData("<Settings />", 1)]
        [InlineData("not xml", null)]
        public void PresentFileIsReadOrGivesNull(string text, int? expected)
        {
            var pathInfo = TestFolder.NewPathInfo();
            File.WriteAllText(pathInfo.SettingsFile, text);

            var settings = new SettingsService(pathInfo).ReadSettings();

            Assert.Equal(expected, settings?.MaxUpdateAttempts);
        }
    }
}

/*
 * Loads the settings from the settings file, and writes a default settings file the first time it
 * is missing.
 */
using MelleNo.UsefulTipsService.Model;
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace MelleNo.UsefulTipsService.Services
{
    public class SettingsService
    {
        private readonly PathInfo _pathInfo;

        public SettingsService(PathInfo pathInfo)
        {
            _pathInfo = pathInfo;
        }
        
        /// <summary>
        /// If the file is absent, a default instance is returned even when writing it fails,
        /// because SaveSettings swallows the error. An existing file that is unreadable or
        /// malformed yields null instead, so callers must handle a null result.
        /// </summary>
        public Settings ReadSettings()
        {
            if (!File.Exists(_pathInfo.SettingsFile))
            {
                var settings = new Settings();
                SaveSettings(settings);
                return settings;
            }

            try
            {
                var xs = new XmlSerializer(typeof(Settings));

                using (var reader = new StreamReader(_pathInfo.SettingsFile, Encoding.UTF8, true))
                {
                    return (Settings)xs.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Overwrites the file as UTF-8. Any failure is only traced and is not reported to the
        /// caller.
        /// </summary>
        private void SaveSettings(Settings settings)
        {
            try
            {
                var xs = new XmlSerializer(typeof(Settings));

                using (var writer = new StreamWriter(_pathInfo.SettingsFile, false, Encoding.UTF8))
                {
                    xs.Serialize(writer, settings);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }
    }
}

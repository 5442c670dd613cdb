/*
 * Builds the file and folder paths the service uses. Most of them sit on a chain of folders under
 * the user's roaming ApplicationData folder: the root, then the application folder, then the
 * Settings and Temp folders, with files placed inside. Each folder property works out its path the
 * first time it is read, creates the directory if it is missing, and caches the string. So just
 * reading SettingsFile or TipsImportFile creates the whole folder chain on disk. The installation
 * and updater paths are worked out again on each call and never create anything.
 */
using System;
using System.IO;
using System.Reflection;

namespace MelleNo.UsefulTipsService.Model
{
    public class PathInfo
    {
        private const string MelleNoPathName = "DALDAVEL AppStore";
        private const string ApplicationPathName = "UsefulTipsService";
        private const string SettingsPathName = "Settings";
        private const string TempPathName = "Temp";

        private const string UpdateHistoryFileName = "UpdateHistory.xml";
        private const string SettingsFileName = "Settings.xml";

        private const string StudioTipsPathName = "StudioTips";
        private const string StudioTipsFileName = "Tips.xml";

        private const string TipsImportFileName = "TipsImport.xml";
        private const string TipsServiceUpdaterFileName = "MelleNo.UsefulTipsService.Update.exe";

        private string _melleNoFullPath;
        private string _applicationFullPath;
        private string _settingsFullPath;
        private string _tempFullPath;

        private readonly string _tradosStudioVersion;

        /// <summary>
        /// The version defaults to "16" and is only used in the installation folder name. For
        /// example, the default gives a folder under Program Files (x86) whose name ends in 16.
        /// </summary>
        public PathInfo(string tradosStudioVersion = "16")
        {
            _tradosStudioVersion = tradosStudioVersion;
        }

        public string TradosStudioVersion => _tradosStudioVersion;

        public string SettingsFile => Path.Combine(SettingsFullPath, SettingsFileName);
        /// <summary>
        /// Joins the installation folder, the tips subfolder, languageId and the tips file name.
        /// languageId is used as a folder name just as given, and the result is never checked for
        /// existence.
        /// </summary>
        public string GetStudioTipsFile(string languageId)
        {
            return Path.Combine(GetStudioInstallationFullPath(), StudioTipsPathName, languageId, StudioTipsFileName);
        }

        /// <summary>
        /// Worked out again on each call from the ProgramFilesX86 special folder; nothing is
        /// created or checked.
        /// </summary>
        public string GetStudioInstallationFullPath()
        {
            var specialFolder = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
            var versionForFolderSearch = $@"SDL\SDL Trados Studio\Studio{_tradosStudioVersion}";

            return Path.Combine(specialFolder, versionForFolderSearch);
        }

        public string TipsImportFile => Path.Combine(TempFullPath, TipsImportFileName);

        public string UpdateHistoryFile => Path.Combine(SettingsFullPath, UpdateHistoryFileName);

        /// <summary>
        /// A null or empty field means the path is not resolved yet. Reading this forces
        /// ApplicationFullPath and the root folder first, creating any missing directory along the
        /// chain.
        /// </summary>
        public string TempFullPath
        {
            get
            {
                if (!string.IsNullOrEmpty(_tempFullPath))
                {
                    return _tempFullPath;
                }

                _tempFullPath = Path.Combine(ApplicationFullPath, TempPathName);
                if (!Directory.Exists(_tempFullPath))
                {
                    Directory.CreateDirectory(_tempFullPath);
                }

                return _tempFullPath;
            }
        }

        public string SettingsFullPath
        {
            get
            {
                if (!string.IsNullOrEmpty(_settingsFullPath))
                {
                    return _settingsFullPath;
                }

                _settingsFullPath = Path.Combine(ApplicationFullPath, SettingsPathName);

                if (!Directory.Exists(_settingsFullPath))
                {
                    Directory.CreateDirectory(_settingsFullPath);
                }

                return _settingsFullPath;
            }
        }

        /// <summary>
        /// Middle link of the chain: the root folder property runs first, so its directory exists
        /// before this one is created under it.
        /// </summary>
        public string ApplicationFullPath
        {
            get
            {
                if (!string.IsNullOrEmpty(_applicationFullPath))
                {
                    return _applicationFullPath;
                }

                _applicationFullPath = Path.Combine(MelleNoFullPath, ApplicationPathName);

                if (!Directory.Exists(_applicationFullPath))
                {
                    Directory.CreateDirectory(_applicationFullPath);
                }

                return _applicationFullPath;
            }
        }

        /// <summary>
        /// Root of the chain, taken from the current user's roaming ApplicationData folder. A
        /// failure to create this directory will surface from any property built on it.
        /// </summary>
        public string MelleNoFullPath
        {
            get
            {
                if (!string.IsNullOrEmpty(_melleNoFullPath))
                {
                    return _melleNoFullPath;
                }

                _melleNoFullPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), MelleNoPathName);

                if (!Directory.Exists(_melleNoFullPath))
                {
                    Directory.CreateDirectory(_melleNoFullPath);
                }

                return _melleNoFullPath;
            }
        }

        /// <summary>
        /// Points next to the running assembly. If GetDirectoryName returns null, Path.Combine with
        /// the empty string yields just the bare file name, which is relative to the current
        /// directory.
        /// </summary>
        public string TipsServiceUpdaterFullPath =>
            Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) ?? string.Empty,
                TipsServiceUpdaterFileName);
    }
}

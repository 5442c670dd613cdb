/*
 * Command-line example that loads a tips file named by the first argument and reports the per-user
 * settings. It then either records an attempt for each tip under the language in the second
 * argument or, with a third argument of "remove", deletes their records. Finally it lists the
 * whole update history. One PathInfo feeds both services, so the history file it prints is the one
 * they read and write.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using MelleNo.UsefulTipsService.Model;
using MelleNo.UsefulTipsService.Services;

namespace MelleNo.UsefulTipsService.Example
{
    /// <summary>
    /// Records an attempt for every tip of a tips file, or removes their records, then prints the
    /// update history.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // Both the tips file and the language are required, and the third argument is
            // optional.
            if (args.Length < 2)
            {
                Console.WriteLine("usage: dotnet run --project example -- <tips file> <languageId> [remove]");
                return 1;
            }

            WalkMeContent content;
            using (var reader = new StreamReader(args[0]))
            {
                content = (WalkMeContent)new XmlSerializer(typeof(WalkMeContent)).Deserialize(reader);
            }

            var pathInfo = new PathInfo();
            var settings = new SettingsService(pathInfo).ReadSettings();
            Console.WriteLine(settings == null
                ? "The settings file could not be read: " + pathInfo.SettingsFile
                : "MaxUpdateAttempts: " + settings.MaxUpdateAttempts);

            var historyService = new HistoryService(pathInfo);
            // Any third argument other than exactly "remove", compared case-sensitively, falls
            // through to adding.
            if (args.Length > 2 && args[2] == "remove")
            {
                historyService.RemoveHistoryRecords(content.Tips, args[1]);
            }
            else
            {
                historyService.AddHistoryRecords(content.Tips, args[1], true);
            }

            Console.WriteLine("History file: " + pathInfo.UpdateHistoryFile);
            // A null history, as when the file is missing or unreadable, prints as an empty list.
            foreach (var record in historyService.GetAllHistoryRecords() ?? new List<Record>())
            {
                Console.WriteLine($"{record.Id} {record.Category} {record.Context} {record.Content} " +
                    $"{record.LanguageId} UpdateAttempts={record.UpdateAttempts} Added={record.Added}");
            }

            return 0;
        }
    }
}

/*
 * Keeps a per-language record of the tips that have been processed, stored as a serialized
 * List<Record> in the update history file. Each public change reads the whole file, edits the list
 * in memory, and writes all of it back. Tips are matched to records without regard to case, on
 * category, context, content and language. Id plays no part in matching.
 */
using MelleNo.UsefulTipsService.Model;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace MelleNo.UsefulTipsService.Services
{
    public class HistoryService
    {
        private readonly PathInfo _pathInfo;

        public HistoryService(PathInfo pathInfo)
        {
            _pathInfo = pathInfo;
        }

        /// <summary>
        /// Returns null both when the file is missing and when it cannot be read or deserialized.
        /// The add and remove methods treat either case as an empty list.
        /// </summary>
        public List<Record> GetAllHistoryRecords()
        {
            if (!File.Exists(_pathInfo.UpdateHistoryFile))
            {
                return null;
            }

            try
            {
                var xs = new XmlSerializer(typeof(List<Record>));

                // The true flag lets a byte order mark in the file take precedence over the UTF-8
                // default.
                using (var reader = new StreamReader(_pathInfo.UpdateHistoryFile, Encoding.UTF8, true))
                {
                    return (List<Record>)xs.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns the first match, or null when records is null or nothing matches. A null tip
        /// throws once a record is compared. Because Id is ignored, two tips that differ only by Id
        /// map to the same record.
        /// </summary>
        public Record GetExistingRecord(IEnumerable<Record> records, Tip tip, string languageId)
        {
            if (records == null)
            {
                return null;
            }

            return records.FirstOrDefault(record =>
                string.Equals(record.Category, tip.Category, StringComparison.InvariantCultureIgnoreCase) &&
                string.Equals(record.Context, tip.Context, StringComparison.InvariantCultureIgnoreCase) &&
                string.Equals(record.Content, tip.Content, StringComparison.InvariantCultureIgnoreCase) &&
                string.Equals(record.LanguageId, languageId, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Removes the first matching record for each tip, then saves and returns the result of the
        /// save. A file that fails to load counts as empty, so the save then writes an empty list.
        /// A null tips list throws inside the try block and returns false.
        /// </summary>
        public bool RemoveHistoryRecords(List<Tip> tips, string languageId)
        {
            try
            {
                var records = GetAllHistoryRecords() ?? new List<Record>();

                foreach (var tip in tips)
                {
                    var record = GetExistingRecord(records, tip, languageId);
                    if (record != null)
                    {
                        records.Remove(record);
                    }
                }

                return SaveHistoryRecords(records);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return false;
            }
        }

        /// <summary>
        /// A tip that already has a record gets its attempt count raised, while Added and
        /// AttemptDate stay unchanged. Otherwise a new record starts at 1 attempt, with the given
        /// added flag and the current local time. For example, the same tip listed twice, or added
        /// in two calls, leaves one record with UpdateAttempts at 2.
        /// </summary>
        public bool AddHistoryRecords(List<Tip> tips, string languageId, bool added)
        {
            try
            {
                var records = GetAllHistoryRecords() ?? new List<Record>();

                foreach (var tip in tips)
                {
                    var record = GetExistingRecord(records, tip, languageId);
                    if (record != null)
                    {
                        record.UpdateAttempts++;
                    }
                    else
                    {
                        records.Add(new Record
                        {
                            Added = added,
                            UpdateAttempts = 1,
                            AttemptDate = DateTime.Now,
                            Id = tip.Id,
                            Category = tip.Category,
                            Content = tip.Content,
                            Context = tip.Context,
                            LanguageId = languageId
                        });
                    }
                }

                return SaveHistoryRecords(records);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return false;
            }
        }

        /// <summary>
        /// Overwrites the file (append is false) with the full list and returns true on success. If
        /// writing fails, it traces the message and returns false. It serializes as
        /// List&lt;Record&gt;, the same type GetAllHistoryRecords reads back.
        /// </summary>
        private bool SaveHistoryRecords(IReadOnlyCollection<Record> records)
        {
            try
            {
                var xs = new XmlSerializer(typeof(List<Record>));

                using (var writer = new StreamWriter(_pathInfo.UpdateHistoryFile, false, Encoding.UTF8))
                {
                    xs.Serialize(writer, records);
                }

                return true;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                return false;
            }
        }
    }
}

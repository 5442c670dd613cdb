/*
 * Tests HistoryService against real files under the temporary folder that TestFolder sets up,
 * apart from the match test, which works on an in-memory list. The tests check that adding tips
 * writes one record per tip and that a later add counts up its attempts. They also cover how an
 * existing record is matched to a tip, that removal deletes only the matching tip-and-language
 * records, and that a missing or corrupt history file reads as null.
 */
using System.Collections.Generic;
using System.IO;
using MelleNo.UsefulTipsService.Model;
using MelleNo.UsefulTipsService.Services;
using Xunit;
using Record = MelleNo.UsefulTipsService.Model.Record;

namespace MelleNo.UsefulTipsService.Tests
{
    public class HistoryServiceTests
    {
        /// <summary>
        /// Category and Context are fixed here, so tips built by this helper differ only in Id and
        /// Content.
        /// </summary>
        private static Tip NewTip(string id, string content)
        {
            return new Tip { Id = id, Category = "Plugins", Context = "Editor", Content = content };
        }

        [Fact]
        public void AddWritesRecordsAtOneThenRaisesThemKeepingAddedAndDate()
        {
            var service = new HistoryService(TestFolder.NewPathInfo());
            var tips = new List<Tip> { NewTip("1", "First"), NewTip("2", "Second") };

            // The third argument is true for the first add and false for the second. The
            // assertions show the second add raises UpdateAttempts from 1 to 2, while Added stays
            // true and AttemptDate keeps its first value.
            Assert.True(service.AddHistoryRecords(tips, "en-US", true));
            var first = service.GetAllHistoryRecords();
            Assert.True(service.AddHistoryRecords(tips, "en-US", false));
            var second = service.GetAllHistoryRecords();

            Assert.Equal(2, first.Count);
            Assert.All(first, record => Assert.Equal(1, record.UpdateAttempts));
            Assert.Equal(new[] { "1", "Plugins", "Editor", "First", "en-US" },
                new[] { first[0].Id, first[0].Category, first[0].Context, first[0].Content, first[0].LanguageId });
            Assert.Equal(2, second.Count);
            for (var i = 0; i < 2; i++)
            {
                Assert.Equal(2, second[i].UpdateAttempts);
                Assert.True(second[i].Added);
                Assert.Equal(first[i].AttemptDate, second[i].AttemptDate);
            }
        }

        [Fact]
        public void ExistingRecordMatchesIgnoringCaseAndIdButNotLanguageAndAllowsMissingFields()
        {
            var service = new HistoryService(new PathInfo());
            var record = new Record { Id = "1", Category = "Plugins", Context = "Editor", Content = "First", LanguageId = "en-US" };
            var bare = new Record { Category = "Plugins", LanguageId = "en-US" };
            var records = new List<Record> { bare, record };

            // Matching ignores case and the Id. This tip has Id 9 and differently cased fields,
            // yet it finds the record with Id 1, and the language EN-us matches en-US.
            Assert.Same(record, service.GetExistingRecord(records, new Tip { Id = "9", Category = "PLUGINS", Context = "editor", Content = "FIRST" }, "EN-us"));
            // The same content under another language is no match, so records are kept per
            // language.
            Assert.Null(service.GetExistingRecord(records, NewTip("1", "First"), "de-DE"));
            Assert.Null(service.GetExistingRecord(records, NewTip("1", "Other"), "en-US"));
            // A tip with nothing set still matches the bare record, so fields missing on both
            // sides do not stop a match.
            Assert.Same(bare, service.GetExistingRecord(records, new Tip(), "en-US"));
        }

        [Fact]
        public void RemoveDropsOnlyTheMatchingRecords()
        {
            var service = new HistoryService(TestFolder.NewPathInfo());
            service.AddHistoryRecords(new List<Tip> { NewTip("1", "First"), NewTip("2", "Second") }, "en-US", true);
            service.AddHistoryRecords(new List<Tip> { NewTip("1", "First") }, "de-DE", true);

            // Removing tip 1 for en-US leaves tip 2 and the de-DE record of tip 1, and the
            // remaining records keep their order.
            Assert.True(service.RemoveHistoryRecords(new List<Tip> { NewTip("1", "First") }, "en-US"));

            var records = service.GetAllHistoryRecords();
            Assert.Equal(new[] { "Second/en-US", "First/de-DE" },
                records.ConvertAll(record => record.Content + "/" + record.LanguageId));
        }

        [Fact]
        public void MissingOrCorruptFileGivesNullAndIsOverwrittenByTheNextAdd()
        {
            var pathInfo = TestFolder.NewPathInfo();
            var service = new HistoryService(pathInfo);

            // Before any add the history file does not exist, because NewPathInfo emptied the
            // folder.
            Assert.Null(service.GetAllHistoryRecords());
            File.WriteAllText(pathInfo.UpdateHistoryFile, "not xml");
            Assert.Null(service.GetAllHistoryRecords());

            // The add replaces the unreadable file rather than failing on it, leaving exactly one
            // record.
            Assert.True(service.AddHistoryRecords(new List<Tip> { NewTip("1", "First") }, "en-US", true));
            Assert.Single(service.GetAllHistoryRecords());
        }
    }
}

/*
 * One entry in the update history, with how many attempts were made for a tip in a language and
 * when the entry was first created.
 */
using System;

namespace MelleNo.UsefulTipsService.Model
{
    public class Record
    {
        public int UpdateAttempts { get; set; }

        public DateTime AttemptDate { get; set; }

        public bool Added { get; set; }

        public string Id { get; set; }

        public string Context { get; set; }

        public string Category { get; set; }

        public string Content { get; set; }

        public string LanguageId { get; set; }
    }
}

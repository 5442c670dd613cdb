/*
 * Pairs a language id with the tips for that language.
 */
using System.Collections.Generic;

namespace MelleNo.UsefulTipsService.Model
{
    public class TipContext
    {
        public string LanguageId { get; set; }
        public List<Tip> Tips { get; set; }
    } 
}

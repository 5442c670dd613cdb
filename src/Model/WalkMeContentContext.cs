/*
 * Pairs a language id with the welcome content for that language.
 */
namespace MelleNo.UsefulTipsService.Model
{
    public class WalkMeContentContext
    {
        public string LanguageId { get; set; }
        public WalkMeContent WalkMeContent { get; set; } 
    }
}

/*
 * Serialized settings; a new instance starts with MaxUpdateAttempts set to 1.
 */
using System.Xml.Serialization;

namespace MelleNo.UsefulTipsService.Model
{
    public class Settings
    {
        public Settings()
        {
            MaxUpdateAttempts = 1;
        }

        public int MaxUpdateAttempts { get; set; }
    }
}

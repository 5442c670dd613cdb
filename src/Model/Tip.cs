/*
 * XML-serializable tip. Id and the metadata fields are written as attributes, while Title,
 * Description and LinkText become child elements.
 */
using System;
using System.Xml.Serialization;

namespace MelleNo.UsefulTipsService.Model
{
    [Serializable]
    public class Tip
    {
        /// <summary>
        /// XmlSerializer runs this constructor before it reads the XML, so these defaults also hold
        /// for any attribute the XML leaves out. For example, a tip without IsNew reads back as
        /// true, and one without Category reads back as "Plugins".
        /// </summary>
        public Tip()
        {
            ShowOnWelcomeWizard = false;
            IsNew = true;
            Category = "Plugins";
            DescriptionImage = string.Empty;
        }

        [XmlAttribute("Id")]
        public string Id { get; set; }

        [XmlElement("Title")]
        public string Title { get; set; }

        [XmlElement("Description")]
        public string Description { get; set; }

        [XmlAttribute("DescriptionImage")]
        public string DescriptionImage { get; set; }

        [XmlElement("LinkText")]
        public string LinkText { get; set; }

        [XmlAttribute("Context")]
        public string Context { get; set; }

        [XmlAttribute("Category")]
        public string Category { get; set; }

        [XmlAttribute("Icon")]
        public string Icon { get; set; }

        [XmlAttribute("Content")]
        public string Content { get; set; }

        [XmlAttribute("IsNew")]
        public bool IsNew { get; set; }

        [XmlAttribute("ShowOnWelcomeWizard")]
        public bool ShowOnWelcomeWizard { get; set; }
    }
}

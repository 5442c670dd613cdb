/*
 * Root of an XML document holding welcome text, a welcome link and its link text, and a Tips list
 * of Tip elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MelleNo.UsefulTipsService.Model
{
    [XmlRoot("WalkMeContent")]
    public class WalkMeContent
{
    [XmlElement("WelcomeText")]
    public string WelcomeText { get; set; }

    [XmlElement("WelcomeLink")]
    public string WelcomeLink { get; set; }

    [XmlElement("WelcomeLinkText")]
    public string WelcomeLinkText { get; set; }

    /// <summary>
    /// Starts as an empty list, so it stays non-null for new instances and for XML that has no Tips
    /// element.
    /// </summary>
    [XmlArray("Tips")]
    [XmlArrayItem("Tip")]
    public List<Tip> Tips { get; set; } = new List<Tip>();
    }
}

/*
 * Tests the XML shape of a tips file: which Tip fields are attributes and which are child
 * elements, and the defaults a bare Tip gets. It also checks that serializing writes the fields
 * back in the same places, and that a file with no Tips element yields an empty list, not null.
 */
using System.IO;
using System.Xml.Linq;
using System.Xml.Serialization;
using MelleNo.UsefulTipsService.Model;
using Xunit;

namespace MelleNo.UsefulTipsService.Tests
{
    public class TipsFormatTests
    {
        /// <summary>
        /// Deserializes with the same XmlSerializer call the example program uses on a file.
        /// </summary>
        private static WalkMeContent Read(string xml)
        {
            return (WalkMeContent)new XmlSerializer(typeof(WalkMeContent)).Deserialize(new StringReader(xml));
        }

        [Fact]
        public void TipsReadFromAttributesAndElementsAndWriteBackTheSame()
        {
            var content = Read(
                "<WalkMeContent><WelcomeText>Hello</WelcomeText><Tips>" +
                "<Tip Id='1' Context='Editor' Category='Basics' Icon='i.png' Content='c1' DescriptionImage='d.png' IsNew='false' ShowOnWelcomeWizard='true'>" +
                "<Title>T</Title><Description>D</Description><LinkText>L</LinkText></Tip>" +
                "<Tip Id='2' /></Tips></WalkMeContent>");

            var full = content.Tips[0];
            Assert.Equal("Hello", content.WelcomeText);
            Assert.Equal(new object[] { "1", "Editor", "Basics", "i.png", "c1", "d.png", false, true, "T", "D", "L" },
                new object[] { full.Id, full.Context, full.Category, full.Icon, full.Content, full.DescriptionImage,
                    full.IsNew, full.ShowOnWelcomeWizard, full.Title, full.Description, full.LinkText });
            var bare = content.Tips[1];
            // A Tip with only an Id gets Category Plugins, IsNew true, ShowOnWelcomeWizard false
            // and an empty DescriptionImage.
            Assert.Equal(new object[] { "Plugins", true, false, "" },
                new object[] { bare.Category, bare.IsNew, bare.ShowOnWelcomeWizard, bare.DescriptionImage });

            var writer = new StringWriter();
            new XmlSerializer(typeof(WalkMeContent)).Serialize(writer, content);
            // Reparsing the serialized text checks that Content is written as an attribute and
            // Title as a child element, the same places they were read from.
            var written = XDocument.Parse(writer.ToString()).Root.Element("Tips").Element("Tip");
            Assert.Equal("c1", (string)written.Attribute("Content"));
            Assert.Equal("T", (string)written.Element("Title"));
        }

        [Fact]
        public void NoTipsElementGivesAnEmptyList()
        {
            // Assert.Empty would throw on null, so this also shows Tips is never null when the
            // element is absent.
            Assert.Empty(Read("<WalkMeContent><WelcomeText>Hello</WelcomeText></WalkMeContent>").Tips);
        }
    }
}

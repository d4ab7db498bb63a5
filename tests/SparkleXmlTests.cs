/*
 * Checks how SparkleXml maps an RSS update feed. Feed wraps the given item markup in a fixed
 * channel, and each test reads the result through the Xml helper. The tests cover which elements
 * and attributes are picked up, and what happens with an unreadable date or extra items.
 */
using System;
using Xunit;

namespace Scorecard.Serializable.Tests
{
    public class SparkleXmlTests
    {
        /// <summary>
        /// Only the item markup varies; the channel fields and the namespace declaration stay fixed
        /// so the tests can assert them.
        /// </summary>
        private static string Feed(string item)
        {
            return "<rss version=\"2.0\" xmlns:sparkle=\"http://www.andymatuschak.org/xml-namespaces/sparkle\"><channel>" +
                   "<title>Scorecard updates</title><link>https://example.com/appcast.xml</link>" +
                   "<description>Newest versions</description><language>en</language>" +
                   item + "</channel></rss>";
        }

        [Fact]
        public void ReadsChannelFirstItemAndEnclosure()
        {
            SparkleXml feed = Xml.Read<SparkleXml>(Feed(
                "<item><title>Version 2.1</title><description>Fixes</description>" +
                "<pubDate>2026-11-30T10:15:00</pubDate>" +
                "<enclosure url=\"https://example.com/setup-2.1.exe\" version=\"2.1.0.4\" shortVersionString=\"2.1\" type=\"application/octet-stream\" />" +
                "</item>"));

            Assert.Equal("Scorecard updates", feed.Channel.Title);
            Assert.Equal("https://example.com/appcast.xml", feed.Channel.Link);
            Assert.Equal("Newest versions", feed.Channel.Description);
            Assert.Equal("en", feed.Channel.Language);
            Assert.Equal("Version 2.1", feed.Channel.Item.Title);
            Assert.Equal("Fixes", feed.Channel.Item.Description);
            // pubDate is read as an XML date-time, so this ISO-style form parses into the matching
            // DateTime.
            Assert.Equal(new DateTime(2026, 11, 30, 10, 15, 0), feed.Channel.Item.Pubdate);
            Assert.Equal("https://example.com/setup-2.1.exe", feed.Channel.Item.Enclosure.Url);
            Assert.Equal("2.1.0.4", feed.Channel.Item.Enclosure.SparkleVersion);
            Assert.Equal("2.1", feed.Channel.Item.Enclosure.SparkleShortVersionString);
            Assert.Equal("application/octet-stream", feed.Channel.Item.Enclosure.EnclosingType);
        }

        [Fact]
        public void FeedFormRules()
        {
            // An RFC 822 style date, the usual RSS form, fails to parse, and the serializer
            // reports the failure as InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => Xml.Read<SparkleXml>(Feed(
                "<item><pubDate>Mon, 30 Nov 2026 10:15:00 +0000</pubDate></item>")));

            // Only the unqualified version attribute fills SparkleVersion. The namespaced
            // sparkle:version is not matched, so the value stays null.
            Assert.Null(Xml.Read<SparkleXml>(Feed(
                "<item><enclosure sparkle:version=\"2.1.0.4\" /></item>")).Channel.Item.Enclosure.SparkleVersion);

            // Channel keeps a single item, the first one in the feed; later items are dropped.
            Assert.Equal("First", Xml.Read<SparkleXml>(Feed(
                "<item><title>First</title></item><item><title>Second</title></item>")).Channel.Item.Title);
        }
    }
}

/*
 * Describes the shape of an RSS update feed so XmlSerializer can read it into objects: an rss root
 * holding one channel, whose single item carries a title, description, publication date and an
 * enclosure. The enclosure's attributes carry two version strings, a url and a type.
 */
using System;
using System.Xml.Serialization;

namespace Scorecard.Serializable
{
    /// <summary>
    /// Element names are lowercase to match the feed's tags, since XmlSerializer matches names
    /// case-sensitively; the root element must be named rss.
    /// </summary>
    [XmlRoot(ElementName = "rss", IsNullable = false)]
    public class SparkleXml
    {
        private Channel _channel;

        [XmlElement("channel")]
        public Channel Channel
        {
            get { return _channel; }
            set { _channel = value; }
        }
    }

    /// <summary>
    /// Holds a single Item property, so each channel maps to one item object.
    /// </summary>
    public class Channel
    {
        private string _description;
        private Item _item;
        private string _language;
        private string _link;
        private string _title;

        [XmlElement("title")]
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        [XmlElement("link")]
        public string Link
        {
            get { return _link; }
            set { _link = value; }
        }

        [XmlElement("description")]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        [XmlElement("language")]
        public string Language
        {
            get { return _language; }
            set { _language = value; }
        }

        [XmlElement("item")]
        public Item Item
        {
            get { return _item; }
            set { _item = value; }
        }
    }

    public class Item
    {
        private string _description;
        private Enclosure _enclosure;
        private DateTime _pubdate;
        private string _title;

        [XmlElement("title")]
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        [XmlElement("description")]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// Because the type is DateTime, XmlSerializer expects the pubDate text in XML Schema
        /// dateTime form.
        /// </summary>
        [XmlElement("pubDate", typeof (DateTime))]
        public DateTime Pubdate
        {
            get { return _pubdate; }
            set { _pubdate = value; }
        }

        [XmlElement("enclosure")]
        public Enclosure Enclosure
        {
            get { return _enclosure; }
            set { _enclosure = value; }
        }
    }

    /// <summary>
    /// All four values are attributes on the enclosure element and stay null when absent, so
    /// callers need to check them before use.
    /// </summary>
    public class Enclosure
    {
        private string _enclosingType;
        private string _sparkleShortVersionString;
        private string _sparkleVersion;
        private string _url;

        [XmlAttribute("version")]
        public string SparkleVersion
        {
            get { return _sparkleVersion; }
            set { _sparkleVersion = value; }
        }

        [XmlAttribute("shortVersionString")]
        public string SparkleShortVersionString
        {
            get { return _sparkleShortVersionString; }
            set { _sparkleShortVersionString = value; }
        }

        [XmlAttribute("url")]
        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        [XmlAttribute("type")]
        public string EnclosingType
        {
            get { return _enclosingType; }
            set { _enclosingType = value; }
        }
    }
}

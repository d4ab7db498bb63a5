using System.IO;
using System.Xml.Serialization;

namespace Scorecard.Serializable.Tests
{
    /// <summary>
    /// The caller's part: XmlSerializer over a string, as the program reads and writes its files.
    /// </summary>
    internal static class Xml
    {
        public static T Read<T>(string xml)
        {
            using (StringReader reader = new StringReader(xml))
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }

        public static string Write<T>(T value)
        {
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, value);
                return writer.ToString();
            }
        }
    }
}

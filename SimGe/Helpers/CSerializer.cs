using System.IO;
using System.Xml.Serialization;

namespace SimGe.Helpers
{
    /// <summary>
    /// Writes and reads objects as XML with the XmlSerializer; used for the project file.
    /// </summary>
    public static class CSerializer
    {
        /// <summary>
        /// Serializes the object to XML text.
        /// </summary>
        /// <typeparam name="T">The type of the object.</typeparam>
        /// <param name="obj">The object.</param>
        /// <returns>The XML text, declared as UTF-16, the encoding the project file is written in.</returns>
        public static string ObjectToXml<T>(T obj)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, obj);
                return writer.ToString();
            }
        }

        /// <summary>
        /// Reads an object back from an XML file.
        /// </summary>
        /// <typeparam name="T">The type of the object.</typeparam>
        /// <param name="fileName">The file; its encoding is taken from its byte order mark.</param>
        /// <returns>The object.</returns>
        public static T XmlToObject<T>(string fileName)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StreamReader reader = new StreamReader(fileName, true))
            {
                return (T)serializer.Deserialize(reader);
            }
        }
    }
}

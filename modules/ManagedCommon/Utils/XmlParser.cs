namespace ManagedCommon.Utils
{
    using System.IO;
    using System.Xml.Serialization;

    /// <summary>
    /// Turns XML text into the serializable class that describes it.
    /// </summary>
    public static class XmlParser
    {
        public static T GetXmlDeserializedObject<T>(string xml)
        {
            using (var reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}

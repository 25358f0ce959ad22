/*
 * XML helpers built on XmlSerializer. Two of them read an object of type T from a string or a
 * file, taking extra known types and a root override. The third writes an object to a file. The
 * reads return null when the root object isn't a T.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace SerializeHelpers
{
    public static class SerializeHelper
    {
        public static T Deserialize<T>(string text, Type[] extraTypes, XmlRootAttribute xmlRoot) where T : class
        {
            var serializer = new XmlSerializer(typeof(T), null, extraTypes, xmlRoot, string.Empty);
            var stringReader = new StringReader(text);
            var reader = new XmlTextReader(stringReader);
            // Clearing the resolver stops the reader from fetching external DTDs or entities while
            // it parses the text.
            reader.XmlResolver = null;
            var record = serializer.Deserialize(reader) as T;
            reader.Close();
            stringReader.Close();
            return record;
        }

        public static T DeserializeFromFile<T>(string filePath, Type[] extraTypes, XmlRootAttribute xmlRoot) where T : class
        {
            var serializer = new XmlSerializer(typeof(T), null, extraTypes, xmlRoot, string.Empty);
            using (var reader = XmlReader.Create(filePath))
            {
                return serializer.Deserialize(reader) as T;
            }
        }
        public static void SerializeToFile<T>(T obj, string filename, Type[] extraTypes)
        {
            // The writer is built without a root override, so the element name comes from T or its
            // attributes.
            var xs = new XmlSerializer(typeof(T), extraTypes);
            // StreamWriter replaces any existing file at this path.
            using (TextWriter tw = new StreamWriter(filename))
            {
                xs.Serialize(tw, obj);
            }
        }
    }
}

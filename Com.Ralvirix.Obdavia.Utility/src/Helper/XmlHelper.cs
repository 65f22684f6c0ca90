using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;
using log4net;

namespace Com.Ralvirix.Obdavia.Utility.Helper
{
    /// <summary>XmlSerializer reading and writing of files and strings, and parsing of element values.</summary>
    public static class XmlHelper
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(XmlHelper));

        /// <summary>Writes the object as UTF-8 XML, creating the folder; false (logged) on any failure.</summary>
        public static bool Serialize(object obj, string filePath)
        {
            try
            {
                FileUtils.SafeCreateDirectory(Path.GetDirectoryName(filePath));
                using (var writer = new StreamWriter(filePath, false, new UTF8Encoding(false)))
                {
                    new XmlSerializer(obj.GetType()).Serialize(writer, obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("Failed to serialize to " + filePath, ex);
                return false;
            }
        }

        public static bool Serialize(object obj, string folder, string fileName)
        {
            return Serialize(obj, Path.Combine(folder, fileName));
        }

        /// <summary>Reads the file; throws when it is missing or not of type T.</summary>
        public static T Deserialize<T>(string filePath)
        {
            using (var stream = File.OpenRead(filePath))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }

        public static string SerializerToMemory(object obj)
        {
            using (var writer = new StringWriter(CultureInfo.InvariantCulture))
            {
                new XmlSerializer(obj.GetType()).Serialize(writer, obj);
                return writer.ToString();
            }
        }

        /// <summary>Reads an object from XML text; throws when it is not of type T.</summary>
        public static T DeserializeFromMemory<T>(string xml)
        {
            using (var reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        /// <summary>The value of the named child element, or the default when it is missing or unparsable.</summary>
        public static T ParseElementValue<T>(XElement element, string name, T defaultValue)
        {
            var child = element?.Element(name);
            if (child == null)
            {
                return defaultValue;
            }
            try
            {
                return ParseValue<T>(child.Value);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        /// <summary>Parses text as T (enum names or numbers, invariant culture); throws when it does not parse.</summary>
        public static T ParseValue<T>(string value)
        {
            if (typeof(T).IsEnum)
            {
                return (T)Enum.Parse(typeof(T), value.Trim());
            }
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }
    }
}

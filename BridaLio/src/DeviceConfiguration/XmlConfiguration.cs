/*
 * A base class for XML configuration documents built on XmlSerializer. It carries a version
 * attribute and provides save and load helpers. Saving serializes the runtime type, so derived
 * members are written. Loading deserializes typeof(T), so T has to be the derived type itself for
 * the cast to hold. Version reaches the file only through the string attribute property.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace BridaLio.DeviceConfiguration;

public abstract class XmlConfiguration<T>
{
    [XmlIgnore]
    public Version Version { get; set; }

    [XmlAttribute("version")]
    public string fileVersionForSerialization { get { return Version.ToString(); } set { if (value != null && value != "") { Version = new Version(value); } else { Version = null; } } }

    protected XmlConfiguration(Version version) : this()
    {
        this.Version = version;
    }
    protected XmlConfiguration()
    { /* protected so no one but derived classes can create instances */ }

    public void Save(XmlWriter xmlWriter)
    {
        // GetType() rather than T, so members of the derived class are included.
        XmlSerializer serializer = new XmlSerializer(this.GetType());
        serializer.Serialize(xmlWriter, this);
    }

    public void Save(Stream stream)
    {
        XmlSerializer serializer = new XmlSerializer(this.GetType());
        serializer.Serialize(stream, this);
    }

    public string SaveToXmlString()
    {
        StringBuilder strBuffer = new StringBuilder();
        // Collects the XML in an in-memory buffer and returns it as a string.
        XmlWriter xmlWriter = new XmlTextWriter(new StringWriter(strBuffer));
        this.Save(xmlWriter);
        return strBuffer.ToString();
    }

    public void Save(string fileName)
    {
        // FileMode.Create replaces any existing file, and the finally block closes the stream even
        // if serialization throws.
        FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
        try
        {
            this.Save(stream);
        }
        finally
        {
            stream.Close();
        }
    }

    public static T Load(string xmlString)
    {
        // The argument is XML content, not a path; LoadFromFile reads from a path.
        return Load(XmlReader.Create(new StringReader(xmlString)));
    }

    public static T Load(Stream stream)
    {
        XmlSerializer deserializer = new XmlSerializer(typeof(T));
        return (T)deserializer.Deserialize(stream);
    }

    public static T Load(XmlReader xmlReader)
    {
        XmlSerializer deserializer = new XmlSerializer(typeof(T));
        return (T)deserializer.Deserialize(xmlReader);
    }

    public static T LoadFromFile(string fileName)
    {
        // The stream is closed in finally whether or not deserialization succeeds.
        FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
        try
        {
            return Load(stream);
        }
        finally
        {
            stream.Close();
        }
    }
}

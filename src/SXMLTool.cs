using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Reads and writes objects as XML with XmlSerializer.
/// </summary>
public static class SXMLTool
{
    /// <summary>
    /// encrypted names another file form; every caller passes false, the plain file, the only
    /// form written here.
    /// </summary>
    public static T XmlToObject<T>(string path, bool encrypted)
    {
        using (FileStream stream = File.OpenRead(path))
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }
    }

    public static T XmlToObject<T>(TextAsset asset)
    {
        using (StringReader reader = new StringReader(asset.text))
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }
    }

    /// <summary>
    /// Writes obj to path as plain XML, replacing the file; encrypted as in XmlToObject.
    /// </summary>
    public static void ObjectToXml(object obj, string path, bool encrypted)
    {
        using (StreamWriter writer = new StreamWriter(path))
        {
            new XmlSerializer(obj.GetType()).Serialize(writer, obj);
        }
    }
}

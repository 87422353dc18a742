using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// Saves a list of T to a file and reads it back (local records such as chat history and the
/// prelude record). The file's folder is created on save.
/// </summary>
public class GenericSerializer<T>
{
    public enum Format
    {
        XML = 0,
    }

    /// <summary>
    /// XML is the only format, so the argument selects nothing else.
    /// </summary>
    public GenericSerializer(Format format)
    {
    }

    public void SerializeList(string path, List<T> list)
    {
        string folder = Path.GetDirectoryName(path);
        if (!string.IsNullOrEmpty(folder))
        {
            Directory.CreateDirectory(folder);
        }
        XmlSerializer serializer = new XmlSerializer(typeof(List<T>));
        using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
        {
            serializer.Serialize(stream, list);
        }
    }

    /// <summary>
    /// A missing file gives an empty list; a malformed one throws.
    /// </summary>
    public List<T> DeSerializeList(string path)
    {
        if (!File.Exists(path))
        {
            return new List<T>();
        }
        XmlSerializer serializer = new XmlSerializer(typeof(List<T>));
        using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
        {
            List<T> list = serializer.Deserialize(stream) as List<T>;
            return list == null ? new List<T>() : list;
        }
    }
}

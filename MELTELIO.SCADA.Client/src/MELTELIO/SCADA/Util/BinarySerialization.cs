using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace MELTELIO.SCADA.Util;

/// <summary>
/// Reads and writes an object graph as a binary file (the format of the files kept in the local
/// application folder).
/// </summary>
public static class BinarySerialization
{
    /// <summary>
    /// Reads the object stored in the file; throws if the file is missing or holds another type.
    /// </summary>
    public static T Read<T>(string path)
    {
        using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
        {
            return (T)new BinaryFormatter().Deserialize(stream);
        }
    }

    /// <summary>
    /// Writes the object to the file, replacing a file of that name.
    /// </summary>
    public static void Write(string path, object obj)
    {
        using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None))
        {
            new BinaryFormatter().Serialize(stream, obj);
        }
    }
}

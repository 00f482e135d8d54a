/*
 * Turns objects into Base64 text and back by running BinaryFormatter over an in-memory stream; the
 * output of SerializeObject is the input DeSerializeObject expects.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace MELTELIO.SCADA.Commons.Cryptography
{
    class SerializeHelper
    {
        public static object DeSerializeObject(string sSerializedData)
        {
            // Input that is not valid Base64 throws a FormatException here, before any
            // deserialization.
            MemoryStream objMemStream = new MemoryStream(Convert.FromBase64String(sSerializedData));
            BinaryFormatter objBinaryFormatter = new BinaryFormatter();

            return objBinaryFormatter.Deserialize(objMemStream);
        }

        public static string SerializeObject(object objData)
        {
            BinaryFormatter objBinaryFormatter = new BinaryFormatter();
            MemoryStream objMemStream = new MemoryStream();
            objBinaryFormatter.Serialize(objMemStream, objData);

            // Serialize leaves the position at the end, so without this rewind Read would copy
            // nothing and the array would stay all zeros.
            objMemStream.Position = 0;
            byte[] arrBytIn = new byte[(int)objMemStream.Length];
            objMemStream.Read(arrBytIn, 0, arrBytIn.Length);

            return Convert.ToBase64String(arrBytIn);
        }
    }
}

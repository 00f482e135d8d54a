/*
 * Builds an object of a given type from values typed at the console, serializes it to JSON, and
 * protects it with EncryptionHelper.EncryptString. The Base64 result is written to a file.
 * DecryptString<T> undoes the last two steps: it unprotects the text and deserializes it. Because
 * of this, only the same Windows user that encrypted the data can decrypt it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace MELTELIO.SCADA.Commons.Cryptography
{
    public class ObjectEncryption
    {
        public static void CreateEncFile(Type type, string sFileName)
        {
            object o = FillInstance(type);
            string encStr = EncryptObject(o);
            FileOperation.WriteFile(sFileName, encStr);
        }
        public static object FillInstance(Type type)
        {
            IEnumerable<FieldInfo> fields = GetFields(type);
            // The type needs a public parameterless constructor. Public instance fields are
            // prompted first, then the properties from GetProperties.
            object o = Activator.CreateInstance(type);
            // Fields
            foreach (FieldInfo fldInfo in fields)
            {
                Console.Write(fldInfo.Name + " (" + fldInfo.FieldType + ")=");
                string? sIn = Console.ReadLine();
                // Convert.ChangeType throws if the typed text cannot be converted to the member's
                // type, for example "abc" for an Int32 field.
                fldInfo.SetValue(o, Convert.ChangeType(sIn, fldInfo.FieldType));
            }
            // Properties
            IEnumerable<PropertyInfo> properties = GetProperties(type);
            foreach (PropertyInfo propInfo in properties)
            {
                Console.Write(propInfo.Name + " (" + propInfo.PropertyType + ")=");
                string? sIn = Console.ReadLine();
                propInfo.SetValue(o, Convert.ChangeType(sIn, propInfo.PropertyType));
            }
            return o;
        }
        private static IEnumerable<FieldInfo> GetFields(Type type)
        {
            return type.GetFields(BindingFlags.Public | BindingFlags.Instance);
        }
        private static IEnumerable<PropertyInfo> GetProperties(Type type)
        {
            PropertyInfo[] allProperties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            List<PropertyInfo> undefinedProperties = [];
            foreach (PropertyInfo propInfo in allProperties)
            {
                // Properties with internal or protected setters are kept. Only properties with
                // private setters or no setter are left out.
                if (propInfo.CanWrite && !propInfo.SetMethod.IsPrivate)
                {
                    undefinedProperties.Add(propInfo);
                }
            }
            return undefinedProperties;
        }
        public static string EncryptObject<T>(T obj)
        {
            string sJson = System.Text.Json.JsonSerializer.Serialize(obj);
            // If EncryptString fails in DPAPI and returns null, that null is passed straight back.
            return EncryptionHelper.EncryptString(sJson.ToSecureString());
        }
        public static T? DecryptString<T>(string sEncryptedObject)
        {
            return System.Text.Json.JsonSerializer.Deserialize<T>(EncryptionHelper.DecryptString(sEncryptedObject).ToInsecureString());
        }
    }
}

/*
 * Saves and loads objects of any type as indented UTF-16 XML files with XmlSerializer, and creates
 * a default file when none exists. It also checks a document's XML signature against an RSA public
 * key given as XML, passing it only when the signature is valid and a reference covers the whole
 * document.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace MELTELIO.SCADA.File
{
    public static class XmlSerialization
    {
        public static void Write<T>(string filePath, T @object)
        {
            var xmlWriterSettings = new XmlWriterSettings
            {
                Indent = true,
                NewLineOnAttributes = false,
                Encoding = Encoding.Unicode
            };

            using var writer = XmlWriter.Create(filePath, xmlWriterSettings);
            var serializer = new XmlSerializer(typeof(T));
            serializer.Serialize(writer, @object);
        }

        public static T Read<T>(string filePath)
        {
            using var reader = XmlReader.Create(filePath);
            var serializer = new XmlSerializer(typeof(T));
            return (T)serializer.Deserialize(reader);
        }

        public static T ReadOrCreate<T>(string filePath) where T : new()
        {
            T result;

            if (System.IO.File.Exists(filePath))
            {
                result = Read<T>(filePath);
            }
            else
            {
                // A missing file is filled with a default object, so later calls read it back.
                result = new T();
                Write(filePath, result);
            }

            return result;
        }

        public static bool IsSignedXmlDocValid(string pathFile, string xmlRsaPublicKey)
        {
            // Whitespace is kept because the signed digest covers the exact text, and dropping it
            // would break a genuine signature.
            var xmlDoc = new XmlDocument
            {
                PreserveWhitespace = true
            };
            xmlDoc.Load(pathFile);

            return IsSignedXmlDocValid(xmlDoc, xmlRsaPublicKey);
        }

        public static bool IsSignedXmlDocValid(XmlDocument xmlDoc, string xmlRsaPublicKey)
        {
            using var key = new RSACryptoServiceProvider();
            key.FromXmlString(xmlRsaPublicKey);

            var signedXml = new SignedXml(xmlDoc);
            // Only the first element named Signature is checked.
            signedXml.LoadXml((XmlElement)xmlDoc.GetElementsByTagName("Signature")[0]);

            if (!signedXml.CheckSignature(key))
            {
                return false;
            }

            // The signature must cover the whole document, not just some other element in it.
            foreach (Reference reference in signedXml.SignedInfo.References)
            {
                // In XML signatures an empty URI and #xpointer(/) both mean the whole document.
                if (reference.Uri == "" || reference.Uri == "#xpointer(/)")
                {
                    return true;
                }

                // An #id reference counts only when that id names the root element itself.
                if (reference.Uri != null && reference.Uri.StartsWith("#")
                    && signedXml.GetIdElement(xmlDoc, reference.Uri.Substring(1)) == xmlDoc.DocumentElement)
                {
                    return true;
                }
            }

            // A valid signature over only part of the document is rejected here.
            return false;
        }
    }
}

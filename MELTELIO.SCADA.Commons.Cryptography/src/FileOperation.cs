/*
 * Reads and writes whole text files as single strings; ObjectEncryption uses WriteFile to store
 * encrypted objects.
 */
using System.IO;
using System.Text;

namespace MELTELIO.SCADA.Commons.Cryptography
{
    public class FileOperation
    {
        /// <summary>
        /// Reads a text file into string
        /// </summary>
        public static string ReadFile(string sFilename)
        {
            string sTmp = "";
            if (File.Exists(sFilename))
            {
                // Text is decoded with Encoding.Default, so how it is read depends on the
                // platform's default encoding.
                StreamReader oStreamReader = new(sFilename, System.Text.Encoding.Default);
                sTmp = oStreamReader.ReadToEnd();
                oStreamReader.Close();
            }
            else
            {
                throw new FileNotFoundException("Cant find file: " + sFilename);
            }
            return sTmp;
        }
        /// <summary>
        /// Writes a string into a file
        /// </summary>
        public static void WriteFile(string sFilename, string sLines)
        {
            // Creates the file or overwrites an existing one, and writes the text as UTF-8.
            StreamWriter streamWriter = new(sFilename);
            streamWriter.Write(sLines);
            streamWriter.Close();
        }
    }
}

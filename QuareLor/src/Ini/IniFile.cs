using IniParser;
using IniParser.Model;

namespace Ini
{
    /// <summary>
    /// Reads values from an INI file.
    /// </summary>
    public class IniFile
    {
        private readonly string _path;

        public IniFile(string INIPath)
        {
            _path = INIPath;
        }

        /// <summary>
        /// Value of key in section, or an empty string when the section or key is missing.
        /// </summary>
        public string IniReadValue(string Section, string Key)
        {
            IniData data = new FileIniDataParser().ReadFile(_path);
            return data[Section]?[Key] ?? string.Empty;
        }
    }
}

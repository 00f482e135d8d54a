/*
 * Describes one release: its version, description texts per culture, whether the update is
 * required, and the setup file name. Translation is shaped for XmlSerializer. The constructor sets
 * version 0.0.0, an empty description list, not required and "setup.msi", so a deserialized
 * release that lacks those elements keeps these values.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MELTELIO.SCADA.Model
{
    public class Release
    {
        public Release()
        {
            AppVersion = new AppVersion();
            this.Description = new List<Translation>();
            IsUpdateRequired = false;
            FileNameSetup = "setup.msi";
        }

        public AppVersion AppVersion { get; set; }

        public List<Translation> Description { get; set; }

        public bool IsUpdateRequired { get; set; }

        public string FileNameSetup { get; set; }
    }

    [XmlType("Translation")]
    public class Translation
    {
        private string culture;

        private string val;

        public Translation()
        {
            this.culture = null;
            this.val = null;
        }

        /// <summary>
        /// Culture is written as an XML attribute and Value as the element's text. Each entry
        /// therefore serializes as one Translation element whose attribute names the culture and
        /// whose body holds the text.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Culture
        {
            get
            {
                return this.culture;
            }
            set
            {
                this.culture = value;
            }
        }

        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value
        {
            get
            {
                return this.val;
            }
            set
            {
                this.val = value;
            }
        }
    }
}

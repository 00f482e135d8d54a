namespace MELTELIO.SCADA.ClientEssp.ServiceSiam {
    
    
    /// <summary>
    /// Client side of the service's X509Certificate2 data contract. The service (.NET Framework)
    /// writes a certificate in its serializable form, one "RawData" element (base64, no namespace);
    /// the data-contract serializer of this framework cannot read X509Certificate2 itself.
    /// Load the certificate from <see cref="RawData"/>.
    /// </summary>
    [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypeName")]
    public class X509CertificateData : System.Xml.Serialization.IXmlSerializable {
        
        public byte[] RawData { get; set; }
        
        public static System.Xml.XmlQualifiedName GetTypeName(System.Xml.Schema.XmlSchemaSet schemas) {
            return new System.Xml.XmlQualifiedName("X509Certificate2", "http://schemas.datacontract.org/2004/07/System.Security.Cryptography.X509Certificates");
        }
        
        public System.Xml.Schema.XmlSchema GetSchema() {
            return null;
        }
        
        public void ReadXml(System.Xml.XmlReader reader) {
            reader.ReadStartElement();
            reader.MoveToContent();
            this.RawData = System.Convert.FromBase64String(reader.ReadElementContentAsString());
            reader.ReadEndElement();
        }
        
        public void WriteXml(System.Xml.XmlWriter writer) {
            writer.WriteStartElement("RawData", "");
            writer.WriteBase64(this.RawData, 0, this.RawData.Length);
            writer.WriteEndElement();
        }
    }
}

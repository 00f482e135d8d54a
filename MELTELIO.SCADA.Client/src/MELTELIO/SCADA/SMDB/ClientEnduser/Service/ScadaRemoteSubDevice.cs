namespace MELTELIO.SCADA.SMDB.ClientEnduser.Service
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "ScadaRemoteSubDevice", Namespace = "http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public class ScadaRemoteSubDevice : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerialized]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LastChangeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint LocationNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte PlantNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SubDeviceIpField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint SubDeviceTypeIdentifierField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastChange
        {
            get
            {
                return this.LastChangeField;
            }
            set
            {
                if ((this.LastChangeField.Equals(value) != true))
                {
                    this.LastChangeField = value;
                    this.RaisePropertyChanged("LastChange");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint LocationNumber
        {
            get
            {
                return this.LocationNumberField;
            }
            set
            {
                if ((this.LocationNumberField.Equals(value) != true))
                {
                    this.LocationNumberField = value;
                    this.RaisePropertyChanged("LocationNumber");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte PlantNumber
        {
            get
            {
                return this.PlantNumberField;
            }
            set
            {
                if ((this.PlantNumberField.Equals(value) != true))
                {
                    this.PlantNumberField = value;
                    this.RaisePropertyChanged("PlantNumber");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SubDeviceIp
        {
            get
            {
                return this.SubDeviceIpField;
            }
            set
            {
                if ((object.ReferenceEquals(this.SubDeviceIpField, value) != true))
                {
                    this.SubDeviceIpField = value;
                    this.RaisePropertyChanged("SubDeviceIp");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint SubDeviceTypeIdentifier
        {
            get
            {
                return this.SubDeviceTypeIdentifierField;
            }
            set
            {
                if ((this.SubDeviceTypeIdentifierField.Equals(value) != true))
                {
                    this.SubDeviceTypeIdentifierField = value;
                    this.RaisePropertyChanged("SubDeviceTypeIdentifier");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

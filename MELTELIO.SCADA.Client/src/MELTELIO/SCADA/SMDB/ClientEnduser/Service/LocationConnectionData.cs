namespace MELTELIO.SCADA.SMDB.ClientEnduser.Service
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "LocationConnectionData", Namespace = "http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public class LocationConnectionData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerialized]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Ip1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<ushort> Ip1ScadaPortField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<ushort> Ip1ScadaShPortField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Ip2Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<ushort> Ip2ScadaPortField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<ushort> Ip2ScadaShPortField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint LocationNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TelephoneNumberField;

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
        public string Ip1
        {
            get
            {
                return this.Ip1Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.Ip1Field, value) != true))
                {
                    this.Ip1Field = value;
                    this.RaisePropertyChanged("Ip1");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<ushort> Ip1ScadaPort
        {
            get
            {
                return this.Ip1ScadaPortField;
            }
            set
            {
                if ((this.Ip1ScadaPortField.Equals(value) != true))
                {
                    this.Ip1ScadaPortField = value;
                    this.RaisePropertyChanged("Ip1ScadaPort");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<ushort> Ip1ScadaShPort
        {
            get
            {
                return this.Ip1ScadaShPortField;
            }
            set
            {
                if ((this.Ip1ScadaShPortField.Equals(value) != true))
                {
                    this.Ip1ScadaShPortField = value;
                    this.RaisePropertyChanged("Ip1ScadaShPort");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Ip2
        {
            get
            {
                return this.Ip2Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.Ip2Field, value) != true))
                {
                    this.Ip2Field = value;
                    this.RaisePropertyChanged("Ip2");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<ushort> Ip2ScadaPort
        {
            get
            {
                return this.Ip2ScadaPortField;
            }
            set
            {
                if ((this.Ip2ScadaPortField.Equals(value) != true))
                {
                    this.Ip2ScadaPortField = value;
                    this.RaisePropertyChanged("Ip2ScadaPort");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<ushort> Ip2ScadaShPort
        {
            get
            {
                return this.Ip2ScadaShPortField;
            }
            set
            {
                if ((this.Ip2ScadaShPortField.Equals(value) != true))
                {
                    this.Ip2ScadaShPortField = value;
                    this.RaisePropertyChanged("Ip2ScadaShPort");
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
        public string TelephoneNumber
        {
            get
            {
                return this.TelephoneNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.TelephoneNumberField, value) != true))
                {
                    this.TelephoneNumberField = value;
                    this.RaisePropertyChanged("TelephoneNumber");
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

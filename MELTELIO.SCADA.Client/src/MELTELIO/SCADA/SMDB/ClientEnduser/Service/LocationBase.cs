namespace MELTELIO.SCADA.SMDB.ClientEnduser.Service
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "LocationBase", Namespace = "http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELTELIO.SCADA.SMDB.ClientEnduser.Service.ScadaRemoteLocation))]
    public class LocationBase : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [System.NonSerialized]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CountryField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CountryIsoCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MELTELIO.SCADA.SMDB.ClientEnduser.Service.LocationConnectionData LocationConnectionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint LocationNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ScadaHostKeyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MELTELIO.SCADA.SMDB.ClientEnduser.Service.ScadaServerType ScadaServerTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SiteField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> TimeOffsetField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> TurnOffDateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool VerifyScadaHostKeyField;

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
        public string Country
        {
            get
            {
                return this.CountryField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CountryField, value) != true))
                {
                    this.CountryField = value;
                    this.RaisePropertyChanged("Country");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CountryIsoCode
        {
            get
            {
                return this.CountryIsoCodeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CountryIsoCodeField, value) != true))
                {
                    this.CountryIsoCodeField = value;
                    this.RaisePropertyChanged("CountryIsoCode");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MELTELIO.SCADA.SMDB.ClientEnduser.Service.LocationConnectionData LocationConnectionData
        {
            get
            {
                return this.LocationConnectionDataField;
            }
            set
            {
                if ((object.ReferenceEquals(this.LocationConnectionDataField, value) != true))
                {
                    this.LocationConnectionDataField = value;
                    this.RaisePropertyChanged("LocationConnectionData");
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
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.NameField, value) != true))
                {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ScadaHostKey
        {
            get
            {
                return this.ScadaHostKeyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ScadaHostKeyField, value) != true))
                {
                    this.ScadaHostKeyField = value;
                    this.RaisePropertyChanged("ScadaHostKey");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MELTELIO.SCADA.SMDB.ClientEnduser.Service.ScadaServerType ScadaServerType
        {
            get
            {
                return this.ScadaServerTypeField;
            }
            set
            {
                if ((this.ScadaServerTypeField.Equals(value) != true))
                {
                    this.ScadaServerTypeField = value;
                    this.RaisePropertyChanged("ScadaServerType");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Site
        {
            get
            {
                return this.SiteField;
            }
            set
            {
                if ((object.ReferenceEquals(this.SiteField, value) != true))
                {
                    this.SiteField = value;
                    this.RaisePropertyChanged("Site");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> TimeOffset
        {
            get
            {
                return this.TimeOffsetField;
            }
            set
            {
                if ((this.TimeOffsetField.Equals(value) != true))
                {
                    this.TimeOffsetField = value;
                    this.RaisePropertyChanged("TimeOffset");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> TurnOffDate
        {
            get
            {
                return this.TurnOffDateField;
            }
            set
            {
                if ((this.TurnOffDateField.Equals(value) != true))
                {
                    this.TurnOffDateField = value;
                    this.RaisePropertyChanged("TurnOffDate");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool VerifyScadaHostKey
        {
            get
            {
                return this.VerifyScadaHostKeyField;
            }
            set
            {
                if ((this.VerifyScadaHostKeyField.Equals(value) != true))
                {
                    this.VerifyScadaHostKeyField = value;
                    this.RaisePropertyChanged("VerifyScadaHostKey");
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

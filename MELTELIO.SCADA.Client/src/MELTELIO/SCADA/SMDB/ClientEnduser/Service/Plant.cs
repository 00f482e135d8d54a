namespace MELTELIO.SCADA.SMDB.ClientEnduser.Service
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "Plant", Namespace = "http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELTELIO.SCADA.SMDB.ClientEnduser.Service.ScadaRemotePlant))]
    public class Plant : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [System.NonSerialized]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AliasField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> ComDateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DeviceIpField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<ushort> HubHeightField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsEpkContractAvailableField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsMaintenanceContractAvailableField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsSupportContractAvailableField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> LatitudeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint LocationNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> LongitudeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint NominalPowerField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PlantHwTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint PlantIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte PlantNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MELTELIO.SCADA.SMDB.ClientEnduser.Service.PlantSwType PlantSwTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint SerialNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte SpecialIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> TurnOffDateField;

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
        public string Alias
        {
            get
            {
                return this.AliasField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AliasField, value) != true))
                {
                    this.AliasField = value;
                    this.RaisePropertyChanged("Alias");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ComDate
        {
            get
            {
                return this.ComDateField;
            }
            set
            {
                if ((this.ComDateField.Equals(value) != true))
                {
                    this.ComDateField = value;
                    this.RaisePropertyChanged("ComDate");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeviceIp
        {
            get
            {
                return this.DeviceIpField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DeviceIpField, value) != true))
                {
                    this.DeviceIpField = value;
                    this.RaisePropertyChanged("DeviceIp");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<ushort> HubHeight
        {
            get
            {
                return this.HubHeightField;
            }
            set
            {
                if ((this.HubHeightField.Equals(value) != true))
                {
                    this.HubHeightField = value;
                    this.RaisePropertyChanged("HubHeight");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsEpkContractAvailable
        {
            get
            {
                return this.IsEpkContractAvailableField;
            }
            set
            {
                if ((this.IsEpkContractAvailableField.Equals(value) != true))
                {
                    this.IsEpkContractAvailableField = value;
                    this.RaisePropertyChanged("IsEpkContractAvailable");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsMaintenanceContractAvailable
        {
            get
            {
                return this.IsMaintenanceContractAvailableField;
            }
            set
            {
                if ((this.IsMaintenanceContractAvailableField.Equals(value) != true))
                {
                    this.IsMaintenanceContractAvailableField = value;
                    this.RaisePropertyChanged("IsMaintenanceContractAvailable");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSupportContractAvailable
        {
            get
            {
                return this.IsSupportContractAvailableField;
            }
            set
            {
                if ((this.IsSupportContractAvailableField.Equals(value) != true))
                {
                    this.IsSupportContractAvailableField = value;
                    this.RaisePropertyChanged("IsSupportContractAvailable");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Latitude
        {
            get
            {
                return this.LatitudeField;
            }
            set
            {
                if ((this.LatitudeField.Equals(value) != true))
                {
                    this.LatitudeField = value;
                    this.RaisePropertyChanged("Latitude");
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
        public System.Nullable<decimal> Longitude
        {
            get
            {
                return this.LongitudeField;
            }
            set
            {
                if ((this.LongitudeField.Equals(value) != true))
                {
                    this.LongitudeField = value;
                    this.RaisePropertyChanged("Longitude");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint NominalPower
        {
            get
            {
                return this.NominalPowerField;
            }
            set
            {
                if ((this.NominalPowerField.Equals(value) != true))
                {
                    this.NominalPowerField = value;
                    this.RaisePropertyChanged("NominalPower");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PlantHwType
        {
            get
            {
                return this.PlantHwTypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PlantHwTypeField, value) != true))
                {
                    this.PlantHwTypeField = value;
                    this.RaisePropertyChanged("PlantHwType");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint PlantId
        {
            get
            {
                return this.PlantIdField;
            }
            set
            {
                if ((this.PlantIdField.Equals(value) != true))
                {
                    this.PlantIdField = value;
                    this.RaisePropertyChanged("PlantId");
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
        public MELTELIO.SCADA.SMDB.ClientEnduser.Service.PlantSwType PlantSwType
        {
            get
            {
                return this.PlantSwTypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PlantSwTypeField, value) != true))
                {
                    this.PlantSwTypeField = value;
                    this.RaisePropertyChanged("PlantSwType");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint SerialNumber
        {
            get
            {
                return this.SerialNumberField;
            }
            set
            {
                if ((this.SerialNumberField.Equals(value) != true))
                {
                    this.SerialNumberField = value;
                    this.RaisePropertyChanged("SerialNumber");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte SpecialId
        {
            get
            {
                return this.SpecialIdField;
            }
            set
            {
                if ((this.SpecialIdField.Equals(value) != true))
                {
                    this.SpecialIdField = value;
                    this.RaisePropertyChanged("SpecialId");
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

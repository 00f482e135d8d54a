namespace MELTELIO.SCADA.SMDB.ClientEnduser.Service
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "PlantParameterSubGroup", Namespace = "http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public class PlantParameterSubGroup : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerialized]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameDeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameEnField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint PlantParameterMainGroupIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint PlantParameterSubGroupIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SapFieldGroupIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte? ScadaSubGroupIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint SequenceOrderField;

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
        public string NameDe
        {
            get
            {
                return this.NameDeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.NameDeField, value) != true))
                {
                    this.NameDeField = value;
                    this.RaisePropertyChanged("NameDe");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NameEn
        {
            get
            {
                return this.NameEnField;
            }
            set
            {
                if ((object.ReferenceEquals(this.NameEnField, value) != true))
                {
                    this.NameEnField = value;
                    this.RaisePropertyChanged("NameEn");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint PlantParameterMainGroupId
        {
            get
            {
                return this.PlantParameterMainGroupIdField;
            }
            set
            {
                if ((this.PlantParameterMainGroupIdField.Equals(value) != true))
                {
                    this.PlantParameterMainGroupIdField = value;
                    this.RaisePropertyChanged("PlantParameterMainGroupId");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint PlantParameterSubGroupId
        {
            get
            {
                return this.PlantParameterSubGroupIdField;
            }
            set
            {
                if ((this.PlantParameterSubGroupIdField.Equals(value) != true))
                {
                    this.PlantParameterSubGroupIdField = value;
                    this.RaisePropertyChanged("PlantParameterSubGroupId");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SapFieldGroupId
        {
            get
            {
                return this.SapFieldGroupIdField;
            }
            set
            {
                if ((this.SapFieldGroupIdField.Equals(value) != true))
                {
                    this.SapFieldGroupIdField = value;
                    this.RaisePropertyChanged("SapFieldGroupId");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? ScadaSubGroupId
        {
            get
            {
                return this.ScadaSubGroupIdField;
            }
            set
            {
                if ((this.ScadaSubGroupIdField.Equals(value) != true))
                {
                    this.ScadaSubGroupIdField = value;
                    this.RaisePropertyChanged("ScadaSubGroupId");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint SequenceOrder
        {
            get
            {
                return this.SequenceOrderField;
            }
            set
            {
                if ((this.SequenceOrderField.Equals(value) != true))
                {
                    this.SequenceOrderField = value;
                    this.RaisePropertyChanged("SequenceOrder");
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

namespace MELTELIO.SCADA.SMDB.ClientEnduser.Service
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "ScadaRemoteLocation", Namespace = "http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public class ScadaRemoteLocation : MELTELIO.SCADA.SMDB.ClientEnduser.Service.LocationBase
    {
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsInCurrentListField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LastChangeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ServiceAreaField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ServiceStationField;

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsInCurrentList
        {
            get
            {
                return this.IsInCurrentListField;
            }
            set
            {
                if ((this.IsInCurrentListField.Equals(value) != true))
                {
                    this.IsInCurrentListField = value;
                    this.RaisePropertyChanged("IsInCurrentList");
                }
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
        public string ServiceArea
        {
            get
            {
                return this.ServiceAreaField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ServiceAreaField, value) != true))
                {
                    this.ServiceAreaField = value;
                    this.RaisePropertyChanged("ServiceArea");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServiceStation
        {
            get
            {
                return this.ServiceStationField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ServiceStationField, value) != true))
                {
                    this.ServiceStationField = value;
                    this.RaisePropertyChanged("ServiceStation");
                }
            }
        }
    }
}

namespace MELTELIO.SCADA.SMDB.ClientEnduser.Service
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "ScadaRemotePlant", Namespace = "http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public class ScadaRemotePlant : MELTELIO.SCADA.SMDB.ClientEnduser.Service.Plant
    {
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsInCurrentListField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LastChangeField;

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
    }
}

namespace MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PagedRead", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ChangedPagedRead))]
    public class PagedRead  {
        private uint LimitMaxField;
        
        private uint LimitPosField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint LimitMax {
            get {
                return this.LimitMaxField;
            }
            set {
                this.LimitMaxField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint LimitPos {
            get {
                return this.LimitPosField;
            }
            set {
                this.LimitPosField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ChangedPagedRead", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public class ChangedPagedRead : PagedRead {
        
        private System.Nullable<System.DateTime> LastChangeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LastChange {
            get {
                return this.LastChangeField;
            }
            set {
                this.LastChangeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PlantParameterEnumText", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public class PlantParameterEnumText  {
        
        private uint PlantParameterTextIdField;
        
        private string TextField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint PlantParameterTextId {
            get {
                return this.PlantParameterTextIdField;
            }
            set {
                this.PlantParameterTextIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Text {
            get {
                return this.TextField;
            }
            set {
                this.TextField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PlantParameterText", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public class PlantParameterText  {
        
        private PlantParameterEnumText ParameterEnumTextField;
        
        private uint ParameterIdField;
        
        private byte PlantCodeField;
        
        private uint PlantParameterTextIdField;
        
        private ushort ValueField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PlantParameterEnumText ParameterEnumText {
            get {
                return this.ParameterEnumTextField;
            }
            set {
                this.ParameterEnumTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint ParameterId {
            get {
                return this.ParameterIdField;
            }
            set {
                this.ParameterIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte PlantCode {
            get {
                return this.PlantCodeField;
            }
            set {
                this.PlantCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint PlantParameterTextId {
            get {
                return this.PlantParameterTextIdField;
            }
            set {
                this.PlantParameterTextIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ushort Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }
    }
}

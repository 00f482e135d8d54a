namespace MELTELIO.SCADA.SMDB.ClientEnduser.Service {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PagedRead", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELTELIO.SCADA.SMDB.ClientEnduser.Service.ChangedPagedRead))]
    public partial class PagedRead : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint LimitMaxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint LimitPosField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint LimitMax {
            get {
                return this.LimitMaxField;
            }
            set {
                if ((this.LimitMaxField.Equals(value) != true)) {
                    this.LimitMaxField = value;
                    this.RaisePropertyChanged("LimitMax");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint LimitPos {
            get {
                return this.LimitPosField;
            }
            set {
                if ((this.LimitPosField.Equals(value) != true)) {
                    this.LimitPosField = value;
                    this.RaisePropertyChanged("LimitPos");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ChangedPagedRead", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    [System.SerializableAttribute()]
    public partial class ChangedPagedRead : MELTELIO.SCADA.SMDB.ClientEnduser.Service.PagedRead {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> LastChangeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LastChange {
            get {
                return this.LastChangeField;
            }
            set {
                if ((this.LastChangeField.Equals(value) != true)) {
                    this.LastChangeField = value;
                    this.RaisePropertyChanged("LastChange");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PlantParameterEnumText", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    [System.SerializableAttribute()]
    public partial class PlantParameterEnumText : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint PlantParameterTextIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TextField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint PlantParameterTextId {
            get {
                return this.PlantParameterTextIdField;
            }
            set {
                if ((this.PlantParameterTextIdField.Equals(value) != true)) {
                    this.PlantParameterTextIdField = value;
                    this.RaisePropertyChanged("PlantParameterTextId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Text {
            get {
                return this.TextField;
            }
            set {
                if ((object.ReferenceEquals(this.TextField, value) != true)) {
                    this.TextField = value;
                    this.RaisePropertyChanged("Text");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PlantParameterText", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    [System.SerializableAttribute()]
    public partial class PlantParameterText : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MELTELIO.SCADA.SMDB.ClientEnduser.Service.PlantParameterEnumText ParameterEnumTextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint ParameterIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte PlantCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint PlantParameterTextIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ushort ValueField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MELTELIO.SCADA.SMDB.ClientEnduser.Service.PlantParameterEnumText ParameterEnumText {
            get {
                return this.ParameterEnumTextField;
            }
            set {
                if ((object.ReferenceEquals(this.ParameterEnumTextField, value) != true)) {
                    this.ParameterEnumTextField = value;
                    this.RaisePropertyChanged("ParameterEnumText");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint ParameterId {
            get {
                return this.ParameterIdField;
            }
            set {
                if ((this.ParameterIdField.Equals(value) != true)) {
                    this.ParameterIdField = value;
                    this.RaisePropertyChanged("ParameterId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte PlantCode {
            get {
                return this.PlantCodeField;
            }
            set {
                if ((this.PlantCodeField.Equals(value) != true)) {
                    this.PlantCodeField = value;
                    this.RaisePropertyChanged("PlantCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint PlantParameterTextId {
            get {
                return this.PlantParameterTextIdField;
            }
            set {
                if ((this.PlantParameterTextIdField.Equals(value) != true)) {
                    this.PlantParameterTextIdField = value;
                    this.RaisePropertyChanged("PlantParameterTextId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ushort Value {
            get {
                return this.ValueField;
            }
            set {
                if ((this.ValueField.Equals(value) != true)) {
                    this.ValueField = value;
                    this.RaisePropertyChanged("Value");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PlantParameterMainGroup", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    [System.SerializableAttribute()]
    public partial class PlantParameterMainGroup : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameDeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameEnField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte PlantCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint PlantParameterMainGroupIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.Dictionary<byte, MELTELIO.SCADA.SMDB.ClientEnduser.Service.PlantParameterSubGroup> PlantParameterSubGroupsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SapAreaIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<byte> ScadaMainGroupIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint SequenceOrderField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NameDe {
            get {
                return this.NameDeField;
            }
            set {
                if ((object.ReferenceEquals(this.NameDeField, value) != true)) {
                    this.NameDeField = value;
                    this.RaisePropertyChanged("NameDe");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NameEn {
            get {
                return this.NameEnField;
            }
            set {
                if ((object.ReferenceEquals(this.NameEnField, value) != true)) {
                    this.NameEnField = value;
                    this.RaisePropertyChanged("NameEn");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte PlantCode {
            get {
                return this.PlantCodeField;
            }
            set {
                if ((this.PlantCodeField.Equals(value) != true)) {
                    this.PlantCodeField = value;
                    this.RaisePropertyChanged("PlantCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint PlantParameterMainGroupId {
            get {
                return this.PlantParameterMainGroupIdField;
            }
            set {
                if ((this.PlantParameterMainGroupIdField.Equals(value) != true)) {
                    this.PlantParameterMainGroupIdField = value;
                    this.RaisePropertyChanged("PlantParameterMainGroupId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<byte, MELTELIO.SCADA.SMDB.ClientEnduser.Service.PlantParameterSubGroup> PlantParameterSubGroups {
            get {
                return this.PlantParameterSubGroupsField;
            }
            set {
                if ((object.ReferenceEquals(this.PlantParameterSubGroupsField, value) != true)) {
                    this.PlantParameterSubGroupsField = value;
                    this.RaisePropertyChanged("PlantParameterSubGroups");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SapAreaId {
            get {
                return this.SapAreaIdField;
            }
            set {
                if ((object.ReferenceEquals(this.SapAreaIdField, value) != true)) {
                    this.SapAreaIdField = value;
                    this.RaisePropertyChanged("SapAreaId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<byte> ScadaMainGroupId {
            get {
                return this.ScadaMainGroupIdField;
            }
            set {
                if ((this.ScadaMainGroupIdField.Equals(value) != true)) {
                    this.ScadaMainGroupIdField = value;
                    this.RaisePropertyChanged("ScadaMainGroupId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint SequenceOrder {
            get {
                return this.SequenceOrderField;
            }
            set {
                if ((this.SequenceOrderField.Equals(value) != true)) {
                    this.SequenceOrderField = value;
                    this.RaisePropertyChanged("SequenceOrder");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

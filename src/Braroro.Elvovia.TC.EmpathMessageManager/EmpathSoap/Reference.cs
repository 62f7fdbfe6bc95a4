namespace EmpathSoap {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="vms", Namespace="http://schemas.datacontract.org/2004/07/Elvovia.Empath.BLL.VMSDataVS")]
    public partial class vms {
        
        private string anvCodeFieldField;
        
        private int arcIdFieldField;
        
        private EmpathSoap.authority[] authoritiesFieldField;
        
        private int compassIdFieldField;
        
        private string descriptionFieldField;
        
        private string diagnosticInfoFieldField;
        
        private EmpathSoap.DiagnosticStatus diagnosticStatusFieldField;
        
        private short diversionMessageFieldField;
        
        private short emulationModeFieldField;
        
        private int idFieldField;
        
        private string ipFieldField;
        
        private bool isVirtualFieldField;
        
        private double latitudeFieldField;
        
        private double longitudeFieldField;
        
        private short maintenanceModeFieldField;
        
        private short manualModeFieldField;
        
        private EmpathSoap.Vms_Module[] modFieldField;
        
        private string nameFieldField;
        
        private short orientationFieldField;
        
        private string ownerAuthorityFieldField;
        
        private int portFieldField;
        
        private string protocolNameFieldField;
        
        private int protocolTypeFieldField;
        
        private EmpathSoap.Vms_Status statusFieldField;
        
        private EmpathSoap.Vms_Style styleFieldField;
        
        private EmpathSoap.Vms_MessageQueue[] vms_msg_queueFieldField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string anvCodeField {
            get {
                return this.anvCodeFieldField;
            }
            set {
                this.anvCodeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int arcIdField {
            get {
                return this.arcIdFieldField;
            }
            set {
                this.arcIdFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public EmpathSoap.authority[] authoritiesField {
            get {
                return this.authoritiesFieldField;
            }
            set {
                this.authoritiesFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int compassIdField {
            get {
                return this.compassIdFieldField;
            }
            set {
                this.compassIdFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string descriptionField {
            get {
                return this.descriptionFieldField;
            }
            set {
                this.descriptionFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string diagnosticInfoField {
            get {
                return this.diagnosticInfoFieldField;
            }
            set {
                this.diagnosticInfoFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public EmpathSoap.DiagnosticStatus diagnosticStatusField {
            get {
                return this.diagnosticStatusFieldField;
            }
            set {
                this.diagnosticStatusFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public short diversionMessageField {
            get {
                return this.diversionMessageFieldField;
            }
            set {
                this.diversionMessageFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public short emulationModeField {
            get {
                return this.emulationModeFieldField;
            }
            set {
                this.emulationModeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int idField {
            get {
                return this.idFieldField;
            }
            set {
                this.idFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ipField {
            get {
                return this.ipFieldField;
            }
            set {
                this.ipFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool isVirtualField {
            get {
                return this.isVirtualFieldField;
            }
            set {
                this.isVirtualFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public double latitudeField {
            get {
                return this.latitudeFieldField;
            }
            set {
                this.latitudeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public double longitudeField {
            get {
                return this.longitudeFieldField;
            }
            set {
                this.longitudeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public short maintenanceModeField {
            get {
                return this.maintenanceModeFieldField;
            }
            set {
                this.maintenanceModeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public short manualModeField {
            get {
                return this.manualModeFieldField;
            }
            set {
                this.manualModeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public EmpathSoap.Vms_Module[] modField {
            get {
                return this.modFieldField;
            }
            set {
                this.modFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string nameField {
            get {
                return this.nameFieldField;
            }
            set {
                this.nameFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public short orientationField {
            get {
                return this.orientationFieldField;
            }
            set {
                this.orientationFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ownerAuthorityField {
            get {
                return this.ownerAuthorityFieldField;
            }
            set {
                this.ownerAuthorityFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int portField {
            get {
                return this.portFieldField;
            }
            set {
                this.portFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string protocolNameField {
            get {
                return this.protocolNameFieldField;
            }
            set {
                this.protocolNameFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int protocolTypeField {
            get {
                return this.protocolTypeFieldField;
            }
            set {
                this.protocolTypeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public EmpathSoap.Vms_Status statusField {
            get {
                return this.statusFieldField;
            }
            set {
                this.statusFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public EmpathSoap.Vms_Style styleField {
            get {
                return this.styleFieldField;
            }
            set {
                this.styleFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public EmpathSoap.Vms_MessageQueue[] vms_msg_queueField {
            get {
                return this.vms_msg_queueFieldField;
            }
            set {
                this.vms_msg_queueFieldField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Vms_Status", Namespace="http://schemas.datacontract.org/2004/07/Elvovia.Empath.BLL.VMSDataVS")]
    public partial class Vms_Status {
        
        private int idFieldField;
        
        private System.DateTime lastUpdateFieldField;
        
        private int panelIdFieldField;
        
        private EmpathSoap.Vms_StatusDetail[] statusDetailsFieldField;
        
        private EmpathSoap.StatusType statusTypeFieldField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int idField {
            get {
                return this.idFieldField;
            }
            set {
                this.idFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime lastUpdateField {
            get {
                return this.lastUpdateFieldField;
            }
            set {
                this.lastUpdateFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int panelIdField {
            get {
                return this.panelIdFieldField;
            }
            set {
                this.panelIdFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public EmpathSoap.Vms_StatusDetail[] statusDetailsField {
            get {
                return this.statusDetailsFieldField;
            }
            set {
                this.statusDetailsFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public EmpathSoap.StatusType statusTypeField {
            get {
                return this.statusTypeFieldField;
            }
            set {
                this.statusTypeFieldField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Vms_Style", Namespace="http://schemas.datacontract.org/2004/07/Elvovia.Empath.BLL.VMSDataVS")]
    public partial class Vms_Style {
        
        private int compassIdFieldField;
        
        private string descriptionFieldField;
        
        private int idFieldField;
        
        private EmpathSoap.StylesVMS styleTypeFieldField;
        
        private EmpathSoap.TimeRapresentation timeRappresentationTypeFieldField;
        
        private int webWindowCmdDimXFieldField;
        
        private int webWindowCmdDimYFieldField;
        
        private int webWindowDiagnoDimXFieldField;
        
        private int webWindowDiagnoDimYFieldField;
        
        private int webWindowDimXFieldField;
        
        private int webWindowDimYFieldField;
        
        private int webWindowProposalDimXFieldField;
        
        private int webWindowProposalDimYFieldField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int compassIdField {
            get {
                return this.compassIdFieldField;
            }
            set {
                this.compassIdFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string descriptionField {
            get {
                return this.descriptionFieldField;
            }
            set {
                this.descriptionFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int idField {
            get {
                return this.idFieldField;
            }
            set {
                this.idFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public EmpathSoap.StylesVMS styleTypeField {
            get {
                return this.styleTypeFieldField;
            }
            set {
                this.styleTypeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public EmpathSoap.TimeRapresentation timeRappresentationTypeField {
            get {
                return this.timeRappresentationTypeFieldField;
            }
            set {
                this.timeRappresentationTypeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int webWindowCmdDimXField {
            get {
                return this.webWindowCmdDimXFieldField;
            }
            set {
                this.webWindowCmdDimXFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int webWindowCmdDimYField {
            get {
                return this.webWindowCmdDimYFieldField;
            }
            set {
                this.webWindowCmdDimYFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int webWindowDiagnoDimXField {
            get {
                return this.webWindowDiagnoDimXFieldField;
            }
            set {
                this.webWindowDiagnoDimXFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int webWindowDiagnoDimYField {
            get {
                return this.webWindowDiagnoDimYFieldField;
            }
            set {
                this.webWindowDiagnoDimYFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int webWindowDimXField {
            get {
                return this.webWindowDimXFieldField;
            }
            set {
                this.webWindowDimXFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int webWindowDimYField {
            get {
                return this.webWindowDimYFieldField;
            }
            set {
                this.webWindowDimYFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int webWindowProposalDimXField {
            get {
                return this.webWindowProposalDimXFieldField;
            }
            set {
                this.webWindowProposalDimXFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int webWindowProposalDimYField {
            get {
                return this.webWindowProposalDimYFieldField;
            }
            set {
                this.webWindowProposalDimYFieldField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="authority", Namespace="http://schemas.datacontract.org/2004/07/Elvovia.Empath.BLL.VMSDataVS")]
    public partial class authority {
        
        private bool canWriteFieldField;
        
        private string descriptionFieldField;
        
        private int idFieldField;
        
        private int idPanelFieldField;
        
        private string ruleKeyFieldField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool canWriteField {
            get {
                return this.canWriteFieldField;
            }
            set {
                this.canWriteFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string descriptionField {
            get {
                return this.descriptionFieldField;
            }
            set {
                this.descriptionFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int idField {
            get {
                return this.idFieldField;
            }
            set {
                this.idFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int idPanelField {
            get {
                return this.idPanelFieldField;
            }
            set {
                this.idPanelFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ruleKeyField {
            get {
                return this.ruleKeyFieldField;
            }
            set {
                this.ruleKeyFieldField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Vms_Module", Namespace="http://schemas.datacontract.org/2004/07/Elvovia.Empath.BLL.VMSDataVS")]
    public partial class Vms_Module {
        
        private string anvCodeFieldField;
        
        private string backgroundFieldField;
        
        private int compassidFieldField;
        
        private bool forceBlankFieldField;
        
        private EmpathSoap.Vms_Format formatFieldField;
        
        private int formatIdFieldField;
        
        private int idFieldField;
        
        private double interlnxFieldField;
        
        private double interlnyFieldField;
        
        private EmpathSoap.Vms_ModuleDataEx moduleDataExFieldField;
        
        private string nameFieldField;
        
        private int orderNumFieldField;
        
        private int styleModuleIdFieldField;
        
        private int timeoutFieldField;
        
        private EmpathSoap.ModuloType typeFieldField;
        
        private int typeIdFieldField;
        
        private double xFieldField;
        
        private double yFieldField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string anvCodeField {
            get {
                return this.anvCodeFieldField;
            }
            set {
                this.anvCodeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string backgroundField {
            get {
                return this.backgroundFieldField;
            }
            set {
                this.backgroundFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int compassidField {
            get {
                return this.compassidFieldField;
            }
            set {
                this.compassidFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool forceBlankField {
            get {
                return this.forceBlankFieldField;
            }
            set {
                this.forceBlankFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public EmpathSoap.Vms_Format formatField {
            get {
                return this.formatFieldField;
            }
            set {
                this.formatFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int formatIdField {
            get {
                return this.formatIdFieldField;
            }
            set {
                this.formatIdFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int idField {
            get {
                return this.idFieldField;
            }
            set {
                this.idFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public double interlnxField {
            get {
                return this.interlnxFieldField;
            }
            set {
                this.interlnxFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public double interlnyField {
            get {
                return this.interlnyFieldField;
            }
            set {
                this.interlnyFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public EmpathSoap.Vms_ModuleDataEx moduleDataExField {
            get {
                return this.moduleDataExFieldField;
            }
            set {
                this.moduleDataExFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string nameField {
            get {
                return this.nameFieldField;
            }
            set {
                this.nameFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int orderNumField {
            get {
                return this.orderNumFieldField;
            }
            set {
                this.orderNumFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int styleModuleIdField {
            get {
                return this.styleModuleIdFieldField;
            }
            set {
                this.styleModuleIdFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int timeoutField {
            get {
                return this.timeoutFieldField;
            }
            set {
                this.timeoutFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public EmpathSoap.ModuloType typeField {
            get {
                return this.typeFieldField;
            }
            set {
                this.typeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int typeIdField {
            get {
                return this.typeIdFieldField;
            }
            set {
                this.typeIdFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public double xField {
            get {
                return this.xFieldField;
            }
            set {
                this.xFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public double yField {
            get {
                return this.yFieldField;
            }
            set {
                this.yFieldField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Vms_MessageQueue", Namespace="http://schemas.datacontract.org/2004/07/Elvovia.Empath.BLL.VMSDataVS")]
    public partial class Vms_MessageQueue {
        
        private short authStatusFieldField;
        
        private long idFieldField;
        
        private long insertByFieldField;
        
        private System.DateTime insertDateFieldField;
        
        private EmpathSoap.InsertType insertTypeFieldField;
        
        private EmpathSoap.Vms_MessageQueueDetail[] messageQueueFieldField;
        
        private int panelIdFieldField;
        
        private double priorityFieldField;
        
        private EmpathSoap.StatusType statusTypeFieldField;
        
        private System.DateTime validFromFieldField;
        
        private System.DateTime validToFieldField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public short authStatusField {
            get {
                return this.authStatusFieldField;
            }
            set {
                this.authStatusFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long idField {
            get {
                return this.idFieldField;
            }
            set {
                this.idFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long insertByField {
            get {
                return this.insertByFieldField;
            }
            set {
                this.insertByFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime insertDateField {
            get {
                return this.insertDateFieldField;
            }
            set {
                this.insertDateFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public EmpathSoap.InsertType insertTypeField {
            get {
                return this.insertTypeFieldField;
            }
            set {
                this.insertTypeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public EmpathSoap.Vms_MessageQueueDetail[] messageQueueField {
            get {
                return this.messageQueueFieldField;
            }
            set {
                this.messageQueueFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int panelIdField {
            get {
                return this.panelIdFieldField;
            }
            set {
                this.panelIdFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public double priorityField {
            get {
                return this.priorityFieldField;
            }
            set {
                this.priorityFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public EmpathSoap.StatusType statusTypeField {
            get {
                return this.statusTypeFieldField;
            }
            set {
                this.statusTypeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime validFromField {
            get {
                return this.validFromFieldField;
            }
            set {
                this.validFromFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime validToField {
            get {
                return this.validToFieldField;
            }
            set {
                this.validToFieldField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Vms_Format", Namespace="http://schemas.datacontract.org/2004/07/Elvovia.Empath.BLL.VMSDataVS")]
    public partial class Vms_Format {
        
        private int charsFieldField;
        
        private int heightFieldField;
        
        private int idFieldField;
        
        private EmpathSoap.Vms_Phrase[] phrasesFieldField;
        
        private int rowsFieldField;
        
        private int typeIdFieldField;
        
        private int widthFieldField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int charsField {
            get {
                return this.charsFieldField;
            }
            set {
                this.charsFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int heightField {
            get {
                return this.heightFieldField;
            }
            set {
                this.heightFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int idField {
            get {
                return this.idFieldField;
            }
            set {
                this.idFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public EmpathSoap.Vms_Phrase[] phrasesField {
            get {
                return this.phrasesFieldField;
            }
            set {
                this.phrasesFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int rowsField {
            get {
                return this.rowsFieldField;
            }
            set {
                this.rowsFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int typeIdField {
            get {
                return this.typeIdFieldField;
            }
            set {
                this.typeIdFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int widthField {
            get {
                return this.widthFieldField;
            }
            set {
                this.widthFieldField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Vms_ModuleDataEx", Namespace="http://schemas.datacontract.org/2004/07/Elvovia.Empath.BLL.VMSDataVS")]
    public partial class Vms_ModuleDataEx {
        
        private int fontAlignFieldField;
        
        private int fontColorFieldField;
        
        private int fontKerningFieldField;
        
        private string fontNameFieldField;
        
        private int fontSizeFieldField;
        
        private int fontStyleFieldField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int fontAlignField {
            get {
                return this.fontAlignFieldField;
            }
            set {
                this.fontAlignFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int fontColorField {
            get {
                return this.fontColorFieldField;
            }
            set {
                this.fontColorFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int fontKerningField {
            get {
                return this.fontKerningFieldField;
            }
            set {
                this.fontKerningFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string fontNameField {
            get {
                return this.fontNameFieldField;
            }
            set {
                this.fontNameFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int fontSizeField {
            get {
                return this.fontSizeFieldField;
            }
            set {
                this.fontSizeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int fontStyleField {
            get {
                return this.fontStyleFieldField;
            }
            set {
                this.fontStyleFieldField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Vms_Phrase", Namespace="http://schemas.datacontract.org/2004/07/Elvovia.Empath.BLL.VMSDataVS")]
    public partial class Vms_Phrase {
        
        private string descriptionFieldField;
        
        private int formatIdFieldField;
        
        private string guiResourceFieldField;
        
        private int idFieldField;
        
        private string phraseFieldField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string descriptionField {
            get {
                return this.descriptionFieldField;
            }
            set {
                this.descriptionFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int formatIdField {
            get {
                return this.formatIdFieldField;
            }
            set {
                this.formatIdFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string guiResourceField {
            get {
                return this.guiResourceFieldField;
            }
            set {
                this.guiResourceFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int idField {
            get {
                return this.idFieldField;
            }
            set {
                this.idFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string phraseField {
            get {
                return this.phraseFieldField;
            }
            set {
                this.phraseFieldField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Vms_StatusDetail", Namespace="http://schemas.datacontract.org/2004/07/Elvovia.Empath.BLL.VMSDataVS")]
    public partial class Vms_StatusDetail {
        
        private EmpathSoap.EffectType effectTypeFieldField;
        
        private short fontDimFieldField;
        
        private string fontdimRowsFieldField;
        
        private string iconRowsFieldField;
        
        private int idFieldField;
        
        private string layoutRowsFieldField;
        
        private int moduleIdFieldField;
        
        private int orderNumberFieldField;
        
        private int pageIndexFieldField;
        
        private int pageNumberFieldField;
        
        private string phraseFieldField;
        
        private string phraseNoMacroFieldField;
        
        private string symbolRowsFieldField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public EmpathSoap.EffectType effectTypeField {
            get {
                return this.effectTypeFieldField;
            }
            set {
                this.effectTypeFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public short fontDimField {
            get {
                return this.fontDimFieldField;
            }
            set {
                this.fontDimFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string fontdimRowsField {
            get {
                return this.fontdimRowsFieldField;
            }
            set {
                this.fontdimRowsFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string iconRowsField {
            get {
                return this.iconRowsFieldField;
            }
            set {
                this.iconRowsFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int idField {
            get {
                return this.idFieldField;
            }
            set {
                this.idFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string layoutRowsField {
            get {
                return this.layoutRowsFieldField;
            }
            set {
                this.layoutRowsFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int moduleIdField {
            get {
                return this.moduleIdFieldField;
            }
            set {
                this.moduleIdFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int orderNumberField {
            get {
                return this.orderNumberFieldField;
            }
            set {
                this.orderNumberFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int pageIndexField {
            get {
                return this.pageIndexFieldField;
            }
            set {
                this.pageIndexFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int pageNumberField {
            get {
                return this.pageNumberFieldField;
            }
            set {
                this.pageNumberFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string phraseField {
            get {
                return this.phraseFieldField;
            }
            set {
                this.phraseFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string phraseNoMacroField {
            get {
                return this.phraseNoMacroFieldField;
            }
            set {
                this.phraseNoMacroFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string symbolRowsField {
            get {
                return this.symbolRowsFieldField;
            }
            set {
                this.symbolRowsFieldField = value;
            }
        }
    }
}

namespace EmpathSoap {
    
    /// <summary>
    /// Stato Diagnostico. Indica se il pannello è guasto o meno.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DiagnosticStatus", Namespace="http://schemas.datacontract.org/2004/07/Elvovia.Empath.BLL.VMSDataVS")]
    public enum DiagnosticStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ok = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VmsUpNoOk = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VmsUpNoOkInv = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LineDown = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoData = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConnectedBudNotUsed = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpAndRunning = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LowPriorityFault = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MediumPriorityFault = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HightPriorityFault = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotConnected = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CommunicationBroken = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LocalControl = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ManualMode = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmulationMode = 15,
    }
    
    /// <summary>
    /// Tipologia di effetto di un frame: Fisso, Lampeggio o Alternato.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EffectType", Namespace="http://schemas.datacontract.org/2004/07/Elvovia.Empath.BLL.VMSDataVS")]
    public enum EffectType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Fisso = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Lampeggio = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Alternato = 2,
    }
    
    /// <summary>
    /// Tipologia di inserimento di un messaggio.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InsertType", Namespace="http://schemas.datacontract.org/2004/07/Elvovia.Empath.BLL.VMSDataVS")]
    public enum InsertType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ScenarioEngine = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Web = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventEngine = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WebIndicator = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CompassSuper = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Belvilia = 6,
    }
    
    /// <summary>
    /// Tipologia di modulo: Testo, Immagine o Indicatore.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ModuloType", Namespace="http://schemas.datacontract.org/2004/07/Elvovia.Empath.BLL.VMSDataVS")]
    public enum ModuloType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Testo = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Immagine = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Indicatore = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TestoTA = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cartello = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 5,
    }
    
    /// <summary>
    /// Interfaccia del servizio Empath
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:Elvovia/Empath", ConfigurationName="EmpathSoap.IEmpathSoap")]
    public interface IEmpathSoap {
        
        /// <summary>
        /// Esegue l'operazione di aggiornamento di tutti i pannelli configurati su Empath.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:Elvovia/Empath/IEmpathSoap/UpdatePanels", ReplyAction="urn:Elvovia/Empath/IEmpathSoap/UpdatePanelsResponse")]
        void UpdatePanels();
        
        /// <summary>
        /// Esegue l'operazione di aggiornamento di tutti i pannelli configurati su Empath.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:Elvovia/Empath/IEmpathSoap/UpdatePanels", ReplyAction="urn:Elvovia/Empath/IEmpathSoap/UpdatePanelsResponse")]
        System.Threading.Tasks.Task UpdatePanelsAsync();
        
        /// <summary>
        /// Esegue l'operazione di aggiornamento del pannello con id passato per parametro.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:Elvovia/Empath/IEmpathSoap/UpdatePanel", ReplyAction="urn:Elvovia/Empath/IEmpathSoap/UpdatePanelResponse")]
        void UpdatePanel(int panelId);
        
        /// <summary>
        /// Esegue l'operazione di aggiornamento del pannello con id passato per parametro.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:Elvovia/Empath/IEmpathSoap/UpdatePanel", ReplyAction="urn:Elvovia/Empath/IEmpathSoap/UpdatePanelResponse")]
        System.Threading.Tasks.Task UpdatePanelAsync(int panelId);
        
        /// <summary>
        /// Esegue l'operazione di aggiornamento dei pannelli il cui id è passato per parametro, nella lista panelIdList.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:Elvovia/Empath/IEmpathSoap/UpdatePanelList", ReplyAction="urn:Elvovia/Empath/IEmpathSoap/UpdatePanelListResponse")]
        void UpdatePanelList(int[] panelIdList);
        
        /// <summary>
        /// Esegue l'operazione di aggiornamento dei pannelli il cui id è passato per parametro, nella lista panelIdList.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:Elvovia/Empath/IEmpathSoap/UpdatePanelList", ReplyAction="urn:Elvovia/Empath/IEmpathSoap/UpdatePanelListResponse")]
        System.Threading.Tasks.Task UpdatePanelListAsync(int[] panelIdList);
        
        /// <summary>
        /// Esegue l'operazione di aggiornamento di tutti gli scenari.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:Elvovia/Empath/IEmpathSoap/UpdateScenarios", ReplyAction="urn:Elvovia/Empath/IEmpathSoap/UpdateScenariosResponse")]
        void UpdateScenarios();
        
        /// <summary>
        /// Esegue l'operazione di aggiornamento di tutti gli scenari.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:Elvovia/Empath/IEmpathSoap/UpdateScenarios", ReplyAction="urn:Elvovia/Empath/IEmpathSoap/UpdateScenariosResponse")]
        System.Threading.Tasks.Task UpdateScenariosAsync();
        
        /// <summary>
        /// Esegue l'operazione di aggiornamento dello scenario il cui id è passato per parametro.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:Elvovia/Empath/IEmpathSoap/UpdateScenario", ReplyAction="urn:Elvovia/Empath/IEmpathSoap/UpdateScenarioResponse")]
        void UpdateScenario(int scenarioId);
        
        /// <summary>
        /// Esegue l'operazione di aggiornamento dello scenario il cui id è passato per parametro.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:Elvovia/Empath/IEmpathSoap/UpdateScenario", ReplyAction="urn:Elvovia/Empath/IEmpathSoap/UpdateScenarioResponse")]
        System.Threading.Tasks.Task UpdateScenarioAsync(int scenarioId);
        
        /// <summary>
        /// Esegue un comando iCmd sul pannello il cui id è passato per parametro.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:Elvovia/Empath/IEmpathSoap/SendCmd", ReplyAction="urn:Elvovia/Empath/IEmpathSoap/SendCmdResponse")]
        void SendCmd(int panelId, int iCmd);
        
        /// <summary>
        /// Esegue un comando iCmd sul pannello il cui id è passato per parametro.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:Elvovia/Empath/IEmpathSoap/SendCmd", ReplyAction="urn:Elvovia/Empath/IEmpathSoap/SendCmdResponse")]
        System.Threading.Tasks.Task SendCmdAsync(int panelId, int iCmd);
        
        /// <summary>
        /// Esegue un comando iCmd, con parametro iParamValue, sul pannello il cui id è passato per parametro.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:Elvovia/Empath/IEmpathSoap/SendCmdSingleParam", ReplyAction="urn:Elvovia/Empath/IEmpathSoap/SendCmdSingleParamResponse")]
        void SendCmdSingleParam(int panelId, int iCmd, int iParamValue);
        
        /// <summary>
        /// Esegue un comando iCmd, con parametro iParamValue, sul pannello il cui id è passato per parametro.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:Elvovia/Empath/IEmpathSoap/SendCmdSingleParam", ReplyAction="urn:Elvovia/Empath/IEmpathSoap/SendCmdSingleParamResponse")]
        System.Threading.Tasks.Task SendCmdSingleParamAsync(int panelId, int iCmd, int iParamValue);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:Elvovia/Empath/IEmpathSoap/GetStaticVms", ReplyAction="urn:Elvovia/Empath/IEmpathSoap/GetStaticVmsResponse")]
        vms[] GetStaticVms();
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:Elvovia/Empath/IEmpathSoap/GetStaticVms", ReplyAction="urn:Elvovia/Empath/IEmpathSoap/GetStaticVmsResponse")]
        System.Threading.Tasks.Task<vms[]> GetStaticVmsAsync();
        
        /// <summary>
        /// Esegue l'operazione di aggiornamento di tutti i moduli nella cache statica.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:Elvovia/Empath/IEmpathSoap/GetStaticVmsModules", ReplyAction="urn:Elvovia/Empath/IEmpathSoap/GetStaticVmsModulesResponse")]
        Vms_Module[] GetStaticVmsModules();
        
        /// <summary>
        /// Esegue l'operazione di aggiornamento di tutti i moduli nella cache statica.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:Elvovia/Empath/IEmpathSoap/GetStaticVmsModules", ReplyAction="urn:Elvovia/Empath/IEmpathSoap/GetStaticVmsModulesResponse")]
        System.Threading.Tasks.Task<Vms_Module[]> GetStaticVmsModulesAsync();
        
        /// <summary>
        /// restituisce il testo dell'immadine del messaggio direttamente
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:Elvovia/Empath/IEmpathSoap/GetVmsMessagePreview", ReplyAction="urn:Elvovia/Empath/IEmpathSoap/GetVmsMessagePreviewResponse")]
        string GetVmsMessagePreview(int panelId, int layoutId, int moduleId, string message);
        
        /// <summary>
        /// restituisce il testo dell'immadine del messaggio direttamente
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:Elvovia/Empath/IEmpathSoap/GetVmsMessagePreview", ReplyAction="urn:Elvovia/Empath/IEmpathSoap/GetVmsMessagePreviewResponse")]
        System.Threading.Tasks.Task<string> GetVmsMessagePreviewAsync(int panelId, int layoutId, int moduleId, string message);
    }
}

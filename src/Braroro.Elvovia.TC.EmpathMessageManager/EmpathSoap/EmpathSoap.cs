namespace EmpathSoap {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StatusType", Namespace="http://schemas.datacontract.org/2004/07/Elvovia.Empath.BLL.VMSDataVS")]
    public enum StatusType {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Desired = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Visualized = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Simulated = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StylesVMS", Namespace="http://schemas.datacontract.org/2004/07/Elvovia.Empath.BLL.VMSDataVS")]
    public enum StylesVMS {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VMS_3L15_P = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VMS_3L15 = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VMS_3L10 = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VMS_6P = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VMS_4L15 = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VMS_3L_P_6P = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VMS_4L15_P = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VMS_3L20 = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VMS_3L15_2P = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VMS_LAVAGNA_6L_P = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VMS_ORTANA_2L9 = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VMS_FUT_TWIGGY = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VMS_FUT_SVC3 = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VMS_AESYS_PARK_5T = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VMS_P = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VMS_3L20_P = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VMS_FUT_INFOPANEL = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VMS_FUT_VSLS_LCS_3LANES = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VMS_FUT_VSLS_LCS_4LANES = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VMS_ME_3L20_P48 = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VMS_FUT_VSLS_LCS_5LANES = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VMS_7L_MATRICE = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VMS_3L6 = 22,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TimeRapresentation", Namespace="http://schemas.datacontract.org/2004/07/Elvovia.Empath.BLL.VMSDataVS")]
    public enum TimeRapresentation {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TIME_NONE = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TIME_3L15_MESE_ABBREVIATO = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TIME_3L15_DATA_ESTESA = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TIME_4L16_MESE_ABBREVIATO = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TIME_4L16_DATA_ESTESA = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TIME_3L16_DATA_ESTESA = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TIME_3L18_DATA_ESTESA = 6,
    }
}

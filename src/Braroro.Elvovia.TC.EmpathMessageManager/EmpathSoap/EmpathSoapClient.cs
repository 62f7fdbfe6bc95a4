namespace EmpathSoap {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Vms_MessageQueueDetail", Namespace="http://schemas.datacontract.org/2004/07/Elvovia.Empath.BLL.VMSDataVS")]
    public partial class Vms_MessageQueueDetail {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    public partial class EmpathSoapClient : System.ServiceModel.ClientBase<EmpathSoap.IEmpathSoap> {
        
        /// <summary>
        /// The address is set by the caller before the first call.
        /// </summary>
        public EmpathSoapClient() : 
                base(EmpathSoapClient.GetDefaultBinding(), EmpathSoapClient.GetDefaultEndpointAddress()) {
        }
        
        public void UpdatePanelList(int[] panelIdList) {
            base.Channel.UpdatePanelList(panelIdList);
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
            result.MaxBufferSize = int.MaxValue;
            result.MaxReceivedMessageSize = int.MaxValue;
            return result;
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return new System.ServiceModel.EndpointAddress("http://localhost/EmpathSoap.svc");
        }
    }
}

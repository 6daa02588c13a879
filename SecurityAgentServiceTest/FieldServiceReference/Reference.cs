namespace SecurityAgentServiceTest.FieldServiceReference {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class FieldSecurityServiceClient : System.ServiceModel.ClientBase<IFieldSecurityService>, IFieldSecurityService {
        
        public FieldSecurityServiceClient() {
        }
        
        public FieldSecurityServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public FieldSecurityServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FieldSecurityServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FieldSecurityServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public int GetFieldAuthorization(string applicationKey, string userToken, string objectName, string fieldName) {
            return base.Channel.GetFieldAuthorization(applicationKey, userToken, objectName, fieldName);
        }
        
        public FieldClaim GetFieldClaim(string applicationKey, string userToken, string objectName, string fieldName) {
            return base.Channel.GetFieldClaim(applicationKey, userToken, objectName, fieldName);
        }
        
        public bool IsFieldAuthorized(string applicationKey, string userToken, string objectName, string fieldName, int operation) {
            return base.Channel.IsFieldAuthorized(applicationKey, userToken, objectName, fieldName, operation);
        }
    }
}

namespace SecurityAgentServiceTest.FieldServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="FieldServiceReference.IFieldSecurityService")]
    public interface IFieldSecurityService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFieldSecurityService/GetFieldAuthorization", ReplyAction="http://tempuri.org/IFieldSecurityService/GetFieldAuthorizationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgentServiceTest.FieldServiceReference.SecurityFault), Action="http://tempuri.org/IFieldSecurityService/GetFieldAuthorizationSecurityFaultFault" +
            "", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        int GetFieldAuthorization(string applicationKey, string userToken, string objectName, string fieldName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFieldSecurityService/GetFieldClaim", ReplyAction="http://tempuri.org/IFieldSecurityService/GetFieldClaimResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgentServiceTest.FieldServiceReference.SecurityFault), Action="http://tempuri.org/IFieldSecurityService/GetFieldClaimSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        SecurityAgentServiceTest.FieldServiceReference.FieldClaim GetFieldClaim(string applicationKey, string userToken, string objectName, string fieldName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFieldSecurityService/IsFieldAuthorized", ReplyAction="http://tempuri.org/IFieldSecurityService/IsFieldAuthorizedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgentServiceTest.FieldServiceReference.SecurityFault), Action="http://tempuri.org/IFieldSecurityService/IsFieldAuthorizedSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        bool IsFieldAuthorized(string applicationKey, string userToken, string objectName, string fieldName, int operation);
    }
}

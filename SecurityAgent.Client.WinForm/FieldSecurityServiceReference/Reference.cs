namespace SecurityAgent.Client.WinForm.FieldSecurityServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class FieldSecurityServiceClient : System.ServiceModel.ClientBase<SecurityAgent.Client.WinForm.FieldSecurityServiceReference.IFieldSecurityService>, SecurityAgent.Client.WinForm.FieldSecurityServiceReference.IFieldSecurityService {
        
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
        
        public bool IsFieldAuthorized(string applicationKey, string userToken, string objectName, string fieldName, int operation) {
            return base.Channel.IsFieldAuthorized(applicationKey, userToken, objectName, fieldName, operation);
        }
    }
}

namespace SecurityAgent.Client.WinForm.FieldSecurityServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="FieldSecurityServiceReference.IFieldSecurityService")]
    public interface IFieldSecurityService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFieldSecurityService/GetFieldAuthorization", ReplyAction="http://tempuri.org/IFieldSecurityService/GetFieldAuthorizationResponse")]
        int GetFieldAuthorization(string applicationKey, string userToken, string objectName, string fieldName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFieldSecurityService/IsFieldAuthorized", ReplyAction="http://tempuri.org/IFieldSecurityService/IsFieldAuthorizedResponse")]
        bool IsFieldAuthorized(string applicationKey, string userToken, string objectName, string fieldName, int operation);
    }
}

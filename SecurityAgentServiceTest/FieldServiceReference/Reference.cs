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

namespace SecurityAgent.ObjectSecurity.Client.ObjectSecurityServiceReference {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ObjectSecurityServiceClient : System.ServiceModel.ClientBase<IObjectSecurityService>, IObjectSecurityService {
        
        public ObjectSecurityServiceClient() {
        }
        
        public ObjectSecurityServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ObjectSecurityServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ObjectSecurityServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ObjectSecurityServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public int GetObjectAuthorization(string applicationKey, string userToken, string objectName) {
            return base.Channel.GetObjectAuthorization(applicationKey, userToken, objectName);
        }
        
        public ObjectClaim GetObjectClaim(string applicationKey, string userToken, string objectName, bool requireFieldLevel) {
            return base.Channel.GetObjectClaim(applicationKey, userToken, objectName, requireFieldLevel);
        }
        
        public bool IsObjectAuthorized(string applicationKey, string userToken, string objectName, int operation) {
            return base.Channel.IsObjectAuthorized(applicationKey, userToken, objectName, operation);
        }
        
        public ObjectClaim[] GetAllObjects(string applicationKey, string userToken, bool requireFieldDetail) {
            return base.Channel.GetAllObjects(applicationKey, userToken, requireFieldDetail);
        }
        
        public ObjectClaim[] GetObjectsByCategory(string applicationKey, string userToken, string category, bool requireFieldDetail) {
            return base.Channel.GetObjectsByCategory(applicationKey, userToken, category, requireFieldDetail);
        }
        
        public string GetObjectSettingValue(string applicationKey, string userToken, string objectName, string setting) {
            return base.Channel.GetObjectSettingValue(applicationKey, userToken, objectName, setting);
        }
        
        public string GetObjectSettings(string applicationKey, string userToken, string objectName) {
            return base.Channel.GetObjectSettings(applicationKey, userToken, objectName);
        }
    }
}

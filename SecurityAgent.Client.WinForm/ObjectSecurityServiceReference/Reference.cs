namespace SecurityAgent.Client.WinForm.ObjectSecurityServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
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
        
        public SecurityAgent.ObjectClaim GetObjectClaim(string applicationKey, string userToken, string objectName, bool requireFieldLevel) {
            return base.Channel.GetObjectClaim(applicationKey, userToken, objectName, requireFieldLevel);
        }
        
        public bool IsObjectAuthorized(string applicationKey, string userToken, string objectName, int operation) {
            return base.Channel.IsObjectAuthorized(applicationKey, userToken, objectName, operation);
        }
        
        public SecurityAgent.ObjectClaim[] GetAllObjects(string applicationKey, string userToken, bool requireFieldDetail) {
            return base.Channel.GetAllObjects(applicationKey, userToken, requireFieldDetail);
        }
        
        public SecurityAgent.ObjectClaim[] GetObjectsByCategory(string applicationKey, string userToken, string category, bool requireFieldDetail) {
            return base.Channel.GetObjectsByCategory(applicationKey, userToken, category, requireFieldDetail);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FieldClaimCollection", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent", ItemName="FieldClaim")]
    public class FieldClaimCollection : System.Collections.Generic.List<SecurityAgent.FieldClaim> {
    }
}

namespace SecurityAgent.ObjectSecurityServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FieldClaimCollection", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent", ItemName="FieldClaim")]
    public class FieldClaimCollection : System.Collections.Generic.List<SecurityAgent.FieldClaim> {
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ObjectSecurityServiceReference.IObjectSecurityService")]
    public interface IObjectSecurityService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObjectSecurityService/GetObjectAuthorization", ReplyAction="http://tempuri.org/IObjectSecurityService/GetObjectAuthorizationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.SecurityFault), Action="http://tempuri.org/IObjectSecurityService/GetObjectAuthorizationSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        int GetObjectAuthorization(string applicationKey, string userToken, string objectName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObjectSecurityService/GetObjectClaim", ReplyAction="http://tempuri.org/IObjectSecurityService/GetObjectClaimResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.SecurityFault), Action="http://tempuri.org/IObjectSecurityService/GetObjectClaimSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.UnauthorizedAccessFault), Action="http://tempuri.org/IObjectSecurityService/GetObjectClaimUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        ObjectClaim GetObjectClaim(string applicationKey, string userToken, string objectName, bool requireFieldLevel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObjectSecurityService/IsObjectAuthorized", ReplyAction="http://tempuri.org/IObjectSecurityService/IsObjectAuthorizedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.SecurityFault), Action="http://tempuri.org/IObjectSecurityService/IsObjectAuthorizedSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        bool IsObjectAuthorized(string applicationKey, string userToken, string objectName, int operation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObjectSecurityService/GetAllObjects", ReplyAction="http://tempuri.org/IObjectSecurityService/GetAllObjectsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.UnauthorizedAccessFault), Action="http://tempuri.org/IObjectSecurityService/GetAllObjectsUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.SecurityFault), Action="http://tempuri.org/IObjectSecurityService/GetAllObjectsSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        ObjectClaim[] GetAllObjects(string applicationKey, string userToken, bool requireFieldDetail);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObjectSecurityService/GetObjectsByCategory", ReplyAction="http://tempuri.org/IObjectSecurityService/GetObjectsByCategoryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.UnauthorizedAccessFault), Action="http://tempuri.org/IObjectSecurityService/GetObjectsByCategoryUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.SecurityFault), Action="http://tempuri.org/IObjectSecurityService/GetObjectsByCategorySecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        ObjectClaim[] GetObjectsByCategory(string applicationKey, string userToken, string category, bool requireFieldDetail);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObjectSecurityService/GetObjectSettingValue", ReplyAction="http://tempuri.org/IObjectSecurityService/GetObjectSettingValueResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.UnauthorizedAccessFault), Action="http://tempuri.org/IObjectSecurityService/GetObjectSettingValueUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.SecurityFault), Action="http://tempuri.org/IObjectSecurityService/GetObjectSettingValueSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        string GetObjectSettingValue(string applicationKey, string userToken, string objectName, string setting);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObjectSecurityService/GetObjectSettings", ReplyAction="http://tempuri.org/IObjectSecurityService/GetObjectSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.UnauthorizedAccessFault), Action="http://tempuri.org/IObjectSecurityService/GetObjectSettingsUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.SecurityFault), Action="http://tempuri.org/IObjectSecurityService/GetObjectSettingsSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        string GetObjectSettings(string applicationKey, string userToken, string objectName);
    }
    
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

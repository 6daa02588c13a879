namespace SecurityAgent.FieldSecurityServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="FieldSecurityServiceReference.IFieldSecurityService")]
    public interface IFieldSecurityService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFieldSecurityService/GetFieldAuthorization", ReplyAction="http://tempuri.org/IFieldSecurityService/GetFieldAuthorizationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.SecurityFault), Action="http://tempuri.org/IFieldSecurityService/GetFieldAuthorizationSecurityFaultFault" +
            "", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        int GetFieldAuthorization(string applicationKey, string userToken, string objectName, string fieldName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFieldSecurityService/GetFieldClaim", ReplyAction="http://tempuri.org/IFieldSecurityService/GetFieldClaimResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.SecurityFault), Action="http://tempuri.org/IFieldSecurityService/GetFieldClaimSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        FieldClaim GetFieldClaim(string applicationKey, string userToken, string objectName, string fieldName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFieldSecurityService/IsFieldAuthorized", ReplyAction="http://tempuri.org/IFieldSecurityService/IsFieldAuthorizedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.SecurityFault), Action="http://tempuri.org/IFieldSecurityService/IsFieldAuthorizedSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        bool IsFieldAuthorized(string applicationKey, string userToken, string objectName, string fieldName, int operation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFieldSecurityService/GetFieldSettingValue", ReplyAction="http://tempuri.org/IFieldSecurityService/GetFieldSettingValueResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.SecurityFault), Action="http://tempuri.org/IFieldSecurityService/GetFieldSettingValueSecurityFaultFault" +
            "", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.UnauthorizedAccessFault), Action="http://tempuri.org/IFieldSecurityService/GetFieldSettingValueUnauthorizedAccessFaultFault" +
            "", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        string GetFieldSettingValue(string applicationKey, string userToken, string objectName, string fieldName, string setting);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFieldSecurityService/GetFieldSettings", ReplyAction="http://tempuri.org/IFieldSecurityService/GetFieldSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.SecurityFault), Action="http://tempuri.org/IFieldSecurityService/GetFieldSettingsSecurityFaultFault" +
            "", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.UnauthorizedAccessFault), Action="http://tempuri.org/IFieldSecurityService/GetFieldSettingsUnauthorizedAccessFaultFault" +
            "", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        string GetFieldSettings(string applicationKey, string userToken, string objectName, string fieldName);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class FieldSecurityServiceClient : System.ServiceModel.ClientBase<SecurityAgent.FieldSecurityServiceReference.IFieldSecurityService>, SecurityAgent.FieldSecurityServiceReference.IFieldSecurityService {
        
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
        
        public string GetFieldSettingValue(string applicationKey, string userToken, string objectName, string fieldName, string setting) {
            return base.Channel.GetFieldSettingValue(applicationKey, userToken, objectName, fieldName, setting);
        }
        
        public string GetFieldSettings(string applicationKey, string userToken, string objectName, string fieldName) {
            return base.Channel.GetFieldSettings(applicationKey, userToken, objectName, fieldName);
        }
    }
}

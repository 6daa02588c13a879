namespace SecurityAgent.ObjectSecurity.Client.FieldSecurityServiceReference {
    
    
    /// <summary>
    ///<para/>Service Namespace http://tempuri.org/
    ///<para/>Service Description Format: WSDL11.
    ///<para/>
    ///</summary>
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="FieldSecurityServiceReference.IFieldSecurityService")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IFieldSecurityService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFieldSecurityService/GetFieldAuthorization", ReplyAction="http://tempuri.org/IFieldSecurityService/GetFieldAuthorizationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityFault), Action="http://tempuri.org/IFieldSecurityService/GetFieldAuthorizationSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        int GetFieldAuthorization(string applicationKey, string userToken, string objectName, string fieldName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFieldSecurityService/GetFieldClaim", ReplyAction="http://tempuri.org/IFieldSecurityService/GetFieldClaimResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityFault), Action="http://tempuri.org/IFieldSecurityService/GetFieldClaimSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        FieldClaim GetFieldClaim(string applicationKey, string userToken, string objectName, string fieldName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFieldSecurityService/IsFieldAuthorized", ReplyAction="http://tempuri.org/IFieldSecurityService/IsFieldAuthorizedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityFault), Action="http://tempuri.org/IFieldSecurityService/IsFieldAuthorizedSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        bool IsFieldAuthorized(string applicationKey, string userToken, string objectName, string fieldName, int operation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFieldSecurityService/GetFieldSettingValue", ReplyAction="http://tempuri.org/IFieldSecurityService/GetFieldSettingValueResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityFault), Action="http://tempuri.org/IFieldSecurityService/GetFieldSettingValueSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnauthorizedAccessFault), Action="http://tempuri.org/IFieldSecurityService/GetFieldSettingValueUnauthorizedAccessFaul" +
            "tFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        string GetFieldSettingValue(string applicationKey, string userToken, string objectName, string fieldName, string setting);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFieldSecurityService/GetFieldSettings", ReplyAction="http://tempuri.org/IFieldSecurityService/GetFieldSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnauthorizedAccessFault), Action="http://tempuri.org/IFieldSecurityService/GetFieldSettingsUnauthorizedAccessFaultF" +
            "ault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityFault), Action="http://tempuri.org/IFieldSecurityService/GetFieldSettingsSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        string GetFieldSettings(string applicationKey, string userToken, string objectName, string fieldName);
    }
}

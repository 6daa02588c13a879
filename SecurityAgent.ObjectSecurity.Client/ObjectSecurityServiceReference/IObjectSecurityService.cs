namespace SecurityAgent.ObjectSecurity.Client.ObjectSecurityServiceReference {
    
    
    /// <summary>
    ///<para/>Service Namespace http://tempuri.org/
    ///<para/>Service Description Format: WSDL11.
    ///<para/>
    ///</summary>
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ObjectSecurityServiceReference.IObjectSecurityService")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IObjectSecurityService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObjectSecurityService/GetObjectAuthorization", ReplyAction="http://tempuri.org/IObjectSecurityService/GetObjectAuthorizationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityFault), Action="http://tempuri.org/IObjectSecurityService/GetObjectAuthorizationSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        int GetObjectAuthorization(string applicationKey, string userToken, string objectName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObjectSecurityService/GetObjectClaim", ReplyAction="http://tempuri.org/IObjectSecurityService/GetObjectClaimResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityFault), Action="http://tempuri.org/IObjectSecurityService/GetObjectClaimSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnauthorizedAccessFault), Action="http://tempuri.org/IObjectSecurityService/GetObjectClaimUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        ObjectClaim GetObjectClaim(string applicationKey, string userToken, string objectName, bool requireFieldLevel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObjectSecurityService/IsObjectAuthorized", ReplyAction="http://tempuri.org/IObjectSecurityService/IsObjectAuthorizedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityFault), Action="http://tempuri.org/IObjectSecurityService/IsObjectAuthorizedSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        bool IsObjectAuthorized(string applicationKey, string userToken, string objectName, int operation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObjectSecurityService/GetAllObjects", ReplyAction="http://tempuri.org/IObjectSecurityService/GetAllObjectsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityFault), Action="http://tempuri.org/IObjectSecurityService/GetAllObjectsSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnauthorizedAccessFault), Action="http://tempuri.org/IObjectSecurityService/GetAllObjectsUnauthorizedAccessFaultFault" +
            "", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        ObjectClaim[] GetAllObjects(string applicationKey, string userToken, bool requireFieldDetail);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObjectSecurityService/GetObjectsByCategory", ReplyAction="http://tempuri.org/IObjectSecurityService/GetObjectsByCategoryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityFault), Action="http://tempuri.org/IObjectSecurityService/GetObjectsByCategorySecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnauthorizedAccessFault), Action="http://tempuri.org/IObjectSecurityService/GetObjectsByCategoryUnauthorizedAccessFaultFa" +
            "ult", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        ObjectClaim[] GetObjectsByCategory(string applicationKey, string userToken, string category, bool requireFieldDetail);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObjectSecurityService/GetObjectSettingValue", ReplyAction="http://tempuri.org/IObjectSecurityService/GetObjectSettingValueResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityFault), Action="http://tempuri.org/IObjectSecurityService/GetObjectSettingValueSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnauthorizedAccessFault), Action="http://tempuri.org/IObjectSecurityService/GetObjectSettingValueUnauthorizedAccessFau" +
            "ltFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        string GetObjectSettingValue(string applicationKey, string userToken, string objectName, string setting);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObjectSecurityService/GetObjectSettings", ReplyAction="http://tempuri.org/IObjectSecurityService/GetObjectSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnauthorizedAccessFault), Action="http://tempuri.org/IObjectSecurityService/GetObjectSettingsUnauthorizedAccessFaultFa" +
            "ult", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityFault), Action="http://tempuri.org/IObjectSecurityService/GetObjectSettingsSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        string GetObjectSettings(string applicationKey, string userToken, string objectName);
    }
}

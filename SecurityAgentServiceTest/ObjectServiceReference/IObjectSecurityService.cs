namespace SecurityAgentServiceTest.ObjectServiceReference {
    /// <summary>
    /// Object Security service providing authorization check on object (i.e. table, view or object) names.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ObjectServiceReference.IObjectSecurityService")]
    public interface IObjectSecurityService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObjectSecurityService/GetObjectAuthorization", ReplyAction="http://tempuri.org/IObjectSecurityService/GetObjectAuthorizationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgentServiceTest.ObjectServiceReference.SecurityFault), Action="http://tempuri.org/IObjectSecurityService/GetObjectAuthorizationSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        int GetObjectAuthorization(string applicationKey, string userToken, string objectName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObjectSecurityService/GetObjectClaim", ReplyAction="http://tempuri.org/IObjectSecurityService/GetObjectClaimResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgentServiceTest.ObjectServiceReference.SecurityFault), Action="http://tempuri.org/IObjectSecurityService/GetObjectClaimSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        SecurityAgentServiceTest.ObjectServiceReference.ObjectClaim GetObjectClaim(string applicationKey, string userToken, string objectName, bool requireFieldLevel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObjectSecurityService/IsObjectAuthorized", ReplyAction="http://tempuri.org/IObjectSecurityService/IsObjectAuthorizedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgentServiceTest.ObjectServiceReference.SecurityFault), Action="http://tempuri.org/IObjectSecurityService/IsObjectAuthorizedSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        bool IsObjectAuthorized(string applicationKey, string userToken, string objectName, int operation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObjectSecurityService/GetAllObjects", ReplyAction="http://tempuri.org/IObjectSecurityService/GetAllObjectsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgentServiceTest.ObjectServiceReference.UnauthorizedAccessFault), Action="http://tempuri.org/IObjectSecurityService/GetAllObjectsUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgentServiceTest.ObjectServiceReference.SecurityFault), Action="http://tempuri.org/IObjectSecurityService/GetAllObjectsSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        SecurityAgentServiceTest.ObjectServiceReference.ObjectClaim[] GetAllObjects(string applicationKey, string userToken, bool requireFieldDetail);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObjectSecurityService/GetObjectsByCategory", ReplyAction="http://tempuri.org/IObjectSecurityService/GetObjectsByCategoryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgentServiceTest.ObjectServiceReference.SecurityFault), Action="http://tempuri.org/IObjectSecurityService/GetObjectsByCategorySecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgentServiceTest.ObjectServiceReference.UnauthorizedAccessFault), Action="http://tempuri.org/IObjectSecurityService/GetObjectsByCategoryUnauthorizedAccessFaultFault" +
            "", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        SecurityAgentServiceTest.ObjectServiceReference.ObjectClaim[] GetObjectsByCategory(string applicationKey, string userToken, string category, bool requireFieldDetail);
    }
}

namespace SecurityAgentServiceTest.FieldServiceReference {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="FieldServiceReference.IFieldSecurityService")]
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
    }
}

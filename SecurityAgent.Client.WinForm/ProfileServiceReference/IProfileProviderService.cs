namespace SecurityAgent.Client.WinForm.ProfileServiceReference {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ProfileServiceReference.IProfileProviderService")]
    public interface IProfileProviderService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProfileProviderService/DeleteInactiveProfiles", ReplyAction="http://tempuri.org/IProfileProviderService/DeleteInactiveProfilesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.UnauthorizedAccessFault), Action="http://tempuri.org/IProfileProviderService/DeleteInactiveProfilesUnauthorizedAccessFault" +
            "Fault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.SecurityFault), Action="http://tempuri.org/IProfileProviderService/DeleteInactiveProfilesSecurityFaultFault" +
            "", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        int DeleteInactiveProfiles(string applicationKey, string operatorToken, System.DateTime userInactiveSinceDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProfileProviderService/DeleteProfilesByUsername", ReplyAction="http://tempuri.org/IProfileProviderService/DeleteProfilesByUsernameResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.UnauthorizedAccessFault), Action="http://tempuri.org/IProfileProviderService/DeleteProfilesByUsernameUnauthorizedAcc" +
            "essFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.SecurityFault), Action="http://tempuri.org/IProfileProviderService/DeleteProfilesByUsernameSecurityFaultF" +
            "ault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        int DeleteProfilesByUsername(string applicationKey, string operatorToken, string[] usernames);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProfileProviderService/FindInactiveProfilesByUserName", ReplyAction="http://tempuri.org/IProfileProviderService/FindInactiveProfilesByUserNameResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.UnauthorizedAccessFault), Action="http://tempuri.org/IProfileProviderService/FindInactiveProfilesByUserNameUnauthor" +
            "izedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.SecurityFault), Action="http://tempuri.org/IProfileProviderService/FindInactiveProfilesByUserNameSecurityF" +
            "aultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        SecurityAgent.ProfileInfo[] FindInactiveProfilesByUserName(out int totalRecords, string applicationKey, string operatorToken, string usernameToMatch, System.DateTime userInactiveSinceDate, int pageIndex, int pageSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProfileProviderService/FindProfilesByUserName", ReplyAction="http://tempuri.org/IProfileProviderService/FindProfilesByUserNameResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.SecurityFault), Action="http://tempuri.org/IProfileProviderService/FindProfilesByUserNameSecurityFaultFault" +
            "", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        SecurityAgent.ProfileInfo[] FindProfilesByUserName(out int totalRecords, string applicationKey, string operatorToken, string usernameToMatch, int pageIndex, int pageSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProfileProviderService/GetAllInactiveProfiles", ReplyAction="http://tempuri.org/IProfileProviderService/GetAllInactiveProfilesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.UnauthorizedAccessFault), Action="http://tempuri.org/IProfileProviderService/GetAllInactiveProfilesUnauthorizedAcce" +
            "ssFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.SecurityFault), Action="http://tempuri.org/IProfileProviderService/GetAllInactiveProfilesSecurityFaultFaul" +
            "t", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        SecurityAgent.ProfileInfo[] GetAllInactiveProfiles(out int totalRecords, string applicationKey, string operatorToken, System.DateTime userInactiveSinceDate, int pageIndex, int pageSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProfileProviderService/GetAllProfiles", ReplyAction="http://tempuri.org/IProfileProviderService/GetAllProfilesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.UnauthorizedAccessFault), Action="http://tempuri.org/IProfileProviderService/GetAllProfilesUnauthorizedAccessFaultFault" +
            "", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.SecurityFault), Action="http://tempuri.org/IProfileProviderService/GetAllProfilesSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        SecurityAgent.ProfileInfo[] GetAllProfiles(out int totalRecords, string applicationKey, string operatorToken, int pageIndex, int pageSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProfileProviderService/GetNumberOfInactiveProfiles", ReplyAction="http://tempuri.org/IProfileProviderService/GetNumberOfInactiveProfilesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.SecurityFault), Action="http://tempuri.org/IProfileProviderService/GetNumberOfInactiveProfilesSecurityFaultFault" +
            "", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.UnauthorizedAccessFault), Action="http://tempuri.org/IProfileProviderService/GetNumberOfInactiveProfilesUnaut" +
            "horizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        int GetNumberOfInactiveProfiles(string applicationKey, string operatorToken, System.DateTime userInactiveSinceDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProfileProviderService/GetPropertyValues", ReplyAction="http://tempuri.org/IProfileProviderService/GetPropertyValuesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.SecurityFault), Action="http://tempuri.org/IProfileProviderService/GetPropertyValuesSecurityFaultFault" +
            "", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        ProfilePropertyValueCollection GetPropertyValues(string applicationKey, string userToken, string UserName, string[] PropertyNames);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProfileProviderService/SetPropertyValues", ReplyAction="http://tempuri.org/IProfileProviderService/SetPropertyValuesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.SecurityFault), Action="http://tempuri.org/IProfileProviderService/SetPropertyValuesSecurityFaultFault" +
            "", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        bool SetPropertyValues(string applicationKey, string userToken, string userName, SecurityAgent.ProfilePropertyValue[] values);
    }
}

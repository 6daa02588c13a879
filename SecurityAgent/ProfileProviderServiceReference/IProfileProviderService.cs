namespace SecurityAgent.ProfileProviderServiceReference {
    using System;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ProfileProviderServiceReference.IProfileProviderService")]
    public interface IProfileProviderService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProfileProviderService/GetPropertyValues", ReplyAction="http://tempuri.org/IProfileProviderService/GetPropertyValuesResponse")]
        SecurityAgent.ProfileProviderServiceReference.ProfilePropertyValueCollection GetPropertyValues(string applicationKey, string userToken, string UserName, string[] PropertyNames);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProfileProviderService/SetPropertyValues", ReplyAction="http://tempuri.org/IProfileProviderService/SetPropertyValuesResponse")]
        bool SetPropertyValues(string applicationKey, string userToken, string userName, SecurityAgent.ProfileProviderServiceReference.ProfilePropertyValue[] values);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProfileProviderService/DeleteInactiveProfiles", ReplyAction="http://tempuri.org/IProfileProviderService/DeleteInactiveProfilesResponse")]
        int DeleteInactiveProfiles(string applicationKey, string operatorToken, System.DateTime userInactiveSinceDate);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProfileProviderService/DeleteProfilesByUsername", ReplyAction="http://tempuri.org/IProfileProviderService/DeleteProfilesByUsernameResponse")]
        int DeleteProfilesByUsername(string applicationKey, string operatorToken, string[] usernames);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProfileProviderService/FindInactiveProfilesByUserName", ReplyAction="http://tempuri.org/IProfileProviderService/FindInactiveProfilesByUserNameResponse")]
        SecurityAgent.ProfileProviderServiceReference.ProfileInfo[] FindInactiveProfilesByUserName(out int totalRecords, string applicationKey, string operatorToken, string usernameToMatch, System.DateTime userInactiveSinceDate, int pageIndex, int pageSize);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProfileProviderService/FindProfilesByUserName", ReplyAction="http://tempuri.org/IProfileProviderService/FindProfilesByUserNameResponse")]
        SecurityAgent.ProfileProviderServiceReference.ProfileInfo[] FindProfilesByUserName(out int totalRecords, string applicationKey, string operatorToken, string usernameToMatch, int pageIndex, int pageSize);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProfileProviderService/GetAllInactiveProfiles", ReplyAction="http://tempuri.org/IProfileProviderService/GetAllInactiveProfilesResponse")]
        SecurityAgent.ProfileProviderServiceReference.ProfileInfo[] GetAllInactiveProfiles(out int totalRecords, string applicationKey, string operatorToken, System.DateTime userInactiveSinceDate, int pageIndex, int pageSize);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProfileProviderService/GetAllProfiles", ReplyAction="http://tempuri.org/IProfileProviderService/GetAllProfilesResponse")]
        SecurityAgent.ProfileProviderServiceReference.ProfileInfo[] GetAllProfiles(out int totalRecords, string applicationKey, string operatorToken, int pageIndex, int pageSize);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProfileProviderService/GetNumberOfInactiveProfiles", ReplyAction="http://tempuri.org/IProfileProviderService/GetNumberOfInactiveProfilesResponse")]
        int GetNumberOfInactiveProfiles(string applicationKey, string operatorToken, System.DateTime userInactiveSinceDate);
    }
}

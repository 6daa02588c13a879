namespace SecurityAgent.Client.WinForm.ProfileServiceReference {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ProfileProviderServiceClient : System.ServiceModel.ClientBase<IProfileProviderService>, IProfileProviderService {
        
        public ProfileProviderServiceClient() {
        }
        
        public ProfileProviderServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ProfileProviderServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ProfileProviderServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ProfileProviderServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public int DeleteInactiveProfiles(string applicationKey, string operatorToken, System.DateTime userInactiveSinceDate) {
            return base.Channel.DeleteInactiveProfiles(applicationKey, operatorToken, userInactiveSinceDate);
        }
        
        public int DeleteProfilesByUsername(string applicationKey, string operatorToken, string[] usernames) {
            return base.Channel.DeleteProfilesByUsername(applicationKey, operatorToken, usernames);
        }
        
        public SecurityAgent.ProfileInfo[] FindInactiveProfilesByUserName(out int totalRecords, string applicationKey, string operatorToken, string usernameToMatch, System.DateTime userInactiveSinceDate, int pageIndex, int pageSize) {
            return base.Channel.FindInactiveProfilesByUserName(out totalRecords, applicationKey, operatorToken, usernameToMatch, userInactiveSinceDate, pageIndex, pageSize);
        }
        
        public SecurityAgent.ProfileInfo[] FindProfilesByUserName(out int totalRecords, string applicationKey, string operatorToken, string usernameToMatch, int pageIndex, int pageSize) {
            return base.Channel.FindProfilesByUserName(out totalRecords, applicationKey, operatorToken, usernameToMatch, pageIndex, pageSize);
        }
        
        public SecurityAgent.ProfileInfo[] GetAllInactiveProfiles(out int totalRecords, string applicationKey, string operatorToken, System.DateTime userInactiveSinceDate, int pageIndex, int pageSize) {
            return base.Channel.GetAllInactiveProfiles(out totalRecords, applicationKey, operatorToken, userInactiveSinceDate, pageIndex, pageSize);
        }
        
        public SecurityAgent.ProfileInfo[] GetAllProfiles(out int totalRecords, string applicationKey, string operatorToken, int pageIndex, int pageSize) {
            return base.Channel.GetAllProfiles(out totalRecords, applicationKey, operatorToken, pageIndex, pageSize);
        }
        
        public int GetNumberOfInactiveProfiles(string applicationKey, string operatorToken, System.DateTime userInactiveSinceDate) {
            return base.Channel.GetNumberOfInactiveProfiles(applicationKey, operatorToken, userInactiveSinceDate);
        }
        
        public ProfilePropertyValueCollection GetPropertyValues(string applicationKey, string userToken, string UserName, string[] PropertyNames) {
            return base.Channel.GetPropertyValues(applicationKey, userToken, UserName, PropertyNames);
        }
        
        public bool SetPropertyValues(string applicationKey, string userToken, string userName, SecurityAgent.ProfilePropertyValue[] values) {
            return base.Channel.SetPropertyValues(applicationKey, userToken, userName, values);
        }
    }
}

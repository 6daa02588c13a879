namespace SecurityAgent.Client.WinForm.RoleProviderServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="RoleProviderServiceReference.IRoleProviderService")]
    public interface IRoleProviderService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoleProviderService/GetRolesForUser", ReplyAction="http://tempuri.org/IRoleProviderService/GetRolesForUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.SecurityFault), Action="http://tempuri.org/IRoleProviderService/GetRolesForUserSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.UnauthorizedAccessFault), Action="http://tempuri.org/IRoleProviderService/GetRolesForUserUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        SecurityAgent.RoleCollection GetRolesForUser(string applicationKey, string userToken, string username);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoleProviderService/IsUserInRole", ReplyAction="http://tempuri.org/IRoleProviderService/IsUserInRoleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.SecurityFault), Action="http://tempuri.org/IRoleProviderService/IsUserInRoleSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgent.UnauthorizedAccessFault), Action="http://tempuri.org/IRoleProviderService/IsUserInRoleUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        bool IsUserInRole(string applicationKey, string userToken, string username, string roleName);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RoleProviderServiceClient : System.ServiceModel.ClientBase<IRoleProviderService>, IRoleProviderService {
        
        public RoleProviderServiceClient() {
        }
        
        public RoleProviderServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public RoleProviderServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public RoleProviderServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public RoleProviderServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public SecurityAgent.RoleCollection GetRolesForUser(string applicationKey, string userToken, string username) {
            return base.Channel.GetRolesForUser(applicationKey, userToken, username);
        }
        
        public bool IsUserInRole(string applicationKey, string userToken, string username, string roleName) {
            return base.Channel.IsUserInRole(applicationKey, userToken, username, roleName);
        }
    }
}

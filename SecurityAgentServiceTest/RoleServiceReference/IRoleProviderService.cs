namespace SecurityAgentServiceTest.RoleServiceReference {
    /// <summary>
    /// Role Provider service providing functions to read and
    /// modify roles and role membership.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="RoleServiceReference.IRoleProviderService")]
    public interface IRoleProviderService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoleProviderService/IsAuthorizedAdmin", ReplyAction="http://tempuri.org/IRoleProviderService/IsAuthorizedAdminResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgentServiceTest.RoleServiceReference.SecurityFault), Action="http://tempuri.org/IRoleProviderService/IsAuthorizedAdminSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        bool IsAuthorizedAdmin(string applicationKey, string userToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoleProviderService/AddUsersToRoles", ReplyAction="http://tempuri.org/IRoleProviderService/AddUsersToRolesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgentServiceTest.RoleServiceReference.UnauthorizedAccessFault), Action="http://tempuri.org/IRoleProviderService/AddUsersToRolesUnauthorizedAccessFaultFault" +
            "", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgentServiceTest.RoleServiceReference.SecurityFault), Action="http://tempuri.org/IRoleProviderService/AddUsersToRolesSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        void AddUsersToRoles(string applicationKey, string operatorToken, string[] usernames, string[] roleNames);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoleProviderService/CreateRole", ReplyAction="http://tempuri.org/IRoleProviderService/CreateRoleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgentServiceTest.RoleServiceReference.UnauthorizedAccessFault), Action="http://tempuri.org/IRoleProviderService/CreateRoleUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgentServiceTest.RoleServiceReference.SecurityFault), Action="http://tempuri.org/IRoleProviderService/CreateRoleSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        void CreateRole(string applicationKey, string operatorToken, string roleName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoleProviderService/DeleteRole", ReplyAction="http://tempuri.org/IRoleProviderService/DeleteRoleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgentServiceTest.RoleServiceReference.SecurityFault), Action="http://tempuri.org/IRoleProviderService/DeleteRoleSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgentServiceTest.RoleServiceReference.UnauthorizedAccessFault), Action="http://tempuri.org/IRoleProviderService/DeleteRoleUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        void DeleteRole(string applicationKey, string operatorToken, string roleName, bool throwOnPopulatedRole);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoleProviderService/FindUsersInRole", ReplyAction="http://tempuri.org/IRoleProviderService/FindUsersInRoleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgentServiceTest.RoleServiceReference.UnauthorizedAccessFault), Action="http://tempuri.org/IRoleProviderService/FindUsersInRoleUnauthorizedAccessFaultFault" +
            "", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgentServiceTest.RoleServiceReference.SecurityFault), Action="http://tempuri.org/IRoleProviderService/FindUsersInRoleSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        string[] FindUsersInRole(string applicationKey, string operatorToken, string roleName, string usernameToMatch);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoleProviderService/GetAllRoles", ReplyAction="http://tempuri.org/IRoleProviderService/GetAllRolesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgentServiceTest.RoleServiceReference.SecurityFault), Action="http://tempuri.org/IRoleProviderService/GetAllRolesSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgentServiceTest.RoleServiceReference.UnauthorizedAccessFault), Action="http://tempuri.org/IRoleProviderService/GetAllRolesUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        SecurityAgentServiceTest.RoleServiceReference.RoleCollection GetAllRoles(string applicationKey, string operatorToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoleProviderService/GetRolesForUser", ReplyAction="http://tempuri.org/IRoleProviderService/GetRolesForUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgentServiceTest.RoleServiceReference.SecurityFault), Action="http://tempuri.org/IRoleProviderService/GetRolesForUserSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgentServiceTest.RoleServiceReference.UnauthorizedAccessFault), Action="http://tempuri.org/IRoleProviderService/GetRolesForUserUnauthorizedAccessFaultFault" +
            "", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        SecurityAgentServiceTest.RoleServiceReference.RoleCollection GetRolesForUser(string applicationKey, string userToken, string username);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoleProviderService/GetUsersInRole", ReplyAction="http://tempuri.org/IRoleProviderService/GetUsersInRoleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgentServiceTest.RoleServiceReference.UnauthorizedAccessFault), Action="http://tempuri.org/IRoleProviderService/GetUsersInRoleUnauthorizedAccessFaultFault" +
            "", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgentServiceTest.RoleServiceReference.SecurityFault), Action="http://tempuri.org/IRoleProviderService/GetUsersInRoleSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        string[] GetUsersInRole(string applicationKey, string userToken, string roleName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoleProviderService/IsUserInRole", ReplyAction="http://tempuri.org/IRoleProviderService/IsUserInRoleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgentServiceTest.RoleServiceReference.UnauthorizedAccessFault), Action="http://tempuri.org/IRoleProviderService/IsUserInRoleUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgentServiceTest.RoleServiceReference.SecurityFault), Action="http://tempuri.org/IRoleProviderService/IsUserInRoleSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        bool IsUserInRole(string applicationKey, string userToken, string username, string roleName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoleProviderService/RemoveUsersFromRoles", ReplyAction="http://tempuri.org/IRoleProviderService/RemoveUsersFromRolesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgentServiceTest.RoleServiceReference.UnauthorizedAccessFault), Action="http://tempuri.org/IRoleProviderService/RemoveUsersFromRolesUnauthorizedAccessFaultFault" +
            "", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgentServiceTest.RoleServiceReference.SecurityFault), Action="http://tempuri.org/IRoleProviderService/RemoveUsersFromRolesSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        void RemoveUsersFromRoles(string applicationKey, string operatorToken, string[] usernames, string[] roleNames);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoleProviderService/RoleExists", ReplyAction="http://tempuri.org/IRoleProviderService/RoleExistsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgentServiceTest.RoleServiceReference.SecurityFault), Action="http://tempuri.org/IRoleProviderService/RoleExistsSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        [System.ServiceModel.FaultContractAttribute(typeof(SecurityAgentServiceTest.RoleServiceReference.UnauthorizedAccessFault), Action="http://tempuri.org/IRoleProviderService/RoleExistsUnauthorizedAccessFaultFault", Name="UnauthorizedAccessFault", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
        bool RoleExists(string applicationKey, string operatorToken, string roleName);
    }
}

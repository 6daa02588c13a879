namespace SecurityAgent.Client.WinForm.ObjectSecurityServiceReference {
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.ServiceContractAttribute(ConfigurationName="ObjectSecurityServiceReference.IObjectSecurityService")]
	public interface IObjectSecurityService {
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObjectSecurityService/GetObjectAuthorization", ReplyAction="http://tempuri.org/IObjectSecurityService/GetObjectAuthorizationResponse")]
		int GetObjectAuthorization(string applicationKey, string userToken, string objectName);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObjectSecurityService/GetObjectClaim", ReplyAction="http://tempuri.org/IObjectSecurityService/GetObjectClaimResponse")]
		SecurityAgent.ObjectClaim GetObjectClaim(string applicationKey, string userToken, string objectName, bool requireFieldLevel);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObjectSecurityService/IsObjectAuthorized", ReplyAction="http://tempuri.org/IObjectSecurityService/IsObjectAuthorizedResponse")]
		bool IsObjectAuthorized(string applicationKey, string userToken, string objectName, int operation);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObjectSecurityService/GetAllObjects", ReplyAction="http://tempuri.org/IObjectSecurityService/GetAllObjectsResponse")]
		SecurityAgent.ObjectClaim[] GetAllObjects(string applicationKey, string userToken, bool requireFieldDetail);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObjectSecurityService/GetObjectsByCategory", ReplyAction="http://tempuri.org/IObjectSecurityService/GetObjectsByCategoryResponse")]
		SecurityAgent.ObjectClaim[] GetObjectsByCategory(string applicationKey, string userToken, string category, bool requireFieldDetail);
	}
}

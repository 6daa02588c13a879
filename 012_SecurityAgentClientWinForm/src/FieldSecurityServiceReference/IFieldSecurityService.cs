namespace SecurityAgent.Client.WinForm.FieldSecurityServiceReference {

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.ServiceContractAttribute(ConfigurationName="FieldSecurityServiceReference.IFieldSecurityService")]
	public interface IFieldSecurityService {
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFieldSecurityService/GetFieldAuthorization", ReplyAction="http://tempuri.org/IFieldSecurityService/GetFieldAuthorizationResponse")]
		int GetFieldAuthorization(string applicationKey, string userToken, string objectName, string fieldName);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFieldSecurityService/IsFieldAuthorized", ReplyAction="http://tempuri.org/IFieldSecurityService/IsFieldAuthorizedResponse")]
		bool IsFieldAuthorized(string applicationKey, string userToken, string objectName, string fieldName, int operation);
	}
}

namespace SecurityAgent.Client.WinForm.MembershipProviderServiceReference {
	
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute(Name="MembershipCreateStatus", Namespace="http://schemas.datacontract.org/2004/07/System.Web.Security")]
	public enum MembershipCreateStatus : int {
		
		/// <remarks/>
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Success = 0,
		
		/// <remarks/>
		[System.Runtime.Serialization.EnumMemberAttribute()]
		InvalidUserName = 1,
		
		/// <remarks/>
		[System.Runtime.Serialization.EnumMemberAttribute()]
		InvalidPassword = 2,
		
		/// <remarks/>
		[System.Runtime.Serialization.EnumMemberAttribute()]
		InvalidQuestion = 3,
		
		/// <remarks/>
		[System.Runtime.Serialization.EnumMemberAttribute()]
		InvalidAnswer = 4,
		
		/// <remarks/>
		[System.Runtime.Serialization.EnumMemberAttribute()]
		InvalidEmail = 5,
		
		/// <remarks/>
		[System.Runtime.Serialization.EnumMemberAttribute()]
		DuplicateUserName = 6,
		
		/// <remarks/>
		[System.Runtime.Serialization.EnumMemberAttribute()]
		DuplicateEmail = 7,
		
		/// <remarks/>
		[System.Runtime.Serialization.EnumMemberAttribute()]
		UserRejected = 8,
		
		/// <remarks/>
		[System.Runtime.Serialization.EnumMemberAttribute()]
		InvalidProviderUserKey = 9,
		
		/// <remarks/>
		[System.Runtime.Serialization.EnumMemberAttribute()]
		DuplicateProviderUserKey = 10,
		
		/// <remarks/>
		[System.Runtime.Serialization.EnumMemberAttribute()]
		ProviderError = 11,
	}
	
	
	/// <summary>
	/// The Service Contract
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.ServiceContractAttribute(ConfigurationName="MembershipProviderServiceReference.IMembershipProviderService")]
	public interface IMembershipProviderService {
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/ExpireToken", ReplyAction="http://tempuri.org/IMembershipProviderService/ExpireTokenResponse")]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(SecurityPrincipalCollection))]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(MembershipCreateStatus))]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(string[]))]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(SecurityAgent.SecurityPrincipal))]
		bool ExpireToken(string applicationKey, object userToken);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/GetEnablePasswordReset", ReplyAction="http://tempuri.org/IMembershipProviderService/GetEnablePasswordResetResponse")]
		bool GetEnablePasswordReset(string applicationKey);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/GetEnablePasswordRetrieval", ReplyAction="http://tempuri.org/IMembershipProviderService/GetEnablePasswordRetrievalResponse")]
		bool GetEnablePasswordRetrieval(string applicationKey);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/GetMinRequiredPasswordLength", ReplyAction="http://tempuri.org/IMembershipProviderService/GetMinRequiredPasswordLengthResponse")]
		int GetMinRequiredPasswordLength(string applicationKey);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/GetPasswordAttemptWindow", ReplyAction="http://tempuri.org/IMembershipProviderService/GetPasswordAttemptWindowResponse")]
		int GetPasswordAttemptWindow(string applicationKey);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/GetPasswordFormat", ReplyAction="http://tempuri.org/IMembershipProviderService/GetPasswordFormatResponse")]
		int GetPasswordFormat(string applicationKey);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/GetPasswordStrengthRegularExpression", ReplyAction="http://tempuri.org/IMembershipProviderService/GetPasswordStrengthRegularExpressionResponse")]
		string GetPasswordStrengthRegularExpression(string applicationKey);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/GetRequiresQuestionAndAnswer", ReplyAction="http://tempuri.org/IMembershipProviderService/GetRequiresQuestionAndAnswerResponse")]
		bool GetRequiresQuestionAndAnswer(string applicationKey);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/GetRequiresUniqueEmail", ReplyAction="http://tempuri.org/IMembershipProviderService/GetRequiresUniqueEmailResponse")]
		bool GetRequiresUniqueEmail(string applicationKey);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/GetMaxInvalidPasswordAttempt", ReplyAction="http://tempuri.org/IMembershipProviderService/GetMaxInvalidPasswordAttemptResponse")]
		int GetMaxInvalidPasswordAttempt(string applicationKey);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/GetMinRequiredNonAlphanumericCharacters" +
			"", ReplyAction="http://tempuri.org/IMembershipProviderService/GetMinRequiredNonAlphanumericCharactersRespo" +
			"nse")]
		int GetMinRequiredNonAlphanumericCharacters(string applicationKey);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/ChangePassword", ReplyAction="http://tempuri.org/IMembershipProviderService/ChangePasswordResponse")]
		bool ChangePassword(string applicationKey, string username, string oldPassword, string newPassword);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/ChangePasswordQuestionAndAnswer", ReplyAction="http://tempuri.org/IMembershipProviderService/ChangePasswordQuestionAndAnswerResponse")]
		bool ChangePasswordQuestionAndAnswer(string applicationKey, string username, string password, string newPasswordQuestion, string newPasswordAnswer);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/CreateUser", ReplyAction="http://tempuri.org/IMembershipProviderService/CreateUserResponse")]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(SecurityAgent.SecurityPrincipal))]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(MembershipCreateStatus))]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(string[]))]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(SecurityPrincipalCollection))]
		SecurityAgent.SecurityPrincipal CreateUser(out MembershipCreateStatus status, string applicationKey, string username, string password, string email, string passwordQuestion, string passwordAnswer, bool isApproved, object providerUserKey);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/DeleteUser", ReplyAction="http://tempuri.org/IMembershipProviderService/DeleteUserResponse")]
		bool DeleteUser(string applicationKey, string operatorToken, string username, bool deleteAllRelatedData);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/FindUsersByEmail", ReplyAction="http://tempuri.org/IMembershipProviderService/FindUsersByEmailResponse")]
		SecurityPrincipalCollection FindUsersByEmail(out int totalRecords, string applicationKey, string emailToMatch, int pageIndex, int pageSize);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/FindUsersByName", ReplyAction="http://tempuri.org/IMembershipProviderService/FindUsersByNameResponse")]
		SecurityPrincipalCollection FindUsersByName(out int totalRecords, string applicationKey, string usernameToMatch, int pageIndex, int pageSize);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/GetAllUsers", ReplyAction="http://tempuri.org/IMembershipProviderService/GetAllUsersResponse")]
		SecurityPrincipalCollection GetAllUsers(out int totalRecords, string applicationKey, string operatorToken, int pageIndex, int pageSize);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/GetNumberOfUsersOnline", ReplyAction="http://tempuri.org/IMembershipProviderService/GetNumberOfUsersOnlineResponse")]
		int GetNumberOfUsersOnline(string applicationKey);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/GetPassword", ReplyAction="http://tempuri.org/IMembershipProviderService/GetPasswordResponse")]
		string GetPassword(string applicationKey, string username, string answer);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/GetUserByUserName", ReplyAction="http://tempuri.org/IMembershipProviderService/GetUserByUserNameResponse")]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(MembershipCreateStatus))]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(string[]))]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(SecurityPrincipalCollection))]
		SecurityAgent.SecurityPrincipal GetUserByUserName(string applicationKey, string username, bool userIsOnline);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/GetUserByKey", ReplyAction="http://tempuri.org/IMembershipProviderService/GetUserByKeyResponse")]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(SecurityPrincipalCollection))]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(SecurityAgent.SecurityPrincipal))]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(MembershipCreateStatus))]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(string[]))]
		SecurityAgent.SecurityPrincipal GetUserByKey(string applicationKey, object providerUserKey, bool userIsOnline);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/GetUserNameByEmail", ReplyAction="http://tempuri.org/IMembershipProviderService/GetUserNameByEmailResponse")]
		string GetUserNameByEmail(string applicationKey, string email);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/ResetPassword", ReplyAction="http://tempuri.org/IMembershipProviderService/ResetPasswordResponse")]
		string ResetPassword(string applicationKey, string username, string answer);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/UnlockUser", ReplyAction="http://tempuri.org/IMembershipProviderService/UnlockUserResponse")]
		bool UnlockUser(string applicationKey, string operatorToken, string userName);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/UpdateUser", ReplyAction="http://tempuri.org/IMembershipProviderService/UpdateUserResponse")]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(MembershipCreateStatus))]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(SecurityPrincipalCollection))]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(string[]))]
		void UpdateUser(string applicationKey, string operatorToken, string userName, SecurityAgent.SecurityPrincipal user);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/ValidateUser", ReplyAction="http://tempuri.org/IMembershipProviderService/ValidateUserResponse")]
		bool ValidateUser(string applicationKey, string username, string password);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/ValidateAndRegisterUser", ReplyAction="http://tempuri.org/IMembershipProviderService/ValidateAndRegisterUserResponse")]
		string ValidateAndRegisterUser(string applicationKey, string username, string password);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/ObtainServiceUserByToken", ReplyAction="http://tempuri.org/IMembershipProviderService/ObtainServiceUserByTokenResponse")]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(MembershipCreateStatus))]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(SecurityAgent.SecurityPrincipal))]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(SecurityPrincipalCollection))]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(string[]))]
		SecurityAgent.SecurityPrincipal ObtainServiceUserByToken(string serviceApp, object userToken);
	}
}

namespace SecurityAgent.Client.WinForm.MembershipProviderServiceReference {
	
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	public class MembershipProviderServiceClient : System.ServiceModel.ClientBase<IMembershipProviderService>, IMembershipProviderService {
		
		public MembershipProviderServiceClient() {
		}
		
		public MembershipProviderServiceClient(string endpointConfigurationName) : 
				base(endpointConfigurationName) {
		}
		
		public MembershipProviderServiceClient(string endpointConfigurationName, string remoteAddress) : 
				base(endpointConfigurationName, remoteAddress) {
		}
		
		public MembershipProviderServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
				base(endpointConfigurationName, remoteAddress) {
		}
		
		public MembershipProviderServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
				base(binding, remoteAddress) {
		}
		
		public bool ExpireToken(string applicationKey, object userToken) {
			return base.Channel.ExpireToken(applicationKey, userToken);
		}
		
		public bool GetEnablePasswordReset(string applicationKey) {
			return base.Channel.GetEnablePasswordReset(applicationKey);
		}
		
		public bool GetEnablePasswordRetrieval(string applicationKey) {
			return base.Channel.GetEnablePasswordRetrieval(applicationKey);
		}
		
		public int GetMinRequiredPasswordLength(string applicationKey) {
			return base.Channel.GetMinRequiredPasswordLength(applicationKey);
		}
		
		public int GetPasswordAttemptWindow(string applicationKey) {
			return base.Channel.GetPasswordAttemptWindow(applicationKey);
		}
		
		public int GetPasswordFormat(string applicationKey) {
			return base.Channel.GetPasswordFormat(applicationKey);
		}
		
		public string GetPasswordStrengthRegularExpression(string applicationKey) {
			return base.Channel.GetPasswordStrengthRegularExpression(applicationKey);
		}
		
		public bool GetRequiresQuestionAndAnswer(string applicationKey) {
			return base.Channel.GetRequiresQuestionAndAnswer(applicationKey);
		}
		
		public bool GetRequiresUniqueEmail(string applicationKey) {
			return base.Channel.GetRequiresUniqueEmail(applicationKey);
		}
		
		public int GetMaxInvalidPasswordAttempt(string applicationKey) {
			return base.Channel.GetMaxInvalidPasswordAttempt(applicationKey);
		}
		
		public int GetMinRequiredNonAlphanumericCharacters(string applicationKey) {
			return base.Channel.GetMinRequiredNonAlphanumericCharacters(applicationKey);
		}
		
		public bool ChangePassword(string applicationKey, string username, string oldPassword, string newPassword) {
			return base.Channel.ChangePassword(applicationKey, username, oldPassword, newPassword);
		}
		
		public bool ChangePasswordQuestionAndAnswer(string applicationKey, string username, string password, string newPasswordQuestion, string newPasswordAnswer) {
			return base.Channel.ChangePasswordQuestionAndAnswer(applicationKey, username, password, newPasswordQuestion, newPasswordAnswer);
		}
		
		public SecurityAgent.SecurityPrincipal CreateUser(out MembershipCreateStatus status, string applicationKey, string username, string password, string email, string passwordQuestion, string passwordAnswer, bool isApproved, object providerUserKey) {
			return base.Channel.CreateUser(out status, applicationKey, username, password, email, passwordQuestion, passwordAnswer, isApproved, providerUserKey);
		}
		
		public bool DeleteUser(string applicationKey, string operatorToken, string username, bool deleteAllRelatedData) {
			return base.Channel.DeleteUser(applicationKey, operatorToken, username, deleteAllRelatedData);
		}
		
		public SecurityPrincipalCollection FindUsersByEmail(out int totalRecords, string applicationKey, string emailToMatch, int pageIndex, int pageSize) {
			return base.Channel.FindUsersByEmail(out totalRecords, applicationKey, emailToMatch, pageIndex, pageSize);
		}
		
		public SecurityPrincipalCollection FindUsersByName(out int totalRecords, string applicationKey, string usernameToMatch, int pageIndex, int pageSize) {
			return base.Channel.FindUsersByName(out totalRecords, applicationKey, usernameToMatch, pageIndex, pageSize);
		}
		
		public SecurityPrincipalCollection GetAllUsers(out int totalRecords, string applicationKey, string operatorToken, int pageIndex, int pageSize) {
			return base.Channel.GetAllUsers(out totalRecords, applicationKey, operatorToken, pageIndex, pageSize);
		}
		
		public int GetNumberOfUsersOnline(string applicationKey) {
			return base.Channel.GetNumberOfUsersOnline(applicationKey);
		}
		
		public string GetPassword(string applicationKey, string username, string answer) {
			return base.Channel.GetPassword(applicationKey, username, answer);
		}
		
		public SecurityAgent.SecurityPrincipal GetUserByUserName(string applicationKey, string username, bool userIsOnline) {
			return base.Channel.GetUserByUserName(applicationKey, username, userIsOnline);
		}
		
		public SecurityAgent.SecurityPrincipal GetUserByKey(string applicationKey, object providerUserKey, bool userIsOnline) {
			return base.Channel.GetUserByKey(applicationKey, providerUserKey, userIsOnline);
		}
		
		public string GetUserNameByEmail(string applicationKey, string email) {
			return base.Channel.GetUserNameByEmail(applicationKey, email);
		}
		
		public string ResetPassword(string applicationKey, string username, string answer) {
			return base.Channel.ResetPassword(applicationKey, username, answer);
		}
		
		public bool UnlockUser(string applicationKey, string operatorToken, string userName) {
			return base.Channel.UnlockUser(applicationKey, operatorToken, userName);
		}
		
		public void UpdateUser(string applicationKey, string operatorToken, string userName, SecurityAgent.SecurityPrincipal user) {
			base.Channel.UpdateUser(applicationKey, operatorToken, userName, user);
		}
		
		public bool ValidateUser(string applicationKey, string username, string password) {
			return base.Channel.ValidateUser(applicationKey, username, password);
		}
		
		public string ValidateAndRegisterUser(string applicationKey, string username, string password) {
			return base.Channel.ValidateAndRegisterUser(applicationKey, username, password);
		}
		
		public SecurityAgent.SecurityPrincipal ObtainServiceUserByToken(string serviceApp, object userToken) {
			return base.Channel.ObtainServiceUserByToken(serviceApp, userToken);
		}
	}
}

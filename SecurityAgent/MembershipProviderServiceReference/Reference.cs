namespace SecurityAgent.MembershipProviderServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SecurityPrincipal", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SecurityPrincipalCollection))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(string[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Web.Security.MembershipCreateStatus))]
    public class SecurityPrincipal : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CommentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime CreationDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsApprovedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsLockedOutField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsOnlineField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LastActivityDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LastLockoutDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LastLoginDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LastPasswordChangedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PasswordQuestionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private object ProviderUserKeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] RolesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private object SecurityAgentTokenField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool isApproved1Field;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Comment {
            get {
                return this.CommentField;
            }
            set {
                if ((object.ReferenceEquals(this.CommentField, value) != true)) {
                    this.CommentField = value;
                    this.RaisePropertyChanged("Comment");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreationDate {
            get {
                return this.CreationDateField;
            }
            set {
                if ((this.CreationDateField.Equals(value) != true)) {
                    this.CreationDateField = value;
                    this.RaisePropertyChanged("CreationDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailField, value) != true)) {
                    this.EmailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsApproved {
            get {
                return this.IsApprovedField;
            }
            set {
                if ((this.IsApprovedField.Equals(value) != true)) {
                    this.IsApprovedField = value;
                    this.RaisePropertyChanged("IsApproved");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsLockedOut {
            get {
                return this.IsLockedOutField;
            }
            set {
                if ((this.IsLockedOutField.Equals(value) != true)) {
                    this.IsLockedOutField = value;
                    this.RaisePropertyChanged("IsLockedOut");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsOnline {
            get {
                return this.IsOnlineField;
            }
            set {
                if ((this.IsOnlineField.Equals(value) != true)) {
                    this.IsOnlineField = value;
                    this.RaisePropertyChanged("IsOnline");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastActivityDate {
            get {
                return this.LastActivityDateField;
            }
            set {
                if ((this.LastActivityDateField.Equals(value) != true)) {
                    this.LastActivityDateField = value;
                    this.RaisePropertyChanged("LastActivityDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastLockoutDate {
            get {
                return this.LastLockoutDateField;
            }
            set {
                if ((this.LastLockoutDateField.Equals(value) != true)) {
                    this.LastLockoutDateField = value;
                    this.RaisePropertyChanged("LastLockoutDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastLoginDate {
            get {
                return this.LastLoginDateField;
            }
            set {
                if ((this.LastLoginDateField.Equals(value) != true)) {
                    this.LastLoginDateField = value;
                    this.RaisePropertyChanged("LastLoginDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastPasswordChangedDate {
            get {
                return this.LastPasswordChangedDateField;
            }
            set {
                if ((this.LastPasswordChangedDateField.Equals(value) != true)) {
                    this.LastPasswordChangedDateField = value;
                    this.RaisePropertyChanged("LastPasswordChangedDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PasswordQuestion {
            get {
                return this.PasswordQuestionField;
            }
            set {
                if ((object.ReferenceEquals(this.PasswordQuestionField, value) != true)) {
                    this.PasswordQuestionField = value;
                    this.RaisePropertyChanged("PasswordQuestion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public object ProviderUserKey {
            get {
                return this.ProviderUserKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.ProviderUserKeyField, value) != true)) {
                    this.ProviderUserKeyField = value;
                    this.RaisePropertyChanged("ProviderUserKey");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] Roles {
            get {
                return this.RolesField;
            }
            set {
                if ((object.ReferenceEquals(this.RolesField, value) != true)) {
                    this.RolesField = value;
                    this.RaisePropertyChanged("Roles");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public object SecurityAgentToken {
            get {
                return this.SecurityAgentTokenField;
            }
            set {
                if ((object.ReferenceEquals(this.SecurityAgentTokenField, value) != true)) {
                    this.SecurityAgentTokenField = value;
                    this.RaisePropertyChanged("SecurityAgentToken");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.UserNameField, value) != true)) {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="isApproved")]
        public bool isApproved1 {
            get {
                return this.isApproved1Field;
            }
            set {
                if ((this.isApproved1Field.Equals(value) != true)) {
                    this.isApproved1Field = value;
                    this.RaisePropertyChanged("isApproved1");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="SecurityPrincipalCollection", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent", ItemName="SecurityPrincipal")]
    [System.SerializableAttribute()]
    public class SecurityPrincipalCollection : System.Collections.Generic.List<SecurityPrincipal> {
    }
}


namespace SecurityAgent.MembershipProviderServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="MembershipProviderServiceReference.IMembershipProviderService")]
    public interface IMembershipProviderService {
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SecurityPrincipal))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(string[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SecurityPrincipalCollection))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Web.Security.MembershipCreateStatus))]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/ExpireToken", ReplyAction="http://tempuri.org/IMembershipProviderService/ExpireTokenResponse")]
        bool ExpireToken(string applicationKey, object userToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/GetEnablePasswordReset", ReplyAction="http://tempuri.org/IMembershipProviderService/GetEnablePasswordResetResponse")]
        bool GetEnablePasswordReset(string applicationKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/GetEnablePasswordRetrieval", ReplyAction="http://tempuri.org/IMembershipProviderService/GetEnablePasswordRetrievalRespo" +
            "nse")]
        bool GetEnablePasswordRetrieval(string applicationKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/GetMinRequiredPasswordLength", ReplyAction="http://tempuri.org/IMembershipProviderService/GetMinRequiredPasswordLengthRespon" +
            "se")]
        int GetMinRequiredPasswordLength(string applicationKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/GetPasswordAttemptWindow", ReplyAction="http://tempuri.org/IMembershipProviderService/GetPasswordAttemptWindowResponse")]
        int GetPasswordAttemptWindow(string applicationKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/GetPasswordFormat", ReplyAction="http://tempuri.org/IMembershipProviderService/GetPasswordFormatResponse")]
        int GetPasswordFormat(string applicationKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/GetPasswordStrengthRegularExpres" +
            "sion", ReplyAction="http://tempuri.org/IMembershipProviderService/GetPasswordStrengthRegularExpres" +
            "sionResponse")]
        string GetPasswordStrengthRegularExpression(string applicationKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/GetRequiresQuestionAndAnswer", ReplyAction="http://tempuri.org/IMembershipProviderService/GetRequiresQuestionAndAnswerRespons" +
            "e")]
        bool GetRequiresQuestionAndAnswer(string applicationKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/GetRequiresUniqueEmail", ReplyAction="http://tempuri.org/IMembershipProviderService/GetRequiresUniqueEmailResponse" +
            "")]
        bool GetRequiresUniqueEmail(string applicationKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/GetMaxInvalidPasswordAttempt", ReplyAction="http://tempuri.org/IMembershipProviderService/GetMaxInvalidPasswordAttemp" +
            "tResponse")]
        int GetMaxInvalidPasswordAttempt(string applicationKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/GetMinRequiredNonAlphanumericCharacters" +
            "", ReplyAction="http://tempuri.org/IMembershipProviderService/GetMinRequiredNonAlphanumericCharacte" +
            "rsResponse")]
        int GetMinRequiredNonAlphanumericCharacters(string applicationKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/ChangePassword", ReplyAction="http://tempuri.org/IMembershipProviderService/ChangePasswordResponse")]
        bool ChangePassword(string applicationKey, string username, string oldPassword, string newPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/ChangePasswordQuestionAndAnswer", ReplyAction="http://tempuri.org/IMembershipProviderService/ChangePasswordQuestionAnd" +
            "AnswerResponse")]
        bool ChangePasswordQuestionAndAnswer(string applicationKey, string username, string password, string newPasswordQuestion, string newPasswordAnswer);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SecurityPrincipal))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(string[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SecurityPrincipalCollection))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Web.Security.MembershipCreateStatus))]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/CreateUser", ReplyAction="http://tempuri.org/IMembershipProviderService/CreateUserResponse")]
        SecurityPrincipal CreateUser(out System.Web.Security.MembershipCreateStatus status, string applicationKey, string username, string password, string email, string passwordQuestion, string passwordAnswer, bool isApproved, object providerUserKey);
        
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
        SecurityPrincipal GetUserByUserName(string applicationKey, string username, bool userIsOnline);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/GetUserByKey", ReplyAction="http://tempuri.org/IMembershipProviderService/GetUserByKeyResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SecurityPrincipal))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(string[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SecurityPrincipalCollection))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Web.Security.MembershipCreateStatus))]
        SecurityPrincipal GetUserByKey(string applicationKey, object providerUserKey, bool userIsOnline);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/GetUserNameByEmail", ReplyAction="http://tempuri.org/IMembershipProviderService/GetUserNameByEmailResponse")]
        string GetUserNameByEmail(string applicationKey, string email);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/ResetPassword", ReplyAction="http://tempuri.org/IMembershipProviderService/ResetPasswordResponse")]
        string ResetPassword(string applicationKey, string username, string answer);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/UnlockUser", ReplyAction="http://tempuri.org/IMembershipProviderService/UnlockUserResponse")]
        bool UnlockUser(string applicationKey, string operatorToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/UpdateUser", ReplyAction="http://tempuri.org/IMembershipProviderService/UpdateUserResponse")]
        void UpdateUser(string applicationKey, string operatorToken, string userName, SecurityPrincipal user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/ValidateUser", ReplyAction="http://tempuri.org/IMembershipProviderService/ValidateUserResponse")]
        bool ValidateUser(string applicationKey, string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/ValidateAndRegisterUser", ReplyAction="http://tempuri.org/IMembershipProviderService/ValidateAndRegisterUserResponse")]
        string ValidateAndRegisterUser(string applicationKey, string username, string password);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SecurityPrincipal))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(string[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SecurityPrincipalCollection))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Web.Security.MembershipCreateStatus))]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMembershipProviderService/ObtainServiceUserByToken", ReplyAction="http://tempuri.org/IMembershipProviderService/ObtainServiceUserByTokenRespons" +
            "e")]
        SecurityPrincipal ObtainServiceUserByToken(string serviceApp, object userToken);
    }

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
        
        public SecurityPrincipal CreateUser(out System.Web.Security.MembershipCreateStatus status, string applicationKey, string username, string password, string email, string passwordQuestion, string passwordAnswer, bool isApproved, object providerUserKey) {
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
        
        public SecurityPrincipal GetUserByUserName(string applicationKey, string username, bool userIsOnline) {
            return base.Channel.GetUserByUserName(applicationKey, username, userIsOnline);
        }
        
        public SecurityPrincipal GetUserByKey(string applicationKey, object providerUserKey, bool userIsOnline) {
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
        
        public void UpdateUser(string applicationKey, string operatorToken, string userName, SecurityPrincipal user) {
            base.Channel.UpdateUser(applicationKey, operatorToken, userName, user);
        }
        
        public bool ValidateUser(string applicationKey, string username, string password) {
            return base.Channel.ValidateUser(applicationKey, username, password);
        }
        
        public string ValidateAndRegisterUser(string applicationKey, string username, string password) {
            return base.Channel.ValidateAndRegisterUser(applicationKey, username, password);
        }
        
        public SecurityPrincipal ObtainServiceUserByToken(string serviceApp, object userToken) {
            return base.Channel.ObtainServiceUserByToken(serviceApp, userToken);
        }
    }
}

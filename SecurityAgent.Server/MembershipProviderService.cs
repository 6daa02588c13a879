/*
 * Exposes ASP.NET membership operations per application. Each public method turns an application
 * key into a MembershipProvider through GetProvider, which goes from application definition to
 * realm to the realm's named provider or the default one. It then forwards the call and maps any
 * returned MembershipUser to a SecurityPrincipal with ConvertUser. Token operations go through
 * Repository. ValidateAndRegisterUser checks credentials and creates a token.
 * ObtainServiceUserByToken resolves a token to its realm's user. ExpireToken deletes a token only
 * for the application that created it. The class holds no fields, so every call resolves its
 * provider afresh.
 */
using System;
using System.Linq;
using System.Web.Security;
using System.ServiceModel;
using FennoLia;
using FennoLia.Entities;
using PostSharp.Aspects;

namespace SecurityAgent
{
    /// <summary>
    /// The same aspect is also placed on each public member below, alongside the access attributes
    /// on the administrative operations.
    /// </summary>
    [SecurityExceptionHandler]
    public class MembershipProviderService : IMembershipProviderService
    {
        #region Private methods
        /// <summary>
        /// Get provider for application
        /// </summary>
        /// <param name="applicationKey">Application key</param>
        /// <returns>Returns membership provider associated with application</returns>
        protected MembershipProvider GetProvider(string applicationKey)
        {
            // Only null is rejected here, and it keeps its ArgumentNullException type because the
            // check sits outside the try. An empty or malformed key passes this check and fails
            // later in Guid parsing inside the try.
            if (applicationKey == null)
            {
                throw new ArgumentNullException("Application Key Not Provided");
            }

            MembershipProvider provider;
            try
            {
                // new Guid throws FormatException for text that is not a GUID. If the definition
                // or realm lookup yields null, the next member access throws instead. Either way
                // the error lands in the catch below.
                ApplicationDefination appDef = Repository.GetApplicationDefinition(new Guid(applicationKey));
                Realm realm = Repository.GetRealm(appDef.Realm);

                // A realm with no provider name falls back to the default Membership.Provider. A
                // name that is not in the configured provider collection makes the indexer return
                // null, and that null is returned as the provider.
                if (realm.AuthenticationProviderName != null)
                    provider = Membership.Providers[realm.AuthenticationProviderName];
                else
                    provider = Membership.Provider;
            }
            catch (Exception ex)
            {
                // Every failure in the lookup is rethrown as a plain Exception whose message joins
                // the key and the inner message, for example "Error In Getting Realm For abc:…".
                // The original exception is not attached, so callers see only this message.
                throw new Exception("Error In Getting Realm For " + applicationKey + ":" + ex.Message); 
            }

            return provider;
        }

        /// <summary>
        /// Provider for service application
        /// This method assumes service applications belong to the same realm and uses only one membership provider
        /// </summary>
        /// <param name="providerName">Provider name</param>
        /// <returns>Returns the named membership provider, or the default provider when no name is given</returns>
        protected MembershipProvider GetProviderByName(string providerName)
        {
            MembershipProvider provider;
            // Uses the same null-name fallback as GetProvider but goes straight to the provider
            // name, without any repository lookup.
            if (providerName != null)
                provider = Membership.Providers[providerName];
            else
                provider = Membership.Provider;

            return provider;
        }

        /// <summary>
        /// Copies the public profile fields of a membership user into the service's transport type.
        /// A null user maps to null, so provider lookups that find nothing come back to the client
        /// as null.
        /// </summary>
        protected SecurityPrincipal ConvertUser(MembershipUser user)
        {
            if (user == null)
                return null;

            SecurityPrincipal userConverted = new SecurityPrincipal()
            {
                Comment = user.Comment,
                CreationDate = user.CreationDate,
                Email = user.Email,
                IsApproved = user.IsApproved,
                IsLockedOut = user.IsLockedOut,
                IsOnline = user.IsOnline,
                LastActivityDate = user.LastActivityDate,
                LastLockoutDate = user.LastLockoutDate,
                LastLoginDate = user.LastLoginDate,
                LastPasswordChangedDate = user.LastPasswordChangedDate,
                PasswordQuestion = user.PasswordQuestion,
                ProviderUserKey = user.ProviderUserKey,
                UserName = user.UserName
            };
            return userConverted;
        }

        protected MembershipUser ConvertUser(SecurityPrincipal user)
        {
            if (user == null)
                return null;

            // The provider name passed to the constructor is always the fixed string
            // "SecurityAgentServiceProvider", whichever provider will later receive this object.
            // The arguments follow the MembershipUser constructor order: name, key, email,
            // question, comment, approval, lockout, then the five dates.
            MembershipUser oldUser = new MembershipUser("SecurityAgentServiceProvider", user.UserName,
                user.ProviderUserKey, user.Email, user.PasswordQuestion,
                user.Comment, user.IsApproved, user.IsLockedOut, user.CreationDate, user.LastLoginDate,
                user.LastActivityDate, user.LastPasswordChangedDate, user.LastLockoutDate);
            return oldUser;
        }
        #endregion

        #region Implementation of Members
        /// <summary>
        /// These setting getters resolve the provider on every call, so each one reports the
        /// configuration of the provider chosen for that application's realm.
        /// </summary>
        [SecurityExceptionHandler]
        public bool GetEnablePasswordReset(string applicationKey)
        {
            return GetProvider(applicationKey).EnablePasswordReset;
        }

        [SecurityExceptionHandler]
        public bool GetEnablePasswordRetrieval(string applicationKey)
        {
            return GetProvider(applicationKey).EnablePasswordRetrieval;
        }

        [SecurityExceptionHandler]
        public int GetMinRequiredPasswordLength(string applicationKey)
        {
            return GetProvider(applicationKey).MinRequiredPasswordLength;
        }

        [SecurityExceptionHandler]
        public int GetPasswordAttemptWindow(string applicationKey)
        {
            return GetProvider(applicationKey).PasswordAttemptWindow;
        }

        [SecurityExceptionHandler]
        public int GetPasswordFormat(string applicationKey)
        {
            // The MembershipPasswordFormat enum is sent as its integer value: Clear is 0, Hashed
            // is 1 and Encrypted is 2.
            return (int)GetProvider(applicationKey).PasswordFormat;
        }

        [SecurityExceptionHandler]
        public string GetPasswordStrengthRegularExpression(string applicationKey)
        {
            return GetProvider(applicationKey).PasswordStrengthRegularExpression;
        }

        [SecurityExceptionHandler]
        public bool GetRequiresQuestionAndAnswer(string applicationKey)
        {
            return GetProvider(applicationKey).RequiresQuestionAndAnswer;
        }

        [SecurityExceptionHandler]
        public bool GetRequiresUniqueEmail(string applicationKey)
        {
            return GetProvider(applicationKey).RequiresUniqueEmail;
        }

        [SecurityExceptionHandler]
        public int GetMaxInvalidPasswordAttempt(string applicationKey)
        {
            return GetProvider(applicationKey).MaxInvalidPasswordAttempts;
        }

        [SecurityExceptionHandler]
        public int GetMinRequiredNonAlphanumericCharacters(string applicationKey)
        {
            return GetProvider(applicationKey).MinRequiredNonAlphanumericCharacters;
        }

        [SecurityExceptionHandler]
        public bool ChangePassword(string applicationKey, string username, string oldPassword, string newPassword)
        {
            return GetProvider(applicationKey).ChangePassword(username, oldPassword, newPassword);
        }

        [SecurityExceptionHandler]
        public bool ChangePasswordQuestionAndAnswer(string applicationKey, string username, string password,
            string newPasswordQuestion, string newPasswordAnswer)
        {
            return GetProvider(applicationKey).ChangePasswordQuestionAndAnswer(username, password, newPasswordQuestion, newPasswordAnswer);
        }

        [SecurityExceptionHandler]
        public SecurityPrincipal CreateUser(string applicationKey, string username, string password, string email, string passwordQuestion,
            string passwordAnswer, bool isApproved, object providerUserKey, out MembershipCreateStatus status)
        {
            // The provider sets status on every path. On failure it returns a null user, and
            // status explains why, for example DuplicateUserName.
            MembershipUser u = GetProvider(applicationKey)
                .CreateUser(username, password, email, passwordQuestion,
                passwordAnswer, isApproved, providerUserKey, out status);

            // Only a created user is converted. Otherwise the client relies on status to learn the
            // outcome.
            if (u != null)
                return ConvertUser(u);
            else
                return null;
        }

        [SecurityExceptionHandler][RequireAdminAccess]
        public bool DeleteUser(string applicationKey, string operatorToken, string username, bool deleteAllRelatedData)
        {
            return GetProvider(applicationKey).DeleteUser(username, deleteAllRelatedData);
        }

        [SecurityExceptionHandler]
        public SecurityPrincipalCollection FindUsersByEmail(string applicationKey, string emailToMatch, int pageIndex, int pageSize, out int totalRecords)
        {
            // pageIndex is zero-based. totalRecords counts every match, not just those on the
            // returned page. With pageSize 10 and 25 matches, index 2 returns 5 users and
            // totalRecords is 25.
            MembershipUserCollection users = GetProvider(applicationKey)
                .FindUsersByEmail(emailToMatch, pageIndex, pageSize, out totalRecords);

            SecurityPrincipalCollection membershipUserCollection = new SecurityPrincipalCollection();
            // Each MembershipUser on the page is converted one by one, so the result keeps the
            // provider's order.
            foreach (MembershipUser user in users)
            {
                membershipUserCollection.Add(ConvertUser(user));
            } 

            return membershipUserCollection;
        }

        [SecurityExceptionHandler]
        public SecurityPrincipalCollection FindUsersByName(string applicationKey, string usernameToMatch, int pageIndex, int pageSize, out int totalRecords)
        {
            MembershipUserCollection users = GetProvider(applicationKey)
                .FindUsersByName(usernameToMatch, pageIndex, pageSize, out totalRecords);

            SecurityPrincipalCollection membershipUserCollection = new SecurityPrincipalCollection();
            foreach (MembershipUser user in users)
            {
                membershipUserCollection.Add(ConvertUser(user));
            } 

            return membershipUserCollection;
        }

        [SecurityExceptionHandler][RequireAdminAccess]
        public SecurityPrincipalCollection GetAllUsers(string applicationKey, string operatorToken, int pageIndex, int pageSize, out int totalRecords)
        {
            // Paging works as in the find methods: totalRecords counts all users of the provider,
            // not just this page.
            MembershipUserCollection users = GetProvider(applicationKey)
                .GetAllUsers(pageIndex, pageSize, out totalRecords);

            SecurityPrincipalCollection membershipUserCollection = new SecurityPrincipalCollection();
            foreach (MembershipUser user in users)
            {
                membershipUserCollection.Add(ConvertUser(user));
            } 

            return membershipUserCollection;
        }

        [SecurityExceptionHandler]
        public int GetNumberOfUsersOnline(string applicationKey)
        {
            return GetProvider(applicationKey).GetNumberOfUsersOnline();
        }

        [SecurityExceptionHandler]
        public string GetPassword(string applicationKey, string username, string answer)
        {
            return GetProvider(applicationKey).GetPassword(username, answer);
        }

        [SecurityExceptionHandler]
        public SecurityPrincipal GetUserByUserName(string applicationKey, string username, bool userIsOnline)
        {
            // With userIsOnline true, the provider updates the user's last-activity date as part
            // of the lookup. A missing user comes back as null.
            return ConvertUser(GetProvider(applicationKey).GetUser(username, userIsOnline));
        }

        [SecurityExceptionHandler]
        public SecurityPrincipal GetUserByKey(string applicationKey, object providerUserKey, bool userIsOnline)
        {
            return ConvertUser(GetProvider(applicationKey).GetUser(providerUserKey, userIsOnline));
        }

        [SecurityExceptionHandler]
        public SecurityPrincipal ObtainServiceUserByToken(string serviceApp, object userToken)
        {
            // The token object is turned into text and parsed as a Guid. A null token or text that
            // is not a GUID throws here, before any lookup. An unknown GUID yields a null token
            // and the method returns null.
            FennoLia.Entities.SecurityToken authToken = Repository.GetToken(new Guid(userToken.ToString()));
            if (authToken != null)
            {
                // The realm comes from the token itself rather than from serviceApp, so the
                // provider name is taken straight from that realm.
                Realm service_realm = Repository.GetRealm(authToken.Realm);
                MembershipProvider srv_provider = GetProviderByName(service_realm.AuthenticationProviderName);

                if (srv_provider != null)
                    return ConvertUser(srv_provider.GetUser(authToken.UserName, true));
                else
                    return null;
            }
            else
                return null;
        }

        [SecurityExceptionHandler]
        public bool ExpireToken(string applicationKey, object userToken)
        {
            FennoLia.Entities.SecurityToken authToken = Repository.GetToken(new Guid(userToken.ToString()));
            if (authToken != null)
            {
                // Only the application that created the token may expire it. Another key, even a
                // valid one, gets an UnauthorizedAccessFault that names the token's source
                // application.
                if (authToken.SourceApplication != new Guid(applicationKey))
                {
                    UnauthorizedAccessFault fault = new UnauthorizedAccessFault();
                    fault.Application = authToken.SourceApplication.ToString().Trim();
                    fault.Object = "UserToken";
                    fault.Message = "Token was created from a different application";
                    fault.UserToken = userToken.ToString().Trim();
                    throw new FaultException<UnauthorizedAccessFault>(fault);
                }

                // The token is parsed a second time for the delete. The repository's result is
                // returned as is. An unknown token never reaches this point and yields false.
                return Repository.DeleteUserToken(new Guid(userToken.ToString()));
            }
            else
                return false;
        }

        [SecurityExceptionHandler]
        public string GetUserNameByEmail(string applicationKey, string email)
        {
            return GetProvider(applicationKey).GetUserNameByEmail(email);
        }

        [SecurityExceptionHandler]
        public string ResetPassword(string applicationKey, string username, string answer)
        {
            return GetProvider(applicationKey).ResetPassword(username, answer);
        }

        [SecurityExceptionHandler][RequireAdminOrSelfAccess]
        public void UpdateUser(string applicationKey, string operatorToken, string userName, SecurityPrincipal user)
        {
            // The comparison ignores case, so "Alice" in the path matches "alice" in the record. A
            // null user skips the check and reaches the provider as null through ConvertUser.
            if (user != null && !string.Equals(user.UserName, userName, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("User name does not match the user to update", "user");

            GetProvider(applicationKey).UpdateUser(ConvertUser(user));
        }

        [SecurityExceptionHandler]
        public bool ValidateUser(string applicationKey, string username, string password)
        {
            return GetProvider(applicationKey).ValidateUser(username, password);
        }

        [SecurityExceptionHandler][RequireAdminAccess]
        public bool UnlockUser(string applicationKey, string operatorToken, string userName)
        {
            return GetProvider(applicationKey).UnlockUser(userName);
        }

        [SecurityExceptionHandler]
        public string ValidateAndRegisterUser(string applicationKey, string username, string password)
        {
            MembershipProvider provider = GetProvider(applicationKey);
            // This is the only caller that checks for a null provider, the case where the realm
            // names a provider that is not configured. It turns that case into a fault instead of
            // a null dereference.
            if (provider == null)
                throw new FaultException(new FaultReason("Unabled to find realm definition for application" + applicationKey),
                    new FaultCode("Invalid Parameter"));

            // Validation runs before any token exists, so failed credentials never create a
            // repository entry.
            bool validationResult = provider.ValidateUser(username, password);
            if (validationResult == true)
            {
                // The token is stored against the raw application key string and the user name. It
                // is returned in GUID text form, which a client later passes to
                // ObtainServiceUserByToken or ExpireToken.
                Guid authToken = Repository.CreateToken(applicationKey, username);
                return authToken.ToString().Trim();
            }
            else
                return null;
        }

        #endregion

    }
}

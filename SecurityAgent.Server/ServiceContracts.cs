/*
 * Declares the WCF service contracts for five security services: object authorization, field
 * authorization, membership, profiles and roles. Each contract only lists operations and the typed
 * faults a client may receive; the implementations that honour them live elsewhere. Every
 * operation but one takes an applicationKey first, so one host can serve several applications.
 * Calls that change or list data for other users take an operatorToken, and per-user reads mostly
 * take a userToken. The membership and role contracts are public, while the object, field and
 * profile contracts are internal to this assembly.
 */
using PostSharp.Aspects;
using PostSharp.Extensibility;
using FennoLia.Entities;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Web.Configuration;
using System.Web.Hosting;
using System.Web.Security;

namespace SecurityAgent
{
    #region Object Security Service
    #region Service Interface
    /// <summary>
    /// Answers object-level authorization questions for the user behind userToken. The object is
    /// named by a plain string, so callers and server must agree on the names. Operations that can
    /// also return UnauthorizedAccessFault are the ones handing back claim data or settings rather
    /// than a bare yes/no or number.
    /// </summary>
    [ServiceContract()]
    internal interface IObjectSecurityService
    {
        /// <summary>
        /// Returns the caller's authorization for objectName as an Int32. Only SecurityFault is
        /// declared, so a denied lookup has no separate typed fault here.
        /// </summary>
        [OperationContract()]
        [FaultContract(typeof(SecurityFault))]
        Int32 GetObjectAuthorization(String applicationKey, String userToken, String objectName);

        /// <summary>
        /// Returns the full claim for the object. requireFieldLevel is passed through unchanged to
        /// the implementation, so its effect on the result is set there, not by this contract.
        /// </summary>
        [OperationContract()]
        [FaultContract(typeof(SecurityFault))]
        [FaultContract(typeof(UnauthorizedAccessFault))]
        ObjectClaim GetObjectClaim(String applicationKey, String userToken, String objectName, Boolean requireFieldLevel);

        /// <summary>
        /// operation is a plain Int32 that the implementation checks against the user's rights. The
        /// contract fixes no range for it.
        /// </summary>
        [OperationContract()]
        [FaultContract(typeof(SecurityFault))]
        Boolean IsObjectAuthorized(String applicationKey, String userToken, String objectName, Int32 operation);

        /// <summary>
        /// Lists claims for every object in the application, and requireFieldDetail plays the same
        /// role as requireFieldLevel on GetObjectClaim. With many objects and field detail turned
        /// on, the reply can grow large.
        /// </summary>
        [OperationContract()]
        [FaultContract(typeof(SecurityFault))]
        [FaultContract(typeof(UnauthorizedAccessFault))]
        ObjectClaim[] GetAllObjects(String applicationKey, String userToken, Boolean requireFieldDetail);

        /// <summary>
        /// Same as GetAllObjects but filtered by category. The category string is matched by the
        /// implementation.
        /// </summary>
        [OperationContract()]
        [FaultContract(typeof(SecurityFault))]
        [FaultContract(typeof(UnauthorizedAccessFault))]
        ObjectClaim[] GetObjectsByCategory(String applicationKey, String userToken, String category, Boolean requireFieldDetail);

        /// <summary>
        /// Reads one named setting of an object as a string, so any typed value has to be parsed by
        /// the caller.
        /// </summary>
        [OperationContract()]
        [FaultContract(typeof(SecurityFault))]
        [FaultContract(typeof(UnauthorizedAccessFault))]
        String GetObjectSettingValue(String applicationKey, String userToken, String objectName, String setting);

        /// <summary>
        /// Returns all settings of the object in a single string. The format of that string is
        /// decided by the implementation.
        /// </summary>
        [OperationContract()]
        [FaultContract(typeof(SecurityFault))]
        [FaultContract(typeof(UnauthorizedAccessFault))]
        String GetObjectSettings(String applicationKey, String userToken, String objectName);

        /// <summary>
        /// Writes one setting as a string pair and reports success as a Boolean. This is the only
        /// write operation in the object contract.
        /// </summary>
        [OperationContract()]
        [FaultContract(typeof(SecurityFault))]
        [FaultContract(typeof(UnauthorizedAccessFault))]
        Boolean SetObjectSetting(String applicationKey, String userToken, String objectName, String setting, String value);
    }
    #endregion
    #endregion

    #region Field Security Service
    #region Service Interface
    /// <summary>
    /// Field-level counterpart of the object contract. Every call names both objectName and
    /// fieldName, so a field is only found within its object.
    /// </summary>
    [ServiceContract()]
    internal interface IFieldSecurityService
    {
        /// <summary>
        /// Field version of GetObjectAuthorization, returning the authorization as an Int32 with
        /// only SecurityFault declared.
        /// </summary>
        [OperationContract()]
        [FaultContract(typeof(SecurityFault))]
        Int32 GetFieldAuthorization(String applicationKey, String userToken, String objectName, String fieldName);

        /// <summary>
        /// Returns the field claim. Unlike GetObjectClaim, it does not declare
        /// UnauthorizedAccessFault.
        /// </summary>
        [OperationContract()]
        [FaultContract(typeof(SecurityFault))]
        FieldClaim GetFieldClaim(String applicationKey, String userToken, String objectName, String fieldName);

        /// <summary>
        /// operation is an Int32 checked by the implementation, as on IsObjectAuthorized.
        /// </summary>
        [OperationContract()]
        [FaultContract(typeof(SecurityFault))]
        Boolean IsFieldAuthorized(String applicationKey, String userToken, String objectName, String fieldName, Int32 operation);

        /// <summary>
        /// Reads one named field setting as a string. It declares UnauthorizedAccessFault, unlike
        /// the claim and authorization calls above.
        /// </summary>
        [OperationContract()]
        [FaultContract(typeof(SecurityFault))]
        [FaultContract(typeof(UnauthorizedAccessFault))]
        String GetFieldSettingValue(String applicationKey, String userToken, String objectName, String fieldName, String setting);

        /// <summary>
        /// Returns all settings of one field in a single string whose format the implementation
        /// decides.
        /// </summary>
        [OperationContract()]
        [FaultContract(typeof(SecurityFault))]
        [FaultContract(typeof(UnauthorizedAccessFault))]
        String GetFieldSettings(String applicationKey, String userToken, String objectName, String fieldName);
    }
    #endregion
    #endregion

    #region Membership Service
    #region Service Interface
    /// <summary>
    /// Membership operations shaped like the ASP.NET MembershipProvider members, each with an
    /// applicationKey added at the front. Admin operations also take an operatorToken after the
    /// key.
    /// </summary>
    [ServiceContract]
    public interface IMembershipProviderService
    {
        #region Properties

        /// <summary>
        /// The Properties region exposes provider settings as getters, because a WCF contract can
        /// only carry operations, not properties. None of these getters declares a fault.
        /// </summary>
        [OperationContract]
        bool GetEnablePasswordReset(string applicationKey);

        [OperationContract]
        bool GetEnablePasswordRetrieval(string applicationKey);

        [OperationContract]
        int GetMinRequiredPasswordLength(string applicationKey);

        [OperationContract]
        int GetPasswordAttemptWindow(string applicationKey);

        /// <summary>
        /// Returns the password format as an int, not as an enum, so the client must map the number
        /// back itself.
        /// </summary>
        [OperationContract]
        int GetPasswordFormat(string applicationKey);

        [OperationContract]
        string GetPasswordStrengthRegularExpression(string applicationKey);

        [OperationContract]
        bool GetRequiresQuestionAndAnswer(string applicationKey);

        [OperationContract]
        bool GetRequiresUniqueEmail(string applicationKey);

        [OperationContract]
        int GetMaxInvalidPasswordAttempt(string applicationKey);

        [OperationContract]
        int GetMinRequiredNonAlphanumericCharacters(string applicationKey);

        #endregion

        #region Methods

        /// <summary>
        /// From here on, operations take the username and password directly rather than a token.
        /// Results come back as a bool, with SecurityFault as the only declared fault.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(SecurityFault))]
        bool ChangePassword(string applicationKey, string username, string oldPassword, string newPassword);

        [OperationContract]
        [FaultContract(typeof(SecurityFault))]
        bool ChangePasswordQuestionAndAnswer(string applicationKey, string username, string password, string newPasswordQuestion, string newPasswordAnswer);

        /// <summary>
        /// status is an out parameter, which WCF sends back in the reply message next to the
        /// returned SecurityPrincipal. Callers should read status, because the returned principal
        /// alone may not show why creation failed. providerUserKey is typed Object, so what a
        /// client may send there depends on what the serializer can resolve.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(SecurityFault))]
        SecurityPrincipal CreateUser(string applicationKey,
                                     string username,
                                     string password,
                                     string email,
                                     string passwordQuestion,
                                     string passwordAnswer,
                                     bool isApproved,
                                     object providerUserKey,
                                     out MembershipCreateStatus status);

        /// <summary>
        /// One of the few membership calls that needs an operatorToken and can return
        /// UnauthorizedAccessFault. deleteAllRelatedData is passed to the implementation unchanged.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(SecurityFault))]
        [FaultContract(typeof(UnauthorizedAccessFault))]
        Boolean DeleteUser(String applicationKey, String operatorToken, String username, Boolean deleteAllRelatedData);

        /// <summary>
        /// Paged search. pageIndex and pageSize select the page, and totalRecords returns the full
        /// match count so the client can work out how many pages there are.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(SecurityFault))]
        SecurityPrincipalCollection FindUsersByEmail(string applicationKey, string emailToMatch, int pageIndex, int pageSize, out int totalRecords);

        [OperationContract]
        [FaultContract(typeof(SecurityFault))]
        SecurityPrincipalCollection FindUsersByName(string applicationKey, string usernameToMatch, int pageIndex, int pageSize, out int totalRecords);

        /// <summary>
        /// Paged like the find operations, but gated by operatorToken, and it can return
        /// UnauthorizedAccessFault.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(SecurityFault))]
        [FaultContract(typeof(UnauthorizedAccessFault))]
        SecurityPrincipalCollection GetAllUsers(String applicationKey, String operatorToken, int pageIndex, int pageSize, out int totalRecords);

        [OperationContract]
        [FaultContract(typeof(SecurityFault))]
        int GetNumberOfUsersOnline(string applicationKey);

        /// <summary>
        /// Returns the stored password when given the answer to the security question, with only
        /// SecurityFault declared.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(SecurityFault))]
        string GetPassword(string applicationKey, string username, string answer);

        [OperationContract]
        [FaultContract(typeof(SecurityFault))]
        SecurityPrincipal GetUserByUserName(string applicationKey, string username, bool userIsOnline);

        [OperationContract]
        [FaultContract(typeof(SecurityFault))]
        SecurityPrincipal GetUserByKey(string applicationKey, object providerUserKey, bool userIsOnline);

        [OperationContract]
        [FaultContract(typeof(SecurityFault))]
        string GetUserNameByEmail(string applicationKey, string email);

        /// <summary>
        /// Returns the new password as a string, which is sent back in the reply to the caller.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(SecurityFault))]
        string ResetPassword(string applicationKey, string username, string answer);

        [OperationContract]
        [FaultContract(typeof(SecurityFault))]
        [FaultContract(typeof(UnauthorizedAccessFault))]
        bool UnlockUser(String applicationKey, String operatorToken, string userName);

        [OperationContract]
        [FaultContract(typeof(SecurityFault))]
        [FaultContract(typeof(UnauthorizedAccessFault))]
        void UpdateUser(String applicationKey, String operatorToken, string userName, SecurityPrincipal user);

        /// <summary>
        /// Only checks the credentials and returns a bool. Use ValidateAndRegisterUser when a token
        /// string is needed back.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(SecurityFault))]
        bool ValidateUser(string applicationKey, string username, string password);

        /// <summary>
        /// Returns a String instead of a bool, so a successful validation gives the caller a value
        /// to pass later as a token.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(SecurityFault))]
        String ValidateAndRegisterUser(string applicationKey, string username, string password);

        /// <summary>
        /// The only operation that does not start with applicationKey. It takes serviceApp instead,
        /// and the token is typed Object, not String.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(SecurityFault))]
        SecurityPrincipal ObtainServiceUserByToken(String serviceApp, Object userToken);


        /// <summary>
        /// Takes the token as Object, as ObtainServiceUserByToken does, and reports through a
        /// Boolean whether it was expired.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(SecurityFault))]
        [FaultContract(typeof(UnauthorizedAccessFault))]
        Boolean ExpireToken(String applicationKey, Object userToken);
        #endregion
    }
    #endregion
    #endregion

    #region Profile Service
    #region Service Interface
    /// <summary>
    /// Profile maintenance and property access. Admin, bulk and inactive-profile operations take an
    /// operatorToken, while reading and writing property values take a userToken.
    /// </summary>
    [ServiceContract()]
    internal interface IProfileProviderService
    {
        /// <summary>
        /// Returns the number of profiles deleted. userInactiveSinceDate is the cut-off date handed
        /// to the implementation.
        /// </summary>
        [OperationContract()]
        [FaultContract(typeof(SecurityFault))]
        [FaultContract(typeof(UnauthorizedAccessFault))]
        Int32 DeleteInactiveProfiles(String applicationKey, String operatorToken, DateTime userInactiveSinceDate);

        [OperationContract()]
        [FaultContract(typeof(SecurityFault))]
        [FaultContract(typeof(UnauthorizedAccessFault))]
        Int32 DeleteProfilesByUsername(String applicationKey, String operatorToken, String[] usernames);

        /// <summary>
        /// Paged like the membership searches, with totalRecords returned through the reply
        /// message.
        /// </summary>
        [OperationContract()]
        [FaultContract(typeof(SecurityFault))]
        [FaultContract(typeof(UnauthorizedAccessFault))]
        List<ProfileInfo> FindInactiveProfilesByUserName(String applicationKey, String operatorToken, String usernameToMatch, DateTime userInactiveSinceDate, Int32 pageIndex, Int32 pageSize, out Int32 totalRecords);

        /// <summary>
        /// Takes an operatorToken like its neighbours but declares only SecurityFault.
        /// </summary>
        [OperationContract()]
        [FaultContract(typeof(SecurityFault))]
        List<ProfileInfo> FindProfilesByUserName(String applicationKey, String operatorToken, String usernameToMatch, Int32 pageIndex, Int32 pageSize, out Int32 totalRecords);

        [OperationContract()]
        [FaultContract(typeof(SecurityFault))]
        [FaultContract(typeof(UnauthorizedAccessFault))]
        List<ProfileInfo> GetAllInactiveProfiles(String applicationKey, String operatorToken, DateTime userInactiveSinceDate, Int32 pageIndex, Int32 pageSize, out Int32 totalRecords);

        [OperationContract()]
        [FaultContract(typeof(SecurityFault))]
        [FaultContract(typeof(UnauthorizedAccessFault))]
        List<ProfileInfo> GetAllProfiles(String applicationKey, String operatorToken, Int32 pageIndex, Int32 pageSize, out Int32 totalRecords);

        [OperationContract()]
        [FaultContract(typeof(SecurityFault))]
        [FaultContract(typeof(UnauthorizedAccessFault))]
        Int32 GetNumberOfInactiveProfiles(String applicationKey, String operatorToken, DateTime userInactiveSinceDate);

        /// <summary>
        /// Reads the named properties for UserName. The caller's identity comes from userToken, and
        /// UserName picks the profile, so the two can refer to different users.
        /// </summary>
        [OperationContract()]
        [FaultContract(typeof(SecurityFault))]
        ProfilePropertyValueCollection GetPropertyValues(String applicationKey, String userToken, String UserName, String[] PropertyNames);

        /// <summary>
        /// Writes the given property values and reports success as a Boolean.
        /// </summary>
        [OperationContract()]
        [FaultContract(typeof(SecurityFault))]
        Boolean SetPropertyValues(String applicationKey, String userToken, String userName, ProfilePropertyValue[] values);
    }
    #endregion
    #endregion

    #region Role Service
    #region Service Interface
    /// <summary>
    /// Role management for one application. Most operations need an operatorToken and may return
    /// UnauthorizedAccessFault, but the per-user read operations take a userToken.
    /// </summary>
    [ServiceContract]
    public interface IRoleProviderService
    {
        /// <summary>
        /// The only role operation without UnauthorizedAccessFault, so a caller can ask whether it
        /// is an admin without that fault being declared.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(SecurityFault))]
        bool IsAuthorizedAdmin(String applicationKey, String userToken);

        /// <summary>
        /// Takes two arrays, so it maps many users onto many roles in a single call.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(SecurityFault))]
        [FaultContract(typeof(UnauthorizedAccessFault))]
        void AddUsersToRoles(String applicationKey, String operatorToken, string[] usernames, string[] roleNames);

        [OperationContract]
        [FaultContract(typeof(SecurityFault))]
        [FaultContract(typeof(UnauthorizedAccessFault))]
        void CreateRole(String applicationKey, String operatorToken, string roleName);

        /// <summary>
        /// throwOnPopulatedRole is passed to the implementation and decides how a role that still
        /// has members is treated.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(SecurityFault))]
        [FaultContract(typeof(UnauthorizedAccessFault))]
        void DeleteRole(String applicationKey, String operatorToken, string roleName, bool throwOnPopulatedRole);

        /// <summary>
        /// usernameToMatch narrows the members of roleName, and the matching rule is set by the
        /// implementation.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(SecurityFault))]
        [FaultContract(typeof(UnauthorizedAccessFault))]
        string[] FindUsersInRole(String applicationKey, String operatorToken, string roleName, string usernameToMatch);

        [OperationContract]
        [FaultContract(typeof(SecurityFault))]
        [FaultContract(typeof(UnauthorizedAccessFault))]
        RoleCollection GetAllRoles(String applicationKey, String operatorToken);

        /// <summary>
        /// Lists the roles of username, gated by the caller's userToken rather than an
        /// operatorToken.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(SecurityFault))]
        [FaultContract(typeof(UnauthorizedAccessFault))]
        RoleCollection GetRolesForUser(String applicationKey, String userToken, string username);

        [OperationContract]
        [FaultContract(typeof(SecurityFault))]
        [FaultContract(typeof(UnauthorizedAccessFault))]
        string[] GetUsersInRole(String applicationKey, String userToken, string roleName);

        /// <summary>
        /// Like GetRolesForUser, this checks membership for a named user on behalf of the token
        /// holder.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(SecurityFault))]
        [FaultContract(typeof(UnauthorizedAccessFault))]
        bool IsUserInRole(String applicationKey, String userToken, string username, string roleName);

        [OperationContract]
        [FaultContract(typeof(SecurityFault))]
        [FaultContract(typeof(UnauthorizedAccessFault))]
        void RemoveUsersFromRoles(String applicationKey, String operatorToken, string[] usernames, string[] roleNames);

        /// <summary>
        /// Needs an operatorToken even though it only reads whether the role exists.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(SecurityFault))]
        [FaultContract(typeof(UnauthorizedAccessFault))]
        bool RoleExists(String applicationKey, String operatorToken, string roleName);
    }
    #endregion
    #endregion
}

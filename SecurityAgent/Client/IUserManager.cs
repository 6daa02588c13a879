/*
 * Declares the calls a client makes to the security service: sign-in, role and object-access
 * checks, claim listing and profile property reads and writes, each taking an application key.
 */
namespace SecurityAgent.Client
{
    public interface IUserManager
    {
        /// <summary>
        /// Success comes back as the result and the token through the out parameter.
        /// </summary>
        bool Authenticate(string applicationKey, string userName, string password, out string userToken);
        bool IsInRole(string applicationKey, string userToken, string userName, string role);
        string[] GetRoles(string applicationKey, string currentToken, string userName);
        AccessLevel CheckObjectAccess(string applicationKey, string currentToken, string objectName);
        ObjectClaim[] GetClaims(string applicationKey, string currentToken, string category);
        /// <summary>
        /// SASPrincipal fills its claim cache from this overload and uses the one with a category
        /// only when nothing is cached.
        /// </summary>
        ObjectClaim[] GetClaims(string applicationKey, string currentToken);

        // appKey, token, usernagem
        ProfilePropertyValueCollection GetPropertyValues(string applicationKey,
                        string userToken, string UserName, string[] PropertyNames);
        bool SetPropertyValues(string applicationKey, string userToken, string userName, ProfilePropertyValue[] values);
    }
}

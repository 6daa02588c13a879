/*
 * Exposes role management over a WCF service by sending each call to the ASP.NET role provider of
 * the realm that owns the given application key. Most operations first call IsAuthorizedAdmin,
 * which asks IsUserInRole whether the caller's token holds the "ADMIN" role in the realm's admin
 * application. Application role names and the provider's role names are translated through
 * Repository mappings, in a way chosen by the application's UseRealmRole mode. Operations that
 * change roles proceed only in NoRoles mode. The class keeps no state of its own; everything is
 * read through the static Repository and Roles members on each call.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using FennoLia;
using FennoLia.Entities;

#endregion

namespace SecurityAgent
{
    /// <summary>
    /// Service providing access to role functions
    /// </summary>
    [SecurityExceptionHandler]
    public class RoleProviderService : IRoleProviderService
    {
        /// <summary>
        /// Determine if the user is authorized to do administrative tasks for an application
        /// </summary>
        /// <param name="applicationKey">Guid value for the application in question</param>
        /// <param name="userToken">Token for validation</param>
        public bool IsAuthorizedAdmin(string applicationKey, string userToken)
        {
            // A null or empty token is refused before any repository lookup, so every admin-gated
            // operation faults as unauthorized for it.
            if (String.IsNullOrEmpty(userToken))
            {
                return false;
            }

            // new Guid throws FormatException if applicationKey is null or not a GUID, before any
            // authorization decision is made. An unknown application has no admins.
            ApplicationDefination a = Repository.GetApplicationDefinition(new System.Guid(applicationKey));
            if (a == null)
            {
                return false;
            }

            // The realm names the application that holds admin rights for all of its applications,
            // so admin status is ADMIN membership there rather than in the application itself.
            Realm r = Repository.GetRealm(a.Realm);

            // The empty username makes IsUserInRole check the token's own user and skip its nested
            // admin check, which ends the recursion here. Example: application X sits in realm R,
            // whose AdminApplication is Y; the result is true only if the token's user holds a
            // provider role that Y's "ADMIN" maps to.
            return IsUserInRole(r.AdminApplication.ToString(), userToken, string.Empty, "ADMIN");
        }

        /// <summary>
        /// Every operation resolves its provider through this method: the realm's named provider if
        /// one is set, otherwise the default provider.
        /// </summary>
        protected System.Web.Security.RoleProvider GetProvider(string applicationKey)
        {
            if (applicationKey == null)
            {
                // Only a null key gets this fault; a non-null key that is not a GUID throws
                // FormatException in the next statement.
                throw new FaultException("No Application Specified");
            }
            // figure out which realm this application is using
            ApplicationDefination a = Repository.GetApplicationDefinition(new System.Guid(applicationKey));

            // An unknown application yields null; GetRolesForUser then returns no roles, and the
            // other callers dereference the result directly.
            if (a == null)
            {
                // no provider
                return null;
            }
            Realm r = Repository.GetRealm(a.Realm);
            // A realm without a provider name falls through to the default provider.
            if (r.RoleProviderName != null)
            {
                return System.Web.Security.Roles.Providers[r.RoleProviderName];
            }
            // revert to default provider
            return System.Web.Security.Roles.Provider;
        }

        #region IRoleProviderService Members

        /// <summary>
        /// Admin-gated; names go to the provider unchanged, with no translation through realm
        /// mappings.
        /// </summary>
        public void AddUsersToRoles(string applicationKey, string operatorToken, string[] usernames, string[] roleNames)
        {
            if (this.IsAuthorizedAdmin(applicationKey, operatorToken) == false)
            {
                throw new FaultException<UnauthorizedAccessFault>(new UnauthorizedAccessFault()
                {
                    Application = applicationKey,
                    Object = "Roles",
                    Operation = "AddUsersToRoles"
                });
            }

            // The admin check has just found a definition for this key, so app is expected to be
            // non-null here.
            var app = Repository.GetApplicationDefinition(new Guid(applicationKey));

            // The call goes on only when UseRealmRole equals NoRoles; any other mode faults with
            // this message. CreateRole, DeleteRole, RemoveUsersFromRoles and RoleExists use the
            // same gate.
            if (app.UseRealmRole != UseRealmRoleType.NoRoles)
            {
                throw new FaultException("Application must use realm roles to allow this operation");
            }

            System.Web.Security.RoleProvider p = GetProvider(applicationKey);

            p.AddUsersToRoles(usernames, roleNames);
        }

        public void CreateRole(string applicationKey, string operatorToken, string roleName)
        {
            if (!this.IsAuthorizedAdmin(applicationKey, operatorToken))
            {
                throw new FaultException<UnauthorizedAccessFault>(new UnauthorizedAccessFault()
                {
                    Application = applicationKey,
                    Object = "Roles",
                    Operation = "CreateRole"
                });
            }

            var app = Repository.GetApplicationDefinition(new Guid(applicationKey));
            if (app.UseRealmRole != UseRealmRoleType.NoRoles)
            {
                throw new FaultException("Application must use realm roles to allow this operation");
            }

            System.Web.Security.RoleProvider p = GetProvider(applicationKey);

            // The role is created in the realm's provider under exactly the name given.
            p.CreateRole(roleName);
        }

        public void DeleteRole(string applicationKey, string operatorToken, string roleName, bool throwOnPopulatedRole)
        {
            if (!this.IsAuthorizedAdmin(applicationKey, operatorToken))
            {
                throw new FaultException<UnauthorizedAccessFault>(new UnauthorizedAccessFault()
                {
                    Application = applicationKey,
                    Object = "Roles",
                    Operation = "DeleteRole"
                });
            }

            var app = Repository.GetApplicationDefinition(new Guid(applicationKey));
            if (app.UseRealmRole != UseRealmRoleType.NoRoles)
            {
                throw new FaultException("Application must use realm roles to allow this operation");
            }

            System.Web.Security.RoleProvider p = GetProvider(applicationKey);
            // The provider decides what happens when throwOnPopulatedRole is set and the role
            // still has members.
            p.DeleteRole(roleName, throwOnPopulatedRole);
        }

        public string[] FindUsersInRole(string applicationKey, string operatorToken, string roleName, string usernameToMatch)
        {
            if (!this.IsAuthorizedAdmin(applicationKey, operatorToken))
            {
                throw new FaultException<UnauthorizedAccessFault>(new UnauthorizedAccessFault()
                {
                    Application = applicationKey,
                    Object = "Roles",
                    Operation = "FindUsersInRole"
                });
            }
            // One application role can map to zero, one or several provider role names.
            var roleNames = Repository.GetRealmRoleName(new System.Guid(applicationKey), roleName);
            List<string> usernames = new List<string>();
            // A role with no mapping returns null, not an empty array, so callers must handle
            // null.
            if (roleNames == null || roleNames.Count() == 0)
            {
                return null;
            }

            var p = GetProvider(applicationKey);
            string[] lstTmp;
            foreach (string rolename in roleNames)
            {
                lstTmp = p.FindUsersInRole(rolename, usernameToMatch);
                // Results are joined without removing duplicates. Example: "Editors" maps to
                // "GroupA" and "GroupB", and bob is in both, so bob appears twice.
                usernames.AddRange(lstTmp);
            }
            return usernames.ToArray();
        }

        /// <summary>
        /// Admin-gated. The role list depends on the mode: NoRoles gives the provider's roles,
        /// OnlyRealmRoles gives mapped names only, and any other mode gives the union of both.
        /// </summary>
        public RoleCollection GetAllRoles(string applicationKey, string operatorToken)
        {
            if (!this.IsAuthorizedAdmin(applicationKey, operatorToken))
            {
                throw new FaultException<UnauthorizedAccessFault>(new UnauthorizedAccessFault()
                {
                    Application = applicationKey,
                    Object = "Roles",
                    Operation = "GetAllRoles"
                });
            }

            var app = Repository.GetApplicationDefinition(new Guid(applicationKey));
            // The provider is queried in every mode, even OnlyRealmRoles, where this result is not
            // used.
            string[] rolesInApplication = GetProvider(applicationKey).GetAllRoles();
            List<string> rolesToReturn = new List<string>();
            if (app.UseRealmRole == UseRealmRoleType.NoRoles)
            {
                // use roles from the datasource
                rolesToReturn.AddRange(rolesInApplication);
            }
            else
            {
                // renamedRoles is only tested for null; the names actually added come from
                // app.ApplicationRoleMappingCollection.
                var renamedRoles = Repository.GetApplicationRoleMappings(app.ApplicationKey);
                if (app.UseRealmRole == UseRealmRoleType.OnlyRealmRoles)
                {
                    // use only the ones that have been renamed in a realm grouping
                    if (renamedRoles != null)
                    {
                        foreach (var mapping in app.ApplicationRoleMappingCollection)
                        {
                            rolesToReturn.Add(mapping.RoleName);
                        }
                    }
                }
                else
                {
                    // Mixed mode starts from the provider's roles and appends mapped names not
                    // already present. Example: provider roles "A","B" and mapped names "B","C"
                    // give "A","B","C".
                    rolesToReturn.AddRange(rolesInApplication);
                    if (renamedRoles != null)
                    {
                        foreach (var mapping in app.ApplicationRoleMappingCollection)
                        {
                            var rolefound = false;
                            // A linear scan over the growing list. Names appended by earlier
                            // mappings count as well, so a mapped name repeated in the collection
                            // is added once.
                            foreach (string role in rolesToReturn)
                            {
                                if (role == mapping.RoleName)
                                {
                                    rolefound = true;
                                }
                            }
                            if (!rolefound)
                            {
                                rolesToReturn.Add(mapping.RoleName);
                            }
                        }
                    }
                }
            }
            RoleCollection roles = new RoleCollection();
            roles.AddRange(rolesToReturn);
            return roles;
        }

        public RoleCollection GetRolesForUser(string applicationKey, string userToken, string username)
        {
            // new Guid throws if userToken is not a GUID. An unknown token faults instead of
            // returning no roles.
            SecurityToken token = Repository.GetToken(new Guid(userToken));
            // we got a target username and it is different than that in the token
            string realUsername = "";
            if (token == null)
            {
                throw new FaultException<UnauthorizedAccessFault>(new UnauthorizedAccessFault()
                {
                    Application = applicationKey,
                    Object = "Roles",
                    Operation = "GetRolesForUser"
                });
            }
            // Asking for a different user's roles requires admin rights for the application. An
            // empty name, or the token's own name, uses the token's user.
            if ((string.IsNullOrEmpty(username) == false) && username != token.UserName)
            {
                if (!this.IsAuthorizedAdmin(applicationKey, userToken))
                {
                    throw new FaultException<UnauthorizedAccessFault>(new UnauthorizedAccessFault()
                    {
                        Application = applicationKey,
                        Object = "Roles",
                        Operation = "GetRolesForOtherUser"
                    });
                }
                // substitute in this username
                realUsername = username;
            }
            else
            {
                // just use the one in the token
                realUsername = token.UserName;
            }

            RoleCollection QuickReturn = new RoleCollection();

            // get roles for this user from the provider and replace any realm roles with application roles as needed
            // An unknown application, or a realm whose provider is not configured, has no roles.
            System.Web.Security.RoleProvider p = GetProvider(applicationKey);
            if (p == null)
            {
                return QuickReturn;
            }
            // Roles come back in provider naming and are translated below according to the
            // application's mode.
            string[] userRoles = p.GetRolesForUser(realUsername);

            var app = Repository.GetApplicationDefinition(new Guid(applicationKey));

            List<string> rolesToReturn = new List<string>();

            if (app.UseRealmRole == UseRealmRoleType.NoRoles)
            {
                // use roles from the datasource
                rolesToReturn.AddRange(userRoles);
            }
            else
            {
                var renamedRoles = Repository.GetApplicationRoleMappings(app.ApplicationKey);
                // Only mapped names are returned. Example: user roles "Staff","Dev" with a mapping
                // whose RealmGroupName is "Dev" and RoleName "Developer" give just "Developer".
                if (app.UseRealmRole == UseRealmRoleType.OnlyRealmRoles)
                {
                    // use only the ones that have been renamed in a realm grouping
                    if (renamedRoles != null)
                    {
                        foreach (var mapping in app.ApplicationRoleMappingCollection)
                        {
                            foreach (string realRole in userRoles)
                            {
                                if (realRole == mapping.RealmGroupName)
                                {
                                    rolesToReturn.Add(mapping.RoleName);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Other modes keep the raw roles and add mapped names with no duplicate check.
                    // The example above gives "Staff","Dev","Developer", and two mappings that
                    // share a RoleName add it twice.
                    rolesToReturn.AddRange(userRoles);
                    if (renamedRoles != null)
                    {
                        foreach (var mapping in app.ApplicationRoleMappingCollection)
                        {
                            foreach (string realRole in userRoles)
                            {
                                if (realRole == mapping.RealmGroupName)
                                {
                                    rolesToReturn.Add(mapping.RoleName);
                                }
                            }
                        }
                    }
                }
            }
            // Output order follows the mapping collection first and the user's roles second.
            foreach (string role in rolesToReturn)
            {
                QuickReturn.Add(role);
            }

            return QuickReturn;
        }

        /// <summary>
        /// Admin-gated and built like FindUsersInRole: each physical name is queried, the results
        /// are joined without removing duplicates, and an unmapped role returns null.
        /// </summary>
        public string[] GetUsersInRole(string applicationKey, string operatorToken, string roleName)
        {
            if (!this.IsAuthorizedAdmin(applicationKey, operatorToken))
            {
                throw new FaultException<UnauthorizedAccessFault>(new UnauthorizedAccessFault()
                {
                    Application = applicationKey,
                    Object = "Roles",
                    Operation = "GetUsersInRole"
                });
            }
            var roleNames = Repository.GetRealmRoleName(new System.Guid(applicationKey), roleName);
            List<string> usernames = new List<string>();
            if (roleNames == null || roleNames.Count() == 0)
            {
                return null;
            }

            var p = GetProvider(applicationKey);
            string[] lstTmp;
            foreach (string rolename in roleNames)
            {
                lstTmp = p.GetUsersInRole(rolename);
                usernames.AddRange(lstTmp);
            }
            return usernames.ToArray();
        }

        /// <summary>
        /// Unlike the admin-gated operations, any valid token may ask about its own user.
        /// IsAuthorizedAdmin also uses this method to test for "ADMIN".
        /// </summary>
        public bool IsUserInRole(string applicationKey, string userToken, string username, string roleName)
        {
            SecurityToken token = Repository.GetToken(new Guid(userToken));
            // we got a target username and it is different than that in the token
            string realUsername = "";
            if (token == null)
            {
                // A token the repository does not know faults here, before any role is checked.
                throw new FaultException<UnauthorizedAccessFault>(new UnauthorizedAccessFault()
                {
                    Application = applicationKey,
                    Object = "Roles",
                    Operation = "GetRolesForUser"
                });
            }
            if ((string.IsNullOrEmpty(username) == false) && username != token.UserName)
            {
                // The nested check calls back here with an empty username, so the recursion goes
                // at most one level deep.
                if (!this.IsAuthorizedAdmin(applicationKey, userToken))
                {
                    throw new FaultException<UnauthorizedAccessFault>(new UnauthorizedAccessFault()
                    {
                        Application = applicationKey,
                        Object = "Roles",
                        Operation = "GetRolesForOtherUser"
                    });
                }
                // substitute in this username
                realUsername = username;
            }
            else
            {
                // just use the one in the token
                realUsername = token.UserName;
            }

            // The application role is expanded to its physical names; a role that maps to none
            // yields an empty list.
            string[] physicalRolenames = Repository.GetRealmRoleName(new Guid(applicationKey), roleName) ?? new string[0];
            var p = GetProvider(applicationKey);

            // Returns true as soon as the user holds any one of the physical roles, and stops
            // querying the provider. An unmapped role falls through to false.
            foreach (string rn in physicalRolenames)
            {
                if (p.IsUserInRole(realUsername, rn))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Admin-gated and NoRoles-only; the names given are passed to the provider unchanged.
        /// </summary>
        public void RemoveUsersFromRoles(string applicationKey, string operatorToken, string[] usernames, string[] roleNames)
        {
            if (!this.IsAuthorizedAdmin(applicationKey, operatorToken))
            {
                throw new FaultException<UnauthorizedAccessFault>(new UnauthorizedAccessFault()
                {
                    Application = applicationKey,
                    Object = "Roles",
                    Operation = "RemoveUsersFromRole"
                });
            }

            var app = Repository.GetApplicationDefinition(new Guid( applicationKey));

            if (app.UseRealmRole != UseRealmRoleType.NoRoles)
            {
                throw new FaultException("Application must use realm roles to allow this operation");
            }

            System.Web.Security.RoleProvider p = GetProvider(applicationKey);

            p.RemoveUsersFromRoles(usernames, roleNames);
        }

        /// <summary>
        /// Admin-gated and NoRoles-only.
        /// </summary>
        public bool RoleExists(string applicationKey, string operatorToken, string roleName)
        {
            if (!this.IsAuthorizedAdmin(applicationKey, operatorToken))
            {
                throw new FaultException<UnauthorizedAccessFault>(new UnauthorizedAccessFault()
                {
                    Application = applicationKey,
                    Object = "Roles",
                    Operation = "RoleExists"
                });
            }

            var app = Repository.GetApplicationDefinition(new Guid( applicationKey));

            if (app.UseRealmRole != UseRealmRoleType.NoRoles)
            {
                throw new FaultException("Application must use realm roles to allow this operation");
            }

            System.Web.Security.RoleProvider p = GetProvider(applicationKey);

            // The name is checked exactly as given, with no mapping applied.
            return p.RoleExists(roleName);
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;

namespace SecurityAgent.Client
{
    /// <summary>
    /// Sets a Security Agent Principal
    /// </summary>
    [Serializable]
    public class SASPrincipal : IPrincipal
    {
        IIdentity _identity;
        #region Private Storage
        private IPrincipal m_OldPrincipal;
        private string m_ApplicationKey;
        private string m_currentToken;
        static bool m_ThreadPolicySet;
        /// <summary>
        /// User Manager Interface for communicating with propvider
        /// </summary>
        private IUserManager m_userManager;
        #endregion

        #region Constructors
        /// <summary>
        /// Current Identity of the user
        /// </summary>
        public IIdentity Identity
        {
            get { return _identity; }
        }

        /// <summary>
        /// Cached Roles of the user for the application
        /// </summary>
        public string[] Roles { get; set; }
        public ObjectClaim[] Claims { get; set; }

        /// <summary>
        /// Constructor to customize how the Principal is created
        /// </summary>
        /// <param name="identity"></param>
        /// <param name="userManager"></param>
        /// <param name="applicationKey"></param>
        /// <param name="currentToken"></param>
        public SASPrincipal(IIdentity identity, IUserManager userManager, string applicationKey, string currentToken)
        {
            _identity = identity;
            m_ApplicationKey = applicationKey;
            m_currentToken = currentToken;
            m_userManager = userManager;
            // The previous principal is saved before this one replaces it, so Detach can restore
            // it.
            m_OldPrincipal = System.Threading.Thread.CurrentPrincipal;
            // Constructing the object is enough to make it the current thread's principal, even
            // before any roles or claims are cached.
            System.Threading.Thread.CurrentPrincipal = this;
        }

        /// <summary>
        /// Sets Security Principal for thread with given applicationKey & currentToken
        /// Optionally caches roles and claims
        /// </summary>
        /// <param name="applicationKey">Application Key for Service</param>
        /// <param name="identity">Current Identity</param>
        public SASPrincipal(IIdentity identity, IUserManager userManager, string applicationKey, string currentToken, bool cacheRoles, bool cacheClaims)
            : this(identity, userManager, applicationKey, currentToken)
        {
            // These calls run after the base constructor has already installed this principal. If
            // a call throws, the thread keeps the half-built principal.
            if (cacheRoles)
                this.Roles = m_userManager.GetRoles(applicationKey, currentToken, identity.Name);

            if (cacheClaims)
                this.Claims = m_userManager.GetClaims(applicationKey, currentToken);
        }
        #endregion

        /// <summary>
        /// Is current user logged in
        /// </summary>
        public static bool IsLoggedIn
        {
            get { return System.Threading.Thread.CurrentPrincipal is SASPrincipal; }
        }

        /// <summary>
        /// Gets Current User
        /// </summary>
        public static SASPrincipal Current
        {
            get
            {
                if (System.Threading.Thread.CurrentPrincipal is SASPrincipal)
                    return System.Threading.Thread.CurrentPrincipal as SASPrincipal;

                return null;
            }
        }

        /// <summary>
        /// Determines if the current user is assigned a role.
        /// </summary>
        /// <param name="roleName">The name of the role for which to check membership. </param>
        /// <returns>true if the current user is a member of the specified role; otherwise, false.</returns>
        public bool IsInRole(string role)
        {
            if (Roles != null)
            {
                // The cached roles keep the service's order, which is not sorted, so the array is
                // searched in full.
                if (Array.IndexOf(Roles, role) < 0)
                    return false;

                return true;
            }

            // With no cached roles, every check makes a call to the user manager.
            return m_userManager.IsInRole(m_ApplicationKey, m_currentToken, _identity.Name, role);
        }

        /// <summary>
        /// Check & get an access level of a specific object
        /// </summary>
        /// <param name="objectName">Name of the object to check</param>
        /// <returns>Requested AccessLevel</returns>
        public AccessLevel CheckObjectAccess(string objectName)
        {
            // A cached array that is empty counts as no cache, so the service is asked instead.
            if (Claims != null && Claims.Count() > 0)
            {
                foreach (ObjectClaim objectClaim in Claims)
                {
                    if (objectClaim.ObjectName == objectName)
                        return objectClaim.ObjectAccess;
                }
                // With a non-empty cache, an object missing from the claims gives null and the
                // service is not consulted.
                return null; // no permissions found
            }
            return m_userManager.CheckObjectAccess(m_ApplicationKey, m_currentToken, objectName);
        }

        /// <summary>
        /// List claims by given parameters
        /// </summary>
        /// <param name="category">Desired category only. Use null for everything</param>
        /// <param name="requiredAccess">Level of access required</param>
        /// <returns></returns>
        public ObjectClaim[] ListClaims(string category, AccessLevel requiredAccess)
        {
            List<ObjectClaim> claims = new List<ObjectClaim>();
            ObjectClaim[] objectClaims = null;

            // The category is passed only to the service call. Cached claims are filtered by
            // category in the loop below.
            if (Claims != null && Claims.Count() > 0)
            {
                objectClaims = Claims;
            }
            else
            {
                objectClaims = m_userManager.GetClaims(this.m_ApplicationKey, this.m_currentToken, category);
            }

            if (objectClaims == null || objectClaims.Count() == 0)
            {
                // Returns null, not an empty array, when no claims exist at all. When claims exist
                // but none pass the filters, the result is an empty array.
                return null; // no objects
            }

            foreach (ObjectClaim objectClaim in objectClaims)
            {
                if (string.IsNullOrEmpty(category) || objectClaim.ObjectCategory == category) // filter by category
                {
                    // A null requiredAccess accepts every claim. Otherwise the claim must grant at
                    // least each right that is requested.
                    if (requiredAccess == null || VerifyAccess(objectClaim.ObjectAccess, requiredAccess)) // filter by required access (else it should meet the claim at least)
                    {
                        claims.Add(objectClaim);
                    }
                }
            }

            return claims.ToArray();
        }

        /// <summary>
        /// Get Value of specified property
        /// </summary>
        /// <param name="propertyName">Name of the property</param>
        /// <returns>Profile String Value</returns>
        public string GetProfilePropertyValue(string propertyName)
        {
            ProfilePropertyValueCollection values = m_userManager.GetPropertyValues(this.m_ApplicationKey, this.m_currentToken, this.Identity.Name, new string[] { propertyName });
            if (values == null || values.Count == 0)
            {
                return null;
            }
            // Only the first returned value is used, even if the collection holds more than one.
            return values[0].PropertyValue;
        }

        /// <summary>
        /// Save Profile Property
        /// </summary>
        /// <param name="propertyName">Name of the property</param>
        /// <param name="propertyValue">Value of Property</param>
        /// <returns>Indication of success</returns>
        public bool SetProfilePropertyValue(string propertyName, object propertyValue)
        {
            // propertyValue must not be null, because ToString is called on it. Values are stored
            // as their string form.
            ProfilePropertyValue value = new ProfilePropertyValue()
            {
                PropertyName = propertyName,
                PropertyValue = propertyValue.ToString()
            };

            return m_userManager.SetPropertyValues(this.m_ApplicationKey, this.m_currentToken, this.Identity.Name, new ProfilePropertyValue[] { value });
        }

        /// <summary>
        /// Sets current principal for the thread
        /// </summary>
        /// <param name="user">user identity</param>
        /// <param name="applicationKey">Application Key</param>
        /// <param name="userToken">User Security Token</param>
        public static void Attach(IIdentity user, IUserManager userManager, string applicationKey, string userToken)
        {
            Attach(user, userManager, applicationKey, userToken, false, false);
        }

        /// <summary>
        /// The principal is built, and the constructor installs it on the calling thread, even when
        /// the domain policy below is skipped.
        /// </summary>
        public static void Attach(IIdentity user, IUserManager userManager, string applicationKey, string userToken, bool cacheRoles, bool cacheClaims)
        {
            IPrincipal principal = new SASPrincipal(user, userManager, applicationKey, userToken, cacheRoles, cacheClaims);
            //attach a SASPrincipal to the thread
            if (m_ThreadPolicySet == false)
            {
                AppDomain appDomain = AppDomain.CurrentDomain;
                try
                {
                    appDomain.SetThreadPrincipal(principal);
                }
                catch (System.Security.Policy.PolicyException)
                {
                    // Mono keeps the default principal per thread and refuses it once the thread
                    // has a principal, as it has here since the constructor; the thread keeps this one.
                }
                m_ThreadPolicySet = true;
            }
        }

        /// <summary>
        /// Removes currnt SASPricipal from current thread
        /// </summary>
        public void Detach()
        {
            // Restores whatever principal was current when this object was built. If principals
            // were nested and detached out of order, an older one can come back.
            System.Threading.Thread.CurrentPrincipal = m_OldPrincipal;
        }

        /// <summary>
        /// Compares rights one by one. A null on either side denies access. For example, requesting
        /// Read+Update against Read only gives false.
        /// </summary>
        private static bool VerifyAccess(AccessLevel provided, AccessLevel requested)
        {
            if (provided == null || requested == null)
            {
                return false;
            }

            if (requested.AllowCreate && !provided.AllowCreate)
            {
                return false;
            }

            if (requested.AllowRead && !provided.AllowRead)
            {
                return false;
            }

            if (requested.AllowDelete && !provided.AllowDelete)
            {
                return false;
            }

            if (requested.AllowUpdate && !provided.AllowUpdate)
            {
                return false;
            }

            return true;
        }

    }
}

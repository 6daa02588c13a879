using SecurityAgent.ObjectSecurity.Client.FieldSecurityServiceReference;
using SecurityAgent.ObjectSecurity.Client.ObjectSecurityServiceReference;

namespace SecurityAgent.ObjectSecurity.Client
{
    using System.Configuration;
    using System.ServiceModel;
    using System.ServiceModel.Configuration;
    using System.Threading;


    /// <summary>
    /// Static front end over the object and field security services that maps service faults to
    /// local exceptions; the clients and the application key are shared across threads and
    /// callers, the user token is the calling thread's.
    /// </summary>
    public class ObjectSecurityAgent
    {
        #region Properties and Fields

        /// <summary>
        /// Read on every access, so an ObjectSecurityService section that is missing or of another
        /// type fails here on first use.
        /// </summary>
        private static ObjectSecurityAgentConfigurationSection _config
        {
            get
            {
                object section = ConfigurationManager.GetSection("ObjectSecurityService");
                return (ObjectSecurityAgentConfigurationSection) section;
            }
        }

        private static string _applicationKey;

        public static ObjectSecurityServiceClient ObjectServiceClient
        {
            get
            {
                // Built once under a lock and reused for the process lifetime; a client whose
                // channel has faulted is aborted and built again.
                lock (_clientLock)
                {
                    if (_serviceObjectClient == null || _serviceObjectClient.State == CommunicationState.Faulted)
                    {
                        if (_serviceObjectClient != null)
                            _serviceObjectClient.Abort();
                        // An empty endpoint name falls back to the client's default configuration; a
                        // non-empty one must match a configured endpoint name.
                        if (string.IsNullOrEmpty(_config.ObjectServiceEndPoint))
                        {
                            _serviceObjectClient = new ObjectSecurityServiceClient();
                        }
                        else
                        {
                            _serviceObjectClient = new ObjectSecurityServiceClient(_config.ObjectServiceEndPoint);
                        }
                    }
                    return _serviceObjectClient;
                }
            }
        }

        public static FieldSecurityServiceClient FieldServiceClient
        {
            get
            {
                // Same locked creation as the object client, but against the field endpoint
                // setting.
                lock (_clientLock)
                {
                    if (_serviceFieldClient == null || _serviceFieldClient.State == CommunicationState.Faulted)
                    {
                        if (_serviceFieldClient != null)
                            _serviceFieldClient.Abort();
                        if (string.IsNullOrEmpty(_config.FieldServiceEndPoint))
                        {
                            _serviceFieldClient = new FieldSecurityServiceClient();
                        }
                        else
                        {
                            _serviceFieldClient = new FieldSecurityServiceClient(_config.FieldServiceEndPoint);
                        }
                    }
                    return _serviceFieldClient;
                }
            }
        }

        private static ObjectSecurityServiceClient _serviceObjectClient;
        private static FieldSecurityServiceClient _serviceFieldClient;
        private static readonly object _clientLock = new object();

        public static string CurrentUserToken
        {
            get
            {
                // Read from the calling thread's principal on every call, so each caller sends
                // its own token. The cast throws when the principal's identity is not a SASIdentity.
                SASIdentity sasIdentity = (SASIdentity) Thread.CurrentPrincipal.Identity;

                // Reached only when the principal's identity itself is null; the empty token is
                // then passed on to the service unchanged.
                if (sasIdentity == null)
                {
                    return string.Empty;
                }

                return sasIdentity.UserToken;
            }
        }

        private static string GetConfigValue(string configValue, string defaultValue)
        {
            if (string.IsNullOrEmpty(configValue))
            {
                return defaultValue;
            }

            return configValue;
        }

        public static string ApplicationKey
        {
            get
            {
                // A null or empty value set through the setter is replaced by the configured key
                // on the next read.
                if (string.IsNullOrEmpty(_applicationKey))
                {
                    _applicationKey = _config.ApplicationKey;
                }
                return _applicationKey;
            }
            set { _applicationKey = value; }
        }

        #endregion

        #region Base Agent Methods

        /// <summary>
        /// Method returns the value of a specific setting for an object using the current user information to assemble the user's security roles.
        /// </summary>
        public static string GetObjectSettingValue(string objectName, string setting)
        {
            return GetObjectSettingValue(objectName, setting, CurrentUserToken);
        }

        /// <summary>
        /// Maps typed faults to local exceptions; any other FaultException becomes a plain
        /// Exception carrying the message and the reason.
        /// </summary>
        public static string GetObjectSettingValue(string objectName, string setting, string userToken)
        {
            try
            {
                return ObjectServiceClient.GetObjectSettingValue(ApplicationKey, userToken, objectName, setting);
            }
            catch (FaultException<UnauthorizedAccessFault> ex)
            {
                throw new UnauthorizedAccessException(ex.Detail);
            }
            catch (FaultException<SecurityFault> ex)
            {
                throw new GeneralSecurityException(ex.Detail);
            }
            catch (FaultException ex)
            {
                throw new System.Exception(ex.Message + ":" + ex.Reason);
            }
        }

        /// <summary>
        /// Method returns all object settings in the form of an XML fragment using the current user information to assemble the user's security roles.
        /// </summary>
        public static string GetObjectSettings(string objectName)
        {
            return GetObjectSettings(objectName, CurrentUserToken);
        }

        public static string GetObjectSettings(string objectName, string userToken)
        {
            try
            {
                return ObjectServiceClient.GetObjectSettings(ApplicationKey, userToken, objectName);
            }
            catch (FaultException<UnauthorizedAccessFault> ex)
            {
                throw new UnauthorizedAccessException(ex.Detail);
            }
            catch (FaultException<SecurityFault> ex)
            {
                throw new GeneralSecurityException(ex.Detail);
            }
            catch (FaultException ex)
            {
                throw new System.Exception(ex.Message + ":" + ex.Reason);
            }
        }

        /// <summary>
        /// Method returns the value of a field level setting for a field using the current user
        /// </summary>
        public static string GetFieldSettingValue(string objectName, string fieldName, string setting)
        {
            return GetFieldSettingValue(objectName, fieldName, setting, CurrentUserToken);
        }

        public static string GetFieldSettingValue(string objectName, string fieldName, string setting, string userToken)
        {
            try
            {
                return FieldServiceClient.GetFieldSettingValue(ApplicationKey, userToken, objectName, fieldName, setting);
            }
            catch (FaultException<UnauthorizedAccessFault> ex)
            {
                throw new UnauthorizedAccessException(ex.Detail);
            }
            catch (FaultException<SecurityFault> ex)
            {
                throw new GeneralSecurityException(ex.Detail);
            }
            catch (FaultException ex)
            {
                throw new System.Exception(ex.Message + ":" + ex.Reason);
            } 
        }

        /// <summary>
        /// Method returns Field Level Security Settings with the current user
        /// </summary>
        public static string GetFieldSettings(string objectName, string fieldName)
        {
            return GetFieldSettings(objectName, fieldName, CurrentUserToken);
        }

        public static string GetFieldSettings(string objectName, string fieldName, string userToken)
        {
            try
            {
                return FieldServiceClient.GetFieldSettings(ApplicationKey, userToken, objectName, fieldName);
            }
            catch (FaultException<UnauthorizedAccessFault> ex)
            {
                throw new UnauthorizedAccessException(ex.Detail);
            }
            catch (FaultException<SecurityFault> ex)
            {
                throw new GeneralSecurityException(ex.Detail);
            }
            catch (FaultException ex)
            {
                throw new System.Exception(ex.Message + ":" + ex.Reason);
            }
        }

        #endregion
        
        /// <summary>
        /// Uses the calling thread's user token (CurrentUserToken).
        /// </summary>
        public static AccessLevel CheckObjectAccess(string objectName)
        {
            return CheckObjectAccess(objectName, CurrentUserToken);
        }

        /// <summary>
        /// Method returns an accesslevel object with properties showing which access permissions the current user has with an object.
        ///  for unauthorized objects, the return object is null.
        /// </summary>
        /// <param name="objectName">ObjectName to evaluate</param>
        /// <param name="userToken">User to evaluate</param>
        /// <returns>Access level is an object containing boolean flags for permissions</returns>
        public static AccessLevel CheckObjectAccess(string objectName, string userToken)
        {
            try
            {
                // Field-level detail is not requested because only the access flags are used.
                ObjectClaim objectClaim = ObjectServiceClient.GetObjectClaim(ApplicationKey, userToken, objectName, false);

                // A null claim gives a null access level rather than an exception, so callers must
                // check for null.
                return objectClaim != null ? objectClaim.ObjectAccess : null;
            }
            catch (FaultException<UnauthorizedAccessFault> ex)
            {
                throw new UnauthorizedAccessException(ex.Detail);
            }
            catch (FaultException<SecurityFault> ex)
            {
                throw new GeneralSecurityException(ex.Detail);
            }
            catch (FaultException ex)
            {
                throw new System.Exception(ex.Message + ":" + ex.Reason);
            }
        }

        /// <summary>
        /// Method returns an ObjectClaim for all objects given a certain category assigned for the given user and
        ///  combining all roles assigned to that user. If the category is empty, ALL categories are returned.
        /// </summary>
        /// <param name="category">Category name to retrieve</param>
        public static ObjectClaim[] GetClaimsForCategory(string category)
        {
            return GetClaimsForCategory(category, CurrentUserToken);
        }

        /// <summary>
        /// Both branches ask for field detail on every returned claim.
        /// </summary>
        public static ObjectClaim[] GetClaimsForCategory(string category, string userToken)
        {
            try
            {
                // A null or empty category asks for claims across every category instead of
                // filtering.
                if (string.IsNullOrEmpty(category))
                {
                    return ObjectServiceClient.GetAllObjects(ApplicationKey, userToken, true);
                }
                
                return ObjectServiceClient.GetObjectsByCategory(ApplicationKey, userToken, category, true);
            }
            catch (FaultException<UnauthorizedAccessFault> ex)
            {
                throw new UnauthorizedAccessException(ex.Detail);
            }
            catch (FaultException<SecurityFault> ex)
            {
                throw new GeneralSecurityException(ex.Detail);
            }
            catch (FaultException ex)
            {
                throw new System.Exception(ex.Message + ":" + ex.Reason);
            } 
        }

        /// <summary>
        /// Passing an empty category routes to the all-objects call.
        /// </summary>
        public static ObjectClaim[] GetClaims(string userToken)
        {
            return GetClaimsForCategory(string.Empty, userToken);
        }

        public static ObjectClaim[] GetClaims()
        {
            return GetClaimsForCategory(string.Empty, CurrentUserToken);
        }
    }
}

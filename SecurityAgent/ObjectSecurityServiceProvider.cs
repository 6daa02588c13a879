/*
 * Static entry point that forwards object-level and field-level security queries to two WCF
 * service proxies. Each query pairs the application key with the token of the calling thread's
 * identity, then calls the matching proxy. It turns the service's typed faults into local
 * exceptions. The proxies and the application key live in static fields shared by every thread.
 * The proxies are built lazily under one lock from endpoint names in the "ObjectSecurityService"
 * configuration section.
 */
using System;
using System.Threading;
using SecurityAgent.ObjectSecurityServiceReference;
using SecurityAgent.FieldSecurityServiceReference;
using System.ServiceModel;
using System.Configuration;

namespace SecurityAgent
{
    public class ObjectSecurityServiceProvider
    {

        /// <summary>
        /// Stays null until ApplicationKey is first read or assigned; while it is null or empty,
        /// each read goes back to configuration.
        /// </summary>
        private static string _applicationKey;

        /// <summary>
        /// Proxies are reused across calls and threads and are replaced only when found faulted.
        /// </summary>
        private static ObjectSecurityServiceClient _serviceObjectClient;
        private static FieldSecurityServiceClient _serviceFieldClient;


        /// <summary>
        /// Guards creation of both proxies, so building one proxy briefly blocks callers waiting
        /// for the other.
        /// </summary>
        private static readonly object _clientLock = new object();

        /// <summary>
        /// Looked up again on each access and cast directly; a missing section yields null, and the
        /// first member read from it then throws NullReferenceException.
        /// </summary>
        private static ObjectSecurityProviderConfigurationSection _config
        {
            get
            {
                return (ObjectSecurityProviderConfigurationSection)ConfigurationManager.GetSection("ObjectSecurityService");
            }
        }

        public static ObjectSecurityServiceClient ObjectServiceClient
        {
            get
            {
                // The proxy is created once under a lock and shared by all callers for the life
                // of the process; a proxy whose channel has faulted is aborted and created again.
                lock (_clientLock)
                {
                    if (_serviceObjectClient == null || _serviceObjectClient.State == CommunicationState.Faulted)
                    {
                        if (_serviceObjectClient != null)
                            _serviceObjectClient.Abort();
                        // An empty endpoint name selects the parameterless constructor, which
                        // takes its endpoint from the client configuration for the contract
                        // instead of a named one.
                        if (String.IsNullOrEmpty(_config.ObjectServiceEndPoint))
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

        /// <summary>
        /// Same lazy create, abort and recreate logic as ObjectServiceClient, using
        /// FieldServiceEndPoint and the same lock.
        /// </summary>
        public static FieldSecurityServiceClient FieldServiceClient
        {
            get
            {
                lock (_clientLock)
                {
                    if (_serviceFieldClient == null || _serviceFieldClient.State == CommunicationState.Faulted)
                    {
                        if (_serviceFieldClient != null)
                            _serviceFieldClient.Abort();
                        if (String.IsNullOrEmpty(_config.FieldServiceEndPoint))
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


        public static string CurrentUserToken
        {
            get
            {
                // The direct cast throws InvalidCastException when the current principal's
                // identity is not a SASIdentity. It is read on every call, so each caller sends
                // the token of its own thread.
                SASIdentity sasIdentity = (SASIdentity)Thread.CurrentPrincipal.Identity;
                
                // Reached when the principal has no identity, since casting null succeeds; a null
                // principal throws before this check.
                if (sasIdentity == null)
                {
                    return String.Empty;
                }

                return sasIdentity.UserToken;
            }
        }


        /// <summary>
        /// Falls back for both null and empty input, so ("", "x") gives "x" while ("a", "x") gives
        /// "a".
        /// </summary>
        private static string GetConfigValue(string configValue, string defaultValue)
        {
            if (String.IsNullOrEmpty(configValue))
            {
               return defaultValue;
            }
            else
            {
                return configValue;
            }
        }

        public static string ApplicationKey
        {
            get
            {
                // Once a non-empty key is cached, later configuration changes are not seen;
                // assigning null or empty makes the next read reload it.
                if (String.IsNullOrEmpty(_applicationKey))
                {
                    _applicationKey = _config.ApplicationKey;
                }
                return _applicationKey;
            }
            set
            {
                _applicationKey = value;
            }
        }


        /// <summary>
        /// Every public query follows this pattern. The typed fault catches come first because
        /// FaultException&lt;T&gt; derives from FaultException and would otherwise be taken by the
        /// general clause. Exceptions that are not faults, such as timeouts or channel errors,
        /// propagate unchanged.
        /// </summary>
        public static string GetObjectSettingValue(string objectName, string setting)
        {
            try
            {
                return ObjectServiceClient.GetObjectSettingValue(ApplicationKey, CurrentUserToken, objectName, setting);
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
                // Untyped faults become a plain Exception whose message joins the fault message
                // and reason with a colon, as in "Denied:Denied". The original exception is not
                // kept as an inner exception.
                throw new Exception(ex.Message + ":" + ex.Reason);
            }
        }

        /// <summary>
        /// Same argument pattern as GetObjectSettingValue without the setting name, returning the
        /// service's string result as is.
        /// </summary>
        public static string GetObjectSettings(string objectName)
        {
            try
            {
                return ObjectServiceClient.GetObjectSettings(ApplicationKey, CurrentUserToken, objectName);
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
                throw new Exception(ex.Message + ":" + ex.Reason);
            }
        }




        /// <summary>
        /// Routed through the field proxy, adding the field name after the object name.
        /// </summary>
        public static string GetFieldSettingValue(string objectName, string fieldName, string setting)
        {
            try
            {
                return FieldServiceClient.GetFieldSettingValue(ApplicationKey, CurrentUserToken, objectName, fieldName, setting);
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
                throw new Exception(ex.Message + ":" + ex.Reason);
            }
        }


        /// <summary>
        /// Field-level counterpart of GetObjectSettings, with the same fault mapping.
        /// </summary>
        public static string GetFieldSettings(string objectName, string fieldName)
        {
            try
            {
                return FieldServiceClient.GetFieldSettings(ApplicationKey, CurrentUserToken, objectName, fieldName);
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
                throw new Exception(ex.Message + ":" + ex.Reason);
            }
        }

        /// <summary>
        /// Asks for the claim of one object with false as the final flag, and hands back only its
        /// ObjectAccess part.
        /// </summary>
        public static AccessLevel CheckObjectAccess(string objectName)
        {
            try
            {
                ObjectClaim claim = ObjectServiceClient.GetObjectClaim(ApplicationKey, CurrentUserToken, objectName, false);
                
                if (claim != null)
                {
                    return claim.ObjectAccess;
                }
                
                // No claim from the service is reported as null, not as an exception, so callers
                // must check for null before reading the level.
                return null;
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
                throw new Exception(ex.Message + ":" + ex.Reason);
            }
        }

        /// <summary>
        /// A null or empty category asks for every object; otherwise only that category's objects
        /// are requested. Both service calls pass true as the final flag, unlike CheckObjectAccess.
        /// </summary>
        public static ObjectClaim[] GetClaims(string category)
        {
            try
            {
                if (String.IsNullOrEmpty(category))
                {
                    return ObjectServiceClient.GetAllObjects(ApplicationKey, CurrentUserToken, true); 
                }
                else
                {
                    return ObjectServiceClient.GetObjectsByCategory(ApplicationKey, CurrentUserToken, category, true); 
                }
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
                throw new Exception(ex.Message + ":" + ex.Reason);
            }
        }
        /// <summary>
        /// Delegates with an empty category, so the result is the same as GetAllObjects for the
        /// current user.
        /// </summary>
        public static ObjectClaim[] GetClaims()
        {
            try
            {
                return GetClaims(String.Empty); 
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
                throw new Exception(ex.Message + ":" + ex.Reason);
            }

        }
    }
}

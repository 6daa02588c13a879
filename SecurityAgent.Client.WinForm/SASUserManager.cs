/*
 * Implements IUserManager by forwarding each call to a WCF service client held in a field and
 * built on first use. A client is rebuilt after its channel faults. Authenticate turns the
 * membership service's ValidateAndRegisterUser result into a token string. Callers pass that token
 * back into the role, object-claim and profile calls. In every method, typed
 * UnauthorizedAccessFault and SecurityFault faults become UnauthorizedAccessException and
 * GeneralSecurityException, and Authenticate also wraps any other FaultException.
 */
using System;
using System.ServiceModel;
using SecurityAgent.Client.WinForm.MembershipProviderServiceReference;
using SecurityAgent.Client.WinForm.ProfileServiceReference;
using SecurityAgent.Client.WinForm.RoleProviderServiceReference;



namespace SecurityAgent.Client.WinForm {
	public class SASUserManager : IUserManager {

		#region Private Variables
		/// <summary>
		/// These fields stay null until the matching property first reads them, so members should
		/// always go through the properties. Reading a field directly could hand back a null or
		/// faulted client.
		/// </summary>
		private MembershipProviderServiceClient m_membershipClient = null;
		private RoleProviderServiceClient m_roleClient = null;
		private ProfileProviderServiceClient m_profileClient = null;
		private FieldSecurityServiceReference.FieldSecurityServiceClient m_fieldSecurityClient = null;
		private ObjectSecurityServiceReference.ObjectSecurityServiceClient m_objectSecurityClient = null;
		#endregion

		#region  Services Instances

		/// <summary>
		/// The lazy getter is not guarded by a lock, so two threads reaching it at once can each
		/// build a client. A client whose channel has faulted is aborted and built again.
		/// </summary>
		private MembershipProviderServiceClient MembershipClient {
			get {
				if (m_membershipClient == null || m_membershipClient.State == CommunicationState.Faulted) {
					if (m_membershipClient != null)
						m_membershipClient.Abort();
					m_membershipClient = new MembershipProviderServiceClient();
				}
				return m_membershipClient;
			}
		}

		/// <summary>
		/// Works the same way as MembershipClient. Abort is used instead of Close because calling
		/// Close on a faulted WCF channel throws rather than releasing it.
		/// </summary>
		private RoleProviderServiceClient RoleClient {
			get {
				if (m_roleClient == null || m_roleClient.State == CommunicationState.Faulted) {
					if (m_roleClient != null)
						m_roleClient.Abort();
					m_roleClient = new RoleProviderServiceClient();
				}
				return m_roleClient;
			}
		}

		private ProfileProviderServiceClient ProfileClient {
			get {
				if (m_profileClient == null || m_profileClient.State == CommunicationState.Faulted) {
					if (m_profileClient != null)
						m_profileClient.Abort();
					m_profileClient = new ProfileProviderServiceClient();
				}
				return m_profileClient;
			}
		}


		private FieldSecurityServiceReference.FieldSecurityServiceClient FieldSecurityClient {
			get {
				if (m_fieldSecurityClient == null || m_fieldSecurityClient.State == CommunicationState.Faulted) {
					if (m_fieldSecurityClient != null)
						m_fieldSecurityClient.Abort();
					m_fieldSecurityClient = new FieldSecurityServiceReference.FieldSecurityServiceClient();
				}
				return m_fieldSecurityClient;
			}
		}

		private ObjectSecurityServiceReference.ObjectSecurityServiceClient ObjectSecurityClient {
			get {
				if (m_objectSecurityClient == null || m_objectSecurityClient.State == CommunicationState.Faulted) {
					if (m_objectSecurityClient != null)
						m_objectSecurityClient.Abort();
					m_objectSecurityClient = new ObjectSecurityServiceReference.ObjectSecurityServiceClient();
				}
				return m_objectSecurityClient;
			}
		}

		#endregion

		#region IUserManager Members

		/// <summary>
		/// Returns true only when the service hands back a non-null, non-empty token. A null or
		/// empty string yields false, and userToken then holds that same value.
		/// </summary>
		public bool Authenticate(string applicationKey,string userName, string password, out string userToken) {
			try {
				userToken = MembershipClient.ValidateAndRegisterUser(applicationKey,userName, password);

				if (!string.IsNullOrEmpty(userToken))
					return true;
				else
					return false;

			} catch (FaultException<UnauthorizedAccessFault> unauthorizedAccessFault) {
				throw new UnauthorizedAccessException(unauthorizedAccessFault.Detail);

			} catch (FaultException<SecurityFault> securityFault) {
				throw new GeneralSecurityException(securityFault.Detail);

			} catch(FaultException faultException) {
				// This catch must stay below the two typed catches because FaultException<T>
				// derives from FaultException. Reversing the order would make the typed clauses
				// unreachable, which C# rejects at compile time. The new message joins Message and
				// Reason with a colon.
				throw new Exception(faultException.Message + ":" + faultException.Reason);

			} 
		}

		/// <summary>
		/// Unlike Authenticate, this method translates only the two typed faults. Any other
		/// FaultException or communication error reaches the caller unchanged.
		/// </summary>
		public bool IsInRole(string applicationKey,string userToken, string userName, string role) {
			try {
				return RoleClient.IsUserInRole(applicationKey,userToken,userName, role);

			} catch (FaultException<UnauthorizedAccessFault> unauthorizedAccessFault) {
				throw new UnauthorizedAccessException(unauthorizedAccessFault.Detail);

			} catch (FaultException<SecurityFault> securityFault) {
				throw new GeneralSecurityException(securityFault.Detail);

			}
		}

		/// <summary>
		/// When the service returns no collection, the result is null rather than an empty array,
		/// so callers must check for null.
		/// </summary>
		public string[] GetRoles(string applicationKey,string currentToken,string userName) {
			try {
				RoleCollection roleCollection = RoleClient.GetRolesForUser(applicationKey,currentToken,userName);

				if (roleCollection != null)
					return roleCollection.ToArray();
				else
					return null;

			} catch (FaultException<UnauthorizedAccessFault> unauthorizedAccessFault) {
				throw new UnauthorizedAccessException(unauthorizedAccessFault.Detail);

			} catch (FaultException<SecurityFault> securityFault) {
				throw new GeneralSecurityException(securityFault.Detail);

			}
		}

		/// <summary>
		/// Passing false for requireFieldLevel asks only for the object-level claim. When no claim
		/// comes back, null is returned instead of an access level.
		/// </summary>
		public AccessLevel CheckObjectAccess(string applicationKey,string currentToken, string objectName) {
			try {
				ObjectClaim claim = ObjectSecurityClient.GetObjectClaim(applicationKey,currentToken, objectName, false);
				if (claim != null)
					return claim.ObjectAccess;
				else
					return null;

			} catch (FaultException<UnauthorizedAccessFault> unauthorizedAccessFault) {
				throw new UnauthorizedAccessException(unauthorizedAccessFault.Detail);

			} catch (FaultException<SecurityFault> securityFault) {
				throw new GeneralSecurityException(securityFault.Detail);

			}
		}

		/// <summary>
		/// A null or empty category selects GetAllObjects, and any other value filters by that
		/// category. Both branches request field detail.
		/// </summary>
		public ObjectClaim[] GetClaims(string applicationKey,string currentToken, string category) {
			try {
				if (String.IsNullOrEmpty(category)) {
					return ObjectSecurityClient.GetAllObjects(applicationKey,currentToken, true);
				} else {
					return ObjectSecurityClient.GetObjectsByCategory(applicationKey,currentToken, category, true);
				}

			} catch (FaultException<UnauthorizedAccessFault> unauthorizedAccessFault) {
				throw new UnauthorizedAccessException(unauthorizedAccessFault.Detail);

			} catch (FaultException<SecurityFault> securityFault) {
				throw new GeneralSecurityException(securityFault.Detail);

			}
		}

		/// <summary>
		/// Passing String.Empty routes the call to the GetAllObjects branch of the overload above,
		/// which already translates the typed faults.
		/// </summary>
		public ObjectClaim[] GetClaims(string applicationKey,string currentToken) {
			try {
				return GetClaims(applicationKey, currentToken, String.Empty);

			} catch (FaultException<UnauthorizedAccessFault> unauthorizedAccessFault) {
				throw new UnauthorizedAccessException(unauthorizedAccessFault.Detail);

			} catch (FaultException<SecurityFault> securityFault) {
				throw new GeneralSecurityException(securityFault.Detail);

			}
		}

		/// <summary>
		/// The service returns its own proxy collection type, so each item is copied into a new
		/// collection of the type this method returns. A null reply gives null, and an empty reply
		/// gives an empty collection.
		/// </summary>
		public ProfilePropertyValueCollection GetPropertyValues(string applicationKey,string userToken, string UserName, string[] PropertyNames) {

			try {
				ProfileServiceReference.ProfilePropertyValueCollection myWcfCollection = ProfileClient.GetPropertyValues(applicationKey,userToken, UserName, PropertyNames);

				if (myWcfCollection == null) return null;
				ProfilePropertyValueCollection myCollection = new ProfilePropertyValueCollection();

				foreach (ProfilePropertyValue v in myWcfCollection) {
					myCollection.Add(v);
				}

				return myCollection;
			} catch (FaultException<UnauthorizedAccessFault> unauthorizedAccessFault) {
				throw new UnauthorizedAccessException(unauthorizedAccessFault.Detail);

			} catch (FaultException<SecurityFault> securityFault) {
				throw new GeneralSecurityException(securityFault.Detail);

			}
		}

		/// <summary>
		/// The array is sent to the service as given, and the service's boolean result is returned
		/// without further checks.
		/// </summary>
		public bool SetPropertyValues(string applicationKey,string userToken,string userName, ProfilePropertyValue[] values) {
			try {
				return ProfileClient.SetPropertyValues(applicationKey,userToken,userName, values);

			} catch (FaultException<UnauthorizedAccessFault> unauthorizedAccessFault) {
				throw new UnauthorizedAccessException(unauthorizedAccessFault.Detail);

			} catch (FaultException<SecurityFault> securityFault) {
				throw new GeneralSecurityException(securityFault.Detail);

			}

		}
		#endregion
	}
}

using System;
using System.Collections.Generic;
using FennoLia.Data;
using FennoLia.Data.Bases;
using FennoLia.Entities;

namespace FennoLia
{

	/// <summary>
	/// Defines the <see cref="Repository" />
	/// </summary>
	public class Repository
	{
		/// <summary>
		/// Defines the _applications
		/// </summary>
		private static ApplicationDefination[] _applications;

		/// <summary>
		/// Defines the _realms
		/// </summary>
		private static Realm[] _realms;

		/// <summary>
		/// Gets the Applications
		/// </summary>
		public static ApplicationDefination[] Applications
		{
			get
			{
				// This lazy load has no lock, so concurrent first calls may each query the
				// database. A null result from GetAll leaves the cache null, and the next access
				// retries.
				if (_applications == null)
				{
					TList<ApplicationDefination> appList = DataRepository.ApplicationDefinationProvider.GetAll();
					if (appList != null) _applications = appList.ToArray();
				}
				return _applications;
			}
		}

		/// <summary>
		/// The RefreshApplicationCache.
		/// </summary>
		/// <returns>The .</returns>
		public static bool RefreshApplicationCache()
		{
			_applications = null;
			// The return value reports only whether the reload produced a non-null array, which
			// may still be empty.
			if (Applications != null)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Gets the Realms
		/// </summary>
		public static Realm[] Realms
		{
			get
			{
				if (_realms == null)
				{
					TList<Realm> realmList = DataRepository.RealmProvider.GetAll();
					if (realmList != null)
					{
						_realms = realmList.ToArray();
					}
				}
				return _realms;
			}
		}

		/// <summary>
		/// The RefreshRealmCache.
		/// </summary>
		/// <returns>The .</returns>
		public static bool RefreshRealmCache()
		{
			_realms = null;
			if (Realms != null)
				return true;
			else
				return false;
		}

		/// <summary>
		/// The GetApplicationDefinition.
		/// </summary>
		/// <param name="applicationKey">The applicationKey<see cref="Guid"/>.</param>
		/// <returns>The <see cref="ApplicationDefination"/>.</returns>
		public static ApplicationDefination GetApplicationDefinition(Guid applicationKey)
		{

			return GetApplicationDefinition(applicationKey, false);
		}

		/// <summary>
		/// The GetApplicationDefinition.
		/// </summary>
		/// <param name="applicationKey">The applicationKey<see cref="Guid"/>.</param>
		/// <param name="requireObject">The requireObject<see cref="bool"/> this will make sure all
		/// known objects are retreived</param>
		/// <returns>The <see cref="ApplicationDefination"/>.</returns>
		public static ApplicationDefination GetApplicationDefinition(Guid applicationKey, bool requireObject)
		{
			ApplicationDefination application = null;
			if (Applications != null)
			{
				foreach (var app in Applications)
				{
					if (app.ApplicationKey == applicationKey)
					{
						application = app;
						break;
					}
				}
			}

			// A key missing from the cache triggers one database lookup. A miss returns null
			// without refreshing, so unknown keys query the database on every call.
			if (application == null)
			{

				//Application wasn't in the cache, we need to try and grab it out of the database
				application = DataRepository.ApplicationDefinationProvider.GetByApplicationKey(applicationKey);
				if (application == null)
					return null;

				//Refresh the cache if we found an application
				RefreshApplicationCache();
			}

			// Child objects are loaded lazily onto the cached instance, so the load persists until
			// the next cache refresh replaces the array.
			if ((application.ObjectDefinitionCollection == null) || (application.ObjectDefinitionCollection.Count == 0))
			{
				if (requireObject)
				{
					var objectList = DataRepository.ObjectDefinitionProvider.GetByApplicationKey(application.ApplicationKey);
					// If the database returns no objects, the collection stays null or empty, so
					// every later call with requireObject queries the database again.
					if (objectList != null && objectList.Count > 0)
					{
						application.ObjectDefinitionCollection = new TList<ObjectDefinition>();
						foreach (ObjectDefinition o in objectList)
						{
							application.ObjectDefinitionCollection.Add(o);
						}
					}
				}
			}
			return application;
		}

		/// <summary>
		/// The GetApplicationObjects.
		/// </summary>
		/// <param name="applicationKey">The applicationKey <see cref="Guid"/>.</param>
		/// <param name="category">The object category <see cref="string"/>.</param>
		/// <returns>The <see cref="ObjectDefinition"/>.</returns>
		public static ObjectDefinition[] GetApplicationObjects(Guid applicationKey, string category)
		{
			ApplicationDefination application = null;

			if (Applications != null)
			{
				foreach (var app in Applications)
				{
					if (app.ApplicationKey == applicationKey)
					{
						application = app;
						break;
					}
				}
			}

			if (application == null)
			{
				//Application wasn't in the cache, we need to try and grab it out of the database
				application = DataRepository.ApplicationDefinationProvider.GetByApplicationKey(applicationKey);
				if (application == null)
					return null;
				//Refresh the cache if we found an application
				RefreshApplicationCache();
			}

			//There are no child objects for this application, go get them
			if ((application.ObjectDefinitionCollection == null) || (application.ObjectDefinitionCollection.Count == 0))
			{
				// When no objects are cached, this returns null for "none found", but the cached
				// branch below returns an empty array in the same case.
				var objectList = DataRepository.ObjectDefinitionProvider.GetByCategory(applicationKey, category);
				if (objectList != null && objectList.Count > 0)
				{
					return objectList.ToArray();
				}
				else
					return null;
			}
			else
			{
				List<ObjectDefinition> retVal = new List<ObjectDefinition>();
				foreach (var def in application.ObjectDefinitionCollection)
				{
					if (def.ObjectCategory == category)
					{
						retVal.Add(def);
					}

				}
				return retVal.ToArray();
			}
		}

		/// <summary>
		/// The GetRealm.
		/// </summary>
		/// <param name="realmKey">The realmKey <see cref="Guid"/>.</param>
		/// <returns>The <see cref="Realm"/>.</returns>
		public static Realm GetRealm(Guid realmKey)
		{
			if (Realms != null)
			{
				foreach (var realm in Realms)
				{
					if (realm.RealmId == realmKey)
						return realm;
				}
			}

			// Realms are matched on RealmId. A realm found in the database but not in the cache
			// causes a full cache reload.
			Realm r = DataRepository.RealmProvider.GetByRealmId(realmKey);
			if (r != null)
				RefreshRealmCache();
			return r;
		}

		/// <summary>
		/// The GetToken.
		/// </summary>
		/// <param name="tokenKey">The tokenKey <see cref="Guid"/>.</param>
		/// <returns>The <see cref="SecurityToken"/>.</returns>
		public static SecurityToken GetToken(Guid tokenKey)
		{
			return DataRepository.SecurityTokenProvider.GetByTokenKey(tokenKey);
		}

		/// <summary>
		/// The CreateToken.
		/// </summary>
		/// <param name="application">The application <see cref="string"/>.</param>
		/// <param name="userName">The userName <see cref="string"/>.</param>
		/// <returns>The <see cref="Guid"/>.</returns>
		public static Guid CreateToken(string application, string userName)
		{
			// new Guid() is Guid.Empty, and it is returned as is when Insert fails, so callers
			// must treat an empty key as "no token issued".
			Guid token = new Guid();
			// new Guid(string) throws FormatException on a badly formed key; an unknown application
			// key issues no token.
			ApplicationDefination app = GetApplicationDefinition(new Guid(application));
			if (app == null)
			{
				return token;
			}
			// The lookup is by realm, source application and user name, so a user gets one
			// reusable token per application and a second sign-on refreshes it rather than adding
			// a row.
			TList<SecurityToken> tokens = DataRepository.SecurityTokenProvider.FindByUser(app.Realm, app.ApplicationKey, userName);
			if (tokens != null && tokens.Count > 0)
			{
				// Only the first matching token is restamped, but the whole list is passed to
				// Update, so any other tokens found for the same user are saved unchanged.
				tokens[0].TokenCreated = DateTime.Now;
				DataRepository.SecurityTokenProvider.Update(tokens);
				return tokens[0].TokenKey;
			}
			else
			{
				SecurityToken t = new SecurityToken();
				t.Realm = app.Realm;
				t.SourceApplication = app.ApplicationKey;
				t.UserName = userName;
				t.TokenCreated = DateTime.Now;
				t.TokenKey = Guid.NewGuid();
				if (DataRepository.SecurityTokenProvider.Insert(t))
				{
					token = t.TokenKey;
				}

			}
			return token;
		}

		/// <summary>
		/// The GetApplicationRoleMappings.
		/// </summary>
		/// <param name="appKey">The appKey <see cref="Guid"/>.</param>
		/// <returns>The <see cref="ApplicationRoleMapping[]"/>.</returns>
		public static ApplicationRoleMapping[] GetApplicationRoleMappings(Guid appKey)
		{
			ApplicationDefination app = GetApplicationDefinition(appKey);
			// Mappings are cached on the application instance once loaded. When the provider
			// returns no list, null is returned, as the callers expect.
			if (app.ApplicationRoleMappingCollection == null)
			{
				app.ApplicationRoleMappingCollection = DataRepository.ApplicationRoleMappingProvider.GetByApplicationKey(app.ApplicationKey);
			}
			return app.ApplicationRoleMappingCollection == null ? null : app.ApplicationRoleMappingCollection.ToArray();
		}

		/// <summary>
		/// The GetRealmRoleName.
		/// </summary>
		/// <param name="applicationKey">The applicationKey <see cref="Guid"/>.</param>
		/// <param name="roleName">The roleName <see cref="string"/>.</param>
		/// <returns>The <see cref="string[]"/>.</returns>
		public static string[] GetRealmRoleName(Guid applicationKey, string roleName)
		{
			ApplicationDefination app = GetApplicationDefinition(applicationKey);
			List<string> returnValue = new List<string>();

			//If the role is ADMIN then us the OwnerRole
			if (roleName == Constant.ADMIN_ROLE && !string.IsNullOrEmpty(app.OwnerRole))
			{
				return app.OwnerRole.Split(',');
			}

			//Application doesn't use realm role, just return back what was passed to us
			if (app.UseRealmRole == 0)
				returnValue.Add(roleName);
			else
			{
				ApplicationRoleMapping[] maps = GetApplicationRoleMappings(app.ApplicationKey);
				if (maps != null)
				{
					foreach (ApplicationRoleMapping map in maps)
					{
						if (map.RoleName == roleName)
						{
							returnValue.Add(map.RealmGroupName);
						}
					}
				}
				// With Optional, an unmapped role falls back to its own name. Allways and
				// NotAllowed add nothing here, so the result is null.
				if (returnValue.Count == 0 && app.UseRealmRole == (int)UseRealmRoleRequirement.Optional)
				{
					returnValue.Add(roleName);
				}
			}

			if (returnValue.Count == 0)
				return null;
			else
				return returnValue.ToArray();

		}

		/// <summary>
		/// The GetRealmRoleName.
		/// </summary>
		/// <param name="applicationKey">The applicationKey <see cref="Guid"/>.</param>
		/// <param name="roleList">The roleList <see cref="string[]"/>.</param>
		/// <returns>The <see cref="string[]"/>.</returns>
		public static string[] GetRealmRoleName(Guid applicationKey, string[] roleList)
		{
			ApplicationDefination app = GetApplicationDefinition(applicationKey);
			List<string> returnValue = new List<string>();

			//Application doesn't use realm role, just return back what was passed to us
			if (app.UseRealmRole == 0)
				return roleList;

			if (app.ApplicationRoleMappingCollection == null)
			{
				app.ApplicationRoleMappingCollection = DataRepository.ApplicationRoleMappingProvider.GetByApplicationKey(app.ApplicationKey);
			}

			if (app.ApplicationRoleMappingCollection != null)
			{
				foreach (string role in roleList)
				{
					bool mapped = false;
					foreach (ApplicationRoleMapping mapping in app.ApplicationRoleMappingCollection)
					{
						if (mapping.RoleName == role)
						{
							returnValue.Add(mapping.RealmGroupName);
							mapped = true;
						}
					}
					// Each requested role can map to several realm groups, and every match is
					// added. For example, roles [A, B] with mappings A->G1, A->G2 and no mapping
					// for B give [G1, G2, B] under Optional, or [G1, G2] otherwise.
					if (!mapped && app.UseRealmRole == (int)UseRealmRoleRequirement.Optional)
					{
						returnValue.Add(role);
					}
				}
			}
			else
			{
				// With no mapping collection at all, only Optional passes the list through. Every
				// other setting falls through to a null result.
				if (app.UseRealmRole == (int)UseRealmRoleRequirement.Optional)
				{
					//There is no mapping record, they may be in a really group, just return
					//the same list, as we had been passed
					return roleList;
				}
			}

			if (returnValue.Count == 0)
				return null;
			else
				return returnValue.ToArray();

		}

		/// <summary>
		/// The GetObjectAcl.
		/// </summary>
		/// <param name="applicationKey">The applicationKey <see cref="Guid"/>.</param>
		/// <param name="objectName">The objectName <see cref="string"/>.</param>
		/// <returns>The <see cref="ObjectAcl[]"/>.</returns>
		public static ObjectAcl[] GetObjectAcl(Guid applicationKey, string objectName)
		{
			ObjectDefinition def = GetObjectDefinition(applicationKey, objectName);
			if (def == null)
				return null;
			TList<ObjectAcl> acls = DataRepository.ObjectAclProvider.GetByObjectId(def.ObjectId);
			if (acls != null)
				return acls.ToArray();
			else
				return null;
		}

		/// <summary>
		/// The GetObjectDefinition.
		/// </summary>
		/// <param name="applicationKey">The applicationKey <see cref="Guid"/>.</param>
		/// <param name="objectName">The objectName <see cref="string"/>.</param>
		/// <returns>The <see cref="ObjectDefinition"/>.</returns>
		public static ObjectDefinition GetObjectDefinition(Guid applicationKey, string objectName)
		{
			// Passing true forces the object definitions to load, so the name search below can
			// succeed for an application whose objects were not cached yet.
			ApplicationDefination app = GetApplicationDefinition(applicationKey, true);
			if (app == null)
				return null;

			if ((app.ObjectDefinitionCollection == null) || (app.ObjectDefinitionCollection.Count == 0))
				return null;

			foreach (ObjectDefinition def in app.ObjectDefinitionCollection)
			{
				if (def.ObjectName == objectName)
					return def;
			}

			return null;
		}

		/// <summary>
		/// The GetObjectFields.
		/// </summary>
		/// <param name="applicationKey">The applicationKey <see cref="Guid"/>.</param>
		/// <param name="objectName">The objectName <see cref="string"/>.</param>
		/// <returns>The <see cref="FieldDefinition[]"/>.</returns>
		public static FieldDefinition[] GetObjectFields(Guid applicationKey, string objectName)
		{
			ObjectDefinition def = GetObjectDefinition(applicationKey, objectName);
			if (def != null)
			{
				TList<FieldDefinition> list = DataRepository.FieldDefinitionProvider.GetByObjectId(def.ObjectId);
				// There is no null check on list here, unlike in GetFieldDefinition.
				return list.ToArray();
			}
			else
				return null;
		}

		/// <summary>
		/// The GetFieldDefinition.
		/// </summary>
		/// <param name="applicationKey">The applicationKey <see cref="Guid"/>.</param>
		/// <param name="objectName">The objectName <see cref="string"/>.</param>
		/// <param name="fieldName">The fieldName <see cref="string"/>.</param>
		/// <returns>The <see cref="FieldDefinition"/>.</returns>
		public static FieldDefinition GetFieldDefinition(Guid applicationKey, string objectName, string fieldName)
		{
			ObjectDefinition def = GetObjectDefinition(applicationKey, objectName);
			if (def != null)
			{
				// Fields are read from the database on every call and are not cached like the
				// object definitions.
				TList<FieldDefinition> fields = DataRepository.FieldDefinitionProvider.GetByObjectId(def.ObjectId);
				if (fields != null)
				{
					foreach (FieldDefinition f in fields)
					{
						if (f.FieldName == fieldName)
							return f;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// The GetFieldAcl.
		/// </summary>
		/// <param name="applicationKey">The applicationKey <see cref="Guid"/>.</param>
		/// <param name="objectName">The objectName <see cref="string"/>.</param>
		/// <param name="fieldName">The fieldName <see cref="string"/>.</param>
		/// <returns>The <see cref="FieldAcl[]"/>.</returns>
		public static FieldAcl[] GetFieldAcl(Guid applicationKey, string objectName, string fieldName)
		{
			FieldDefinition def = GetFieldDefinition(applicationKey, objectName, fieldName);
			if (def == null)
				return null;
			TList<FieldAcl> acls = DataRepository.FieldAclProvider.GetByFieldId(def.FieldId);
			if (acls != null)
				return acls.ToArray();
			else
				return null;
		}

		/// <summary>
		/// The ValidUserToken.
		/// </summary>
		/// <param name="applicationKey">The applicationKey <see cref="Guid"/>.</param>
		/// <param name="userToken">The userToken <see cref="string"/>.</param>
		/// <returns>The <see cref="string"/>.</returns>
		public static string ValidUserToken(Guid applicationKey, string userToken)
		{
			ApplicationDefination app = GetApplicationDefinition(applicationKey);
			SecurityToken token = DataRepository.SecurityTokenProvider.GetByTokenKey(new Guid(userToken));
			// A token is accepted for any application in the same realm as the one that issued it,
			// not only its source application. new Guid throws if userToken is not a well-formed
			// GUID.
			if (token != null && app != null && app.Realm == token.Realm)
				return token.UserName;
			return null;
		}

		/// <summary>
		/// The DeleteUserToken.
		/// </summary>
		/// <param name="tokenKey">The tokenKey <see cref="Guid"/>.</param>
		/// <returns>The <see cref="bool"/>.</returns>
		public static bool DeleteUserToken(Guid tokenKey)
		{
			SecurityToken token = GetToken(tokenKey);
			if (token != null)
			{
				// The delete goes through only after an existing token is found, so an unknown key
				// returns false without a delete call.
				return DataRepository.SecurityTokenProvider.Delete(tokenKey);
			}
			return false;
		}

		/// <summary>
		/// The GetUserProfileData.
		/// </summary>
		/// <param name="applicationKey">The applicationKey <see cref="Guid"/>.</param>
		/// <param name="userName">The userName <see cref="string"/>.</param>
		/// <returns>The <see cref="UserProfileData"/>.</returns>
		public static UserProfileData GetUserProfileData(Guid applicationKey, string userName)
		{
			TList<UserProfileData> data = DataRepository.UserProfileDataProvider.GetByApplicationUser(applicationKey, userName);
			if (data != null && data.Count > 0)
			{
				// Only the first profile row for the application and user is returned.
				return data[0];
			}
			return null;
		}

		/// <summary>
		/// The UpdateProfileData.
		/// </summary>
		/// <param name="prof">The prof <see cref="UserProfileData"/>.</param>
		public static void UpdateProfileData(UserProfileData prof)
		{
			DataRepository.UserProfileDataProvider.Update(prof);
		}

		/// <summary>
		/// The InsertProfileData.
		/// </summary>
		/// <param name="prof">The prof <see cref="UserProfileData"/>.</param>
		public static void InsertProfileData(UserProfileData prof)
		{
			DataRepository.UserProfileDataProvider.Insert(prof);
		}

		/// <summary>
		/// The GetApplicationProfileData.
		/// </summary>
		/// <param name="applicationKey">The applicationKey <see cref="Guid"/>.</param>
		/// <returns>The <see cref="UserProfileData[]"/>.</returns>
		public static UserProfileData[] GetApplicationProfileData(Guid applicationKey)
		{
			return DataRepository.UserProfileDataProvider.GetByApplicationKey(applicationKey).ToArray();
		}

		/// <summary>
		/// The DeleteProfileData.
		/// </summary>
		/// <param name="prof">The prof <see cref="UserProfileData"/>.</param>
		/// <returns>The <see cref="bool"/>.</returns>
		public static bool DeleteProfileData(UserProfileData prof)
		{
			return DataRepository.UserProfileDataProvider.Delete(prof.ProfileDataId);
		}
	}
}

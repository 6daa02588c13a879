/*
 * Inserts one row at a time through the DataRepository providers. Each row gets a fresh Guid key
 * and, unless a name is given, a unique name, and each insert must report success. The helpers
 * return the key or the entity so a test can build further rows on it and compare what Repository
 * reads back with these known values.
 */
using System;
using FennoLia.Data;
using FennoLia.Entities;
using Xunit;

// Repository keeps static caches of applications and realms, so its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Security.Tests
{
	/// <summary>Rows of a test's own, inserted through the providers.</summary>
	static class Rows
	{
		/// <summary>
		/// A fixed timestamp in whole seconds lets tests compare the stored Added and LastUpdated
		/// values by equality.
		/// </summary>
		public static readonly DateTime Added = new DateTime(2020, 1, 2, 3, 4, 5);

		public static Realm Realm(string name = null, int tokenLife = 60, Guid? adminApplication = null, string roleProvider = "SqliteRoles")
		{
			Realm realm = new Realm
			{
				RealmId = Guid.NewGuid(),
				Realm = name ?? TestRealm.Unique("realm"),
				AuthenticationProviderName = "SqliteMembership",
				RoleProviderName = roleProvider,
				TokenLife = tokenLife,
				AdminApplication = adminApplication
			};
			Assert.True(DataRepository.RealmProvider.Insert(realm));
			return realm;
		}

		public static Guid Application(Guid realm, int useRealmRole = 0, string ownerRole = "")
		{
			ApplicationDefination app = new ApplicationDefination
			{
				ApplicationKey = Guid.NewGuid(),
				ApplicationName = TestRealm.Unique("app"),
				Realm = realm,
				ObjectSecurity = 2,
				FieldLevelSecurity = 1,
				OwnerRole = ownerRole,
				ApplicationType = 3,
				UseRealmRole = useRealmRole
			};
			Assert.True(DataRepository.ApplicationDefinationProvider.Insert(app));
			return app.ApplicationKey;
		}

		public static void Mapping(Guid application, string role, string realmGroup)
		{
			Assert.True(DataRepository.ApplicationRoleMappingProvider.Insert(new ApplicationRoleMapping { ApplicationKey = application, RoleName = role, RealmGroupName = realmGroup }));
		}

		public static ObjectDefinition Object(Guid application, string name, string category, string schema = null)
		{
			ObjectDefinition o = new ObjectDefinition
			{
				ObjectId = Guid.NewGuid(),
				ObjectName = name,
				ApplicationKey = application,
				SchemaDefinition = schema,
				OwnerRole = "owners",
				Added = Added,
				Audited = true,
				FieldLevelSecurity = 2,
				ObjectCategory = category
			};
			Assert.True(DataRepository.ObjectDefinitionProvider.Insert(o));
			return o;
		}
	}
}

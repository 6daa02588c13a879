/*
 * Checks Repository lookups of applications and realms by key, with null returned for unknown
 * keys. The second test shows the application's object list loading only on request, and
 * GetApplicationObjects answering by category both before that load, from the database, and after
 * it, from the loaded objects.
 */
using System;
using System.Linq;
using FennoLia;
using FennoLia.Entities;
using Xunit;

namespace Security.Tests
{
	public class ApplicationTests
	{
		[Fact]
		public void ApplicationAndRealmAreReadByKey()
		{
			Guid admin = Guid.NewGuid();
			// A null role provider checks that a null column survives the round trip.
			Realm realm = Rows.Realm(tokenLife: 45, adminApplication: admin, roleProvider: null);
			Guid key = Rows.Application(realm.RealmId, useRealmRole: 1, ownerRole: "owners");

			ApplicationDefination app = Repository.GetApplicationDefinition(key);
			// The values 2, 1 and 3 are the fixed ObjectSecurity, FieldLevelSecurity and
			// ApplicationType that Rows.Application writes.
			Assert.Equal(new object[] { key, realm.RealmId, 2, 1, "owners", 3, 1 },
				new object[] { app.ApplicationKey, app.Realm, app.ObjectSecurity, app.FieldLevelSecurity, app.OwnerRole, app.ApplicationType, app.UseRealmRole });
			Assert.Null(Repository.GetApplicationDefinition(Guid.NewGuid()));

			Realm read = Repository.GetRealm(realm.RealmId);
			Assert.Equal(new object[] { realm.Realm, "SqliteMembership", null, 45, admin },
				new object[] { read.Realm, read.AuthenticationProviderName, read.RoleProviderName, read.TokenLife, read.AdminApplication });
			Assert.Null(Repository.GetRealm(Guid.NewGuid()));
		}

		[Fact]
		public void ObjectsLoadWithRequireObjectAndByCategory()
		{
			Guid key = Rows.Application(Rows.Realm().RealmId);
			ObjectDefinition invoice = Rows.Object(key, "Invoice", "billing", "<schema/>");
			Rows.Object(key, "Customer", "crm");

			ApplicationDefination app = Repository.GetApplicationDefinition(key);
			// Without the second argument, the object collection is left null or empty.
			Assert.True(app.ObjectDefinitionCollection == null || app.ObjectDefinitionCollection.Count == 0);
			// not loaded yet: read from the database by category
			Assert.Equal(new[] { "Invoice" }, Repository.GetApplicationObjects(key, "billing").Select(o => o.ObjectName));

			// Passing true loads the application's objects along with its definition.
			TList<ObjectDefinition> loaded = Repository.GetApplicationDefinition(key, true).ObjectDefinitionCollection;
			Assert.Equal(new[] { "Customer", "Invoice" }, loaded.Select(o => o.ObjectName).OrderBy(n => n));
			ObjectDefinition read = loaded.Single(o => o.ObjectName == "Invoice");
			Assert.Equal(new object[] { invoice.ObjectId, key, "<schema/>", "owners", Rows.Added, true, 2, "billing" },
				new object[] { read.ObjectId, read.ApplicationKey, read.SchemaDefinition, read.OwnerRole, read.Added, read.Audited, read.FieldLevelSecurity, read.ObjectCategory });
			// Customer was inserted without a schema, and its SchemaDefinition reads back as null.
			Assert.Null(loaded.Single(o => o.ObjectName == "Customer").SchemaDefinition);
			// loaded: filtered from the cached objects
			Assert.Equal(new[] { "Invoice" }, Repository.GetApplicationObjects(key, "billing").Select(o => o.ObjectName));
		}
	}
}

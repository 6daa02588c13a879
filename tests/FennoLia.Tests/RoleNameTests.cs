/*
 * Fixes how GetRealmRoleName turns an application role into realm group names. This depends on the
 * application's UseRealmRole and on whether mappings exist. The ADMIN_ROLE name resolves instead
 * to the application's owner role list.
 */
using System;
using FennoLia;
using Xunit;

namespace Security.Tests
{
	public class RoleNameTests
	{
		/// <summary>An application with the given UseRealmRole, with or without the mappings clerk -> g1, g2.</summary>
		private static Guid App(Guid realm, int useRealmRole, bool mapped)
		{
			Guid app = Rows.Application(realm, useRealmRole);
			if (mapped)
			{
				Rows.Mapping(app, "clerk", "g1");
				Rows.Mapping(app, "clerk", "g2");
			}
			return app;
		}

		private static string[] Sorted(string[] names)
		{
			// A null result is passed through unchanged, so Sorted can wrap any call.
			if (names != null)
				Array.Sort(names);
			return names;
		}

		[Fact]
		public void RealmRoleNameFollowsUseRealmRole()
		{
			Guid realm = Rows.Realm().RealmId;
			Guid none = App(realm, 0, true), optional = App(realm, 1, true), optionalUnmapped = App(realm, 1, false);
			Guid only = App(realm, 2, true), onlyUnmapped = App(realm, 2, false);

			// With UseRealmRole 0, the role name is returned as is, even though mappings exist.
			Assert.Equal(new[] { "clerk" }, Repository.GetRealmRoleName(none, "clerk"));
			Assert.Equal(new[] { "g1", "g2" }, Sorted(Repository.GetRealmRoleName(optional, "clerk")));
			// With 1 and no mapping, the name falls back to itself.
			Assert.Equal(new[] { "clerk" }, Repository.GetRealmRoleName(optionalUnmapped, "clerk"));
			Assert.Equal(new[] { "g1", "g2" }, Sorted(Repository.GetRealmRoleName(only, "clerk")));
			// With 2 and no mapping, there is no fallback, and the result is null.
			Assert.Null(Repository.GetRealmRoleName(onlyUnmapped, "clerk"));
		}

		[Fact]
		public void AdminRoleIsTheOwnerRoleList()
		{
			Guid realm = Rows.Realm().RealmId;
			// OwnerRole is split at commas in its stored order, and an empty OwnerRole gives
			// ADMIN_ROLE itself.
			Assert.Equal(new[] { "owners", "auditors" }, Repository.GetRealmRoleName(Rows.Application(realm, 2, "owners,auditors"), Constant.ADMIN_ROLE));
			Assert.Equal(new[] { Constant.ADMIN_ROLE }, Repository.GetRealmRoleName(Rows.Application(realm, 0, ""), Constant.ADMIN_ROLE));
		}
	}
}

/*
 * Drives the role service end to end over HTTP channels against a running host. Each test gets a
 * fresh realm, a member user placed in a realm group, and a unique application role name.
 * Applications and mapping rows are written straight through the data layer, while role and
 * sign-in calls go through the host. The tests cover which tokens may administer, list or query
 * roles, what faults a refusal raises, and how UseRealmRole 0, 1 or 2 decides whether mapped role
 * names are ignored, added to the provider's roles, or the only roles answered.
 */
using System;
using System.ServiceModel;
using FennoLia.Data;
using FennoLia.Entities;
using SecurityAgent;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// The Role service's jobs, through the running host. Each test has a realm in which
    /// Member belongs to the realm group Group, and AppRole is an application role that the
    /// applications made with mapping rows map to Group.
    /// </summary>
    public class RoleTests
    {
        /// <summary>
        /// Each read builds a new channel through TestRealm.Roles, so calls share no channel.
        /// </summary>
        private static IRoleProviderService Roles { get { return TestRealm.Roles; } }

        /// <summary>
        /// xUnit makes a new instance per test, so each test gets its own realm, admin application,
        /// admin user and admin token. This initializer runs before the constructor body, which
        /// needs them.
        /// </summary>
        private readonly TestRealm realm = new TestRealm();
        private readonly string member;
        /// <summary>
        /// Random suffixes keep names from colliding with other tests in the shared stores.
        /// </summary>
        private readonly string group = TestRealm.Unique("group");
        private readonly string appRole = TestRealm.Unique("approle");

        public RoleTests()
        {
            // The member is created through the admin application, then added to group with the
            // admin token. AddToRole creates group first if it is missing.
            member = realm.AddUser();
            realm.AddToRole(member, group);
        }

        private void Map(Guid application, string role, string realmGroup)
        {
            // This bypasses the host. The row ties a role name, as the application sees it, to a
            // realm group name.
            DataRepository.ApplicationRoleMappingProvider.Insert(new ApplicationRoleMapping { ApplicationKey = application, RoleName = role, RealmGroupName = realmGroup });
        }

        /// <summary>An application of the realm with the UseRealmRole value, with or without the AppRole -> Group row.</summary>
        private string App(int useRealmRole, bool mapped)
        {
            // The tests use UseRealmRole 0 (mappings ignored), 1 (mapped names added to the
            // provider's roles) and 2 (only mapped names), as their assertions show.
            Guid key = realm.AddApplication(useRealmRole: useRealmRole);
            if (mapped)
                Map(key, appRole, group);
            return key.ToString();
        }

        private string MemberToken(string application)
        {
            return realm.SignIn(new Guid(application), member);
        }

        [Fact]
        public void IsAuthorizedAdminThroughOwnerRoleOrMapping()
        {
            string key = realm.AdminApplication.ToString();
            // The admin user holds the admin application's owner role, so the admin token passes.
            // A member token and an empty token get false, not a fault.
            Assert.True(Roles.IsAuthorizedAdmin(key, realm.AdminToken));
            Assert.False(Roles.IsAuthorizedAdmin(key, MemberToken(key)));
            Assert.False(Roles.IsAuthorizedAdmin(key, ""));

            // A realm whose admin application has no OwnerRole and maps ADMIN to Group.
            Guid realmId = Guid.NewGuid(), admin = Guid.NewGuid();
            // This second realm uses the same provider names, so it shares the stores where member
            // and group already exist. No admin user or token is made for it.
            DataRepository.RealmProvider.Insert(new Realm { RealmId = realmId, Realm = TestRealm.Unique("realm"), AuthenticationProviderName = "SqliteMembership", RoleProviderName = "SqliteRoles", TokenLife = 60, AdminApplication = admin });
            // With an empty OwnerRole, the ADMIN mapping is the only route to admin rights here.
            DataRepository.ApplicationDefinationProvider.Insert(new ApplicationDefination { ApplicationKey = admin, ApplicationName = TestRealm.Unique("app"), Realm = realmId, OwnerRole = "", UseRealmRole = 2 });
            Map(admin, "ADMIN", group);
            // Member is in group, which ADMIN maps to, so the answer is true. The first realm's
            // admin user is in its admin role but not in group, so it gets false.
            Assert.True(Roles.IsAuthorizedAdmin(admin.ToString(), realm.SignIn(admin, member)));
            Assert.False(Roles.IsAuthorizedAdmin(admin.ToString(), realm.SignIn(admin, realm.AdminUser)));
        }

        [Fact]
        public void RoleAdministrationNeedsAnAdminToken()
        {
            string key = realm.AdminApplication.ToString();
            string token = MemberToken(key);
            string role = TestRealm.Unique("role");
            string[] users = { member }, roles = { role };
            // Each refused call changes nothing, so the admin calls that follow start from a role
            // that does not exist.
            Assert.Throws<FaultException<UnauthorizedAccessFault>>(() => Roles.CreateRole(key, token, role));
            Assert.Throws<FaultException<UnauthorizedAccessFault>>(() => Roles.RoleExists(key, token, role));
            Assert.Throws<FaultException<UnauthorizedAccessFault>>(() => Roles.AddUsersToRoles(key, token, users, roles));
            Assert.Throws<FaultException<UnauthorizedAccessFault>>(() => Roles.RemoveUsersFromRoles(key, token, users, roles));
            Assert.Throws<FaultException<UnauthorizedAccessFault>>(() => Roles.DeleteRole(key, token, role, false));

            Roles.CreateRole(key, realm.AdminToken, role);
            Assert.True(Roles.RoleExists(key, realm.AdminToken, role));
            Roles.AddUsersToRoles(key, realm.AdminToken, users, roles);
            // A member may check their own membership without an admin token.
            Assert.True(Roles.IsUserInRole(key, token, member, role));
            Roles.RemoveUsersFromRoles(key, realm.AdminToken, users, roles);
            Assert.False(Roles.IsUserInRole(key, token, member, role));
            // Throwing on a populated role is allowed to succeed here because the member was
            // removed just before.
            Roles.DeleteRole(key, realm.AdminToken, role, true);
            Assert.False(Roles.RoleExists(key, realm.AdminToken, role));
        }

        [Fact]
        public void RoleListingsNeedAnAdminTokenAndNameTheRefusedOperation()
        {
            string key = realm.AdminApplication.ToString();
            string token = MemberToken(key);
            // Detail.Operation carries the service method name, which tells callers which call was
            // refused.
            Assert.Equal("GetAllRoles", Assert.Throws<FaultException<UnauthorizedAccessFault>>(() => Roles.GetAllRoles(key, token)).Detail.Operation);
            Assert.Equal("GetUsersInRole", Assert.Throws<FaultException<UnauthorizedAccessFault>>(() => Roles.GetUsersInRole(key, token, group)).Detail.Operation);
            Assert.Equal("FindUsersInRole", Assert.Throws<FaultException<UnauthorizedAccessFault>>(() => Roles.FindUsersInRole(key, token, group, member)).Detail.Operation);
        }

        [Fact]
        public void DeleteRoleOfAPopulatedRoleOnlyWithoutThrowOnPopulatedRole()
        {
            string key = realm.AdminApplication.ToString();
            // Group still holds member, so asking to throw on a populated role yields a
            // SecurityFault and leaves the role in place.
            Assert.Throws<FaultException<SecurityFault>>(() => Roles.DeleteRole(key, realm.AdminToken, group, true));
            Assert.True(Roles.RoleExists(key, realm.AdminToken, group));
            Roles.DeleteRole(key, realm.AdminToken, group, false);
            Assert.False(Roles.RoleExists(key, realm.AdminToken, group));
        }

        [Fact]
        public void RoleAdministrationIsRefusedForAnApplicationThatUsesRealmRoles()
        {
            // This application uses UseRealmRole 1. The host refuses role administration for it
            // even with the admin token.
            string key = App(1, true);
            string role = TestRealm.Unique("role");
            string[] users = { member }, roles = { group };
            // ThrowsAny also accepts the generic FaultException subclasses, so only the message
            // text is checked.
            foreach (Action call in new Action[] {
                () => Roles.CreateRole(key, realm.AdminToken, role),
                () => Roles.RoleExists(key, realm.AdminToken, group),
                () => Roles.AddUsersToRoles(key, realm.AdminToken, users, roles),
                () => Roles.RemoveUsersFromRoles(key, realm.AdminToken, users, roles),
                () => Roles.DeleteRole(key, realm.AdminToken, group, false) })
                Assert.Equal("Application must use realm roles to allow this operation", Assert.ThrowsAny<FaultException>(call).Message);
            // Querying through the admin application shows that the refused CreateRole left no
            // role in the store.
            Assert.False(Roles.RoleExists(realm.AdminApplication.ToString(), realm.AdminToken, role));
        }

        [Fact]
        public void OtherUsersRolesOnlyWithAnAdminToken()
        {
            string key = realm.AdminApplication.ToString();
            string token = MemberToken(key);
            string other = realm.AddUser();
            // A null user name means the token's own user, here member, whose only role is group.
            Assert.Equal(new[] { group }, Roles.GetRolesForUser(key, token, null));
            Assert.True(Roles.IsUserInRole(key, token, member, group));
            // Asking about another user with a non-admin token is refused, not answered false.
            Assert.Throws<FaultException<UnauthorizedAccessFault>>(() => Roles.GetRolesForUser(key, token, other));
            Assert.Throws<FaultException<UnauthorizedAccessFault>>(() => Roles.IsUserInRole(key, token, other, group));
            Assert.Equal(new[] { group }, Roles.GetRolesForUser(key, realm.AdminToken, member));
            Assert.True(Roles.IsUserInRole(key, realm.AdminToken, member, group));
            string unknown = Guid.NewGuid().ToString();
            // A random GUID is not an issued token, so even a query about member is unauthorized.
            Assert.Throws<FaultException<UnauthorizedAccessFault>>(() => Roles.GetRolesForUser(key, unknown, member));
            Assert.Throws<FaultException<UnauthorizedAccessFault>>(() => Roles.IsUserInRole(key, unknown, member, group));
        }

        [Fact]
        public void WithoutRealmRolesTheProvidersRolesAnswerAndMappingsAreIgnored()
        {
            // The AppRole -> Group row exists but must have no effect in mode 0.
            string key = App(0, true);
            string token = MemberToken(key);
            RoleCollection all = Roles.GetAllRoles(key, realm.AdminToken);
            Assert.Contains(group, all);
            Assert.DoesNotContain(appRole, all);
            Assert.Equal(new[] { group }, Roles.GetRolesForUser(key, token, member));
            Assert.Equal(new[] { member }, Roles.GetUsersInRole(key, realm.AdminToken, group));
            Assert.Equal(new[] { member }, Roles.FindUsersInRole(key, realm.AdminToken, group, member));
            // An unknown role name here gives an empty result, not the null seen in mode 2.
            Assert.Empty(Roles.GetUsersInRole(key, realm.AdminToken, appRole));
            Assert.True(Roles.IsUserInRole(key, token, member, group));
            Assert.False(Roles.IsUserInRole(key, token, member, appRole));
        }

        [Fact]
        public void WithOptionalRealmRolesMappedNamesJoinTheProvidersRoles()
        {
            // Both applications use mode 1, and only the first has the mapping row.
            string mapped = App(1, true), unmapped = App(1, false);
            RoleCollection all = Roles.GetAllRoles(mapped, realm.AdminToken);
            Assert.Contains(group, all);
            Assert.Contains(appRole, all);
            // Assert.Equal compares in order: the provider's roles come first, then the mapped
            // name.
            Assert.Equal(new[] { group, appRole }, Roles.GetRolesForUser(mapped, MemberToken(mapped), member));
            Assert.Equal(new[] { member }, Roles.GetUsersInRole(mapped, realm.AdminToken, appRole));
            Assert.Equal(new[] { member }, Roles.FindUsersInRole(mapped, realm.AdminToken, appRole, member));
            Assert.True(Roles.IsUserInRole(mapped, MemberToken(mapped), member, appRole));

            // Without a mapping row, mode 1 answers just as the provider alone would.
            Assert.DoesNotContain(appRole, Roles.GetAllRoles(unmapped, realm.AdminToken));
            Assert.Equal(new[] { group }, Roles.GetRolesForUser(unmapped, MemberToken(unmapped), member));
            Assert.Equal(new[] { member }, Roles.GetUsersInRole(unmapped, realm.AdminToken, group));
            Assert.True(Roles.IsUserInRole(unmapped, MemberToken(unmapped), member, group));
            Assert.False(Roles.IsUserInRole(unmapped, MemberToken(unmapped), member, appRole));
        }

        [Fact]
        public void WithOnlyRealmRolesOnlyMappedNamesAnswer()
        {
            string mapped = App(2, true), unmapped = App(2, false);
            // Mode 2 hides group itself, so only the mapped name appRole is listed.
            Assert.Equal(new[] { appRole }, Roles.GetAllRoles(mapped, realm.AdminToken));
            Assert.Equal(new[] { appRole }, Roles.GetRolesForUser(mapped, MemberToken(mapped), member));
            Assert.Equal(new[] { member }, Roles.GetUsersInRole(mapped, realm.AdminToken, appRole));
            Assert.Equal(new[] { member }, Roles.FindUsersInRole(mapped, realm.AdminToken, appRole, member));
            // A realm group that is not a mapped application role yields null rather than an empty
            // collection.
            Assert.Null(Roles.GetUsersInRole(mapped, realm.AdminToken, group));
            Assert.True(Roles.IsUserInRole(mapped, MemberToken(mapped), member, appRole));
            Assert.False(Roles.IsUserInRole(mapped, MemberToken(mapped), member, group));

            // With no mapping rows, the listings are empty, while the user search below returns
            // null.
            Assert.Empty(Roles.GetAllRoles(unmapped, realm.AdminToken));
            Assert.Empty(Roles.GetRolesForUser(unmapped, MemberToken(unmapped), member));
            Assert.Null(Roles.FindUsersInRole(unmapped, realm.AdminToken, group, member));
            Assert.False(Roles.IsUserInRole(unmapped, MemberToken(unmapped), member, group));
        }
    }
}

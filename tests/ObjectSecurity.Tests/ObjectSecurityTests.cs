/*
 * Drives the object-security service through its client against a running host, with a fresh
 * TestRealm per test and role names from TestRealm.Unique. Each test adds an application with an
 * objectSecurity mode of 0, 1 or 2 and writes object definitions and ACL rows straight through
 * Rows. It then signs users on with chosen roles through Token and compares the rights the service
 * reports. Rights are masks of read 1, create 2, update 4 and delete 8, the same bits
 * Rows.ObjectAcl splits into its own and all flags, so 15 means every right and 0 none.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;
using SecurityAgent;
using Xunit;

namespace Security.Tests
{
    public class ObjectSecurityTests
    {
        /// <summary>A new user of the realm, put into the roles and signed on to the application.</summary>
        internal static string Token(TestRealm realm, Guid app, params string[] roles)
        {
            // Roles are assigned before SignIn is called, so the user already holds them when the
            // token is issued. Called with no roles, the user holds none, which the tests use for
            // a caller that no ACL row names.
            string user = realm.AddUser();
            foreach (string role in roles)
                realm.AddToRole(user, role);
            return realm.SignIn(app, user);
        }

        [Fact]
        public void NoSecurityGivesAllRightsWhateverTheAcls()
        {
            TestRealm realm = new TestRealm();
            // Mode 0 switches object security off. The ACL row below has both masks 0, yet the
            // user holding its role gets 15 on Order and also on an object with no definition at
            // all.
            Guid app = realm.AddApplication(objectSecurity: 0);
            string role = TestRealm.Unique("r");
            Rows.ObjectAcl(Rows.Object(app, "Order"), role, 0, 0);
            string token = Token(realm, app, role);
            Assert.Equal(15, Rows.Objects.GetObjectAuthorization(app.ToString(), token, "Order"));
            Assert.Equal(15, Rows.Objects.GetObjectAuthorization(app.ToString(), token, "Unknown"));
            // The claim for an undefined object agrees with that mask, down to delete (8).
            Assert.True(Rows.Objects.GetObjectClaim(app.ToString(), token, "Unknown", false).ObjectAccess.AllowDelete);
            Assert.True(Rows.Objects.IsObjectAuthorized(app.ToString(), token, "Order", 8));
        }

        [Fact]
        public void OpenWithRestrictionsAclsOfTheUsersRolesTakeRightsAway()
        {
            TestRealm realm = new TestRealm();
            // Mode 1 starts every caller at 15 and lets the ACL rows of the caller's roles take
            // bits away.
            Guid app = realm.AddApplication(objectSecurity: 1);
            string owners = TestRealm.Unique("owners"), r1 = TestRealm.Unique("r"), r2 = TestRealm.Unique("r");
            Guid order = Rows.Object(app, "Order", ownerRole: owners);
            // r1 gives own 11 (read 1, create 2, delete 8) and all 13 (read, update, delete); r2
            // gives own 15 and all 7 (read, create, update).
            Rows.ObjectAcl(order, r1, 11, 13);
            Rows.ObjectAcl(order, r2, 15, 7);
            string key = app.ToString();
            // worker holds r1 and r2 but not the owner role, owner holds the owner role plus r1,
            // and plain holds no role.
            string worker = Token(realm, app, r1, r2), owner = Token(realm, app, owners, r1), plain = Token(realm, app);

            // worker's all masks combine by AND: 13 & 7 = 5, that is read and update.
            Assert.Equal(5, Rows.Objects.GetObjectAuthorization(key, worker, "Order"));
            // Holding the object's owner role makes the own mask count instead, and only r1
            // applies to owner, giving 11 rather than 11 & 13.
            Assert.Equal(11, Rows.Objects.GetObjectAuthorization(key, owner, "Order"));
            // No ACL row names a role of plain, so nothing is taken from 15.
            Assert.Equal(15, Rows.Objects.GetObjectAuthorization(key, plain, "Order"));
            // An undefined object leaves a mode-1 caller with read (1) only.
            Assert.Equal(1, Rows.Objects.GetObjectAuthorization(key, worker, "Unknown"));
            // Bit 4 (update) is in worker's 5, but bit 2 (create) is not.
            Assert.True(Rows.Objects.IsObjectAuthorized(key, worker, "Order", 4));
            Assert.False(Rows.Objects.IsObjectAuthorized(key, worker, "Order", 2));
        }

        [Fact]
        public void StrictAuthorizationAclsOfTheUsersRolesGrantRights()
        {
            TestRealm realm = new TestRealm();
            // Mode 2 starts every caller at 0 and lets the ACL rows of the caller's roles add
            // bits.
            Guid app = realm.AddApplication(objectSecurity: 2);
            string owners = TestRealm.Unique("owners"), r1 = TestRealm.Unique("r"), r2 = TestRealm.Unique("r");
            Guid order = Rows.Object(app, "Order", ownerRole: owners);
            // r1 gives own 8 (delete) and all 1 (read); r2 gives own 2 (create) and all 4
            // (update).
            Rows.ObjectAcl(order, r1, 8, 1);
            Rows.ObjectAcl(order, r2, 2, 4);
            string key = app.ToString();
            string worker = Token(realm, app, r1, r2), owner = Token(realm, app, owners, r1), plain = Token(realm, app);

            // worker's all masks combine by OR: 1 | 4 = 5.
            Assert.Equal(5, Rows.Objects.GetObjectAuthorization(key, worker, "Order"));
            // owner gets r1's own mask 8 and not 9, so for the owner the own mask replaces r1's
            // all mask instead of joining it.
            Assert.Equal(8, Rows.Objects.GetObjectAuthorization(key, owner, "Order"));
            // With no matching ACL row, and for an undefined object, a mode-2 caller gets 0.
            Assert.Equal(0, Rows.Objects.GetObjectAuthorization(key, plain, "Order"));
            Assert.Equal(0, Rows.Objects.GetObjectAuthorization(key, worker, "Unknown"));
            Assert.True(Rows.Objects.IsObjectAuthorized(key, worker, "Order", 1));
            Assert.False(Rows.Objects.IsObjectAuthorized(key, worker, "Order", 8));
        }

        [Fact]
        public void ObjectClaimArrivesWholeWithAndWithoutFieldClaims()
        {
            TestRealm realm = new TestRealm();
            Guid app = realm.AddApplication(objectSecurity: 1);
            string role = TestRealm.Unique("r");
            // fieldLevelSecurity 2 is expected back in the claim as the text "Required" in
            // FieldLevelSecurityEnabled.
            Guid order = Rows.Object(app, "Order", "Sales", fieldLevelSecurity: 2);
            // All mask 5 gives read and update. The own mask 0 plays no part because the object's
            // owner role is left at the default "" and the user does not hold it.
            Rows.ObjectAcl(order, role, 0, 5);
            Guid total = Rows.Field(order, "Total");
            // The field ACL grants read (1) only.
            Rows.FieldAcl(total, role, 0, 1);
            string token = Token(realm, app, role);

            // With false as the last argument, the claim's Fields is null rather than an empty
            // list.
            ObjectClaim claim = Rows.Objects.GetObjectClaim(app.ToString(), token, "Order", false);
            Assert.Equal(new object[] { order, "Order", "Sales", "Required", null }, new object[] { claim.ObjectKey, claim.ObjectName, claim.ObjectCategory, claim.FieldLevelSecurityEnabled, claim.Fields });
            Assert.Equal(new object[] { order, true, false, true, false }, new object[] { claim.ObjectAccess.ObjectKey, claim.ObjectAccess.AllowRead, claim.ObjectAccess.AllowCreate, claim.ObjectAccess.AllowUpdate, claim.ObjectAccess.AllowDelete });

            // With true, the single defined field comes back with the type "String" that
            // Rows.Field stores. Its rights come from the field ACL alone: read only, although the
            // object itself allows update.
            FieldClaim field = Rows.Objects.GetObjectClaim(app.ToString(), token, "Order", true).Fields.Single();
            Assert.Equal(new object[] { order, "Order", total, "Total", "String" }, new object[] { field.ObjectKey, field.ObjectName, field.FieldKey, field.FieldName, field.FieldDataType });
            Assert.Equal(new object[] { total, true, false, false, false }, new object[] { field.FieldAccess.ObjectKey, field.FieldAccess.AllowRead, field.FieldAccess.AllowCreate, field.FieldAccess.AllowUpdate, field.FieldAccess.AllowDelete });
        }

        [Fact]
        public void ClaimOnUndefinedObjectIsReadOnlyUnlessStrict()
        {
            TestRealm realm = new TestRealm();
            Guid open = realm.AddApplication(objectSecurity: 1), strict = realm.AddApplication(objectSecurity: 2);
            string token = Token(realm, open);

            // An undefined object in mode 1 still yields a claim under the name asked for, with a
            // null category and read as its only right.
            ObjectClaim claim = Rows.Objects.GetObjectClaim(open.ToString(), token, "Unknown", true);
            Assert.Equal(new object[] { "Unknown", null, true, false, false, false }, new object[] { claim.ObjectName, claim.ObjectCategory, claim.ObjectAccess.AllowRead, claim.ObjectAccess.AllowCreate, claim.ObjectAccess.AllowUpdate, claim.ObjectAccess.AllowDelete });
            // In mode 2 the same request fails with a FaultException instead of returning a claim
            // with no rights.
            Assert.Equal("No authorization record found", Assert.ThrowsAny<FaultException>(() => Rows.Objects.GetObjectClaim(strict.ToString(), token, "Unknown", false)).Message);
        }

        [Fact]
        public void AllObjectsAndObjectsByCategory()
        {
            TestRealm realm = new TestRealm();
            // empty gets no object definitions, so GetAllObjects on it can be checked for null
            // rather than an empty array.
            Guid app = realm.AddApplication(objectSecurity: 1), empty = realm.AddApplication(objectSecurity: 1);
            Rows.Object(app, "Order", "Sales");
            Rows.Object(app, "Stock", "Store");
            string key = app.ToString(), token = Token(realm, app);

            // Filtering matches the stored category, and a category with no objects gives null.
            Assert.Equal(new[] { "Order" }, Rows.Objects.GetObjectsByCategory(key, token, "Sales", false).Select(c => c.ObjectName));
            Assert.Null(Rows.Objects.GetObjectsByCategory(key, token, "Nothing", false));
            // The names are sorted before comparing, since the test expects no particular order
            // from GetAllObjects.
            Assert.Equal(new[] { "Order", "Stock" }, Rows.Objects.GetAllObjects(key, token, false).Select(c => c.ObjectName).OrderBy(n => n));
            Assert.Equal(new[] { "Stock" }, Rows.Objects.GetObjectsByCategory(key, token, "Store", false).Select(c => c.ObjectName));
            Assert.Null(Rows.Objects.GetAllObjects(empty.ToString(), token, false));
        }

        [Fact]
        public void ObjectSettingsAreStoredAndReadWithRights()
        {
            TestRealm realm = new TestRealm();
            Guid app = realm.AddApplication(objectSecurity: 1);
            string readers = TestRealm.Unique("r"), blind = TestRealm.Unique("r");
            Guid doc = Rows.Object(app, "Doc");
            Rows.Object(app, "Other");
            Rows.ObjectAcl(doc, readers, 0, 1);
            Rows.ObjectAcl(doc, blind, 0, 0);
            // token's user has no roles, so in mode 1 it keeps 15 on Doc. reader's role leaves
            // read only (all 1), and none's role leaves nothing (all 0).
            string key = app.ToString(), token = Token(realm, app), reader = Token(realm, app, readers), none = Token(realm, app, blind);

            // Setting the same name a second time replaces the first value, as the later read of
            // "blue" shows.
            Assert.True(Rows.Settings.SetObjectSetting(key, token, "Doc", "Color", "red"));
            Assert.True(Rows.Settings.SetObjectSetting(key, token, "Doc", "Color", "blue"));
            Assert.Equal("blue", Rows.Objects.GetObjectSettingValue(key, reader, "Doc", "Color"));
            // A setting never stored, on an object that has settings, comes back as an empty
            // string and not null.
            Assert.Equal("", Rows.Objects.GetObjectSettingValue(key, reader, "Doc", "Size"));
            // The settings arrive as XML whose root holds a UserName element, expected to be
            // "O_Doc" here, plus one element per stored setting.
            XElement settings = XDocument.Parse(Rows.Objects.GetObjectSettings(key, reader, "Doc")).Root;
            Assert.Equal(new[] { "O_Doc", "blue" }, new[] { settings.Element("UserName").Value, settings.Element("Color").Value });
            // Other is defined but never given settings, so both reads give null.
            Assert.Null(Rows.Objects.GetObjectSettingValue(key, token, "Other", "Color"));
            Assert.Null(Rows.Objects.GetObjectSettings(key, token, "Other"));

            // A read-only role cannot set, and a role with no rights cannot read. Each refusal
            // arrives as a typed UnauthorizedAccessFault.
            Assert.Throws<FaultException<UnauthorizedAccessFault>>(() => Rows.Settings.SetObjectSetting(key, reader, "Doc", "Color", "green"));
            Assert.Throws<FaultException<UnauthorizedAccessFault>>(() => Rows.Objects.GetObjectSettingValue(key, none, "Doc", "Color"));
            Assert.Throws<FaultException<UnauthorizedAccessFault>>(() => Rows.Objects.GetObjectSettings(key, none, "Doc"));
            // The refused set left the stored value unchanged.
            Assert.Equal("blue", Rows.Objects.GetObjectSettingValue(key, token, "Doc", "Color"));
        }
    }
}

/*
 * Checks the field-level rights service, reached through Rows.Fields, on TestRealm applications
 * seeded with objects, one or two fields each, field ACLs for a role, and tokens for users with
 * different roles. The first test compares rights numbers across objects whose fieldLevelSecurity
 * is 0, 1 or 2. The second reads a field claim and the messages of the faults for unknown names.
 * The third reads field settings from a stored profile, which needs the read right.
 */
using System;
using System.Linq;
using System.ServiceModel;
using SecurityAgent;
using Xunit;

namespace Security.Tests
{
    public class FieldSecurityTests
    {
        [Fact]
        public void FieldRightsFollowTheObjectsFieldLevelSecurity()
        {
            TestRealm realm = new TestRealm();
            Guid app = realm.AddApplication(objectSecurity: 1);
            string owners = TestRealm.Unique("owners"), role = TestRealm.Unique("r");
            Rows.FieldAcl(Rows.Field(Rows.Object(app, "Off", ownerRole: owners, fieldLevelSecurity: 0), "F"), role, 0, 0);
            Rows.FieldAcl(Rows.Field(Rows.Object(app, "Deny", ownerRole: owners, fieldLevelSecurity: 1), "F"), role, 1, 4);
            Rows.FieldAcl(Rows.Field(Rows.Object(app, "Allow", ownerRole: owners, fieldLevelSecurity: 2), "F"), role, 4, 1);
            string key = app.ToString();
            // The owner's user holds both the owner role and the ACL role, while the plain user
            // holds neither.
            string worker = Token(realm, app, role), owner = Token(realm, app, owners, role), plain = Token(realm, app);

            // On the object with fieldLevelSecurity 0, the worker gets 15 even though its field
            // ACL was given zeros.
            Assert.Equal(15, Rows.Fields.GetFieldAuthorization(key, worker, "Off", "F"));
            // The plain user, with no ACL row, gets the same 15 here as on the first object, while
            // the owner's number differs from the worker's even though it also holds the ACL role.
            Assert.Equal(new[] { 14, 11, 15 }, new[] { worker, owner, plain }.Select(t => Rows.Fields.GetFieldAuthorization(key, t, "Deny", "F")));
            // Under fieldLevelSecurity 2, the plain user without an ACL row gets 0 instead.
            Assert.Equal(new[] { 1, 4, 0 }, new[] { worker, owner, plain }.Select(t => Rows.Fields.GetFieldAuthorization(key, t, "Allow", "F")));
            Assert.True(Rows.Fields.IsFieldAuthorized(key, worker, "Deny", "F", 4));
            // The same worker and the same right 4 get opposite answers on the two objects.
            Assert.False(Rows.Fields.IsFieldAuthorized(key, worker, "Allow", "F", 4));
        }

        [Fact]
        public void FieldClaimForOwnerAndOtherRoleAndFaultsForUnknownNames()
        {
            TestRealm realm = new TestRealm();
            Guid app = realm.AddApplication(objectSecurity: 1);
            string owners = TestRealm.Unique("owners"), role = TestRealm.Unique("r");
            Guid order = Rows.Object(app, "Order", ownerRole: owners, fieldLevelSecurity: 1);
            Guid total = Rows.Field(order, "Total");
            Rows.FieldAcl(total, role, 1, 4);
            string key = app.ToString(), worker = Token(realm, app, role), owner = Token(realm, app, owners, role);

            FieldClaim claim = Rows.Fields.GetFieldClaim(key, owner, "Order", "Total");
            // No data type was given to Rows.Field here, and the claim reports "String".
            Assert.Equal(new object[] { order, "Order", total, "Total", "String" }, new object[] { claim.ObjectKey, claim.ObjectName, claim.FieldKey, claim.FieldName, claim.FieldDataType });
            Assert.Equal(new object[] { total, true, true, false, true }, new object[] { claim.FieldAccess.ObjectKey, claim.FieldAccess.AllowRead, claim.FieldAccess.AllowCreate, claim.FieldAccess.AllowUpdate, claim.FieldAccess.AllowDelete });
            AccessLevel other = Rows.Fields.GetFieldClaim(key, worker, "Order", "Total").FieldAccess;
            // Without the owner role, the worker's flags differ from the owner's in every
            // position.
            Assert.Equal(new[] { false, true, true, true }, new[] { other.AllowRead, other.AllowCreate, other.AllowUpdate, other.AllowDelete });

            // An unknown object and an unknown field are told apart only by the fault's message.
            Assert.Equal("Invalid Object", Assert.ThrowsAny<FaultException>(() => Rows.Fields.GetFieldClaim(key, worker, "Unknown", "Total")).Message);
            Assert.Equal("Invalid Field", Assert.ThrowsAny<FaultException>(() => Rows.Fields.GetFieldClaim(key, worker, "Order", "Unknown")).Message);
            Assert.ThrowsAny<FaultException>(() => Rows.Fields.GetFieldAuthorization(key, worker, "Unknown", "Total"));
            Assert.ThrowsAny<FaultException>(() => Rows.Fields.GetFieldAuthorization(key, worker, "Order", "Unknown"));
        }

        [Fact]
        public void FieldSettingsAreReadFromTheStoredRowWithReadRight()
        {
            TestRealm realm = new TestRealm();
            Guid app = realm.AddApplication(objectSecurity: 1);
            string readers = TestRealm.Unique("r");
            Guid doc = Rows.Object(app, "Doc", fieldLevelSecurity: 2);
            Rows.FieldAcl(Rows.Field(doc, "Total"), readers, 0, 1);
            Rows.FieldAcl(Rows.Field(doc, "Note"), readers, 0, 1);
            string xml = "<Profile><Width>40</Width></Profile>";
            // The settings of field Total of Doc are stored as a profile named "F_Doc_Total", and
            // Note has no such profile.
            Rows.Profile(app, "F_Doc_Total", xml);
            string key = app.ToString(), reader = Token(realm, app, readers), none = Token(realm, app);

            Assert.Equal("40", Rows.Fields.GetFieldSettingValue(key, reader, "Doc", "Total", "Width"));
            // A setting missing from an existing profile gives "", while a field with no profile
            // gives null.
            Assert.Equal("", Rows.Fields.GetFieldSettingValue(key, reader, "Doc", "Total", "Height"));
            Assert.Equal(xml, Rows.Fields.GetFieldSettings(key, reader, "Doc", "Total"));
            Assert.Null(Rows.Fields.GetFieldSettingValue(key, reader, "Doc", "Note", "Width"));
            Assert.Null(Rows.Fields.GetFieldSettings(key, reader, "Doc", "Note"));
            // A user without the readers role is refused with an UnauthorizedAccessFault, even
            // though the settings exist.
            Assert.Throws<FaultException<UnauthorizedAccessFault>>(() => Rows.Fields.GetFieldSettingValue(key, none, "Doc", "Total", "Width"));
            Assert.Throws<FaultException<UnauthorizedAccessFault>>(() => Rows.Fields.GetFieldSettings(key, none, "Doc", "Total"));
        }

        private static string Token(TestRealm realm, Guid app, params string[] roles)
        {
            // Tokens are made by the same helper that ObjectSecurityTests uses.
            return ObjectSecurityTests.Token(realm, app, roles);
        }
    }
}

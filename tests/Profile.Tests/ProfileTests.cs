/*
 * Exercises the profile provider service over HTTP: property reads and writes, paged listing and
 * search by user name, inactive profiles by last update, and deletion. Each is checked both with
 * an administrator token and with a token that should be refused. Fixture rows go in through the
 * data layer with LastUpdated set a chosen number of days back, which places each profile on
 * either side of the Since cutoff without waiting. Each test then reads the service through a new
 * client from Profiles.
 */
using System;
using System.Linq;
using System.ServiceModel;
using FennoLia.Data;
using FennoLia.Entities;
using SecurityAgent;
using SecurityAgent.Client.WinForm.ProfileServiceReference;
using Xunit;

namespace Security.Tests
{
    public class ProfileTests
    {
        /// <summary>
        /// Evaluated once when the class is first used. Rows 20 and 30 days old fall before it and
        /// count as inactive; rows 1 day old fall after it.
        /// </summary>
        private static readonly DateTime Since = DateTime.Now.AddDays(-10);

        private static ProfileProviderServiceClient Profiles()
        {
            return new ProfileProviderServiceClient(new BasicHttpBinding(), new EndpointAddress(TestRealm.HostUrl + "ProfileProviderService"));
        }

        private static ProfilePropertyValue Value(string name, string value)
        {
            return new ProfilePropertyValue { PropertyName = name, PropertyValue = value };
        }

        /// <summary>A profile row of the application, stored straight through the data layer.</summary>
        private static void Row(Guid app, string user, int daysAgo, string color = "red")
        {
            // A null color stores no ProfileData at all, which is the case behind the null
            // Properties expected for such a row. Otherwise the XML holds UserName and Color
            // elements, which come back as properties in that order.
            DataRepository.UserProfileDataProvider.Insert(new UserProfileData
            {
                ApplicationKey = app,
                UserName = user,
                ProfileData = color == null ? null : "<Profile><UserName>" + user + "</UserName><Color>" + color + "</Color></Profile>",
                LastUpdated = DateTime.Now.AddDays(-daysAgo)
            });
        }

        /// <summary>
        /// Keeps the order the service returned, so comparing these strings also checks the
        /// sorting.
        /// </summary>
        private static string Names(ProfileInfo[] page)
        {
            return string.Join(",", page.Select(p => p.UserName));
        }

        [Fact]
        public void SetPropertyValuesStoresWhatGetPropertyValuesReads()
        {
            TestRealm realm = new TestRealm();
            string app = realm.AddApplication().ToString();
            string user = realm.AddUser(), stranger = realm.AddUser();
            string token = realm.SignIn(realm.AdminApplication, user);
            var profiles = Profiles();

            // the user's own new row, then an admin updates one property and adds another by name
            Assert.True(profiles.SetPropertyValues(app, token, user, new[] { Value("Color", "red"), Value("Size", "10") }));
            // After the user's own token creates the row, writing by name merges: Color is
            // replaced, Size is kept and Font is added.
            Assert.True(profiles.SetPropertyValues(app, realm.AdminToken, user, new[] { Value("Color", "blue"), Value("Font", "Arial") }));
            // Values come back in the order asked for. A name with no stored value, such as
            // Missing, is left out rather than returned empty.
            var values = profiles.GetPropertyValues(app, token, user, new[] { "Font", "Missing", "Color", "Size" });
            Assert.Equal("Font=Arial,Color=blue,Size=10", string.Join(",", values.Select(v => v.PropertyName + "=" + v.PropertyValue)));

            // no user name: the token's own user
            Assert.True(profiles.SetPropertyValues(app, realm.AdminToken, null, new[] { Value("Theme", "dark") }));
            // The admin's own profile now holds Theme, although no user name was passed.
            Assert.Equal("dark", profiles.GetPropertyValues(app, realm.AdminToken, realm.AdminUser, new[] { "Theme" }).Single().PropertyValue);

            // A user with no profile row gives null, not an empty array.
            Assert.Null(profiles.GetPropertyValues(app, realm.AdminToken, stranger, new[] { "Color" }));
        }

        [Fact]
        public void NonAdminTokenIsRefused()
        {
            TestRealm realm = new TestRealm();
            string app = realm.AddApplication().ToString();
            string user = realm.AddUser(), other = realm.AddUser();
            // The token is signed on to the admin application but is not an administrator's, so
            // another user's profile is closed to it.
            string token = realm.SignIn(realm.AdminApplication, user);
            Row(new Guid(app), other, 30);
            var profiles = Profiles();
            int total;

            // Reading, writing or searching another user's profile is refused. These three are
            // checked only as some FaultException, while the calls below expect
            // UnauthorizedAccessFault.
            Assert.ThrowsAny<FaultException>(() => profiles.GetPropertyValues(app, token, other, new[] { "Color" }));
            Assert.ThrowsAny<FaultException>(() => profiles.SetPropertyValues(app, token, other, new[] { Value("Color", "green") }));
            Assert.ThrowsAny<FaultException>(() => profiles.FindProfilesByUserName(out total, app, token, other, 1, 10));
            Assert.Throws<FaultException<UnauthorizedAccessFault>>(() => profiles.GetAllProfiles(out total, app, token, 1, 10));
            Assert.Throws<FaultException<UnauthorizedAccessFault>>(() => profiles.GetAllInactiveProfiles(out total, app, token, Since, 1, 10));
            Assert.Throws<FaultException<UnauthorizedAccessFault>>(() => profiles.FindInactiveProfilesByUserName(out total, app, token, other, Since, 1, 10));
            Assert.Throws<FaultException<UnauthorizedAccessFault>>(() => profiles.GetNumberOfInactiveProfiles(app, token, Since));
            Assert.Throws<FaultException<UnauthorizedAccessFault>>(() => profiles.DeleteInactiveProfiles(app, token, Since));
            // A null token is refused the same way as a non-admin one.
            Assert.Throws<FaultException<UnauthorizedAccessFault>>(() => profiles.DeleteProfilesByUsername(app, null, new[] { other }));
            // None of the refused calls touched other's row, which still holds red.
            Assert.Equal("red", profiles.GetPropertyValues(app, realm.AdminToken, other, new[] { "Color" }).Single().PropertyValue);
        }

        [Fact]
        public void GetAllAndFindProfilesPageByUserName()
        {
            TestRealm realm = new TestRealm();
            Guid app = realm.AddApplication();
            // amy has no ProfileData, and anna belongs to a second application, so anna must not
            // appear in any total or page.
            Row(app, "carl", 1);
            Row(app, "bob", 30, "green");
            Row(app, "amy", 1, null);
            Row(realm.AddApplication(), "anna", 1);
            var profiles = Profiles();
            int total;

            // Pages count from 1 and names sort ascending. Page 1 of size 2 is amy and bob, page 2
            // is carl, and page 3 is empty while total stays 3.
            ProfileInfo[] page = profiles.GetAllProfiles(out total, app.ToString(), realm.AdminToken, 1, 2);
            Assert.Equal(3, total);
            Assert.Equal("amy,bob", Names(page));
            Assert.Null(page[0].Properties);
            // ApplicationKey comes back as the application Guid in string form.
            Assert.Equal(app.ToString(), page[1].ApplicationKey);
            Assert.Equal("UserName=bob,Color=green", string.Join(",", page[1].Properties.Select(v => v.PropertyName + "=" + v.PropertyValue)));
            Assert.Equal("carl", Names(profiles.GetAllProfiles(out total, app.ToString(), realm.AdminToken, 2, 2)));
            Assert.Empty(profiles.GetAllProfiles(out total, app.ToString(), realm.AdminToken, 3, 2));
            Assert.Equal(3, total);

            // The search matches from the start of the name and ignores case. "B" finds bob, and
            // "a" finds only amy and not carl, so its total is 1 and page 2 is empty.
            Assert.Equal("bob", Names(profiles.FindProfilesByUserName(out total, app.ToString(), realm.AdminToken, "B", 1, 10)));
            Assert.Equal(1, total);
            Assert.Empty(profiles.FindProfilesByUserName(out total, app.ToString(), realm.AdminToken, "a", 2, 10));
            Assert.Equal(1, total);
        }

        [Fact]
        public void InactiveProfilesAreThoseNotUpdatedSinceTheDate()
        {
            TestRealm realm = new TestRealm();
            Guid app = realm.AddApplication();
            string user = realm.AddUser();
            Row(app, "alf", 30);
            Row(app, "al", 20);
            Row(app, "bea", 1);
            Row(app, user, 30);
            var profiles = Profiles();
            int total;

            // an update of the user's old row makes it active again
            profiles.SetPropertyValues(app.ToString(), realm.AdminToken, user, new[] { Value("Color", "blue") });

            // The update leaves alf (30 days) and al (20 days) as the only inactive rows; bea and
            // the updated user are active.
            Assert.Equal(2, profiles.GetNumberOfInactiveProfiles(app.ToString(), realm.AdminToken, Since));
            // Sorted by name, al comes before alf, so page 1 of size 1 is al; page 3 lies past
            // both rows and is empty.
            Assert.Equal("al", Names(profiles.GetAllInactiveProfiles(out total, app.ToString(), realm.AdminToken, Since, 1, 1)));
            Assert.Equal(2, total);
            Assert.Empty(profiles.GetAllInactiveProfiles(out total, app.ToString(), realm.AdminToken, Since, 3, 1));
            // The inactive search also matches by prefix. "al" finds both rows and "alf" only alf,
            // while bea is active, so "bea" matches nothing.
            Assert.Equal("al,alf", Names(profiles.FindInactiveProfilesByUserName(out total, app.ToString(), realm.AdminToken, "al", Since, 1, 10)));
            Assert.Equal("alf", Names(profiles.FindInactiveProfilesByUserName(out total, app.ToString(), realm.AdminToken, "alf", Since, 1, 10)));
            Assert.Equal(1, total);
            Assert.Empty(profiles.FindInactiveProfilesByUserName(out total, app.ToString(), realm.AdminToken, "bea", Since, 1, 10));
        }

        [Fact]
        public void DeleteProfilesByDateAndByUserName()
        {
            TestRealm realm = new TestRealm();
            Guid app = realm.AddApplication();
            Row(app, "alf", 30);
            Row(app, "al", 20);
            Row(app, "bea", 1);
            Row(app, "cy", 1);
            var profiles = Profiles();
            int total;

            // Only alf and al are older than Since, so two rows are deleted.
            Assert.Equal(2, profiles.DeleteInactiveProfiles(app.ToString(), realm.AdminToken, Since));
            // Of the three names only bea is still there: alf is already gone and nobody never
            // existed, so the count is 1.
            Assert.Equal(1, profiles.DeleteProfilesByUsername(app.ToString(), realm.AdminToken, new[] { "bea", "alf", "nobody" }));
            // cy is the one row left.
            Assert.Equal("cy", Names(profiles.GetAllProfiles(out total, app.ToString(), realm.AdminToken, 1, 10)));
        }
    }
}

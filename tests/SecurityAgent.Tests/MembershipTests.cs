/*
 * Calls the membership service through TestRealm.Membership and checks sign-in, token expiry, user
 * creation, password changes and resets, lookups with paging, provider settings, admin-token
 * checks and how errors come back as faults. Most tests work in the realm's admin application with
 * users that TestRealm adds with TestRealm.Password and an e-mail built from the user name. Tokens
 * come from ValidateAndRegisterUser or TestRealm.SignIn and are then passed to calls that check
 * who holds them.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Web.Security;
using SecurityAgent;
using Xunit;

namespace Security.Tests
{
    /// <summary>The Membership service's jobs, through the running host.</summary>
    public class MembershipTests
    {
        private static IMembershipProviderService Membership { get { return TestRealm.Membership; } }

        [Fact]
        public void SignInIssuesATokenThatNamesItsUser()
        {
            TestRealm realm = new TestRealm();
            string user = realm.AddUser();
            string key = realm.AdminApplication.ToString();
            // ValidateUser only answers yes or no. ValidateAndRegisterUser also issues a token,
            // and gives null when the password is wrong.
            Assert.True(Membership.ValidateUser(key, user, TestRealm.Password));
            Assert.False(Membership.ValidateUser(key, user, "wrong"));
            Assert.Null(Membership.ValidateAndRegisterUser(key, user, "wrong"));
            string token = Membership.ValidateAndRegisterUser(key, user, TestRealm.Password);
            // The token resolves back to the user it was issued for.
            Assert.Equal(user, Membership.ObtainServiceUserByToken(key, token).UserName);
        }

        [Fact]
        public void ExpireTokenOnlyFromTheApplicationThatIssuedIt()
        {
            TestRealm realm = new TestRealm();
            string key = realm.AdminApplication.ToString();
            string token = realm.SignIn(realm.AdminApplication, realm.AddUser());
            // The token was issued by the admin application, so expiring it from a newly added
            // application is refused. The fault's detail carries the refused token.
            FaultException<UnauthorizedAccessFault> refused = Assert.Throws<FaultException<UnauthorizedAccessFault>>(
                () => Membership.ExpireToken(realm.AddApplication().ToString(), token));
            Assert.Equal(token, refused.Detail.UserToken);
            // The first expiry from the issuing application succeeds. A second returns false, and
            // the expired token no longer resolves to a user.
            Assert.True(Membership.ExpireToken(key, token));
            Assert.False(Membership.ExpireToken(key, token));
            Assert.Null(Membership.ObtainServiceUserByToken(key, token));
        }

        [Fact]
        public void CreateUserReportsADuplicateName()
        {
            TestRealm realm = new TestRealm();
            string key = realm.AdminApplication.ToString();
            string name = TestRealm.Unique("user");
            MembershipCreateStatus status;
            SecurityPrincipal created = Membership.CreateUser(key, name, TestRealm.Password, name + "@example.org", null, null, true, null, out status);
            Assert.Equal(MembershipCreateStatus.Success, status);
            Assert.Equal(name + "@example.org", created.Email);
            // The same name with a different e-mail, so the unique-email rule is not the cause,
            // fails with a null principal and the DuplicateUserName status.
            Assert.Null(Membership.CreateUser(key, name, TestRealm.Password, "other" + name + "@example.org", null, null, true, null, out status));
            Assert.Equal(MembershipCreateStatus.DuplicateUserName, status);
        }

        [Fact]
        public void PasswordsChangeAndResetAsTheProviderAllows()
        {
            TestRealm realm = new TestRealm();
            string user = realm.AddUser();
            string key = realm.AdminApplication.ToString();
            // A wrong current password makes ChangePassword return false rather than fault.
            Assert.False(Membership.ChangePassword(key, user, "wrong", "Changed1!"));
            Assert.True(Membership.ChangePassword(key, user, TestRealm.Password, "Changed1!"));
            Assert.True(Membership.ValidateUser(key, user, "Changed1!"));

            Assert.False(Membership.ChangePasswordQuestionAndAnswer(key, user, "wrong", "Colour?", "blue"));
            // The question and answer change only with the current password, here the one just
            // set.
            Assert.True(Membership.ChangePasswordQuestionAndAnswer(key, user, "Changed1!", "Colour?", "blue"));
            Assert.Equal("Colour?", Membership.GetUserByUserName(key, user, false).PasswordQuestion);

            // Hashed passwords with enablePasswordRetrieval="false": the provider refuses to give one back.
            Assert.Equal("Password retrieval not enabled.", Assert.Throws<FaultException<SecurityFault>>(() => Membership.GetPassword(key, user, "blue")).Detail.Message);
            // ResetPassword takes the answer "blue" set above, and the password it returns
            // replaces "Changed1!".
            string reset = Membership.ResetPassword(key, user, "blue");
            Assert.True(Membership.ValidateUser(key, user, reset));
            Assert.False(Membership.ValidateUser(key, user, "Changed1!"));
        }

        [Fact]
        public void LookupFindsUsersByNameKeyAndEmailWithPaging()
        {
            TestRealm realm = new TestRealm();
            string key = realm.AdminApplication.ToString();
            string prefix = TestRealm.Unique("find");
            string[] users = { realm.AddUser(prefix + "a"), realm.AddUser(prefix + "b"), realm.AddUser(prefix + "c") };

            SecurityPrincipal byName = Membership.GetUserByUserName(key, users[0], false);
            Assert.Equal(users[0] + "@example.org", byName.Email);
            Assert.Equal(users[0], Membership.GetUserByKey(key, byName.ProviderUserKey, false).UserName);
            Assert.Equal(users[1], Membership.GetUserNameByEmail(key, users[1] + "@example.org"));

            int total;
            // FindUsersByName takes a "*" wildcard and a zero-based page index. Page 1 of size 2
            // holds only the third user, while total counts all three.
            SecurityPrincipalCollection page = Membership.FindUsersByName(key, prefix + "*", 1, 2, out total);
            Assert.Equal(3, total);
            Assert.Equal(new[] { users[2] }, page.Select(u => u.UserName));
            // FindUsersByEmail takes "%" instead, and page 0 holds the first two users in the
            // order they were named.
            page = Membership.FindUsersByEmail(key, prefix + "%", 0, 2, out total);
            Assert.Equal(3, total);
            Assert.Equal(users.Take(2), page.Select(u => u.UserName));
        }

        [Fact]
        public void SettingsAreTheRealmProvidersOwn()
        {
            string key = new TestRealm().AdminApplication.ToString();
            Assert.True(Membership.GetEnablePasswordReset(key));
            Assert.False(Membership.GetEnablePasswordRetrieval(key));
            // These pin the realm provider's configuration: hashed passwords, no retrieval, reset
            // allowed, a minimum length of 7 with one non-alphanumeric character, 5 bad attempts
            // within a window of 10, and an empty strength expression.
            Assert.Equal(7, Membership.GetMinRequiredPasswordLength(key));
            Assert.Equal(10, Membership.GetPasswordAttemptWindow(key));
            Assert.Equal((int)MembershipPasswordFormat.Hashed, Membership.GetPasswordFormat(key));
            Assert.Equal("", Membership.GetPasswordStrengthRegularExpression(key));
            Assert.False(Membership.GetRequiresQuestionAndAnswer(key));
            Assert.True(Membership.GetRequiresUniqueEmail(key));
            Assert.Equal(5, Membership.GetMaxInvalidPasswordAttempt(key));
            Assert.Equal(1, Membership.GetMinRequiredNonAlphanumericCharacters(key));
        }

        [Fact]
        public void AdministrationNeedsAnAdminToken()
        {
            TestRealm realm = new TestRealm();
            string key = realm.AdminApplication.ToString();
            string user = realm.AddUser();
            string token = realm.SignIn(realm.AdminApplication, user);
            int total;
            // An empty token and a user's non-admin token are both refused, for reads as well as
            // for changes.
            Assert.Throws<FaultException<UnauthorizedAccessFault>>(() => Membership.GetAllUsers(key, "", 0, 1, out total));
            Assert.Throws<FaultException<UnauthorizedAccessFault>>(() => Membership.GetAllUsers(key, token, 0, 1, out total));
            Assert.Throws<FaultException<UnauthorizedAccessFault>>(() => Membership.UnlockUser(key, token, user));
            Assert.Throws<FaultException<UnauthorizedAccessFault>>(() => Membership.DeleteUser(key, token, user, true));

            // Page 0 of size 1 gives one user, while total counts the whole application: at least
            // the admin and the user just added.
            Assert.Single(Membership.GetAllUsers(key, realm.AdminToken, 0, 1, out total));
            Assert.True(total >= 2);
            Assert.True(Membership.UnlockUser(key, realm.AdminToken, user));
            Assert.True(Membership.DeleteUser(key, realm.AdminToken, user, true));
            // After the delete, the user can no longer be found by name.
            Assert.Null(Membership.GetUserByUserName(key, user, false));
        }

        [Fact]
        public void UpdateUserByAnAdminOrTheUserOnly()
        {
            TestRealm realm = new TestRealm();
            string key = realm.AdminApplication.ToString();
            string user = realm.AddUser();
            SecurityPrincipal principal = Membership.GetUserByUserName(key, user, false);
            principal.Comment = "by the user";
            string other = realm.SignIn(realm.AdminApplication, realm.AddUser());
            // Another ordinary user's token cannot update this user.
            Assert.Throws<FaultException<UnauthorizedAccessFault>>(() => Membership.UpdateUser(key, other, user, principal));

            // The user's own token can update, and so can the admin token below; each update is
            // read back to show it was stored.
            Membership.UpdateUser(key, realm.SignIn(realm.AdminApplication, user), user, principal);
            Assert.Equal("by the user", Membership.GetUserByUserName(key, user, false).Comment);
            principal.Comment = "by the admin";
            Membership.UpdateUser(key, realm.AdminToken, user, principal);
            Assert.Equal("by the admin", Membership.GetUserByUserName(key, user, false).Comment);
        }

        [Fact]
        public void UnexpectedErrorsArriveAsSecurityFaultNamingTheApplication()
        {
            // Neither a key that is not a Guid nor a Guid of no application resolves to a realm.
            // Both come back as a SecurityFault whose detail names the key and whose message
            // starts with the realm error text.
            foreach (string key in new[] { "no-guid", Guid.NewGuid().ToString() })
            {
                FaultException<SecurityFault> fault = Assert.Throws<FaultException<SecurityFault>>(() => Membership.ValidateUser(key, "user", "password"));
                Assert.Equal(key, fault.Detail.Application);
                Assert.StartsWith("Error In Getting Realm For " + key + ":", fault.Detail.Message);
            }
            // A null argument (here the token) must not break the handler itself.
            Assert.Equal("no-guid", Assert.Throws<FaultException<SecurityFault>>(() => Membership.ExpireToken("no-guid", null)).Detail.Application);
        }
    }
}

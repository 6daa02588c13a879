using System;
using Xunit;

namespace Security.Tests
{
    public class MembershipTests
    {
        [Fact]
        public void SignInIssuesTokenForRightPasswordOnly()
        {
            TestRealm realm = new TestRealm();
            string user = realm.AddUser();
            string key = realm.AdminApplication.ToString();
            Assert.True(TestRealm.Membership.ValidateUser(key, user, TestRealm.Password));
            Assert.False(TestRealm.Membership.ValidateUser(key, user, "wrong"));
            Assert.NotNull(TestRealm.Membership.ValidateAndRegisterUser(key, user, TestRealm.Password));
            Assert.Null(TestRealm.Membership.ValidateAndRegisterUser(key, user, "wrong"));
            Assert.True(TestRealm.Roles.IsAuthorizedAdmin(key, realm.AdminToken));
        }
    }
}

/*
 * Runs the client-side SASUserManager against a live security agent inside the delegate given to
 * Remote.Run. The first test signs in with the shop's user, then uses the shop's key and token for
 * roles, object access, claims and profile properties. The second test registers an application
 * whose realm names providers called "none" and checks which exception type each service fault
 * becomes on the client.
 */
using System;
using System.Linq;
using FennoLia.Data;
using FennoLia.Entities;
using SecurityAgent;
using SecurityAgent.Client.WinForm;
using Xunit;

namespace Security.Tests
{
    public class UserManagerTests
    {
        [Fact]
        public void UserManagerAnswersForSignedInUser()
        {
            Remote.Run(new Shop(), shop =>
            {
                SASUserManager manager = new SASUserManager();
                string token;
                Assert.True(manager.Authenticate(shop.Key, shop.User, TestRealm.Password, out token));
                Assert.NotNull(token);
                // A wrong password is answered with false rather than an exception, and the same
                // out variable is reused for this call.
                Assert.False(manager.Authenticate(shop.Key, shop.User, "wrong", out token));

                Assert.True(manager.IsInRole(shop.Key, shop.Token, shop.User, shop.Clerk));
                Assert.False(manager.IsInRole(shop.Key, shop.Token, shop.User, "nobody"));
                // Sorting the returned roles makes the check independent of the order the service
                // returns them in, so the expected array must itself be written in sorted order.
                Assert.Equal(new[] { shop.Auditor, shop.Clerk }, manager.GetRoles(shop.Key, shop.Token, shop.User).OrderBy(r => r));

                AccessLevel order = manager.CheckObjectAccess(shop.Key, shop.Token, "Order");
                Assert.True(order.AllowRead && order.AllowUpdate && !order.AllowCreate && !order.AllowDelete);
                Assert.Equal(new[] { "Invoice", "Order" }, manager.GetClaims(shop.Key, shop.Token).Select(c => c.ObjectName).OrderBy(n => n));
                // With the extra "Sales" argument, only the Order claim of the two listed above is
                // returned.
                Assert.Equal("Order", manager.GetClaims(shop.Key, shop.Token, "Sales").Single().ObjectName);

                // The value written here is read back on the next line through GetPropertyValues,
                // so the pair checks a full round trip of one profile property.
                Assert.True(manager.SetPropertyValues(shop.Key, shop.Token, shop.User, new[] { new ProfilePropertyValue { PropertyName = "Color", PropertyValue = "blue" } }));
                Assert.Equal("blue", manager.GetPropertyValues(shop.Key, shop.Token, shop.User, new[] { "Color" }).Single().PropertyValue);
            });
        }

        [Fact]
        public void UserManagerTurnsFaultsIntoExceptions()
        {
            // an application of a realm whose membership provider the host does not have
            Shop shop = new Shop();
            Guid realm = Guid.NewGuid(), app = Guid.NewGuid();
            // The realm's AdminApplication is the application inserted on the next line, and both
            // providers are named "none".
            DataRepository.RealmProvider.Insert(new Realm { RealmId = realm, Realm = TestRealm.Unique("realm"), AuthenticationProviderName = "none", RoleProviderName = "none", TokenLife = 60, AdminApplication = app });
            DataRepository.ApplicationDefinationProvider.Insert(new ApplicationDefination { ApplicationKey = app, ApplicationName = TestRealm.Unique("app"), Realm = realm, OwnerRole = "" });
            // Key is replaced before Remote.Run, so s.Key inside the delegate names the new
            // application rather than the one Shop set up.
            shop.Key = app.ToString();
            Remote.Run(shop, s =>
            {
                SASUserManager manager = new SASUserManager();
                // a fault that the membership proxy does not declare
                string token;
                // Assert.Throws matches the exact type, so only a plain Exception passes here, not
                // one of its subclasses.
                Assert.Throws<Exception>(() => manager.Authenticate(s.Key, s.User, TestRealm.Password, out token));
                // the role service's UnauthorizedAccessFault for an unknown token
                Assert.Throws<SecurityAgent.UnauthorizedAccessException>(() => manager.GetRoles(s.Key, Guid.NewGuid().ToString(), s.User));
                // the SecurityFault of the service's exception handler for a token that is no Guid
                Assert.Throws<GeneralSecurityException>(() => manager.GetRoles(s.Key, "no token", s.User));
            });
        }
    }
}

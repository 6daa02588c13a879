/*
 * A SASPrincipal answers in two ways: attached without caching, each question goes through the
 * SASUserManager to the service; attached with both flags true, it holds roles and claims and
 * answers from them. The shop's Clerk and Auditor roles and its Order and Invoice claims give the
 * expected values.
 */
using System.Linq;
using System.Security.Principal;
using System.Threading;
using SecurityAgent;
using SecurityAgent.Client;
using SecurityAgent.Client.WinForm;
using Xunit;

namespace Security.Tests
{
    public class PrincipalTests
    {
        [Fact]
        public void PrincipalAsksUserManagerWhenNothingIsCached()
        {
            Remote.Run(new Shop(), shop =>
            {
                IPrincipal old = new GenericPrincipal(new GenericIdentity("old"), null);
                Thread.CurrentPrincipal = old;
                SASPrincipal.Attach(new GenericIdentity(shop.User), new SASUserManager(), shop.Key, shop.Token);
                SASPrincipal principal = SASPrincipal.Current;
                // Attach replaces the thread's principal, and Detach at the end puts the earlier
                // one back.
                Assert.Same(principal, Thread.CurrentPrincipal);

                Assert.True(principal.IsInRole(shop.Auditor));
                Assert.False(principal.IsInRole("nobody"));
                Assert.True(principal.CheckObjectAccess("Order").AllowUpdate);
                // A null category matches every category; the access filter keeps claims that
                // allow read, and only Order does, since no role reaches Invoice.
                Assert.Equal("Order", principal.ListClaims(null, new AccessLevel { AllowRead = true }).Single().ObjectName);
                Assert.Empty(principal.ListClaims("Finance", new AccessLevel { AllowRead = true }));

                // no profile yet: the service answers null
                Assert.Null(principal.GetProfilePropertyValue("Color"));
                Assert.True(principal.SetProfilePropertyValue("Color", 7));
                // The value 7 is stored and read back as the text "7".
                Assert.Equal("7", principal.GetProfilePropertyValue("Color"));

                principal.Detach();
                Assert.Same(old, Thread.CurrentPrincipal);
            });
        }

        [Fact]
        public void PrincipalAnswersFromCachedRolesAndClaims()
        {
            Remote.Run(new Shop(), shop =>
            {
                SASPrincipal.Attach(new GenericIdentity(shop.User), new SASUserManager(), shop.Key, shop.Token, true, true);
                SASPrincipal principal = SASPrincipal.Current;
                // the roles as the service sends them, Clerk... before auditor...
                Assert.True(principal.IsInRole(shop.Auditor) && principal.IsInRole(shop.Clerk));
                Assert.False(principal.IsInRole("nobody"));

                // an object missing from the claims: null, where the service refuses it
                Assert.Null(principal.CheckObjectAccess("Missing"));
                Assert.True(principal.CheckObjectAccess("Order").AllowRead);
                // A null access filter passes every claim, so the Finance category yields Invoice
                // even though it allows nothing.
                Assert.Equal("Invoice", principal.ListClaims("Finance", null).Single().ObjectName);
                // Read and update together still match Order, whose ACL allows both, while delete
                // matches nothing.
                Assert.Equal("Order", principal.ListClaims(null, new AccessLevel { AllowRead = true, AllowUpdate = true }).Single().ObjectName);
                Assert.Empty(principal.ListClaims(null, new AccessLevel { AllowDelete = true }));
            });
        }
    }
}

/*
 * Each test runs in a Remote AppDomain on a fresh Shop, and each Attach puts a new user on the
 * thread, so the calls after it answer for that user. The agent tests use the agent's own section,
 * while the provider tests pass providerSection so that the same config is read as the provider's
 * class. The expected values follow from the Shop: Clerk may read and update Order, the outsider
 * is in no role, and settings come from the O_Order and F_Order_Total rows.
 */
using System;
using System.Linq;
using SecurityAgent;
using SecurityAgent.ObjectSecurity.Client;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// ObjectSecurityAgent and ObjectSecurityServiceProvider, each in an AppDomain with
    /// its own ObjectSecurityService section and the SASIdentity of a signed-in user on the thread.
    /// </summary>
    public class ObjectSecurityTests
    {
        [Fact]
        public void AgentAnswersForThreadIdentityOrGivenToken()
        {
            Remote.Run(new Shop(), shop =>
            {
                shop.Attach(shop.User, shop.Token);
                AccessLevel order = ObjectSecurityAgent.CheckObjectAccess("Order");
                // Clerk's ACL on Order gives AllAllowRead and AllAllowUpdate only, so create and
                // delete stay false.
                Assert.True(order.AllowRead && order.AllowUpdate && !order.AllowCreate && !order.AllowDelete);
                // Claims list both objects, Invoice too though no role may reach it; the names are
                // sorted so that the order the service answers in does not matter.
                Assert.Equal(new[] { "Invoice", "Order" }, ObjectSecurityAgent.GetClaims().Select(c => c.ObjectName).OrderBy(n => n));
                Assert.True(ObjectSecurityAgent.GetClaimsForCategory("Sales").Single().ObjectAccess.AllowUpdate);
                // The Color element of the O_Order profile row gives "red".
                Assert.Equal("red", ObjectSecurityAgent.GetObjectSettingValue("Order", "Color"));
                Assert.Contains("<Color>red</Color>", ObjectSecurityAgent.GetObjectSettings("Order"));
                // The Total field's value comes from the F_Order_Total row, as the text "10"
                // rather than a number.
                Assert.Equal("10", ObjectSecurityAgent.GetFieldSettingValue("Order", "Total", "Width"));
                Assert.Contains("<Width>10</Width>", ObjectSecurityAgent.GetFieldSettings("Order", "Total"));

                // the outsider's token instead of the thread's
                Assert.False(ObjectSecurityAgent.CheckObjectAccess("Order", shop.OutsiderToken).AllowRead);
                // The outsider still gets claims, only none with read access, while the settings
                // calls below throw instead of answering.
                Assert.False(ObjectSecurityAgent.GetClaims(shop.OutsiderToken).Any(c => c.ObjectAccess.AllowRead));
                Assert.False(ObjectSecurityAgent.GetClaimsForCategory("Sales", shop.OutsiderToken).Single().ObjectAccess.AllowRead);
                Assert.Throws<SecurityAgent.UnauthorizedAccessException>(() => ObjectSecurityAgent.GetObjectSettingValue("Order", "Color", shop.OutsiderToken));
                Assert.Throws<SecurityAgent.UnauthorizedAccessException>(() => ObjectSecurityAgent.GetObjectSettings("Order", shop.OutsiderToken));
                Assert.Throws<SecurityAgent.UnauthorizedAccessException>(() => ObjectSecurityAgent.GetFieldSettingValue("Order", "Total", "Width", shop.OutsiderToken));
                Assert.Throws<SecurityAgent.UnauthorizedAccessException>(() => ObjectSecurityAgent.GetFieldSettings("Order", "Total", shop.OutsiderToken));

                // another user on the thread is asked about with that user's own token
                shop.Attach(shop.Outsider, shop.OutsiderToken);
                // The token argument is left out, so the agent takes it from the SASIdentity now
                // on the thread.
                Assert.False(ObjectSecurityAgent.CheckObjectAccess("Order").AllowRead);
            });
        }

        [Fact]
        public void AgentTurnsOtherFaultsIntoExceptions()
        {
            Remote.Run(new Shop(), shop =>
            {
                shop.Attach(shop.User, shop.Token);
                // an object without a record, under strict security: the service's UnauthorizedAccessFault
                Assert.Throws<SecurityAgent.UnauthorizedAccessException>(() => ObjectSecurityAgent.CheckObjectAccess("Missing"));
                // an application key the service does not know: its SecurityFault
                ObjectSecurityAgent.ApplicationKey = Guid.NewGuid().ToString();
                // The key set just above replaces the shop's key for the calls that follow it in
                // this AppDomain.
                Assert.Throws<GeneralSecurityException>(() => ObjectSecurityAgent.GetClaims());
            });
        }

        [Fact]
        public void ProviderAnswersForThreadIdentity()
        {
            Remote.Run(new Shop(), shop =>
            {
                shop.Attach(shop.User, shop.Token);
                AccessLevel order = ObjectSecurityServiceProvider.CheckObjectAccess("Order");
                Assert.True(order.AllowRead && order.AllowUpdate && !order.AllowCreate && !order.AllowDelete);
                Assert.Equal(new[] { "Invoice", "Order" }, ObjectSecurityServiceProvider.GetClaims().Select(c => c.ObjectName).OrderBy(n => n));
                // The provider takes the category as an argument of GetClaims, where the agent has
                // GetClaimsForCategory; only Order is in Sales.
                Assert.Equal("Order", ObjectSecurityServiceProvider.GetClaims("Sales").Single().ObjectName);
                Assert.Equal("red", ObjectSecurityServiceProvider.GetObjectSettingValue("Order", "Color"));
                Assert.Contains("<Color>red</Color>", ObjectSecurityServiceProvider.GetObjectSettings("Order"));
                Assert.Equal("10", ObjectSecurityServiceProvider.GetFieldSettingValue("Order", "Total", "Width"));
                Assert.Contains("<Width>10</Width>", ObjectSecurityServiceProvider.GetFieldSettings("Order", "Total"));

                // another user on the thread is asked about with that user's own token
                shop.Attach(shop.Outsider, shop.OutsiderToken);
                // As with the agent, the provider reads the token from the identity now on the
                // thread.
                Assert.False(ObjectSecurityServiceProvider.CheckObjectAccess("Order").AllowRead);
            }, providerSection: true);
        }

        [Fact]
        public void ProviderTurnsDeniedCallsIntoExceptions()
        {
            Remote.Run(new Shop(), shop =>
            {
                // Only the outsider is attached here, so every settings call below is refused.
                shop.Attach(shop.Outsider, shop.OutsiderToken);
                Assert.Throws<SecurityAgent.UnauthorizedAccessException>(() => ObjectSecurityServiceProvider.GetObjectSettingValue("Order", "Color"));
                Assert.Throws<SecurityAgent.UnauthorizedAccessException>(() => ObjectSecurityServiceProvider.GetObjectSettings("Order"));
                Assert.Throws<SecurityAgent.UnauthorizedAccessException>(() => ObjectSecurityServiceProvider.GetFieldSettingValue("Order", "Total", "Width"));
                Assert.Throws<SecurityAgent.UnauthorizedAccessException>(() => ObjectSecurityServiceProvider.GetFieldSettings("Order", "Total"));
                // an object without a record, under strict security: the service's UnauthorizedAccessFault
                Assert.Throws<SecurityAgent.UnauthorizedAccessException>(() => ObjectSecurityServiceProvider.CheckObjectAccess("Missing"));
                // an application key the service does not know: its SecurityFault
                ObjectSecurityServiceProvider.ApplicationKey = Guid.NewGuid().ToString();
                Assert.Throws<GeneralSecurityException>(() => ObjectSecurityServiceProvider.GetClaims());
            }, providerSection: true);
        }
    }
}

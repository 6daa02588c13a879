/*
 * Each helper calls ObjectSecurityServiceClient under SASExceptionHandler, and the test checks
 * what the aspect makes of the faults: the denied settings call becomes an
 * UnauthorizedAccessException carrying the fault's object, and the unknown key becomes a
 * GeneralSecurityException. Both leave a line in the trace, which the listener added first
 * collects, since Logger.Write goes to Trace.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using SecurityAgent;
using SecurityAgent.ObjectSecurityServiceReference;
using Xunit;

namespace Security.Tests
{
    public class ExceptionHandlerTests
    {
        [SASExceptionHandler]
        private static string ObjectSettings(string key, string token, string objectName)
        {
            return new ObjectSecurityServiceClient().GetObjectSettings(key, token, objectName);
        }

        [SASExceptionHandler]
        private static ObjectClaim[] AllObjects(string key, string token)
        {
            return new ObjectSecurityServiceClient().GetAllObjects(key, token, false);
        }

        [SASExceptionHandler]
        private static ObjectClaim ObjectClaim(string key, string token, string objectName)
        {
            return new ObjectSecurityServiceClient().GetObjectClaim(key, token, objectName, false);
        }

        [Fact]
        public void HandlerTurnsServiceFaultsIntoLoggedExceptions()
        {
            Remote.Run(new Shop(), shop =>
            {
                StringWriter log = new StringWriter();
                Trace.Listeners.Add(new TextWriterTraceListener(log));

                SecurityAgent.UnauthorizedAccessException denied = Assert.Throws<SecurityAgent.UnauthorizedAccessException>(() => ObjectSettings(shop.Key, shop.OutsiderToken, "Order"));
                Assert.Equal("Order", denied.Fault.Object);
                Assert.Contains("Unauthorized Access Attempted", log.ToString());
                Assert.Contains("Object: Order", log.ToString());

                // A fresh Guid is a key the service has no application for, so it answers with its
                // SecurityFault.
                Assert.Throws<GeneralSecurityException>(() => AllObjects(Guid.NewGuid().ToString(), shop.Token));
                Assert.Contains("Critical 3000: Secruity Agent Service Fault", log.ToString());

                // any other fault (here for a token that is no Guid) goes on as it came, unlogged
                string logged = log.ToString();
                Assert.ThrowsAny<FaultException>(() => ObjectClaim(shop.Key, "no token", "Order"));
                // Comparing the whole log before and after shows that this call wrote nothing.
                Assert.Equal(logged, log.ToString());
            });
        }
    }
}

/*
 * Declares Guarded, with ObjectProtection placed four ways that the aspect's compile-time
 * validation rejects and one way it accepts, and checks both outcomes. Each rejected method runs
 * its own body unguarded, while an error line with code MY001, MY002 or MY003 goes to standard
 * error. The test captures that output by swapping Console.Error. Unprefixed keeps the aspect and
 * so reaches the agent.
 */
using System;
using System.IO;
using System.ServiceModel;
using EltaTra;
using SecurityAgent;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// ObjectProtection placed here, in this test process, which has no ObjectSecurityService
    /// section: the aspect, once it asks the agent, ends in a FaultException.
    /// </summary>
    public class Guarded
    {
        /// <summary>
        /// An object-id index of -1 on a static method is reported as MY001.
        /// </summary>
        [ObjectProtection(ObjectIDParameter = -1)]
        public static string NamedStatic(string userToken) { return "ran"; }

        /// <summary>
        /// Index 2 points past the method's two parameters and is reported as MY002.
        /// </summary>
        [ObjectProtection(ObjectIDParameter = 2, ObjectPrefix = "T:")]
        public string PastTheParameters(string userToken, string id) { return "ran"; }

        [ObjectProtection(ObjectIDParameter = -1)]
        public string NoParameters() { return "ran"; }

        /// <summary>
        /// The index itself is valid, but userToken is an int, which is reported as MY003.
        /// </summary>
        [ObjectProtection(ObjectIDParameter = 1, ObjectPrefix = "T:")]
        public string TokenNotString(int userToken, string id) { return "ran"; }

        [ObjectProtection(ObjectIDParameter = 1)]
        public string Unprefixed(string userToken, string id) { return "ran"; }
    }

    public class ObjectProtectionTests
    {
        [Fact]
        public void CompileTimeValidateKeepsTheAspectOffAndReports()
        {
            Guarded guarded = new Guarded();
            TextWriter stderr = Console.Error;
            StringWriter messages = new StringWriter();
            // Error output is redirected before the first call so the reports written during these
            // calls are captured, and the finally block puts the old writer back even if an
            // assertion fails.
            Console.SetError(messages);
            try
            {
                Assert.Equal("ran", Guarded.NamedStatic("token"));
                Assert.Equal("ran", guarded.PastTheParameters("token", "1"));
                Assert.Equal("ran", guarded.NoParameters());
                Assert.Equal("ran", guarded.TokenNotString(1, "1"));
            }
            finally
            {
                Console.SetError(stderr);
            }
            string text = messages.ToString();
            Assert.Contains("MY001: Error with [ObjectProtection] applied to Security.Tests.Guarded.NamedStatic:", text);
            Assert.Contains("MY002: Error with [ObjectProtection] applied to Security.Tests.Guarded.PastTheParameters:", text);
            Assert.Contains("MY003: Error with [ObjectProtection] applied to Security.Tests.Guarded.NoParameters: no userToken", text);
            Assert.Contains("MY003: Error with [ObjectProtection] applied to Security.Tests.Guarded.TokenNotString: a string userToken", text);
        }

        [Fact]
        public void EmptyObjectNameIsRefused()
        {
            Guarded guarded = new Guarded();
            // A blank id gives an empty object name, and the aspect refuses that with an
            // UnauthorizedAccessFault whose Object is "", without asking the agent.
            Assert.Equal("", Assert.Throws<FaultException<UnauthorizedAccessFault>>(() => guarded.Unprefixed("token", " ")).Detail.Object);
            // A real id passes the empty-name check and goes to the agent, which fails in this
            // process; Assert.Throws requires the plain FaultException type here.
            Assert.Throws<FaultException>(() => guarded.Unprefixed("token", "1"));
        }
    }
}

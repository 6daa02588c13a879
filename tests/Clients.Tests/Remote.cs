using System;
using System.IO;
using System.Reflection;

namespace Security.Tests
{
    /// <summary>
    /// Runs a test's client code in an AppDomain of its own, with a copy of this project's config
    /// that names the host, the shop's application key and the class of the ObjectSecurityService
    /// section. ObjectSecurityAgent and ObjectSecurityServiceProvider read that one section as two
    /// classes and keep the first identity, clients and key in static fields; and once the data
    /// layer has read its section through WebConfigurationManager (the shop's rows), Mono's
    /// ConfigurationManager no longer shows the client endpoints in that AppDomain.
    /// </summary>
    public class Remote : MarshalByRefObject
    {
        private const string AgentSection = "SecurityAgent.ObjectSecurity.Client.ObjectSecurityAgentConfigurationSection, SecurityAgent.ObjectSecurity.Client";
        private const string ProviderSection = "SecurityAgent.ObjectSecurityProviderConfigurationSection, SecurityAgent";

        /// <summary>body may use its Shop and nothing else of the test (it runs over there).</summary>
        public static void Run(Shop shop, Action<Shop> body, bool providerSection = false)
        {
            string config = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".config");
            File.WriteAllText(config, File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile)
                .Replace("http://127.0.0.1:8731/SecurityAgent/", TestRealm.HostUrl)
                .Replace("applicationKey=\"\"", "applicationKey=\"" + shop.Key + "\"")
                .Replace(AgentSection, providerSection ? ProviderSection : AgentSection));
            AppDomain domain = AppDomain.CreateDomain(config, null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                Remote remote = (Remote)domain.CreateInstanceAndUnwrap(typeof(Remote).Assembly.FullName, typeof(Remote).FullName);
                remote.Invoke(body.Method, shop);
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }

        public void Invoke(MethodInfo method, Shop shop)
        {
            try
            {
                method.Invoke(method.IsStatic ? null : Activator.CreateInstance(method.DeclaringType, true), new object[] { shop });
            }
            catch (TargetInvocationException e)
            {
                // the test's own exceptions do not cross AppDomains
                throw new Exception(e.InnerException.ToString());
            }
        }
    }
}

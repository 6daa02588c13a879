using System;
using System.ServiceModel;
using System.Threading;

namespace SecurityAgent
{
    /// <summary>
    /// Opens one ServiceHost per service from App.config and runs until the process is stopped.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            foreach (Type service in new[] { typeof(ObjectSecurityService), typeof(FieldSecurityService), typeof(MembershipProviderService), typeof(ProfileProviderService), typeof(RoleProviderService) })
            {
                ServiceHost host = new ServiceHost(service);
                host.Open();
                foreach (var endpoint in host.Description.Endpoints)
                    Console.WriteLine(endpoint.Address);
            }
            Thread.Sleep(Timeout.Infinite);
        }
    }
}

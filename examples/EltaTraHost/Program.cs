using System;
using System.ServiceModel;
using System.Threading;

// Hosts EltaTra's Service1 from its App.config and runs until the process is stopped.
public static class Program
{
    public static void Main()
    {
        ServiceHost host = new ServiceHost(typeof(EltaTra.Service1));
        host.Open();
        foreach (var endpoint in host.Description.Endpoints)
            Console.WriteLine(endpoint.Address);
        Thread.Sleep(Timeout.Infinite);
    }
}

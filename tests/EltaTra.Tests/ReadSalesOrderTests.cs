/*
 * Starts the example EltaTraHost as a separate process against seeded security data and calls its
 * ReadSalesOrder over WCF. This shows the aspect's checks coming back to a client as faults. The
 * EltaTraHost fixture seeds the rows, copies the built host into a temporary folder and rewrites
 * its config. It then starts the host under mono and uses the first line the host prints as the
 * service address. Through IClassFixture, xUnit builds one fixture for all tests in
 * ReadSalesOrderTests and disposes it after them. The tests contrast a token whose user holds the
 * reading role with a token whose user does not.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading.Tasks;
using EltaTra;
using FennoLia.Data;
using FennoLia.Entities;
using SecurityAgent;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// The example host (examples/EltaTraHost) run from a copy of its build folder whose config names
    /// a fresh application key (of a new strict application with SOR:1001 readable by one role), this
    /// SecurityAgent host and a free port; stopped after the tests.
    /// </summary>
    public class EltaTraHost : IDisposable
    {
        public readonly TestRealm Realm = new TestRealm();
        public readonly string ReaderToken, OtherToken;
        public readonly IService1 Service;
        private readonly string folder = Path.Combine(Path.GetTempPath(), TestRealm.Unique("eltatra"));
        private readonly Process host;

        public EltaTraHost()
        {
            Guid app = Realm.AddApplication(objectSecurity: 2);
            Guid order = AddObject(app, "SOR:1001");
            // Because "SOR:" is registered with no ACL, the empty-id test can expect an
            // UnauthorizedAccessFault naming it, whereas the unregistered SOR:9999 is only
            // asserted as some FaultException.
            AddObject(app, "SOR:");
            string role = TestRealm.Unique("sales");
            // The role gets only AllAllowRead on SOR:1001, which is the single right
            // ReadSalesOrder is expected to need.
            DataRepository.ObjectAclProvider.Insert(new ObjectAcl { ObjectId = order, RoleName = role, AllAllowRead = true, Added = DateTime.Now });
            string reader = Realm.AddUser(), other = Realm.AddUser();
            Realm.AddToRole(reader, role);
            // Both users sign in to the same application, but only the reader was added to the
            // role.
            ReaderToken = Realm.SignIn(app, reader);
            OtherToken = Realm.SignIn(app, other);

            string build = AppDomain.CurrentDomain.BaseDirectory;
            // The loop walks up from the test binaries to the folder holding Security.slnx. The
            // first pass only strips the trailing separator of BaseDirectory. If the file is never
            // found, the loop ends at the root, where GetDirectoryName returns null and
            // Path.Combine throws.
            while (!File.Exists(Path.Combine(build, "Security.slnx")))
                build = Path.GetDirectoryName(build);
            build = Path.Combine(build, "examples", "EltaTraHost", "bin", "Debug", "net48");
            Directory.CreateDirectory(folder);
            // Only the top-level files of the build folder are copied, since GetFiles does not
            // recurse into subfolders.
            foreach (string file in Directory.GetFiles(build))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            // Binding to port 0 makes the operating system pick a free port. The listener is
            // stopped at once so the host can bind that port itself.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string config = Path.Combine(folder, "EltaTraHost.exe.config");
            // Each Replace is silent when its text is absent, so these literals must match the
            // example config exactly. Otherwise the host keeps its old application key, agent
            // address or port.
            File.WriteAllText(config, File.ReadAllText(config)
                .Replace("3d5c1a52-7b0e-4f4e-9a57-2f6d0c9b1e16", app.ToString())
                .Replace("http://127.0.0.1:8731/SecurityAgent/", TestRealm.HostUrl)
                .Replace("http://127.0.0.1:8732/", "http://127.0.0.1:" + port + "/"));

            // Standard output is redirected so the host's first line can be read as its listening
            // address.
            host = Process.Start(new ProcessStartInfo("mono", Path.Combine(folder, "EltaTraHost.exe")) { UseShellExecute = false, RedirectStandardOutput = true });
            Task<string> listening = host.StandardOutput.ReadLineAsync();
            // This waits at most 60 seconds for that first line. A null result means standard
            // output closed, for example because the host exited, before any line was written.
            if (!listening.Wait(TimeSpan.FromSeconds(60)) || listening.Result == null)
                throw new InvalidOperationException("EltaTraHost did not start");
            // The line read from the host becomes the endpoint address, so the host must print its
            // full service URL first.
            Service = new ChannelFactory<IService1>(new BasicHttpBinding(), listening.Result).CreateChannel();
        }

        private static Guid AddObject(Guid app, string name)
        {
            ObjectDefinition o = new ObjectDefinition { ObjectId = Guid.NewGuid(), ObjectName = name, ApplicationKey = app, OwnerRole = "", Added = DateTime.Now, ObjectCategory = "" };
            DataRepository.ObjectDefinitionProvider.Insert(o);
            return o.ObjectId;
        }

        public void Dispose()
        {
            // The process is killed and awaited before the folder is deleted, so the copied files
            // are no longer held open by the host.
            host.Kill();
            host.WaitForExit();
            Directory.Delete(folder, true);
        }
    }

    public class ReadSalesOrderTests : IClassFixture<EltaTraHost>
    {
        private readonly EltaTraHost eltaTra;

        public ReadSalesOrderTests(EltaTraHost eltaTra)
        {
            this.eltaTra = eltaTra;
        }

        [Fact]
        public void ReadSalesOrderNeedsReadOnTheOrder()
        {
            // The reader's token lets the call through to the method body, whose return value is
            // checked.
            Assert.Equal("SalesOrder Read", eltaTra.Service.ReadSalesOrder(eltaTra.ReaderToken, "1001"));
            // The other user is refused, and the fault detail names both the checked object and
            // the operation.
            FaultException<UnauthorizedAccessFault> refused = Assert.Throws<FaultException<UnauthorizedAccessFault>>(() => eltaTra.Service.ReadSalesOrder(eltaTra.OtherToken, "1001"));
            Assert.Equal("SOR:1001", refused.Detail.Object);
            Assert.Equal("READ", refused.Detail.Operation);
            // No record for SOR:9999 in a strict application: the agent's refusal reaches the client as a fault.
            Assert.ThrowsAny<FaultException>(() => eltaTra.Service.ReadSalesOrder(eltaTra.ReaderToken, "9999"));
        }

        /// <summary>The object name is prefix + id, so an empty id is checked as "SOR:", not skipped.</summary>
        [Fact]
        public void EmptyOrderIdIsCheckedAsThePrefix()
        {
            FaultException<UnauthorizedAccessFault> refused = Assert.Throws<FaultException<UnauthorizedAccessFault>>(() => eltaTra.Service.ReadSalesOrder(eltaTra.ReaderToken, ""));
            Assert.Equal("SOR:", refused.Detail.Object);
        }
    }
}

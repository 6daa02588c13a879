using System;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using System.Web.Security;
using FennoLia.Data;
using FennoLia.Entities;
using SecurityAgent;

namespace Security.Tests
{
    /// <summary>
    /// A realm of a test's own, registered through the data layer's providers, with its admin
    /// application and an admin user (the one user made a member of the admin role directly in the
    /// membership file); everything else goes through the running host.
    /// </summary>
    public class TestRealm
    {
        /// <summary>The host's address; SECURITY_HOST_URL points the tests at another host.</summary>
        public static readonly string HostUrl = Environment.GetEnvironmentVariable("SECURITY_HOST_URL") ?? "http://127.0.0.1:8731/SecurityAgent/";
        public const string Password = "Passw0rd!";

        public Guid RealmId { get; private set; }
        public Guid AdminApplication { get; private set; }
        public string AdminRole { get; private set; }
        public string AdminUser { get; private set; }
        public string AdminToken { get; private set; }

        public static T Channel<T>(string service)
        {
            return new ChannelFactory<T>(new BasicHttpBinding(), HostUrl + service).CreateChannel();
        }

        public static IMembershipProviderService Membership { get { return Channel<IMembershipProviderService>("MembershipProviderService"); } }
        public static IRoleProviderService Roles { get { return Channel<IRoleProviderService>("RoleProviderService"); } }

        public static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        public TestRealm()
        {
            RealmId = Guid.NewGuid();
            AdminApplication = Guid.NewGuid();
            AdminRole = Unique("admins");
            DataRepository.RealmProvider.Insert(new Realm
            {
                RealmId = RealmId,
                Realm = Unique("realm"),
                AuthenticationProviderName = "SqliteMembership",
                RoleProviderName = "SqliteRoles",
                TokenLife = 60,
                AdminApplication = AdminApplication
            });
            AddApplication(AdminApplication, ownerRole: AdminRole);
            AdminUser = AddUser();
            Sqlite("INSERT INTO Roles VALUES ('" + AdminRole + "', 'Security'); INSERT INTO UsersInRoles VALUES ('" + AdminUser + "', '" + AdminRole + "', 'Security');");
            AdminToken = SignIn(AdminApplication, AdminUser);
        }

        /// <summary>Registers an application of this realm and returns its key.</summary>
        public Guid AddApplication(Guid? key = null, int objectSecurity = 0, int fieldLevelSecurity = 0, string ownerRole = "", int useRealmRole = 0)
        {
            ApplicationDefination app = new ApplicationDefination
            {
                ApplicationKey = key ?? Guid.NewGuid(),
                ApplicationName = Unique("app"),
                Realm = RealmId,
                ObjectSecurity = objectSecurity,
                FieldLevelSecurity = fieldLevelSecurity,
                OwnerRole = ownerRole,
                ApplicationType = 0,
                UseRealmRole = useRealmRole
            };
            DataRepository.ApplicationDefinationProvider.Insert(app);
            return app.ApplicationKey;
        }

        /// <summary>Creates a user through the host's membership service and returns its name.</summary>
        public string AddUser(string name = null)
        {
            name = name ?? Unique("user");
            MembershipCreateStatus status;
            Membership.CreateUser(AdminApplication.ToString(), name, Password, name + "@example.org", null, null, true, null, out status);
            if (status != MembershipCreateStatus.Success)
                throw new InvalidOperationException("CreateUser: " + status);
            return name;
        }

        /// <summary>Signs the user on to the application through the host and returns the token.</summary>
        public string SignIn(Guid application, string user)
        {
            return Membership.ValidateAndRegisterUser(application.ToString(), user, Password);
        }

        /// <summary>Puts the user into the role (created if missing) through the host's role service.</summary>
        public void AddToRole(string user, string role)
        {
            if (!Roles.RoleExists(AdminApplication.ToString(), AdminToken, role))
                Roles.CreateRole(AdminApplication.ToString(), AdminToken, role);
            Roles.AddUsersToRoles(AdminApplication.ToString(), AdminToken, new[] { user }, new[] { role });
        }

        private static void Sqlite(string sql)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(folder, "Security.slnx")))
                folder = Path.GetDirectoryName(folder);
            using (Process sqlite = Process.Start(new ProcessStartInfo("sqlite3", "-cmd \".timeout 5000\" " + Path.Combine(folder, ".data", "membership.db") + " \"" + sql + "\"") { UseShellExecute = false }))
            {
                sqlite.WaitForExit();
                if (sqlite.ExitCode != 0)
                    throw new InvalidOperationException("sqlite3 failed: " + sql);
            }
        }
    }
}

/*
 * Exit codes sort the outcomes: 0 after a created user or a finished run, 1 when creation fails or
 * sign-in is refused, and 2 for a wrong argument count. After sign-in the token goes both into the
 * identity and to Attach, the key is set on ObjectSecurityAgent before it is asked, and Detach
 * ends the run.
 */
using System;
using System.Web.Security;
using SecurityAgent;
using SecurityAgent.Client;
using SecurityAgent.Client.WinForm;
using SecurityAgent.ObjectSecurity.Client;

// Signs a user on to an application through SASUserManager, attaches a SASPrincipal with the
// user's SASIdentity (roles and claims cached) and asks ObjectSecurityAgent about an object; or,
// with "register" first, creates the user through the membership client.
public static class Program
{
    public static int Main(string[] args)
    {
        // Only exactly five arguments led by "register" take this branch; "register" with another
        // count falls through and is read as an application key.
        if (args.Length == 5 && args[0] == "register")
        {
            MembershipCreateStatus status;
            new SecurityAgent.MembershipProviderServiceReference.MembershipProviderServiceClient()
                .CreateUser(out status, args[1], args[2], args[3], args[4], null, null, true, null);
            Console.WriteLine(status);
            return status == MembershipCreateStatus.Success ? 0 : 1;
        }
        if (args.Length < 3)
        {
            Console.Error.WriteLine("usage: ClientExample <applicationKey> <user> <password> [object]");
            Console.Error.WriteLine("       ClientExample register <applicationKey> <user> <password> <email>");
            return 2;
        }
        string key = args[0], user = args[1];
        SASUserManager manager = new SASUserManager();
        string token;
        if (!manager.Authenticate(key, user, args[2], out token))
        {
            Console.WriteLine("sign-in refused");
            return 1;
        }
        Console.WriteLine("signed in, token " + token);

        // The ticket names the user, is not persistent and lasts 30 minutes; the identity carries
        // the same token that Authenticate returned.
        SASPrincipal.Attach(new SASIdentity(new FormsIdentity(new FormsAuthenticationTicket(user, false, 30)), token), manager, key, token, true, true);
        SASPrincipal principal = SASPrincipal.Current;
        // Roles or Claims may be null, so an empty array takes its place and the loops print
        // nothing.
        Console.WriteLine("roles: " + string.Join(", ", principal.Roles ?? new string[0]));
        foreach (ObjectClaim claim in principal.Claims ?? new ObjectClaim[0])
            Console.WriteLine("claim: " + claim.ObjectName + " (" + claim.ObjectCategory + ") " + Describe(claim.ObjectAccess));

        if (args.Length > 3)
        {
            string objectName = args[3];
            ObjectSecurityAgent.ApplicationKey = key;
            Console.WriteLine(objectName + ": " + Describe(ObjectSecurityAgent.CheckObjectAccess(objectName)));
            // Only a refusal is caught here; any other exception from the settings call ends the
            // program.
            try
            {
                Console.WriteLine(objectName + " settings: " + ObjectSecurityAgent.GetObjectSettings(objectName));
            }
            catch (SecurityAgent.UnauthorizedAccessException)
            {
                Console.WriteLine(objectName + " settings: refused");
            }
        }
        principal.Detach();
        return 0;
    }

    private static string Describe(AccessLevel access)
    {
        if (access == null)
            return "no access";
        return "read " + access.AllowRead + ", create " + access.AllowCreate + ", update " + access.AllowUpdate + ", delete " + access.AllowDelete;
    }
}

using System;
using System.Web.Security;
using SecurityAgent;
using SecurityAgent.Client;
using SecurityAgent.Client.WinForm;
using SecurityAgent.ObjectSecurity.Client;

// Signs a user on to an application through SASUserManager, attaches a SASPrincipal with the
// user's SASIdentity (roles and claims cached) and asks ObjectSecurityAgent about an object.
public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length < 3)
        {
            Console.Error.WriteLine("usage: ClientExample <applicationKey> <user> <password> [object]");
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

        SASPrincipal.Attach(new SASIdentity(new FormsIdentity(new FormsAuthenticationTicket(user, false, 30)), token), manager, key, token, true, true);
        SASPrincipal principal = SASPrincipal.Current;
        Console.WriteLine("roles: " + string.Join(", ", principal.Roles ?? new string[0]));
        foreach (ObjectClaim claim in principal.Claims ?? new ObjectClaim[0])
            Console.WriteLine("claim: " + claim.ObjectName + " (" + claim.ObjectCategory + ") " + Describe(claim.ObjectAccess));

        if (args.Length > 3)
        {
            string objectName = args[3];
            ObjectSecurityAgent.ApplicationKey = key;
            Console.WriteLine(objectName + ": " + Describe(ObjectSecurityAgent.CheckObjectAccess(objectName)));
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

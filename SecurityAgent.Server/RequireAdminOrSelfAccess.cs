/*
 * Lets a woven method run for an admin token or for the token's own user. It reads the application
 * name, token and user name from the first three arguments and faults on an empty token. When
 * RoleProviderService denies admin access, it looks the token up in Repository and allows the call
 * only if the stored user name matches.
 */
using System;
using PostSharp.Aspects;
using System.ServiceModel;
using System.Web.Security;
using System.Security;
using FennoLia;
using FennoLia.Entities;

namespace SecurityAgent
{
    [Serializable]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class RequireAdminOrSelfAccess : OnMethodBoundaryAspect
    {
        public override void OnEntry(MethodExecutionArgs args)
        {
            var applicationName = (string)args.Arguments[0];
            var applicationToken = (string)args.Arguments[1];
            var userName = (string)args.Arguments[2];
         
            // confirm that the application token is present before throwing access exception
            if (string.IsNullOrEmpty(applicationToken))
            {
                throw new FaultException<UnauthorizedAccessFault>(new UnauthorizedAccessFault
                {
                    Application = applicationName,
                    Object = args.Method.DeclaringType.Name,
                    Operation = args.Method.Name,
                });
            }

            var rpSvc = new RoleProviderService();

            // Confirm that the token provided has an admin role in the application.
            if (!rpSvc.IsAuthorizedAdmin(applicationName, applicationToken))
            {
                // The token must parse as a GUID; otherwise new Guid throws FormatException
                // instead of the access fault.
                SecurityToken tokenEntry = Repository.GetToken( new Guid ( applicationToken ) );

                // Example: a token stored for "ann" passes with userName "ann" but faults with
                // "bob" or "Ann", because string equality is ordinal. An unknown token also
                // faults.
                if (tokenEntry == null || tokenEntry.UserName != userName ) 
                    throw new FaultException<UnauthorizedAccessFault>(new UnauthorizedAccessFault
                    {
                        Application = applicationName,
                        Object = args.Method.DeclaringType.Name,
                        Operation = args.Method.Name,
                    });
            }
        }
    }
}

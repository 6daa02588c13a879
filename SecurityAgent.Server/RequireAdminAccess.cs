/*
 * Lets a woven method run only for callers holding an admin token. Before the body runs, it reads
 * the application name and token from the first two arguments, faults on an empty token, then
 * faults again unless RoleProviderService confirms admin access.
 */
using System;
using PostSharp.Aspects;
using System.ServiceModel;
using System.Web.Security;
using System.Security;
using FennoLia;

namespace SecurityAgent
{
    [Serializable]
    [AttributeUsage( AttributeTargets.Class | AttributeTargets.Method )]
    public class RequireAdminAccess : OnMethodBoundaryAspect
    {
        public override void OnEntry( MethodExecutionArgs args )
        {
            // The woven method must take the application name and token as its first two string
            // parameters; otherwise the index or casts throw before any check.
            var applicationName = (string)args.Arguments[0];
            var applicationToken = (string)args.Arguments[1];

            // confirm that the application token is present before throwing access exception
            if ( string.IsNullOrEmpty ( applicationToken ) )
            {
                // The fault records the application, declaring type and method name, so the client
                // sees which operation was refused.
                throw new FaultException<UnauthorizedAccessFault>( new UnauthorizedAccessFault
                {
                    Application = applicationName,
                    Object = args.Method.DeclaringType.Name,
                    Operation = args.Method.Name,
                },
                                                                   new FaultReason( "Unauthorized access attempt recorded" ) );
            }

            var rpSvc = new RoleProviderService();
           
            // Confirm that the token provided has an admin role in the application.
            if (!rpSvc.IsAuthorizedAdmin(applicationName, applicationToken ))
            {
                // The payload and reason match the empty-token case, so a missing token and a
                // non-admin token look identical to the client.
                throw new FaultException<UnauthorizedAccessFault>( new UnauthorizedAccessFault
                {
                    Application = applicationName,
                    Object = args.Method.DeclaringType.Name,
                    Operation = args.Method.Name,
                },
                                                                  new FaultReason( "Unauthorized access attempt recorded" ) );
            }
          
        }

       
    }
}

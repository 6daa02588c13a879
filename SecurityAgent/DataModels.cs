/*
 * Turns exceptions thrown by the methods it is applied to into logged, typed exceptions. An
 * unauthorized-access fault or a security fault arriving as a WCF FaultException is written to the
 * Enterprise Library log and replaced by an exception built from the fault detail. Any other
 * exception is rethrown unchanged. The file also defines a forms identity that carries a user
 * token next to its forms ticket.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace SecurityAgent
{
    /// <summary>
    /// Converts Security Agent service faults into logged exceptions
    /// </summary>
    [Serializable]
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Method,
                                        AllowMultiple = true)]
    public class SASExceptionHandler : PostSharp.Aspects.OnExceptionAspect
    {
        /// <summary>
        /// PostSharp calls this when a woven method throws. The two fault types are tested in turn
        /// and each branch throws, so reaching the end means neither matched.
        /// </summary>
        public override void OnException(PostSharp.Aspects.MethodExecutionArgs args)
        {
            string formattedMsg = string.Empty;

            // Only a FaultException whose detail type is UnauthorizedAccessFault matches here; a
            // plain FaultException or one with another detail type falls through.
            if (args.Exception is System.ServiceModel.FaultException<UnauthorizedAccessFault>)
            {
                // Empty fields print as empty text, and the user token itself never enters the
                // message, only *** when one is present.
                UnauthorizedAccessFault unauthorizedAccessFault = ((System.ServiceModel.FaultException<UnauthorizedAccessFault>)args.Exception).Detail;
                //prepare the message  
                formattedMsg = "Unauthorized Access Attempted" + "\n " +
                            unauthorizedAccessFault.Message + "\n Application Key: " +
                            (string.IsNullOrEmpty(unauthorizedAccessFault.Application) ? string.Empty : unauthorizedAccessFault.Application) + "\n User Token: " +
                            (string.IsNullOrEmpty(unauthorizedAccessFault.UserToken) ? string.Empty : "***") + "\n User Name: " +
                            (string.IsNullOrEmpty(unauthorizedAccessFault.UserName) ? string.Empty : unauthorizedAccessFault.UserName) + "\n Object: " +
                            (string.IsNullOrEmpty(unauthorizedAccessFault.Object) ? string.Empty : unauthorizedAccessFault.Object) + "\n Field: " +
                            (string.IsNullOrEmpty(unauthorizedAccessFault.Field) ? string.Empty : unauthorizedAccessFault.Field) + "\n Operation: " +
                            (string.IsNullOrEmpty(unauthorizedAccessFault.Operation) ? string.Empty : unauthorizedAccessFault.Operation);

                // This entry keeps LogEntry's default event id and severity, unlike the
                // security-fault entry below.
                LogEntry myLogEntry = new LogEntry();
                myLogEntry.Message = formattedMsg;
                Logger.Write(myLogEntry);

                // Throwing from the handler replaces the original fault, so callers receive this
                // exception instead of the WCF one.
                throw new UnauthorizedAccessException(unauthorizedAccessFault);
            }

            if (args.Exception is System.ServiceModel.FaultException<SecurityFault>)
            {
                SecurityFault securityFault = ((System.ServiceModel.FaultException<SecurityFault>)args.Exception).Detail;
                //prepare the message  
                formattedMsg = "Secruity Agent Service Fault" + "\n " +
                            securityFault.Message + "\n Application Key: " + 
                            (string.IsNullOrEmpty(securityFault.Application) ? string.Empty : securityFault.Application) + "\n Argument 1: " + 
                            (string.IsNullOrEmpty(securityFault.Argument1) ? string.Empty : securityFault.Argument1) + "\n Argument 2: " + 
                            (string.IsNullOrEmpty(securityFault.Argument2) ? string.Empty : securityFault.Argument2);

                // Security faults are logged under event id 3000 at Critical severity before being
                // replaced.
                LogEntry myLogEntry = new LogEntry();
                myLogEntry.Message = formattedMsg;
                myLogEntry.EventId = 3000;
                myLogEntry.Severity = System.Diagnostics.TraceEventType.Critical;
                Logger.Write(myLogEntry);
                throw new GeneralSecurityException(securityFault);
            }
            
            // Any other exception, including faults of other detail types, goes back to the caller
            // unchanged.
            args.FlowBehavior = PostSharp.Aspects.FlowBehavior.RethrowException;
        }
    }

    [Serializable]
    public class SASIdentity : System.Web.Security.FormsIdentity
    {
        public string UserToken { get; set; }

		/// <summary>
		/// The base identity is rebuilt from the given identity's ticket, so a null identity throws
		/// before the token is set.
		/// </summary>
		public SASIdentity(System.Web.Security.FormsIdentity identity, string userToken)
            : base(identity.Ticket) 
        {
            UserToken = userToken;
        }
    }
}

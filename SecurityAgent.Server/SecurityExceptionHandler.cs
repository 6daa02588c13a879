/*
 * Turns exceptions from woven methods into WCF faults. Existing FaultExceptions pass through
 * unchanged. Any other exception becomes a SecurityFault that carries the first argument as the
 * application, the exception message, and the next two arguments as text.
 */
using System;
using PostSharp.Aspects;
using System.Data.SqlClient;
using System.ServiceModel;

namespace SecurityAgent
{
    [Serializable]
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
    public class SecurityExceptionHandler : OnExceptionAspect
    {
        public override void OnException(MethodExecutionArgs args)
        {
            // Fault exceptions are rethrown unchanged.
            if (args.Exception is FaultException)
            {
                args.FlowBehavior = FlowBehavior.RethrowException;
                return;
            }
            
            // Missing arguments stay empty; with two arguments, Argument1 is the second as text
            // and Argument2 stays "". A null argument converts to an empty string.
            var arg1 = "";
            var arg2 = "";
            if (args.Arguments.Count > 1) arg1 = Convert.ToString(args.Arguments[1]);
            if (args.Arguments.Count > 2) arg2 = Convert.ToString(args.Arguments[2]);
                // Arguments[0] is read without a count check, so a woven method needs at least one
                // parameter.
                var fault = new SecurityFault
                {
                    Application = Convert.ToString(args.Arguments[0]),
                    Message = args.Exception.Message,
                    Argument1 = arg1,
                    Argument2 = arg2
                };
            throw new FaultException<SecurityFault>(fault, new FaultReason("Error in processing security request: " + args.Exception.Message));
        }
    }
}

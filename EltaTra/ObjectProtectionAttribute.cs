using System;
using System.Reflection;
using System.ServiceModel;
using PostSharp;
using PostSharp.Aspects;
using PostSharp.Aspects.Dependencies;
using PostSharp.Extensibility;
using SecurityAgent.ObjectSecurity.Client;
using SecurityAgent;

namespace EltaTra
{
    /// <summary>
    /// Applies protection to a method that uses an object.
    /// If the userToken does not have permission to operate on the object a WCF fault of type UnauthorizedAccessFault will be returned.
    /// This aspect requires the current method or service name to object names defined in the Security Agent Database for application security
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    [Serializable]
    public class ObjectProtectionAttribute : OnMethodBoundaryAspect
    {
        private string objectName;
        /// <summary>
        /// Gets or sets the name of the class of the object being protected
        /// </summary>
        /// <value>The class of the object being protected</value>
        public string ObjectPrefix { get; set; }

        /// <summary>
        /// Gets or sets zero based parameter number used to hold the ObjectID. Use a negative value to use the method name.
        /// </summary>
        /// <value>
        /// Zero based parameter number used to hold the ObjectID. Use a negative value to use the method name.
        /// </value>
        public int ObjectIDParameter { get; set; }

        ///<summary>
        /// Gets or sets the operation to attempt on the object.
        ///</summary>
        /// <value>The operation to attempt on the object e.g. Read, Update, Delete or Create</value>
        public string ObjectOperation { get; set; }

        /// <summary>
        /// Compile-time validation logic.
        /// </summary>
        public override bool CompileTimeValidate(MethodBase method)
        {
            ParameterInfo[] parms = method.GetParameters();

            // A negative index means the method name is the object name, which needs an instance
            // method; otherwise the index must point at an existing parameter.
            if (ObjectIDParameter < 0)
            {
                // if not object name then use method name
                if (method.IsStatic == true)
                {
                    Message.Write(
                        MessageLocation.Unknown,
                    SeverityType.Error,
                    "MY001",
                    "Error with [ObjectProtection] applied to {0}.{1}: the method cannot be static when the Parameter property is not set.",
                    method.DeclaringType.FullName,
                    method.Name);
                    // Returning false stops the aspect from being applied to this method; the
                    // error message fails the build.
                    return false;
                }
            }
            else
            {
                //rely on IDParameter being set
                if (ObjectIDParameter >= parms.Length)
                {
                    Message.Write(
                        MessageLocation.Unknown,
                    SeverityType.Error,
                    "MY002",
                    "Error with [ObjectProtection] applied to {0}.{1}: not enough parameters",
                    method.DeclaringType.FullName,
                    method.Name);
                    return false;
                }

                // set object name to empty which signals reading from the method arguments
                objectName = string.Empty;
            }


            // Reached for both modes, so a method with no parameters fails here even when the
            // method name is used.
            if (parms.Length == 0)
            {
                Message.Write(
                    MessageLocation.Unknown,
                SeverityType.Error,
                "MY003",
                "Error with [ObjectProtection] applied to {0}.{1}: no userToken provided",
                method.DeclaringType.FullName,
                method.Name);
                return false;
            }

            // OnEntry always reads argument 0 as the user token, so every protected method must
            // take it first as a string.
            if (parms[0].ParameterType != typeof(string))
            {
                Message.Write(
                    MessageLocation.Unknown,
                SeverityType.Error,
                "MY003",
                "Error with [ObjectProtection] applied to {0}.{1}: a string userToken must be the first parameter",
                method.DeclaringType.FullName,
                method.Name);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runtime validation logic
        /// </summary>
        public override void OnEntry(MethodExecutionArgs args)
        {
            string aObject = string.Empty;

            if(ObjectIDParameter < 0)
            {
                aObject = args.Method.Name;
            }
            else
            {
                // Builds the object name from the optional prefix and the trimmed argument, e.g.
                // prefix "SOR:" and argument " 1001 " give "SOR:1001". A null argument here throws
                // before the security agent is asked.
                aObject = (string.IsNullOrEmpty(ObjectPrefix)?"":ObjectPrefix) + args.Arguments[ObjectIDParameter].ToString().Trim();
            }

            // An empty name, e.g. an empty ID with no prefix, names no object, so the call is
            // refused.
            if (string.IsNullOrEmpty(aObject))
            {
                throw new FaultException<UnauthorizedAccessFault>(new UnauthorizedAccessFault() { Application = args.Method.DeclaringType.Name, Object = aObject, Operation = ObjectOperation });
            }

            // Argument 0 is known to be a string from compile-time validation, but a null token
            // still throws here.
            string aUserToken = args.Arguments[0].ToString().Trim();
            AccessLevel accessLevels;

            try
            {
                // get object access level
                accessLevels = ObjectSecurityAgent.CheckObjectAccess(aObject, aUserToken);
            }
            catch (SecurityAgent.UnauthorizedAccessException ex)
            {
                // Denials raised by the agent keep their own fault so clients can catch the typed
                // UnauthorizedAccessFault declared on the contract.
                throw new FaultException<UnauthorizedAccessFault>(ex.Fault);
            }
            catch (Exception ex)
            {
                // Any other failure reaches the client only as its message in an untyped fault.
                throw new FaultException(ex.Message);
            }

            // check for object exist && Operation Access Granted
            // The operation is compared without regard to case, so "Update" and "UPDATE" agree.
            if ( (accessLevels.AllowRead && (string.Equals(ObjectOperation, "READ", StringComparison.OrdinalIgnoreCase) || string.IsNullOrEmpty(ObjectOperation))) ||
                (accessLevels.AllowUpdate && string.Equals(ObjectOperation, "UPDATE", StringComparison.OrdinalIgnoreCase)) ||
                (accessLevels.AllowDelete && string.Equals(ObjectOperation, "DELETE", StringComparison.OrdinalIgnoreCase)) || 
                (accessLevels.AllowCreate && string.Equals(ObjectOperation, "CREATE", StringComparison.OrdinalIgnoreCase)))
            {
                return;
            }

            // Built only when no allowed operation matched; the declaring class name is reported
            // as the application.
            UnauthorizedAccessFault fault = new UnauthorizedAccessFault();
            fault.Application = args.Method.DeclaringType.Name;
            fault.Object = aObject;
            fault.Operation = ObjectOperation;
            fault.UserToken = aUserToken;
            throw new FaultException<UnauthorizedAccessFault>(fault);
        }
    }
}

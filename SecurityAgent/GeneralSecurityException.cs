using System;

namespace SecurityAgent
{
    /// <summary>
    /// Raised on the client for a SecurityFault from the service; the fault's message is the
    /// exception message.
    /// </summary>
    public class GeneralSecurityException : Exception
    {
        public GeneralSecurityException(SecurityFault fault)
            : base(fault == null ? null : fault.Message)
        {
        }
    }
}

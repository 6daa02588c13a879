using System;

namespace SecurityAgent
{
    /// <summary>
    /// Raised on the client for an UnauthorizedAccessFault from the service; the fault's message
    /// is the exception message and the fault itself stays in Fault.
    /// </summary>
    public class UnauthorizedAccessException : Exception
    {
        public UnauthorizedAccessFault Fault { get; private set; }

        public UnauthorizedAccessException(UnauthorizedAccessFault fault)
            : base(fault == null ? null : fault.Message)
        {
            Fault = fault;
        }
    }
}

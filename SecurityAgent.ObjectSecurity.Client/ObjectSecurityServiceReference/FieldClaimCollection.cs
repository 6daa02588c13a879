namespace SecurityAgent.ObjectSecurity.Client.ObjectSecurityServiceReference
{
    using System.Runtime.Serialization;
    using System;
    
    
    /// <summary>
    /// FieldClaimCollection is a collection of FieldClaim objects for an object.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name = "FieldClaimCollection", Namespace = "http://schemas.datacontract.org/2004/07/SecurityAgent", ItemName = "FieldClaim")]
    [System.SerializableAttribute()]
    public class FieldClaimCollection : System.Collections.Generic.List<FieldClaim> {
    }
}

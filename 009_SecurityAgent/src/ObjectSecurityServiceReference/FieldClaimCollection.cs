namespace SecurityAgent.ObjectSecurityServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FieldClaimCollection", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent", ItemName="FieldClaim")]
    [System.SerializableAttribute()]
    public class FieldClaimCollection : System.Collections.Generic.List<FieldClaim> {
    }
}

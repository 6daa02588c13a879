namespace SecurityAgentServiceTest.ObjectServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FieldClaimCollection", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent", ItemName="FieldClaim")]
    public class FieldClaimCollection : System.Collections.Generic.List<SecurityAgentServiceTest.ObjectServiceReference.FieldClaim> {
    }
}

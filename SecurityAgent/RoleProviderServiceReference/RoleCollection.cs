namespace SecurityAgent.RoleProviderServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="RoleCollection", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent", ItemName="string")]
    public class RoleCollection : System.Collections.Generic.List<string> {
    }
}

namespace SecurityAgent.Client.WinForm.ProfileServiceReference {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ProfilePropertyValueCollection", Namespace="http://schemas.datacontract.org/2004/07/SecurityAgent", ItemName="ProfilePropertyValue")]
    [System.SerializableAttribute()]
    public class ProfilePropertyValueCollection : System.Collections.Generic.List<SecurityAgent.ProfilePropertyValue> {
    }
}

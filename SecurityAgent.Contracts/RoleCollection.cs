/*
 * A list of role names that serializes as a repeated collection of strings.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace SecurityAgent
{
    [CollectionDataContract]
    public class RoleCollection : List<string> { }
}

/*
 * A list of profile entries that serializes as a repeated collection of items.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace SecurityAgent
{
    [CollectionDataContract]
    public class ProfilePropertyValueCollection : List<ProfilePropertyValue> { }
}

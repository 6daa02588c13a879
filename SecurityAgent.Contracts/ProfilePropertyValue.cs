/*
 * Holds one profile entry as a pair of plain strings. Any parsing of PropertyValue is left to the
 * code that reads it.
 */
using System.Runtime.Serialization;

namespace SecurityAgent
{
    [DataContract]
    public class ProfilePropertyValue
    {
        private string _PropertyName;
        private string _PropertyValue;

        [DataMember]
        public string PropertyName
        {
            get { return this._PropertyName; }
            set { this._PropertyName = value; }
        }

        [DataMember]
        public string PropertyValue
        {
            get { return this._PropertyValue; }
            set { this._PropertyValue = value; }
        }

    }
}

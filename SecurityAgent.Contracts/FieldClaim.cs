/*
 * Carries an object's key and name, a field's key, name and type name, and an access level as a
 * serializable data contract. Each property only reads or writes its backing field with no check,
 * so null names and empty keys pass through unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace SecurityAgent
{
    /// <summary>
    /// One user's rights on one field of an object.
    /// </summary>
    [DataContract]
    public class FieldClaim
    {
        private Guid _ObjectKey;
        private string _ObjectName;
        private Guid _FieldKey;
        private string _FieldName;
        /// <summary>
        /// The field's data type is held as free text, so any type name is accepted exactly as
        /// sent.
        /// </summary>
        private string _FieldDataType;
        private AccessLevel _FieldAccess;

        [DataMember]
        public Guid ObjectKey
        {
            get { return this._ObjectKey; }
            set { this._ObjectKey = value; }
        }

        [DataMember]
        public string ObjectName
        {
            get { return this._ObjectName; }
            set { this._ObjectName = value; }
        }

        [DataMember]
        public Guid FieldKey
        {
            get { return this._FieldKey; }
            set { this._FieldKey = value; }
        }

        [DataMember]
        public string FieldName
        {
            get { return this._FieldName; }
            set { this._FieldName = value; }
        }

        [DataMember]
        public string FieldDataType
        {
            get { return this._FieldDataType; }
            set { this._FieldDataType = value; }
        }

        [DataMember]
        public AccessLevel FieldAccess
        {
            get { return this._FieldAccess; }
            set { this._FieldAccess = value; }
        }
    }
}

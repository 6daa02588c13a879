/*
 * Carries an object's key, name, category, field-level security flag and access level, plus a
 * nested collection of field claims, as a serializable data contract. Each property passes values
 * straight to its backing field without validation.
 */
using System;
using System.Runtime.Serialization;

namespace SecurityAgent
{
    /// <summary>
    /// One user's rights on one object, with the field claims when field detail is asked for.
    /// </summary>
    [DataContract]
    public class ObjectClaim
    {
        private Guid _ObjectKey;
        private string _ObjectName;
        private string _ObjectCategory;
        /// <summary>
        /// The field-level security flag is held as a string, not a bool, so callers must compare
        /// its text themselves.
        /// </summary>
        private string _FieldLevelSecurityEnabled;
        private AccessLevel _ObjectAccess;
        /// <summary>
        /// Fields is null until something sets it, so readers must check for null before iterating.
        /// </summary>
        private FieldClaimCollection _Fields;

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
        public string ObjectCategory
        {
            get { return this._ObjectCategory; }
            set { this._ObjectCategory = value; }
        }

        [DataMember]
        public string FieldLevelSecurityEnabled
        {
            get { return this._FieldLevelSecurityEnabled; }
            set { this._FieldLevelSecurityEnabled = value; }
        }

        [DataMember]
        public AccessLevel ObjectAccess
        {
            get { return this._ObjectAccess; }
            set { this._ObjectAccess = value; }
        }

        [DataMember]
        public FieldClaimCollection Fields
        {
            get { return this._Fields; }
            set { this._Fields = value; }
        }
    }
}

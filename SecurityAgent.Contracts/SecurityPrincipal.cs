/*
 * Describes one user account and its state as a serializable data contract, along with
 * SecurityPrincipalCollection for sending several accounts together. Each property only reads and
 * writes its own backing field, with no checks and no derived values, so whatever the sender sets
 * is exactly what the receiver gets.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace SecurityAgent
{
    [DataContract]
    public class SecurityPrincipal
    {
        private string _Comment;
        /// <summary>
        /// DateTime fields that are never assigned keep DateTime.MinValue, and that value is what
        /// gets serialized for them.
        /// </summary>
        private System.DateTime _CreationDate;
        private string _Email;
        private bool _isApproved;
        private bool _IsApproved;
        private bool _IsLockedOut;
        private bool _IsOnline;
        private System.DateTime _LastActivityDate;
        private System.DateTime _LastLockoutDate;
        private System.DateTime _LastLoginDate;
        private System.DateTime _LastPasswordChangedDate;
        private string _PasswordQuestion;
        private object _ProviderUserKey;
        private object _SecurityAgentToken;
        private string _UserName;
        private string[] _Roles;

        [DataMember]
        public string Comment
        {
            get { return this._Comment; }
            set { this._Comment = value; }
        }

        [DataMember]
        public System.DateTime CreationDate
        {
            get { return this._CreationDate; }
            set { this._CreationDate = value; }
        }

        [DataMember]
        public string Email
        {
            get { return this._Email; }
            set { this._Email = value; }
        }

        /// <summary>
        /// Although this property is private, DataMember still makes the data contract serializer
        /// include it. It has its own field and is not kept in step with IsApproved.
        /// </summary>
        [DataMember]
        private bool isApproved
        {
            get { return this._isApproved; }
            set { this._isApproved = value; }
        }

        [DataMember]
        public bool IsApproved
        {
            get { return this._IsApproved; }
            set { this._IsApproved = value; }
        }

        [DataMember]
        public bool IsLockedOut
        {
            get { return this._IsLockedOut; }
            set { this._IsLockedOut = value; }
        }

        [DataMember]
        public bool IsOnline
        {
            get { return this._IsOnline; }
            set { this._IsOnline = value; }
        }

        [DataMember]
        public System.DateTime LastActivityDate
        {
            get { return this._LastActivityDate; }
            set { this._LastActivityDate = value; }
        }

        [DataMember]
        public System.DateTime LastLockoutDate
        {
            get { return this._LastLockoutDate; }
            set { this._LastLockoutDate = value; }
        }

        [DataMember]
        public System.DateTime LastLoginDate
        {
            get { return this._LastLoginDate; }
            set { this._LastLoginDate = value; }
        }

        [DataMember]
        public System.DateTime LastPasswordChangedDate
        {
            get { return this._LastPasswordChangedDate; }
            set { this._LastPasswordChangedDate = value; }
        }

        [DataMember]
        public string PasswordQuestion
        {
            get { return this._PasswordQuestion; }
            set { this._PasswordQuestion = value; }
        }

        /// <summary>
        /// Because this is typed as object, the serializer must be able to resolve the runtime type
        /// stored here, for example as a known type, or serialization throws.
        /// </summary>
        [DataMember]
        public object ProviderUserKey
        {
            get { return this._ProviderUserKey; }
            set { this._ProviderUserKey = value; }
        }

        /// <summary>
        /// This is also typed as object, so the same known-type rule as ProviderUserKey applies.
        /// </summary>
        [DataMember]
        public object SecurityAgentToken
        {
            get { return this._SecurityAgentToken; }
            set { this._SecurityAgentToken = value; }
        }

        [DataMember]
        public string UserName
        {
            get { return this._UserName; }
            set { this._UserName = value; }
        }

        /// <summary>
        /// Stays null until assigned, and a null array serializes differently from an empty one.
        /// </summary>
        [DataMember]
        public string[] Roles
        {
            get { return this._Roles; }
            set { this._Roles = value; }
        }
    }

    /// <summary>
    /// Serializes as a repeated list of SecurityPrincipal items.
    /// </summary>
    [CollectionDataContract]
    public class SecurityPrincipalCollection : List<SecurityPrincipal> { }
}

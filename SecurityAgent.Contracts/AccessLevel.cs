/*
 * Defines serializable data-contract types: a list of FieldClaim items that serializes as a
 * collection, and AccessLevel, which pairs an object key with four permission flags for read,
 * create, update and delete.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SecurityAgent
{
    /// <summary>
    /// CollectionDataContract makes the serializer treat this as a list of FieldClaim entries
    /// rather than an object with members; it adds nothing to List.
    /// </summary>
    [CollectionDataContract()]
    public class FieldClaimCollection : List<FieldClaim>
    {
    }

    /// <summary>
    /// Each flag is a separate DataMember with nothing tying them together, so update can be
    /// allowed while read is not.
    /// </summary>
    [DataContract()]
    public class AccessLevel
    {
        /// <summary>
        /// Until set, this stays Guid.Empty and every flag stays false, so a new instance has all
        /// four permissions off.
        /// </summary>
        private Guid m_ObjectKey;
        private bool m_AllowRead;
        private bool m_AllowCreate;
        private bool m_AllowUpdate;
        private bool m_AllowDelete;

        [DataMember()]
        public Guid ObjectKey
        {
            get
            {
                return this.m_ObjectKey;
            }
            set
            {
                this.m_ObjectKey = value;
            }
        }

        [DataMember()]
        public bool AllowRead
        {
            get
            {
                return this.m_AllowRead;
            }
            set
            {
                this.m_AllowRead = value;
            }
        }

        [DataMember()]
        public bool AllowCreate
        {
            get
            {
                return this.m_AllowCreate;
            }
            set
            {
                this.m_AllowCreate = value;
            }
        }

        [DataMember()]
        public bool AllowUpdate
        {
            get
            {
                return this.m_AllowUpdate;
            }
            set
            {
                this.m_AllowUpdate = value;
            }
        }

        [DataMember()]
        public bool AllowDelete
        {
            get
            {
                return this.m_AllowDelete;
            }
            set
            {
                this.m_AllowDelete = value;
            }
        }

    }

}

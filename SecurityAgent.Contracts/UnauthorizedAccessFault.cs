/*
 * Holds the details of a refused access as a serializable data contract: who asked (user token and
 * name, in an application and realm), what they tried (operation, object, field), and a message.
 * Each value sits in a private field and is reached only through a plain get/set property.
 */
using System.Runtime.Serialization;

namespace SecurityAgent
{
    /// <summary>
    /// Under [DataContract], only members marked [DataMember] are serialized.
    /// </summary>
    [DataContract]
    public class UnauthorizedAccessFault
    {
        /// <summary>
        /// These fields start null and nothing here fills or checks them, so any member may be
        /// serialized as null.
        /// </summary>
        private string _Application;
        private string _Realm;
        private string _UserToken;
        private string _UserName;
        private string _Operation;
        /// <summary>
        /// Named Object; property names here are used as they stand.
        /// </summary>
        private string _Object;
        private string _Field;
        private string _Message;

        /// <summary>
        /// No member sets an Order, so the data contract serializer writes them in alphabetical
        /// order of their names.
        /// </summary>
        [DataMember]
        public string Application
        {
            get { return this._Application; }
            set { this._Application = value; }
        }

        [DataMember]
        public string Realm
        {
            get { return this._Realm; }
            set { this._Realm = value; }
        }

        [DataMember]
        public string UserToken
        {
            get { return this._UserToken; }
            set { this._UserToken = value; }
        }

        [DataMember]
        public string UserName
        {
            get { return this._UserName; }
            set { this._UserName = value; }
        }

        [DataMember]
        public string Operation
        {
            get { return this._Operation; }
            set { this._Operation = value; }
        }

        [DataMember]
        public string Object
        {
            get { return this._Object; }
            set { this._Object = value; }
        }

        [DataMember]
        public string Field
        {
            get { return this._Field; }
            set { this._Field = value; }
        }

        [DataMember]
        public string Message
        {
            get { return this._Message; }
            set { this._Message = value; }
        }
    }
}

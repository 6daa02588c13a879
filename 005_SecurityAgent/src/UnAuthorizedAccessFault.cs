using System.Runtime.Serialization;

namespace SecurityAgent
{
    /// <summary>
    /// Under [DataContract], only members marked [DataMember] are serialized, and none of the
    /// properties below carry that attribute.
    /// </summary>
    [DataContract]
    public class UnauthorizedAccessFault
    {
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

        public string Application
        {
            get { return this._Application; }
            set { this._Application = value; }
        }

        public string Realm
        {
            get { return this._Realm; }
            set { this._Realm = value; }
        }

        public string UserToken
        {
            get { return this._UserToken; }
            set { this._UserToken = value; }
        }

        public string UserName
        {
            get { return this._UserName; }
            set { this._UserName = value; }
        }

        public string Operation
        {
            get { return this._Operation; }
            set { this._Operation = value; }
        }

        public string Object
        {
            get { return this._Object; }
            set { this._Object = value; }
        }

        public string Field
        {
            get { return this._Field; }
            set { this._Field = value; }
        }

        public string Message
        {
            get { return this._Message; }
            set { this._Message = value; }
        }
    }
}

using System.Runtime.Serialization;

namespace SecurityAgent
{
    /// <summary>
    /// Detail of a fault raised for an unexpected error in the service: the application key, the
    /// error message and the next two arguments of the failed call.
    /// </summary>
    [DataContract]
    public class SecurityFault
    {
        private string _Application;
        private string _Message;
        private string _Argument1;
        private string _Argument2;

        [DataMember]
        public string Application
        {
            get { return this._Application; }
            set { this._Application = value; }
        }

        [DataMember]
        public string Message
        {
            get { return this._Message; }
            set { this._Message = value; }
        }

        [DataMember]
        public string Argument1
        {
            get { return this._Argument1; }
            set { this._Argument1 = value; }
        }

        [DataMember]
        public string Argument2
        {
            get { return this._Argument2; }
            set { this._Argument2 = value; }
        }
    }
}

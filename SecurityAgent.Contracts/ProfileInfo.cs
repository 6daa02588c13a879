/*
 * Carries one user's profile across a data-contract boundary. The user name and application key
 * identify whose profile it is, and Properties holds its name/value pairs.
 */
using System.Runtime.Serialization;

namespace SecurityAgent
{
    [DataContract]
    public class ProfileInfo
    {

        private string _UserName;
        private string _ApplicationKey;
        /// <summary>
        /// Starts null, and nothing here creates the collection, so callers must assign one before
        /// adding values.
        /// </summary>
        private ProfilePropertyValueCollection _Properties;

        [DataMember]
        public string UserName
        {
            get { return this._UserName; }
            set { this._UserName = value; }
        }

        [DataMember]
        public string ApplicationKey
        {
            get { return this._ApplicationKey; }
            set { this._ApplicationKey = value; }
        }

        [DataMember]
        public ProfilePropertyValueCollection Properties
        {
            get { return this._Properties; }
            set { this._Properties = value; }
        }
    }
}

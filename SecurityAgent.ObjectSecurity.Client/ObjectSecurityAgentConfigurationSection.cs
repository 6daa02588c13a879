/*
 * Exposes the settings that ObjectSecurityAgent reads from the ObjectSecurityService configuration
 * section. Each property stores and fetches its value through the base ConfigurationSection
 * indexer under its attribute name.
 */
namespace SecurityAgent.ObjectSecurity.Client
{
    using System.Configuration;

    public class ObjectSecurityAgentConfigurationSection : ConfigurationSection
    {
        /// <summary>
        /// Read only while the agent's cached key is null or empty, so a key set through
        /// ObjectSecurityAgent.ApplicationKey takes precedence.
        /// </summary>
        [ConfigurationProperty("applicationKey")]
        public string ApplicationKey
        {
            get
            {
                return (string)base["applicationKey"];
            }
            set
            {
                base["applicationKey"] = value;
            }
        }

        /// <summary>
        /// When empty or absent, the agent builds its object client with the default constructor
        /// instead of naming an endpoint.
        /// </summary>
        [ConfigurationProperty("objectServiceEndPoint")]
        public string ObjectServiceEndPoint
        {
            get
            {
                return (string)base["objectServiceEndPoint"];
            }
            set
            {
                base["objectServiceEndPoint"] = value;
            }
        }

        /// <summary>
        /// When empty or absent, the field client is built with the default constructor.
        /// </summary>
        [ConfigurationProperty("fieldServiceEndPoint")]
        public string FieldServiceEndPoint
        {
            get
            {
                return (string)base["fieldServiceEndPoint"];
            }
            set
            {
                base["fieldServiceEndPoint"] = value;
            }
        }

        /// <summary>
        /// Unlike the other attributes, this one is capitalized, and the configuration file must
        /// match that spelling.
        /// </summary>
        [ConfigurationProperty("FieldLevelSecurity", IsRequired = false)]
        public string FieldLevelSecurity
        {
            get
            {
                return (string)base["FieldLevelSecurity"];
            }
            set
            {
                base["FieldLevelSecurity"] = value;
            }
        }
    }
}

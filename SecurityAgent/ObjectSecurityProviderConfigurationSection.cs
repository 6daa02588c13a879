/*
 * Exposes four string attributes of a configuration section; each property reads and writes the
 * base class indexer under its own attribute name.
 */
using System;
using System.Configuration;

namespace SecurityAgent
{
    public class ObjectSecurityProviderConfigurationSection: ConfigurationSection
    {        
        /// <summary>
        /// The indexer key must match the attribute name given here, because that same string links
        /// the declared property to its stored value.
        /// </summary>
        [ConfigurationProperty("applicationKey")]
        public String ApplicationKey
        {
            get { return (string)this["applicationKey"]; }
            set { this["applicationKey"] = value; }
        }
        [ConfigurationProperty("objectServiceEndPoint")]
        public String ObjectServiceEndPoint
        {
            get { return (string)this["objectServiceEndPoint"]; }
            set { this["objectServiceEndPoint"] = value; }
        }
        [ConfigurationProperty("fieldServiceEndPoint")]
        public String FieldServiceEndPoint
        {
            get { return (string)this["fieldServiceEndPoint"]; }
            set { this["fieldServiceEndPoint"] = value; }
        }
        /// <summary>
        /// Unlike the other three attributes, this name starts with a capital letter, so the config
        /// file must spell it exactly this way.
        /// </summary>
        [ConfigurationProperty("FieldLevelSecurity")]
        public string FieldLevelSecurity
        {
            get { return (string)this["FieldLevelSecurity"]; }
            set { this["FieldLevelSecurity"] = value; }
        }


    }
}

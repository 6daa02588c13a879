#region Using Directives

using System.Configuration;

#endregion

namespace FennoLia.Data.Bases
{
	/// <summary>
	/// Represents the FennoLia.Data build configuration section within a configuration file.
	/// </summary>
	public class NetTiersServiceSection : System.Configuration.ConfigurationSection 
	{
		/// <summary>
		/// Gets the available providers.
		/// </summary>
		[ConfigurationProperty("providers")]
		public ProviderSettingsCollection Providers 
		{
			// The element name "providers" must match the ConfigurationProperty attribute above.
			get { return (ProviderSettingsCollection)this["providers"]; }
		}

		/// <summary>
		/// The default provider to use.
		/// </summary>
		[ConfigurationProperty("defaultProvider", DefaultValue = "SqlNetTiersProvider")]
		[StringValidator(MinLength = 1)]
		public string DefaultProvider 
		{
			// A missing attribute yields "SqlNetTiersProvider". The validator rejects an empty
			// string.
			get { return (string)this["defaultProvider"]; }
			set { this["defaultProvider"] = value; }
		}

	}
}

#region Using Directives

using System;

using System.Web;
using System.Web.Configuration;
using System.Configuration;
using System.Configuration.Provider;

using System.Collections.Generic;

using System.Security;
using System.Security.Permissions;

using FennoLia.Data;
using FennoLia.Data.Bases;

#endregion

namespace FennoLia.Data
{
	#region DataRepository

	/// <summary>
	/// The DataRepository class is provides an encapsulated access to data-tier operations as implemented through
	/// supplied NetTiersProvider implementations for each of the supported Business Entity.
	/// It returns a Business Entities and Collections as defined in the Business Logic Layer for the application.
	/// </summary>
	[System.CLSCompliantAttribute(true)]
	public sealed class DataRepository
	{
		#region Declarations

		/// <summary>
		/// The fields are volatile so the unlocked null checks in the double-checked locking see
		/// fully published values.
		/// </summary>
		private static volatile NetTiersProvider _provider = null;
		private static volatile NetTiersProviderCollection _providers = null;

		// use this object for synchronization
		private static object SyncRoot = new object();
		private static volatile NetTiersServiceSection _section = null;
		private static volatile Configuration _config = null;
		#endregion

		#region Constructors
		/// <summary>
		///  Hide the constructor for the DataRepository class. Class may not be instantiated.
		/// </summary>
		private DataRepository()
		{
		}
		#endregion

		#region LoadProvider
		
		/// <summary>
		///  <para>Initializes the DataRepository and set the Default DataProvider.</para>
		/// </summary>
		/// <param name="provider">Instance of a class deriving from NetTiersProvider</param>
		/// <remarks>
		///	<para>
		///		Initializes the <see cref="NetTiersProvider"/> to the Default provider if not already initialized.
		///	</para>
		///	<para>
		///		This method need only be called once for an AppDomain, preferably at application startup.
		///		(e.g. Global.Application_Start)
		///	</para>
		/// </remarks>
		public static void LoadProvider(NetTiersProvider provider)
		{
			// With false, this provider becomes the default only when no default exists yet.
			LoadProvider(provider, false);
		}
		
		/// <summary>
		///  <para>Initializes the DataRepository with an explicit <see cref="NetTiersProvider"/></para>
		/// </summary>
		/// <param name="provider">Instance of a class deriving from NetTiersProvider</param>
		/// <param name="setAsDefault">When true, sets provider as default. Otherwise provider is simply added to Providers Collection.</param>
		/// <exception cref="System.ArgumentNullException">Thrown if provider is null</exception>
		/// <remarks>
		///	<para>This method may be called outside of the context of an application startup / app domain load.</para>
		///	If Provider is not been initialized, Provider will be initialized with this instance of the NetTiersProvider. (regardless of any value passed to setAsDefault)
		///	</remarks>
		public static void LoadProvider(NetTiersProvider provider, bool setAsDefault)
		{
			if(provider==null) throw new System.ArgumentNullException("provider");

			// Double-checked creation, so the collection is created only once even when several
			// threads call this at the same time.
			if (_providers == null)
			{
				lock (SyncRoot)
				{
					if (_providers == null)
						_providers = new NetTiersProviderCollection();
				}
			}

			// A provider whose name is already registered is not added again, but it can still
			// become the default at the step below.
			if (_providers[provider.Name] == null)
            {
				lock (_providers.SyncRoot)
				{
					_providers.Add(provider);
				}
            }

			if (_provider == null || setAsDefault)
			{
				lock (SyncRoot)
				{
					// The condition is re-checked under the lock. With setAsDefault true, the
					// current default is replaced even when one already exists.
					if (_provider == null || setAsDefault)
						_provider = provider;
				}
			}
		}
		#endregion

		#region LoadProviders

		/// <summary>
		/// When a default already exists, for example one set through LoadProvider, the
		/// configuration is never read.
		/// </summary>
		private static void LoadProviders()
		{
			// Intialize the static instance property if it is not already intialized.
			if (_provider == null)
			{
				lock (SyncRoot)
				{
					// Intialize the static instance property if it is not already intialized.
					if (_provider == null)
					{
						// Create a NetTiersProviderCollection 
						_providers = new FennoLia.Data.Bases.NetTiersProviderCollection();

						// Populate the NetTiersProviderCollection
						System.Web.Configuration.ProvidersHelper.InstantiateProviders(NetTiersSection.Providers, _providers, typeof(FennoLia.Data.Bases.NetTiersProvider));
						
						
						// Get Default Provider
						_provider = _providers[NetTiersSection.DefaultProvider];
						
						// DefaultProvider names a provider that was not among the configured ones.
						if (_provider == null)
						{
							throw new ProviderException("Unable to load default NetTiersProvider");
						}
					}
				}
			}
		}

		#endregion

		#region Properties


		/// <summary>
		/// Gets the current <see cref="NetTiersProvider"/> object for the default database.
		/// </summary>		
		public static NetTiersProvider Provider
		{
			get
			{
				// Avoid claiming lock if provider is already loaded
				if (_provider == null)
				{
					LoadProviders();
				}
				return _provider;
			}
		}

		/// <summary>
		/// Gets the current <see cref="NetTiersProviderCollection"/> for the default database. 
		/// This is a NetTiersProvider collection composite based on the configured providers for the current connection.
		///	</summary>		
		///	<value>A collection of <see cref="NetTiersProvider"/> objects.</value>		
		public static NetTiersProviderCollection Providers
		{
			// This checks _provider, not _providers. After LoadProvider has set a default, the
			// configured providers are never loaded, and only the providers added through
			// LoadProvider are returned.
			get
			{
				// Avoid claiming lock if providers are already loaded
				if (_provider == null)
				{
					LoadProviders();
				}
				return _providers;
			}
		}
		#endregion
		
		#region CreateTransaction
		/// <summary>
        /// Creates a new instance of a <see cref="TransactionManager"/> class.
        /// </summary>
        /// <returns>A new instance of a <see cref="TransactionManager"/> class.</returns>
		public static TransactionManager CreateTransaction()
		{
			return Provider.CreateTransaction();
		}
		#endregion
		
		#region NetTiersSection
		/// Gets the current Configuration Section for the data source.
		public static NetTiersServiceSection NetTiersSection
		{
			get
			{
				// The section is looked up again on every access, in this order:
				// "netTiersService", then "FennoLia.Data", then the first
				// NetTiersServiceSection found among the opened Configuration's sections.
				_section = WebConfigurationManager.GetSection("netTiersService") as NetTiersServiceSection;
				if (_section == null)
				{
					_section = WebConfigurationManager.GetSection("FennoLia.Data") as NetTiersServiceSection;
				}
				if (_section == null)
				{
					foreach (ConfigurationSection section in Configuration.Sections)
					{
						if (section is NetTiersServiceSection)
						{
							_section = section as NetTiersServiceSection;
							break;
						}
					}
				}

				if (_section == null)
				{
					throw new ProviderException("Unable to load NetTiersServiceSection");
				}

				return _section;
			}
		}

		/// <summary>
		/// Gets the configuration object.
		/// </summary>
		/// <value>The configuration.</value>
		public static Configuration Configuration
		{
			get
			{
				// The Configuration is opened once and cached, so the host seen on the first call
				// decides which file is used for the rest of the AppDomain.
				if (_config == null)
				{
					// ASP.NET Host
					if (HttpContext.Current != null)
					{
						_config = WebConfigurationManager.OpenWebConfiguration("~");
					}
					else
					{
						// Non ASP.NET host
						string fileName = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile.Replace(".config", String.Empty).Replace(".temp", String.Empty);

						// If the config file belongs to devenv.exe, this is a design-time environment
						if (fileName.ToLower().Contains("devenv.exe"))
						{
							_config = GetDesignTimeConfig();
						}
						else
						{
							_config = ConfigurationManager.OpenExeConfiguration(fileName);
						}
					}
				}
				return _config;
			}
		}

		/// <summary>
		/// When an VS extension (such as CodeSmith generator) execute, web.config file is not reached as config file.
		/// This method permit to return a configuration object in the good context.
		/// </summary>
		private static Configuration GetDesignTimeConfig()
		{
			ExeConfigurationFileMap configFile = null;
			Configuration config = null;
			string fullPath = null;

			// This is for Design Time
			EnvDTE80.DTE2 dte = (EnvDTE80.DTE2)System.Runtime.InteropServices.Marshal.GetActiveObject("VisualStudio.DTE.10.0");

			if (dte != null)
			{
				// SuppressUI is set so that automation calls do not show dialogs in the running
				// IDE.
				dte.SuppressUI = true;
				EnvDTE.ProjectItem projectItem = dte.Solution.FindProjectItem("web.config");

				if (projectItem != null)
				{
					// TFS Project mode
					if (!projectItem.ContainingProject.FullName.ToLower().StartsWith("http:"))
					{
						System.IO.FileInfo fileInfo = new System.IO.FileInfo(projectItem.ContainingProject.FullName);

						// Full path
						fullPath = string.Format(@"{0}\{1}", fileInfo.Directory.FullName, projectItem.Name);

						// Config file to map
						configFile = new ExeConfigurationFileMap();
						configFile.ExeConfigFilename = fullPath;
					}
					// LocalHost mode
					else
					{
						configFile = new ExeConfigurationFileMap();
						configFile.ExeConfigFilename = projectItem.get_FileNames(0);
					}
				}
			}

			// ConfigurationManager
			config = ConfigurationManager.OpenMappedExeConfiguration(
						 configFile, ConfigurationUserLevel.None);

			return config;
		}

		/// <summary>
		/// Gets the connection strings.
		/// </summary>
		/// <value>The connection strings.</value>
		public static ConnectionStringSettingsCollection ConnectionStrings
		{
			get
			{
				// When the section was resolved without opening a Configuration, the host's
				// connection strings are read directly, which avoids opening a configuration file.
				if (_config == null && _section != null)
				{
					return WebConfigurationManager.ConnectionStrings;
				}
				else
					return Configuration.ConnectionStrings.ConnectionStrings;
			}
		}
		#endregion

		#region Connection class
		/// <summary>
		/// Represents a context for a ConnectionString (e.g. Providers list, Default Provider, Current Provider)
		/// </summary>
		public sealed class ConnectionProvider
		{
			#region Declarations

			private NetTiersProvider _provider;
			private NetTiersProviderCollection _providers;
			private string _connectionStringName;
			private string _connectionString;
			#endregion
			
			#region Constructors
			public ConnectionProvider (string connectionStringName, string connectionString)
			{
				_connectionString = connectionString;
				_connectionStringName = connectionStringName;
			}
			#endregion
		
			#region Properties
			public NetTiersProvider Provider
			{
				get
				{
					LoadProviders();
					return _provider;
				}
			}
			
			public NetTiersProviderCollection Providers
			{
				get
				{
					LoadProviders();
					return _providers;
				}
			}
			#endregion
			
			#region Private Method
			/// <summary>
			/// DataRepository.LoadProviders runs first, so a missing default provider throws before
			/// any section parameters are edited.
			/// </summary>
			private void LoadProviders()
			{
				// Avoid claiming lock if providers are already loaded
				DataRepository.LoadProviders();
				if (_providers == null)
				{
					// This locks the same SyncRoot as the static members, because the section
					// parameters edited here are shared by every ConnectionProvider.
					lock (SyncRoot)
					{
						// Double-check
						if (_providers == null)
						{
							for(int i=0;i < DataRepository.NetTiersSection.Providers.Count; i++)
							{
								// Each provider setting in the shared configuration section is
								// rewritten to point at this connection before instantiation, so
								// the providers created below use this connection rather than the
								// configured default.
								DataRepository.NetTiersSection.Providers[i].Parameters["connectionStringName"] = _connectionStringName;
								
								// In the ConnectionString is provided, we must deal with it
								// Remove Default ConnectionString
								DataRepository.NetTiersSection.Providers[i].Parameters.Remove("connectionString");
								
								// Set ConnectionString Property
								if (!string.IsNullOrEmpty(_connectionString))
								{			
									DataRepository.NetTiersSection.Providers[i].Parameters["connectionString"] = _connectionString;
								}
							}
							
							// Create a NetTiersProviderCollection 
							_providers = new FennoLia.Data.Bases.NetTiersProviderCollection();
							
							// Populate the NetTiersProviderCollection
							System.Web.Configuration.ProvidersHelper.InstantiateProviders(DataRepository.NetTiersSection.Providers, _providers, typeof(FennoLia.Data.Bases.NetTiersProvider));
							
							// Get Default Provider
							_provider = _providers[DataRepository.NetTiersSection.DefaultProvider];
						}
					}
				}
			}
			#endregion
		}
		#endregion
		
		#region Connections
		private static Dictionary<string, ConnectionProvider> _connections;
		
    	/// <summary>
    	/// Gets the Connections.
    	/// </summary>
		/// <value><see cref="System.Collections.Generic.Dictionary" /> of <see cref="ConnectionProvider"/> object.</value>
		public static Dictionary<string, ConnectionProvider> Connections
		{
			get
			{
				// Avoid claiming lock if Dictionary is already loaded
				if (_connections == null)
				{
					lock (SyncRoot)
					{
						// Double-check
						if (_connections == null)
						{
							_connections = new Dictionary<string, ConnectionProvider>();

							foreach (ConnectionStringSettings setting in ConnectionStrings)
							{						
								// Dictionary.Add throws if two connection string settings share a
								// name.
								_connections.Add(setting.Name, new ConnectionProvider(setting.Name, setting.ConnectionString));
							}
						}
					}
				}
				return _connections;
			}			
		}
		
		/// <summary>
		/// Permits to add a new ConnectionString into the Connections' Collection.
		/// </summary>
		public static void AddConnection(string connectionStringName, string connectionString)
		{		
			// AddConnection removes the name before adding it, so replacing an existing name does
			// not throw. Remove returns false when the name is absent. The Connections getter
			// takes the same lock again, which Monitor allows.
			lock (SyncRoot)
			{				
				// Remove Connection (in case of...)
				DataRepository.Connections.Remove(connectionStringName);
				
				// Create a Connection
				ConnectionProvider connection = new ConnectionProvider(connectionStringName, connectionString);
				DataRepository.Connections.Add(connectionStringName, connection);				
			}
		}
		#endregion
		
		#region Provider shortcuts


		/// <summary>
		/// Each shortcut throws ProviderException when no default provider can be loaded.
		/// </summary>
		public static FennoLia.Data.Bases.RealmProviderBase RealmProvider
		{
			get
			{
				LoadProviders();
				return Provider.RealmProvider; 
			}
		}

		public static FennoLia.Data.Bases.ApplicationDefinationProviderBase ApplicationDefinationProvider
		{
			get
			{
				LoadProviders();
				return Provider.ApplicationDefinationProvider; 
			}
		}

		public static FennoLia.Data.Bases.ApplicationRoleMappingProviderBase ApplicationRoleMappingProvider
		{
			get
			{
				LoadProviders();
				return Provider.ApplicationRoleMappingProvider; 
			}
		}

		public static FennoLia.Data.Bases.FieldAclProviderBase FieldAclProvider
		{
			get
			{
				LoadProviders();
				return Provider.FieldAclProvider; 
			}
		}

		public static FennoLia.Data.Bases.UserProfileDataProviderBase UserProfileDataProvider
		{
			get
			{
				LoadProviders();
				return Provider.UserProfileDataProvider; 
			}
		}

		public static FennoLia.Data.Bases.FieldDefinitionProviderBase FieldDefinitionProvider
		{
			get
			{
				LoadProviders();
				return Provider.FieldDefinitionProvider; 
			}
		}

		public static FennoLia.Data.Bases.SecurityTokenProviderBase SecurityTokenProvider
		{
			get
			{
				LoadProviders();
				return Provider.SecurityTokenProvider; 
			}
		}

		public static FennoLia.Data.Bases.ObjectDefinitionProviderBase ObjectDefinitionProvider
		{
			get
			{
				LoadProviders();
				return Provider.ObjectDefinitionProvider; 
			}
		}

		public static FennoLia.Data.Bases.ObjectAclProviderBase ObjectAclProvider
		{
			get
			{
				LoadProviders();
				return Provider.ObjectAclProvider; 
			}
		}

		#endregion
		
	}
	#endregion
}

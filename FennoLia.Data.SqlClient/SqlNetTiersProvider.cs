#region Using Directives

using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Configuration.Provider;

using FennoLia.Data;
using FennoLia.Data.Bases;

#endregion

namespace FennoLia.Data.SqlClient
{
	/// <summary>
	/// The data provider that the netTiersService configuration section names: it hands out the
	/// nine entity providers over one database.
	/// </summary>
	/// <remarks>
	/// Attributes read by <see cref="Initialize"/>: connectionString, or connectionStringName (a
	/// name in the connectionStrings section); useStoredProcedure; providerInvariantName;
	/// enableEntityTracking; useEntityFactory; entityFactoryType.
	/// </remarks>
	public class SqlNetTiersProvider : NetTiersProvider
	{
		private string _connectionString;
		private bool _useStoredProcedure;
		private string _providerInvariantName;

		private SqlRealmProvider innerSqlRealmProvider;
		private SqlApplicationDefinationProvider innerSqlApplicationDefinationProvider;
		private SqlApplicationRoleMappingProvider innerSqlApplicationRoleMappingProvider;
		private SqlFieldAclProvider innerSqlFieldAclProvider;
		private SqlUserProfileDataProvider innerSqlUserProfileDataProvider;
		private SqlFieldDefinitionProvider innerSqlFieldDefinitionProvider;
		private SqlSecurityTokenProvider innerSqlSecurityTokenProvider;
		private SqlObjectDefinitionProvider innerSqlObjectDefinitionProvider;
		private SqlObjectAclProvider innerSqlObjectAclProvider;

		/// <summary>
		/// Reads the provider's attributes from the configuration and creates the entity providers.
		/// </summary>
		/// <param name="name">The name of the provider.</param>
		/// <param name="config">The attributes of the provider's configuration element.</param>
		public override void Initialize(string name, NameValueCollection config)
		{
			if (config == null)
				throw new ArgumentNullException("config");
			if (string.IsNullOrEmpty(name))
				name = "SqlNetTiersProvider";
			base.Initialize(name, config);

			_connectionString = config["connectionString"];
			if (string.IsNullOrEmpty(_connectionString))
			{
				string connectionStringName = config["connectionStringName"];
				ConnectionStringSettings settings = string.IsNullOrEmpty(connectionStringName) ? null : DataRepository.ConnectionStrings[connectionStringName];
				if (settings == null)
					throw new ProviderException("The connection string named '" + connectionStringName + "' was not found.");
				_connectionString = settings.ConnectionString;
			}

			bool.TryParse(config["useStoredProcedure"], out _useStoredProcedure);
			_providerInvariantName = config["providerInvariantName"];

			bool enabled;
			bool.TryParse(config["enableEntityTracking"], out enabled);
			EnableEntityTracking = enabled;
			bool.TryParse(config["useEntityFactory"], out enabled);
			UseEntityFactory = enabled;
			if (!string.IsNullOrEmpty(config["entityFactoryType"]))
				EntityCreationalFactoryType = Type.GetType(config["entityFactoryType"], true);

			innerSqlRealmProvider = new SqlRealmProvider(_connectionString, _useStoredProcedure, _providerInvariantName);
			innerSqlApplicationDefinationProvider = new SqlApplicationDefinationProvider(_connectionString, _useStoredProcedure, _providerInvariantName);
			innerSqlApplicationRoleMappingProvider = new SqlApplicationRoleMappingProvider(_connectionString, _useStoredProcedure, _providerInvariantName);
			innerSqlFieldAclProvider = new SqlFieldAclProvider(_connectionString, _useStoredProcedure, _providerInvariantName);
			innerSqlUserProfileDataProvider = new SqlUserProfileDataProvider(_connectionString, _useStoredProcedure, _providerInvariantName);
			innerSqlFieldDefinitionProvider = new SqlFieldDefinitionProvider(_connectionString, _useStoredProcedure, _providerInvariantName);
			innerSqlSecurityTokenProvider = new SqlSecurityTokenProvider(_connectionString, _useStoredProcedure, _providerInvariantName);
			innerSqlObjectDefinitionProvider = new SqlObjectDefinitionProvider(_connectionString, _useStoredProcedure, _providerInvariantName);
			innerSqlObjectAclProvider = new SqlObjectAclProvider(_connectionString, _useStoredProcedure, _providerInvariantName);
		}

		/// <summary>
		/// Creates a transaction manager on this provider's database.
		/// </summary>
		public override TransactionManager CreateTransaction()
		{
			TransactionManager transactionManager = new TransactionManager(_connectionString);
			transactionManager.InvariantProviderName = _providerInvariantName;
			return transactionManager;
		}

		///<summary>The provider of <c>Realm</c> objects.</summary>
		public override RealmProviderBase RealmProvider
		{
			get { return innerSqlRealmProvider; }
		}

		///<summary>The provider of <c>ApplicationDefination</c> objects.</summary>
		public override ApplicationDefinationProviderBase ApplicationDefinationProvider
		{
			get { return innerSqlApplicationDefinationProvider; }
		}

		///<summary>The provider of <c>ApplicationRoleMapping</c> objects.</summary>
		public override ApplicationRoleMappingProviderBase ApplicationRoleMappingProvider
		{
			get { return innerSqlApplicationRoleMappingProvider; }
		}

		///<summary>The provider of <c>FieldAcl</c> objects.</summary>
		public override FieldAclProviderBase FieldAclProvider
		{
			get { return innerSqlFieldAclProvider; }
		}

		///<summary>The provider of <c>UserProfileData</c> objects.</summary>
		public override UserProfileDataProviderBase UserProfileDataProvider
		{
			get { return innerSqlUserProfileDataProvider; }
		}

		///<summary>The provider of <c>FieldDefinition</c> objects.</summary>
		public override FieldDefinitionProviderBase FieldDefinitionProvider
		{
			get { return innerSqlFieldDefinitionProvider; }
		}

		///<summary>The provider of <c>SecurityToken</c> objects.</summary>
		public override SecurityTokenProviderBase SecurityTokenProvider
		{
			get { return innerSqlSecurityTokenProvider; }
		}

		///<summary>The provider of <c>ObjectDefinition</c> objects.</summary>
		public override ObjectDefinitionProviderBase ObjectDefinitionProvider
		{
			get { return innerSqlObjectDefinitionProvider; }
		}

		///<summary>The provider of <c>ObjectAcl</c> objects.</summary>
		public override ObjectAclProviderBase ObjectAclProvider
		{
			get { return innerSqlObjectAclProvider; }
		}
	}
}

#region Using Directives
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;

using FennoLia.Entities;
using FennoLia.Data;
using FennoLia.Data.Bases;

#endregion


namespace FennoLia.Data.SqlClient
{
	///<summary>
	/// This class is the base class for any <see cref="ApplicationRoleMappingProviderBase"/> implementation that uses a ADO.NET provider to talk with the database.
	///</summary>
	public abstract class SqlApplicationRoleMappingProviderBase : ApplicationRoleMappingProviderBase
	{		
		#region Private ConnectionString Member
		///<summary>
		/// The connectionString.
		///</summary>
		private string _connectionString;
		
		private bool _useStoredProcedure;
		
		private string _providerInvariantName;
		#endregion

		#region Constructors
		
		///<summary>
		/// Public constructor provides a default behavior.
		///</summary>
		public SqlApplicationRoleMappingProviderBase()
		{
		}
		
		///<summary>
		/// The Alternative constructor to manually override the connectionString, UseStoredProcedure and ProviderInvariantName properties.
		///</summary>
		public SqlApplicationRoleMappingProviderBase(string connectionString, bool useStoredProcedure, string providerInvariantName)
		{
			_connectionString = connectionString;
			_useStoredProcedure = useStoredProcedure;
			_providerInvariantName = providerInvariantName;
		}
		#endregion
		
		#region Properties
		
		/// <summary>
		/// Specifies the ConnectionString.
		/// </summary>
		/// <value>The connection string.</value>
		public  string ConnectionString
		{
			get { return _connectionString; }
			set { _connectionString = value; }
		}
		
		/// <summary>
		/// Specifies the Using Stored Procedure option.
		/// </summary>
		/// <value>True to use Stored Procedures; False to use dynamic SQL.</value>
		public  bool UseStoredProcedure
		{
			get { return _useStoredProcedure; }
			set { _useStoredProcedure = value; }
		}
		
		/// <summary>
		/// Specifies the Provider Invariant Name.
		/// </summary>
		/// <value>The Provider Invariant Name.</value>
		public  string ProviderInvariantName
		{
			get { return _providerInvariantName; }
			set { _providerInvariantName = value; }
		}
		
		#endregion
		
		#region Delete Methods

		/// <summary>
		///		Deletes a row from the ApplicationRoleMapping table.
		/// </summary>
		/// <param name="_roleMappingId">. Primary Key.</param>
		/// <returns>Returns true if operation suceeded.</returns>
		public override bool Delete(TransactionManager transactionManager, int _roleMappingId)
		{
			Database database = new SqlDatabase(_connectionString);
			
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspApplicationRoleMapping_Delete", _useStoredProcedure);
			database.AddInParameter(commandWrapper, "@RoleMappingId", DbType.Int32, _roleMappingId);

			OnDataRequesting(new CommandEventArgs(commandWrapper, "Delete"));
			
			int results = 0;
			if (transactionManager != null)
			{
				results = Utility.ExecuteNonQuery(transactionManager, commandWrapper);
			}
			else
			{
				results = Utility.ExecuteNonQuery(database, commandWrapper);
			}
			
			if (DataRepository.Provider.EnableEntityTracking)
				{
					string key = EntityLocator.ConstructKeyFromPkItems(typeof(ApplicationRoleMapping), new object[]{_roleMappingId});
					EntityManager.StopTracking(key);
				}
			OnDataRequested(new CommandEventArgs(commandWrapper, "Delete"));
			commandWrapper = null;
			
			return System.Convert.ToBoolean(results);
		}
		#endregion
		
		#region Find Methods

		/// <summary>
		/// 	Gets rows from the datasource based on the WHERE clause (column = value terms joined by AND or OR).
		/// </summary>
 		/// <param name="whereClause">The WHERE clause to include.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		///<param name="count">Number of rows matching the search criteria.</param>
 		/// <returns>A <see cref="TList"/> instance that contains the resulting rows.</returns>
		public override TList<ApplicationRoleMapping> Find(TransactionManager transactionManager, string whereClause, int start, int pageLength, out int count)
		{
			count = -1;

			if (whereClause.IndexOf(";") > -1)
				return new TList<ApplicationRoleMapping>();

			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspApplicationRoleMapping_Find", _useStoredProcedure);
			bool SearchUsingOR = false;
			if (whereClause.IndexOf(" OR ") > 0) 
				SearchUsingOR = true;
			
			database.AddInParameter(commandWrapper, "@SearchUsingOR", DbType.Boolean, SearchUsingOR);
			
			database.AddInParameter(commandWrapper, "@RoleMappingId", DbType.Int32, System.DBNull.Value);
			
			database.AddInParameter(commandWrapper, "@ApplicationKey", DbType.Guid, System.DBNull.Value);
			
			database.AddInParameter(commandWrapper, "@RoleName", DbType.String, System.DBNull.Value);
			
			database.AddInParameter(commandWrapper, "@RealmGroupName", DbType.String, System.DBNull.Value);
			
			whereClause = whereClause.Replace(" AND ", "|").Replace(" OR ", "|");
			string[] statements = whereClause.ToLower().Split(new char[] { '|' });
			char[] equalsSign = { '=' };
			char[] quote = { '\'' };
			foreach (string statement in statements)
			{
				if (statement.Trim().StartsWith("rolemappingid ") || statement.Trim().StartsWith("rolemappingid="))
				{
					database.SetParameterValue(commandWrapper, "@RoleMappingId", statement.Trim().Remove(0, ("rolemappingid").Length).Trim().TrimStart(equalsSign).Trim().Trim(quote));
				}				
				else if (statement.Trim().StartsWith("applicationkey ") || statement.Trim().StartsWith("applicationkey="))
				{
					database.SetParameterValue(commandWrapper, "@ApplicationKey", new System.Guid(statement.Trim().Remove(0, ("applicationkey").Length).Trim().TrimStart(equalsSign).Trim().Trim(quote)));
				}				
				else if (statement.Trim().StartsWith("rolename ") || statement.Trim().StartsWith("rolename="))
				{
					database.SetParameterValue(commandWrapper, "@RoleName", statement.Trim().Remove(0, ("rolename").Length).Trim().TrimStart(equalsSign).Trim().Trim(quote));
				}				
				else if (statement.Trim().StartsWith("realmgroupname ") || statement.Trim().StartsWith("realmgroupname="))
				{
					database.SetParameterValue(commandWrapper, "@RealmGroupName", statement.Trim().Remove(0, ("realmgroupname").Length).Trim().TrimStart(equalsSign).Trim().Trim(quote));
				}				
				else if (statement.Trim().Length > 0) throw new System.ArgumentException("Unable to use this part of the where clause in this version of Find: " + statement);
			}
			
			IDataReader reader = null;
			TList<ApplicationRoleMapping> rows = new TList<ApplicationRoleMapping>();
			
			try
			{
				OnDataRequesting(new CommandEventArgs(commandWrapper, "Find", rows));
				
				if (transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager, commandWrapper);
				}
				else
				{
					reader = Utility.ExecuteReader(database, commandWrapper);
				}
				
				Fill(reader, rows, start, pageLength);
				
				// Advance to the next result which should hold the total number of rows
				if (reader.NextResult())
					if (reader.Read())
						count = reader.GetInt32(0);

				OnDataRequested(new CommandEventArgs(commandWrapper, "Find", rows));
			}
			finally
			{
				if (reader != null)
					reader.Close();
				
				commandWrapper = null;
			}
			
			return rows;
		}
		
		/// <summary>
		/// 	Gets rows from the datasource based on the filter parameters.
		/// </summary>
 		/// <param name="parameters"><see cref="SqlFilterParameterCollection"/> class that contains parameters collection.</param>
		/// <param name="orderBy">Order By clause.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		///<param name="count">Number of rows matching the search criteria.</param>
 		/// <returns>A <see cref="TList"/> instance that contains the resulting rows.</returns>
		public override TList<ApplicationRoleMapping> Find(TransactionManager transactionManager, IFilterParameterCollection parameters, string orderBy, int start, int pageLength, out int count)
		{
			SqlFilterParameterCollection sqlParams = null;
			if(parameters == null)
				sqlParams = new SqlFilterParameterCollection();
			else
				sqlParams = parameters.GetParameters();
			
			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspApplicationRoleMapping_Find_Dynamic", typeof(ApplicationRoleMappingColumn), sqlParams, orderBy, start, pageLength);
			
			for (int i = 0; i < sqlParams.Count; i++)
			{
				SqlFilterParameter param = sqlParams[i];
				database.AddInParameter(commandWrapper, param.Name, param.DbType, param.GetValue());	
			}
			
			TList<ApplicationRoleMapping> rows = new TList<ApplicationRoleMapping>();
			IDataReader reader = null;
			
			try
			{
				OnDataRequesting(new CommandEventArgs(commandWrapper, "Find", rows));
				
				if (transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager, commandWrapper);
				}
				else
				{
					reader = Utility.ExecuteReader(database, commandWrapper);
				}
				
				// The command itself pages, so every row it returns is kept.
				Fill(reader, rows, 0, int.MaxValue);
				count = rows.Count;
				
				// Advance to the next result which should hold the total number of rows
				if (reader.NextResult())
					if (reader.Read())
						count = reader.GetInt32(0);

				OnDataRequested(new CommandEventArgs(commandWrapper, "Find", rows));
			}
			finally
			{
				if (reader != null)
					reader.Close();
				
				commandWrapper = null;
			}
			
			return rows;
		}
		#endregion
		
		#region Get By Index Methods
		
		/// <summary>
		/// 	Gets all rows from the datasource.
		/// </summary>
		/// <returns>A <see cref="TList"/> instance that contains all the rows from the data source.</returns>
		public override TList<ApplicationRoleMapping> GetAll(TransactionManager transactionManager, int start, int pageLength, out int count)
		{
			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspApplicationRoleMapping_Get_List", _useStoredProcedure);
			IDataReader reader = null;
			TList<ApplicationRoleMapping> rows = new TList<ApplicationRoleMapping>();
			
			try
			{
				OnDataRequesting(new CommandEventArgs(commandWrapper, "GetAll", rows));
				
				if (transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager, commandWrapper);
				}
				else
				{
					reader = Utility.ExecuteReader(database, commandWrapper);
				}
				
				Fill(reader, rows, start, pageLength);				
				count = -1;
				
				// Advance to the next result which should hold the total number of rows
				if (reader.NextResult())
					if (reader.Read())
						count = reader.GetInt32(0);

				OnDataRequested(new CommandEventArgs(commandWrapper, "GetAll", rows));
			}
			finally
			{
				if (reader != null)
					reader.Close();
				
				commandWrapper = null;
			}
			
			return rows;		
		}
		
		/// <summary>
		/// 	Gets a page of rows from the datasource.
		/// </summary>
 		/// <param name="whereClause">The WHERE clause to include.</param>
		/// <param name="orderBy">Order By clause.</param>
	    /// <param name="pageLength">Number of rows to return.</param>
	    /// <param name="start">Page index (passed to @PageIndex).</param>
	    /// <param name="count">Number of rows matching the search criteria.</param>
		/// <remarks>A <see cref="TList"/> instance that contains the specified page of rows from the data source.</remarks>
		public override TList<ApplicationRoleMapping> GetPaged(TransactionManager transactionManager, string whereClause, string orderBy, int start, int pageLength, out int count)
		{
			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspApplicationRoleMapping_GetPaged", _useStoredProcedure);
			if (commandWrapper.CommandType == System.Data.CommandType.Text && commandWrapper.CommandText != null)
			{
				commandWrapper.CommandText = commandWrapper.CommandText.Replace(SqlUtil.PAGE_INDEX, SqlUtil.PAGE_INDEX + Guid.NewGuid().ToString("N").Substring(0, 8));
			}
			database.AddInParameter(commandWrapper, "@WhereClause", System.Data.DbType.String, whereClause);
			
			database.AddInParameter(commandWrapper, "@OrderBy", DbType.String, orderBy);
			
			database.AddInParameter(commandWrapper, "@PageIndex", DbType.Int32, start);
			database.AddInParameter(commandWrapper, "@PageSize", DbType.Int32, pageLength);
			IDataReader reader = null;
			TList<ApplicationRoleMapping> rows = new TList<ApplicationRoleMapping>();
			
			try
			{
				OnDataRequesting(new CommandEventArgs(commandWrapper, "GetPaged", rows));				
				if (transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager, commandWrapper);
				}
				else
				{
					reader = Utility.ExecuteReader(database, commandWrapper);
				}
				
				// Paging has already happened on the server, so all returned rows are kept.
				Fill(reader, rows, 0, int.MaxValue);
				count = rows.Count;
				
				// Advance to the next result which should hold the total number of rows
				if (reader.NextResult())
					if (reader.Read())
						count = reader.GetInt32(0);

				OnDataRequested(new CommandEventArgs(commandWrapper, "GetPaged", rows));
			}
			finally
			{
				if (reader != null)
					reader.Close();
				
				commandWrapper = null;
			}
			
			return rows;
		}		
		
		/// <summary>
		/// 	Gets the role mappings of an application.
		/// </summary>
		/// <param name="_applicationKey"></param>
		/// <returns>Returns a typed collection of ApplicationRoleMapping objects.</returns>
		public override TList<ApplicationRoleMapping> GetByApplicationKey(TransactionManager transactionManager, System.Guid _applicationKey, int start, int pageLength, out int count)
		{
			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspApplicationRoleMapping_GetByApplicationKey", _useStoredProcedure);
			database.AddInParameter(commandWrapper, "@ApplicationKey", DbType.Guid, _applicationKey);
			IDataReader reader = null;
			TList<ApplicationRoleMapping> rows = new TList<ApplicationRoleMapping>();
			
			try
			{
				OnDataRequesting(new CommandEventArgs(commandWrapper, "GetByApplicationKey", rows));
				
				if (transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager, commandWrapper);
				}
				else
				{
					reader = Utility.ExecuteReader(database, commandWrapper);
				}
				
				Fill(reader, rows, start, pageLength);				
				count = -1;
				
				// Advance to the next result which should hold the total number of rows
				if (reader.NextResult())
					if (reader.Read())
						count = reader.GetInt32(0);

				OnDataRequested(new CommandEventArgs(commandWrapper, "GetByApplicationKey", rows));
			}
			finally
			{
				if (reader != null)
					reader.Close();
				
				commandWrapper = null;
			}
			
			return rows;		
		}

		/// <summary>
		/// 	Gets the role mapping with the given primary key.
		/// </summary>
		/// <param name="_roleMappingId"></param>
		/// <returns>Returns an ApplicationRoleMapping, or null.</returns>
		public override ApplicationRoleMapping GetByRoleMappingId(TransactionManager transactionManager, int _roleMappingId, int start, int pageLength, out int count)
		{
			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspApplicationRoleMapping_GetByRoleMappingId", _useStoredProcedure);
			database.AddInParameter(commandWrapper, "@RoleMappingId", DbType.Int32, _roleMappingId);
			IDataReader reader = null;
			TList<ApplicationRoleMapping> rows = new TList<ApplicationRoleMapping>();
			
			try
			{
				OnDataRequesting(new CommandEventArgs(commandWrapper, "GetByRoleMappingId", rows));
				
				if (transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager, commandWrapper);
				}
				else
				{
					reader = Utility.ExecuteReader(database, commandWrapper);
				}
				
				Fill(reader, rows, start, pageLength);				
				count = -1;
				
				// Advance to the next result which should hold the total number of rows
				if (reader.NextResult())
					if (reader.Read())
						count = reader.GetInt32(0);

				OnDataRequested(new CommandEventArgs(commandWrapper, "GetByRoleMappingId", rows));
			}
			finally
			{
				if (reader != null)
					reader.Close();
				
				commandWrapper = null;
			}			
			
			if (rows.Count == 1)
			{
				return rows[ 0 ];
			}
			else if (rows.Count == 0)
			{
				return null;
			}
			else
			{
				throw new System.Data.DataException("Cannot find the unique instance of the class.");
			}
		}
		#endregion

		#region Bulk Insert
		
		/// <summary>
		/// Inserts the entities of the list that are in the Added state, one by one; each is
		/// Unchanged afterwards, so a second call inserts nothing again.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="entities">A List of <see cref="ApplicationRoleMapping"/> entities.</param>
		public override void BulkInsert(TransactionManager transactionManager, TList<ApplicationRoleMapping> entities)
		{
			foreach (ApplicationRoleMapping entity in entities)
			{
				if (entity.EntityState != EntityState.Added)
					continue;
				
				Insert(transactionManager, entity);
			}
		}//End BulkInsert
		
		#endregion
		
		#region Insert Methods
		
		/// <summary>
		/// 	Inserts a ApplicationRoleMapping object; the new identity goes to its RoleMappingId.
		/// </summary>
		/// <remarks>
		/// 	After inserting the entity, the <see cref="IEntity.AcceptChanges()"/> method is called.
		/// </remarks>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="entity">The <see cref="ApplicationRoleMapping"/> object.</param>
		public override bool Insert(TransactionManager transactionManager, ApplicationRoleMapping entity)
		{
			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspApplicationRoleMapping_Insert", _useStoredProcedure);
            
            database.AddOutParameter(commandWrapper, "@RoleMappingId", DbType.Int32, 4);
            
            database.AddInParameter(commandWrapper, "@ApplicationKey", DbType.Guid, entity.ApplicationKey);
            database.AddInParameter(commandWrapper, "@RoleName", DbType.String, entity.RoleName);
            database.AddInParameter(commandWrapper, "@RealmGroupName", DbType.String, entity.RealmGroupName);
            int results = 0;
			
			OnDataRequesting(new CommandEventArgs(commandWrapper, "Insert", entity));

			if (transactionManager != null)
			{
				results = Utility.ExecuteNonQuery(transactionManager, commandWrapper);
			}
			else
			{
				results = Utility.ExecuteNonQuery(database, commandWrapper);
			}

			object pkRoleMappingId = database.GetParameterValue(commandWrapper, "@RoleMappingId");
			entity.RoleMappingId = (System.Int32)pkRoleMappingId;			
			entity.AcceptChanges();
			
			OnDataRequested(new CommandEventArgs(commandWrapper, "Insert", entity));
			return System.Convert.ToBoolean(results);			
		}
		#endregion

		#region Update Methods
		
		/// <summary>
		/// 	Updates a <see cref="FennoLia.Entities.ApplicationRoleMapping"/> object.
		/// </summary>
		/// <remarks>
		/// 	After updating the entity, the <see cref="FennoLia.Entities.IEntity.AcceptChanges()"/> method is called.
		/// </remarks>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="entity">A <see cref="ApplicationRoleMapping"/> object.</param>
		/// <returns>Returns true if operation suceeded.</returns>
		public override bool Update(TransactionManager transactionManager, ApplicationRoleMapping entity)
		{
			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspApplicationRoleMapping_Update", _useStoredProcedure);
			
            database.AddInParameter(commandWrapper, "@RoleMappingId", DbType.Int32, entity.RoleMappingId);
            database.AddInParameter(commandWrapper, "@ApplicationKey", DbType.Guid, entity.ApplicationKey);
            database.AddInParameter(commandWrapper, "@RoleName", DbType.String, entity.RoleName);
            database.AddInParameter(commandWrapper, "@RealmGroupName", DbType.String, entity.RealmGroupName);
            
            int results = 0;
			
			OnDataRequesting(new CommandEventArgs(commandWrapper, "Update", entity));

			if (transactionManager != null)
			{
				results = Utility.ExecuteNonQuery(transactionManager, commandWrapper);
			}
			else
			{
				results = Utility.ExecuteNonQuery(database, commandWrapper);
			}
            
			if (DataRepository.Provider.EnableEntityTracking) EntityManager.StopTracking(entity.EntityTrackingKey);			
			
			entity.AcceptChanges();
			OnDataRequested(new CommandEventArgs(commandWrapper, "Update", entity));
			return System.Convert.ToBoolean(results);			
		}
		#endregion	
	}
}

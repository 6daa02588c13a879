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
	/// This class is the base class for any <see cref="UserProfileDataProviderBase"/> implementation that uses a ADO.NET provider to talk with the database.
	///</summary>
	public abstract class SqlUserProfileDataProviderBase : UserProfileDataProviderBase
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
		public SqlUserProfileDataProviderBase()
		{
		}
		
		///<summary>
		/// The Alternative constructor to manually override the connectionString, UseStoredProcedure and ProviderInvariantName properties.
		///</summary>
		public SqlUserProfileDataProviderBase(string connectionString, bool useStoredProcedure, string providerInvariantName)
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
		///		Deletes a row from the UserProfileData table.
		/// </summary>
		/// <param name="_profileDataId">. Primary Key.</param>
		/// <returns>Returns true if operation suceeded.</returns>
		public override bool Delete(TransactionManager transactionManager, int _profileDataId)
		{
			Database database = new SqlDatabase(_connectionString);
			
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspUserProfileData_Delete", _useStoredProcedure);
			database.AddInParameter(commandWrapper, "@ProfileDataId", DbType.Int32, _profileDataId);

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
					string key = EntityLocator.ConstructKeyFromPkItems(typeof(UserProfileData), new object[]{_profileDataId});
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
		public override TList<UserProfileData> Find(TransactionManager transactionManager, string whereClause, int start, int pageLength, out int count)
		{
			count = -1;

			if (whereClause.IndexOf(";") > -1)
				return new TList<UserProfileData>();

			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspUserProfileData_Find", _useStoredProcedure);
			bool SearchUsingOR = false;
			if (whereClause.IndexOf(" OR ") > 0) 
				SearchUsingOR = true;
			
			database.AddInParameter(commandWrapper, "@SearchUsingOR", DbType.Boolean, SearchUsingOR);
			
			database.AddInParameter(commandWrapper, "@ProfileDataId", DbType.Int32, System.DBNull.Value);
			
			database.AddInParameter(commandWrapper, "@ApplicationKey", DbType.Guid, System.DBNull.Value);
			
			database.AddInParameter(commandWrapper, "@UserName", DbType.String, System.DBNull.Value);
			
			database.AddInParameter(commandWrapper, "@ProfileData", DbType.String, System.DBNull.Value);
			
			database.AddInParameter(commandWrapper, "@LastUpdated", DbType.DateTime, System.DBNull.Value);
			
			whereClause = whereClause.Replace(" AND ", "|").Replace(" OR ", "|");
			string[] statements = whereClause.ToLower().Split(new char[] { '|' });
			char[] equalsSign = { '=' };
			char[] quote = { '\'' };
			foreach (string statement in statements)
			{
				if (statement.Trim().StartsWith("profiledataid ") || statement.Trim().StartsWith("profiledataid="))
				{
					database.SetParameterValue(commandWrapper, "@ProfileDataId", statement.Trim().Remove(0, ("profiledataid").Length).Trim().TrimStart(equalsSign).Trim().Trim(quote));
				}				
				else if (statement.Trim().StartsWith("applicationkey ") || statement.Trim().StartsWith("applicationkey="))
				{
					database.SetParameterValue(commandWrapper, "@ApplicationKey", new System.Guid(statement.Trim().Remove(0, ("applicationkey").Length).Trim().TrimStart(equalsSign).Trim().Trim(quote)));
				}				
				else if (statement.Trim().StartsWith("username ") || statement.Trim().StartsWith("username="))
				{
					database.SetParameterValue(commandWrapper, "@UserName", statement.Trim().Remove(0, ("username").Length).Trim().TrimStart(equalsSign).Trim().Trim(quote));
				}				
				else if (statement.Trim().StartsWith("profiledata ") || statement.Trim().StartsWith("profiledata="))
				{
					database.SetParameterValue(commandWrapper, "@ProfileData", statement.Trim().Remove(0, ("profiledata").Length).Trim().TrimStart(equalsSign).Trim().Trim(quote));
				}				
				else if (statement.Trim().StartsWith("lastupdated ") || statement.Trim().StartsWith("lastupdated="))
				{
					database.SetParameterValue(commandWrapper, "@LastUpdated", statement.Trim().Remove(0, ("lastupdated").Length).Trim().TrimStart(equalsSign).Trim().Trim(quote));
				}				
				else if (statement.Trim().Length > 0) throw new System.ArgumentException("Unable to use this part of the where clause in this version of Find: " + statement);
			}
			
			IDataReader reader = null;
			TList<UserProfileData> rows = new TList<UserProfileData>();
			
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
		public override TList<UserProfileData> Find(TransactionManager transactionManager, IFilterParameterCollection parameters, string orderBy, int start, int pageLength, out int count)
		{
			SqlFilterParameterCollection sqlParams = null;
			if(parameters == null)
				sqlParams = new SqlFilterParameterCollection();
			else
				sqlParams = parameters.GetParameters();
			
			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspUserProfileData_Find_Dynamic", typeof(UserProfileDataColumn), sqlParams, orderBy, start, pageLength);
			
			for (int i = 0; i < sqlParams.Count; i++)
			{
				SqlFilterParameter param = sqlParams[i];
				database.AddInParameter(commandWrapper, param.Name, param.DbType, param.GetValue());	
			}
			
			TList<UserProfileData> rows = new TList<UserProfileData>();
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
		public override TList<UserProfileData> GetAll(TransactionManager transactionManager, int start, int pageLength, out int count)
		{
			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspUserProfileData_Get_List", _useStoredProcedure);
			IDataReader reader = null;
			TList<UserProfileData> rows = new TList<UserProfileData>();
			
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
		public override TList<UserProfileData> GetPaged(TransactionManager transactionManager, string whereClause, string orderBy, int start, int pageLength, out int count)
		{
			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspUserProfileData_GetPaged", _useStoredProcedure);
			if (commandWrapper.CommandType == System.Data.CommandType.Text && commandWrapper.CommandText != null)
			{
				commandWrapper.CommandText = commandWrapper.CommandText.Replace(SqlUtil.PAGE_INDEX, SqlUtil.PAGE_INDEX + Guid.NewGuid().ToString("N").Substring(0, 8));
			}
			database.AddInParameter(commandWrapper, "@WhereClause", System.Data.DbType.String, whereClause);
			
			database.AddInParameter(commandWrapper, "@OrderBy", DbType.String, orderBy);
			
			database.AddInParameter(commandWrapper, "@PageIndex", DbType.Int32, start);
			database.AddInParameter(commandWrapper, "@PageSize", DbType.Int32, pageLength);
			IDataReader reader = null;
			TList<UserProfileData> rows = new TList<UserProfileData>();
			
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
		/// 	Gets the profile rows of an application.
		/// </summary>
		/// <param name="_applicationKey"></param>
		/// <returns>Returns a typed collection of UserProfileData objects.</returns>
		public override TList<UserProfileData> GetByApplicationKey(TransactionManager transactionManager, System.Guid _applicationKey, int start, int pageLength, out int count)
		{
			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspUserProfileData_GetByApplicationKey", _useStoredProcedure);
			database.AddInParameter(commandWrapper, "@ApplicationKey", DbType.Guid, _applicationKey);
			IDataReader reader = null;
			TList<UserProfileData> rows = new TList<UserProfileData>();
			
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
		/// 	Gets the profile rows of a user in an application.
		/// </summary>
		/// <param name="_applicationKey"></param>
		/// <param name="_userName"></param>
		/// <returns>Returns a typed collection of UserProfileData objects.</returns>
		public override TList<UserProfileData> GetByApplicationUser(TransactionManager transactionManager, System.Guid _applicationKey, System.String _userName, int start, int pageLength, out int count)
		{
			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspUserProfileData_GetByApplicationUser", _useStoredProcedure);
			database.AddInParameter(commandWrapper, "@ApplicationKey", DbType.Guid, _applicationKey);
			database.AddInParameter(commandWrapper, "@UserName", DbType.String, _userName);
			IDataReader reader = null;
			TList<UserProfileData> rows = new TList<UserProfileData>();
			
			try
			{
				OnDataRequesting(new CommandEventArgs(commandWrapper, "GetByApplicationUser", rows));
				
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

				OnDataRequested(new CommandEventArgs(commandWrapper, "GetByApplicationUser", rows));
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
		/// 	Gets the profile row with the given primary key.
		/// </summary>
		/// <param name="_profileDataId"></param>
		/// <returns>Returns a UserProfileData, or null.</returns>
		public override UserProfileData GetByProfileDataId(TransactionManager transactionManager, int _profileDataId, int start, int pageLength, out int count)
		{
			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspUserProfileData_GetByProfileDataId", _useStoredProcedure);
			database.AddInParameter(commandWrapper, "@ProfileDataId", DbType.Int32, _profileDataId);
			IDataReader reader = null;
			TList<UserProfileData> rows = new TList<UserProfileData>();
			
			try
			{
				OnDataRequesting(new CommandEventArgs(commandWrapper, "GetByProfileDataId", rows));
				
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

				OnDataRequested(new CommandEventArgs(commandWrapper, "GetByProfileDataId", rows));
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
		/// <param name="entities">A List of <see cref="UserProfileData"/> entities.</param>
		public override void BulkInsert(TransactionManager transactionManager, TList<UserProfileData> entities)
		{
			foreach (UserProfileData entity in entities)
			{
				if (entity.EntityState != EntityState.Added)
					continue;
				
				Insert(transactionManager, entity);
			}
		}//End BulkInsert
		
		#endregion
		
		#region Insert Methods
		
		/// <summary>
		/// 	Inserts a UserProfileData object; the new identity goes to its ProfileDataId.
		/// </summary>
		/// <remarks>
		/// 	After inserting the entity, the <see cref="IEntity.AcceptChanges()"/> method is called.
		/// </remarks>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="entity">The <see cref="UserProfileData"/> object.</param>
		public override bool Insert(TransactionManager transactionManager, UserProfileData entity)
		{
			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspUserProfileData_Insert", _useStoredProcedure);
            
            database.AddOutParameter(commandWrapper, "@ProfileDataId", DbType.Int32, 4);
            
            database.AddInParameter(commandWrapper, "@ApplicationKey", DbType.Guid, entity.ApplicationKey);
            database.AddInParameter(commandWrapper, "@UserName", DbType.String, entity.UserName);
            database.AddInParameter(commandWrapper, "@ProfileData", DbType.String, entity.ProfileData);
            database.AddInParameter(commandWrapper, "@LastUpdated", DbType.DateTime, entity.LastUpdated);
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

			object pkProfileDataId = database.GetParameterValue(commandWrapper, "@ProfileDataId");
			entity.ProfileDataId = (System.Int32)pkProfileDataId;			
			entity.AcceptChanges();
			
			OnDataRequested(new CommandEventArgs(commandWrapper, "Insert", entity));
			return System.Convert.ToBoolean(results);			
		}
		#endregion

		#region Update Methods
		
		/// <summary>
		/// 	Updates a <see cref="FennoLia.Entities.UserProfileData"/> object.
		/// </summary>
		/// <remarks>
		/// 	After updating the entity, the <see cref="FennoLia.Entities.IEntity.AcceptChanges()"/> method is called.
		/// </remarks>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="entity">A <see cref="UserProfileData"/> object.</param>
		/// <returns>Returns true if operation suceeded.</returns>
		public override bool Update(TransactionManager transactionManager, UserProfileData entity)
		{
			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspUserProfileData_Update", _useStoredProcedure);
			
            database.AddInParameter(commandWrapper, "@ProfileDataId", DbType.Int32, entity.ProfileDataId);
            database.AddInParameter(commandWrapper, "@ApplicationKey", DbType.Guid, entity.ApplicationKey);
            database.AddInParameter(commandWrapper, "@UserName", DbType.String, entity.UserName);
            database.AddInParameter(commandWrapper, "@ProfileData", DbType.String, entity.ProfileData);
            database.AddInParameter(commandWrapper, "@LastUpdated", DbType.DateTime, entity.LastUpdated);
            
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

#region Using Directives
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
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
	/// This class is the base class for any <see cref="FieldAclProviderBase"/> implementation that uses a ADO.NET provider (like SqlClient, OleDb and so on...) to talk with the database.
	///</summary>
	public abstract class SqlFieldAclProviderBase : FieldAclProviderBase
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
		public SqlFieldAclProviderBase()
		{
		}
		
		///<summary>
		/// The Alternative constructor to manually override the connectionString, UseStoredProcedure and ProviderInvariantName properties.
		///</summary>
		public SqlFieldAclProviderBase(string connectionString, bool useStoredProcedure, string providerInvariantName)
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
		///		Deletes a row from the FieldACL table.
		/// </summary>
		/// <param name="_fieldAclid">. Primary Key.</param>
		/// <returns>Returns true if operation suceeded.</returns>
		/// <remarks>
		///		Deletes a row from the FieldACL table. The after the item is deleted, the primary key
		///    properties (if auto-generated) will be reset to it's default value.
		/// </remarks>
		public override bool Delete(TransactionManager transactionManager, int _fieldAclid)
		{
			Database database = new SqlDatabase(_connectionString);
			
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspFieldACL_Delete", _useStoredProcedure);
			database.AddInParameter(commandWrapper, "@FieldAclid", DbType.Int32, _fieldAclid);

			OnDataRequesting(new CommandEventArgs(commandWrapper, "Delete"));
			
			int results = 0;
			// With a transaction manager the command joins its open transaction and connection;
			// otherwise it runs on a fresh connection from the connection string.
			if (transactionManager != null)
			{
				results = Utility.ExecuteNonQuery(transactionManager, commandWrapper);
			}
			else
			{
				results = Utility.ExecuteNonQuery(database, commandWrapper);
			}
			
			// After a delete the tracked instance is released so the entity cache cannot hand back
			// a row that no longer exists.
			if (DataRepository.Provider.EnableEntityTracking)
				{
					// The tracking key is built from the primary key alone, matching how the
					// entity was registered.
					string key = EntityLocator.ConstructKeyFromPkItems(typeof(FieldAcl), new object[]{_fieldAclid});
					EntityManager.StopTracking(key);
				}
			OnDataRequested(new CommandEventArgs(commandWrapper, "Delete"));
			commandWrapper = null;
			
			// Any nonzero affected-row count is true; zero, meaning no row had that id, is false.
			return System.Convert.ToBoolean(results);
		}
		#endregion
		
		
		#region Find Methods

		
		/// <summary>
		/// 	Gets rows from the datasource based on the WHERE clause.
		/// </summary>
 		/// <param name="whereClause">The WHERE clause to include.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		///<param name="count">Number of rows matching the search criteria.</param>
 		/// <returns>A <see cref="TList"/> instance that contains the resulting rows.</returns>
		public override TList<FieldAcl> Find(TransactionManager transactionManager, string whereClause, int start, int pageLength, out int count)
		{
			count = -1;

			// A where clause containing a semicolon yields an empty list and never reaches the
			// database; count stays -1.
			if (whereClause.IndexOf(";") > -1)
				return new TList<FieldAcl>();

			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspFieldACL_Find", _useStoredProcedure);
			bool SearchUsingOR = false;
			// OR mode is chosen for the whole clause if " OR " appears anywhere after the first
			// character, so mixed AND/OR clauses are searched as all-OR.
			if (whereClause.IndexOf(" OR ") > 0) 
				SearchUsingOR = true;
			
			database.AddInParameter(commandWrapper, "@SearchUsingOR", DbType.Boolean, SearchUsingOR);
			
			database.AddInParameter(commandWrapper, "@FieldAclid", DbType.Int32, System.DBNull.Value);
			
			database.AddInParameter(commandWrapper, "@FieldId", DbType.Guid, System.DBNull.Value);
			
			database.AddInParameter(commandWrapper, "@RoleName", DbType.String, System.DBNull.Value);
			
			database.AddInParameter(commandWrapper, "@OwnAllowRead", DbType.Boolean, System.DBNull.Value);
			
			database.AddInParameter(commandWrapper, "@OwnAllowUpdate", DbType.Boolean, System.DBNull.Value);
			
			database.AddInParameter(commandWrapper, "@AllAllowRead", DbType.Boolean, System.DBNull.Value);
			
			database.AddInParameter(commandWrapper, "@AllAllowUpdate", DbType.Boolean, System.DBNull.Value);
			
			database.AddInParameter(commandWrapper, "@Added", DbType.DateTime, System.DBNull.Value);
			
			// Both connectors become '|', so the split below treats every term alike and their
			// original grouping or precedence is lost.
			whereClause = whereClause.Replace(" AND ", "|").Replace(" OR ", "|");
			// Lower-casing the whole clause also lower-cases the values, so a quoted role name
			// reaches @RoleName in lower case.
			string[] statements = whereClause.ToLower().Split(new char[] { '|' });
			char[] equalsSign = { '=' };
			char[] quote = { '\'' };
			foreach (string statement in statements)
			{
				// Each prefix check needs a space or '=' after the column name so that one name
				// cannot match a longer name that starts with it.
				if (statement.Trim().StartsWith("fieldaclid ") || statement.Trim().StartsWith("fieldaclid="))
				{
					// The value is taken by stripping the column name, spaces, the leading '=' and
					// surrounding single quotes; "fieldaclid = '7'" gives "7". Only '=' is
					// understood, so other operators leave their symbol in the value.
					database.SetParameterValue(commandWrapper, "@FieldAclid", statement.Trim().Remove(0, ("fieldaclid").Length).Trim().TrimStart(equalsSign).Trim().Trim(quote));
				}				
				else if (statement.Trim().StartsWith("fieldid ") || statement.Trim().StartsWith("fieldid="))
				{
					// A value that is not a valid Guid makes the Guid constructor throw a
					// FormatException before any query runs.
					database.SetParameterValue(commandWrapper, "@FieldId", new System.Guid(statement.Trim().Remove(0, ("fieldid").Length).Trim().TrimStart(equalsSign).Trim().Trim(quote)));
				}				
				else if (statement.Trim().StartsWith("rolename ") || statement.Trim().StartsWith("rolename="))
				{
					database.SetParameterValue(commandWrapper, "@RoleName", statement.Trim().Remove(0, ("rolename").Length).Trim().TrimStart(equalsSign).Trim().Trim(quote));
				}				
				else if (statement.Trim().StartsWith("own_allowread ") || statement.Trim().StartsWith("own_allowread="))
				{
					database.SetParameterValue(commandWrapper, "@OwnAllowRead", statement.Trim().Remove(0, ("own_allowread").Length).Trim().TrimStart(equalsSign).Trim().Trim(quote));
				}				
				else if (statement.Trim().StartsWith("own_allowupdate ") || statement.Trim().StartsWith("own_allowupdate="))
				{
					database.SetParameterValue(commandWrapper, "@OwnAllowUpdate", statement.Trim().Remove(0, ("own_allowupdate").Length).Trim().TrimStart(equalsSign).Trim().Trim(quote));
				}				
				else if (statement.Trim().StartsWith("all_allowread ") || statement.Trim().StartsWith("all_allowread="))
				{
					database.SetParameterValue(commandWrapper, "@AllAllowRead", statement.Trim().Remove(0, ("all_allowread").Length).Trim().TrimStart(equalsSign).Trim().Trim(quote));
				}				
				else if (statement.Trim().StartsWith("all_allowupdate ") || statement.Trim().StartsWith("all_allowupdate="))
				{
					database.SetParameterValue(commandWrapper, "@AllAllowUpdate", statement.Trim().Remove(0, ("all_allowupdate").Length).Trim().TrimStart(equalsSign).Trim().Trim(quote));
				}				
				else if (statement.Trim().StartsWith("added ") || statement.Trim().StartsWith("added="))
				{
					database.SetParameterValue(commandWrapper, "@Added", statement.Trim().Remove(0, ("added").Length).Trim().TrimStart(equalsSign).Trim().Trim(quote));
				}				
				else if (statement.Trim().Length > 0) throw new System.ArgumentException("Unable to use this part of the where clause in this version of Find: " + statement);
			}
			
			IDataReader reader = null;
			TList<FieldAcl> rows = new TList<FieldAcl>();
			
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
				
				// Paging is done here on the client: rows before start are skipped and at most
				// pageLength rows are kept from the first result set.
				Fill(reader, rows, start, pageLength);
				
				// Advance and skip the next result which should hold the total number of rows
				if (reader.NextResult())
					// Advance to the next result which should hold the total number of rows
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
		/// 	Gets rows from the datasource based on the WHERE clause.
		/// </summary>
 		/// <param name="parameters"><see cref="SqlFilterParameterCollection"/> class that contains parameters collection.</param>
		/// <param name="orderBy">Order By clause.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		///<param name="count">Number of rows matching the search criteria.</param>
 		/// <returns>A <see cref="TList"/> instance that contains the resulting rows.</returns>
		public override TList<FieldAcl> Find(TransactionManager transactionManager, IFilterParameterCollection parameters, string orderBy, int start, int pageLength, out int count)
		{
			SqlFilterParameterCollection sqlParams = null;
			if(parameters == null)
				sqlParams = new SqlFilterParameterCollection();
			else
				sqlParams = parameters.GetParameters();
			
			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspFieldACL_Find_Dynamic", typeof(FieldAclColumn), sqlParams, orderBy, start, pageLength);
			
			for (int i = 0; i < sqlParams.Count; i++)
			{
				SqlFilterParameter param = sqlParams[i];
				database.AddInParameter(commandWrapper, param.Name, param.DbType, param.GetValue());	
			}
			
			TList<FieldAcl> rows = new TList<FieldAcl>();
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
				
				// The dynamic command already applies start and pageLength, so every row it
				// returns is kept.
				Fill(reader, rows, 0, int.MaxValue);
				// Falls back to the number of rows read when the procedure sends no total-count
				// result set.
				count = rows.Count;
				
				// Advance and skip the next result which should hold the total number of rows
				if (reader.NextResult())
					// Advance to the next result which should hold the total number of rows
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
		/// <remarks>This overload is equivalent to doing a 'SELECT *'</remarks>
		/// <returns>A <see cref="TList"/> instance that contains all the rows from the data source.</returns>
		public override TList<FieldAcl> GetAll(TransactionManager transactionManager, int start, int pageLength, out int count)
		{
			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspFieldACL_Get_List", _useStoredProcedure);
			IDataReader reader = null;
			TList<FieldAcl> rows = new TList<FieldAcl>();
			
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
				
				// Advance and skip the next result which should hold the total number of rows
				if (reader.NextResult())
					// Advance to the next result which should hold the total number of rows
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
	    /// <param name="start">Row number at which to start reading.</param>
	    /// <param name="count">Number of rows matching the search criteria.</param>
		/// <remarks>A <see cref="TList"/> instance that contains the specified page of rows from the data source.</remarks>
		public override TList<FieldAcl> GetPaged(TransactionManager transactionManager, string whereClause, string orderBy, int start, int pageLength, out int count)
		{
			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspFieldACL_GetPaged", _useStoredProcedure);
			if (commandWrapper.CommandType == System.Data.CommandType.Text && commandWrapper.CommandText != null)
			{
				// A random eight-character suffix gives the page-index name a different value on
				// every call, so dynamic SQL built around it does not clash when two paged
				// commands share one connection or batch.
				commandWrapper.CommandText = commandWrapper.CommandText.Replace(SqlUtil.PAGE_INDEX, SqlUtil.PAGE_INDEX + Guid.NewGuid().ToString("N").Substring(0, 8));
			}
			database.AddInParameter(commandWrapper, "@WhereClause", System.Data.DbType.String, whereClause);
			
			database.AddInParameter(commandWrapper, "@OrderBy", DbType.String, orderBy);
			
			// Here start is passed to the server as a page index rather than a row offset, unlike
			// the other paged methods.
			database.AddInParameter(commandWrapper, "@PageIndex", DbType.Int32, start);
			database.AddInParameter(commandWrapper, "@PageSize", DbType.Int32, pageLength);
			IDataReader reader = null;
			TList<FieldAcl> rows = new TList<FieldAcl>();
			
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
				
				// Advance and skip the next result which should hold the total number of rows
				if (reader.NextResult())
					// Advance to the next result which should hold the total number of rows
					if (reader.Read())
						count = reader.GetInt32(0);

				OnDataRequested(new CommandEventArgs(commandWrapper, "GetPaged", rows));
			}
			catch (Exception)
			{
			    throw;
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
		/// 	Gets rows from the datasource based on the FK_FieldAcl_Field key.
		/// </summary>
		/// <param name="_fieldId"></param>
		/// <returns>Returns a typed collection of FieldAcl objects.</returns>
		public override TList<FieldAcl> GetByFieldId(TransactionManager transactionManager, System.Guid _fieldId, int start, int pageLength, out int count)
		{
			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspFieldACL_GetByFieldId", _useStoredProcedure);
			database.AddInParameter(commandWrapper, "@FieldId", DbType.Guid, _fieldId);
			IDataReader reader = null;
			TList<FieldAcl> rows = new TList<FieldAcl>();
			
			try
			{
				OnDataRequesting(new CommandEventArgs(commandWrapper, "GetByFieldId", rows));
				
				if (transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager, commandWrapper);
				}
				else
				{
					reader = Utility.ExecuteReader(database, commandWrapper);
				}
				
				Fill(reader, rows, start, pageLength);				
				// Stays -1 when no second result set with a total count is returned.
				count = -1;
				
				// Advance and skip the next result which should hold the total number of rows
				if (reader.NextResult())
					// Advance to the next result which should hold the total number of rows
					if (reader.Read())
						count = reader.GetInt32(0);

				OnDataRequested(new CommandEventArgs(commandWrapper, "GetByFieldId", rows));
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
		/// 	Gets rows from the datasource based on the PK_tblSecurityFieldACL_1 key.
		/// </summary>
		/// <param name="_fieldAclid"></param>
		/// <returns>Returns a typed collection of FieldAcl objects.</returns>
		public override FieldAcl GetByFieldAclid(TransactionManager transactionManager, int _fieldAclid, int start, int pageLength, out int count)
		{
			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspFieldACL_GetByFieldAclid", _useStoredProcedure);
			database.AddInParameter(commandWrapper, "@FieldAclid", DbType.Int32, _fieldAclid);
			IDataReader reader = null;
			TList<FieldAcl> rows = new TList<FieldAcl>();
			
			try
			{
				OnDataRequesting(new CommandEventArgs(commandWrapper, "GetByFieldAclid", rows));
				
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
				
				// Advance and skip the next result which should hold the total number of rows
				if (reader.NextResult())
					// Advance to the next result which should hold the total number of rows
					if (reader.Read())
						count = reader.GetInt32(0);

				OnDataRequested(new CommandEventArgs(commandWrapper, "GetByFieldAclid", rows));
			}
			finally
			{
				if (reader != null)
					reader.Close();
				
				
				commandWrapper = null;
			}			
			
			// The key is meant to be unique: no row returns null, and more than one row is treated
			// as a data error.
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
		/// Bulk Inserts a list of <see cref="FieldAcl"/> entities in bulk copy, that can be efficient.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="entities">A List of <see cref="FieldAcl"/> entities.</param>
		/// <remarks>
		///		Only entities in the Added state are inserted; their state is set to unchanged afterwards.
		///		That means if you call the BulkInsert() method twice, the second one will not insert them again.
		///	</remarks>
		public override void BulkInsert(TransactionManager transactionManager, TList<FieldAcl> entities)
		{
			SqlBulkCopy bulkCopy = null;
			// A transaction manager that exists but is closed is ignored, and the copy runs on its
			// own connection outside any transaction.
			if (transactionManager != null && transactionManager.IsOpen)
			{
				SqlConnection connection = transactionManager.TransactionObject.Connection as SqlConnection;
				SqlTransaction transaction = transactionManager.TransactionObject as SqlTransaction;
				// CheckConstraints makes the server enforce table constraints during the copy,
				// which it skips by default.
				bulkCopy = new SqlBulkCopy(connection, SqlBulkCopyOptions.CheckConstraints, transaction);
 			}
 			else
 			{
 				bulkCopy = new SqlBulkCopy(_connectionString, SqlBulkCopyOptions.CheckConstraints);
 			}
			// Timeout in seconds, six minutes, for large batches.
			bulkCopy.BulkCopyTimeout = 360;
			bulkCopy.DestinationTableName = "FieldACL";
			
			DataTable dataTable = new DataTable();
			// The identity value from the entity is sent as a column, but SqlBulkCopy without
			// KeepIdentity lets the server assign new values, so entities keep whatever id they
			// held before.
			DataColumn FieldAclidColumn = dataTable.Columns.Add("FieldACLID", typeof(Int32));
			FieldAclidColumn.AllowDBNull = false;
			DataColumn FieldIdColumn = dataTable.Columns.Add("FieldID", typeof(System.Guid));
			FieldIdColumn.AllowDBNull = false;
			DataColumn RoleNameColumn = dataTable.Columns.Add("RoleName", typeof(System.String));
			RoleNameColumn.AllowDBNull = false;
			DataColumn OwnAllowReadColumn = dataTable.Columns.Add("Own_AllowRead", typeof(System.Boolean));
			OwnAllowReadColumn.AllowDBNull = false;
			DataColumn OwnAllowUpdateColumn = dataTable.Columns.Add("Own_AllowUpdate", typeof(System.Boolean));
			OwnAllowUpdateColumn.AllowDBNull = false;
			DataColumn AllAllowReadColumn = dataTable.Columns.Add("All_AllowRead", typeof(System.Boolean));
			AllAllowReadColumn.AllowDBNull = false;
			DataColumn AllAllowUpdateColumn = dataTable.Columns.Add("All_AllowUpdate", typeof(System.Boolean));
			AllAllowUpdateColumn.AllowDBNull = false;
			DataColumn AddedColumn = dataTable.Columns.Add("Added", typeof(System.DateTime));
			AddedColumn.AllowDBNull = false;
			
			
			// Create Column Mapping
			bulkCopy.ColumnMappings.Add("FieldACLID", "FieldACLID");
            bulkCopy.ColumnMappings.Add("FieldID", "FieldID");
            bulkCopy.ColumnMappings.Add("RoleName", "RoleName");
            bulkCopy.ColumnMappings.Add("Own_AllowRead", "Own_AllowRead");
            bulkCopy.ColumnMappings.Add("Own_AllowUpdate", "Own_AllowUpdate");
            bulkCopy.ColumnMappings.Add("All_AllowRead", "All_AllowRead");
            bulkCopy.ColumnMappings.Add("All_AllowUpdate", "All_AllowUpdate");
            bulkCopy.ColumnMappings.Add("Added", "Added");
			
			// Entities in any other state are skipped, so a second call after AcceptChanges
			// inserts nothing.
			foreach (FieldAcl entity in entities)
			{
				// Only newly added entities are inserted.
				if (entity.EntityState != EntityState.Added)
					continue;
				
				
                DataRow row = dataTable.NewRow();
			
					row["FieldACLID"] = entity.FieldAclid;
				
				
					row["FieldID"] = entity.FieldId;
				
				
					row["RoleName"] = entity.RoleName;
				
				
					row["Own_AllowRead"] = entity.OwnAllowRead;
				
				
					row["Own_AllowUpdate"] = entity.OwnAllowUpdate;
				
				
					row["All_AllowRead"] = entity.AllAllowRead;
				
				
					row["All_AllowUpdate"] = entity.AllAllowUpdate;
				
				
					row["Added"] = entity.Added;
				
				
				dataTable.Rows.Add(row);
			}
			
			// All added rows go in one write; if it throws, no entity has had AcceptChanges called
			// and all stay Added.
			try
			{
				bulkCopy.WriteToServer(dataTable);
			}
			finally
			{
				// Closing the bulk copy releases the connection it opened for itself.
				bulkCopy.Close();
			}
			// Only after a successful write are the added entities marked unchanged.
			foreach (FieldAcl entity in entities)
			{
				if (entity.EntityState != EntityState.Added)
					continue;
				
				entity.AcceptChanges();
			}
			
		}//End BulkInsert
		
		#endregion
		
		#region Insert Methods
		
		/// <summary>
		/// 	Inserts a FieldAcl object.
		/// </summary>
		/// <remarks>
		/// 	After inserting the entity, the <see cref="IEntity.AcceptChanges()"/> method is called.
		/// </remarks>
		/// <param name="transactionManager">A <see cref="FennoLia.TransactionManager"/> object.</param>
		/// <param name="entity">The <see cref="FieldAcl"/> object.</param>
		public override bool Insert(TransactionManager transactionManager, FieldAcl entity)
		{
			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspFieldACL_Insert", _useStoredProcedure);
            
            // The server-generated identity comes back through this output parameter; size 4
            // matches an Int32.
            database.AddOutParameter(commandWrapper, "@FieldAclid", DbType.Int32, 4);
            
            database.AddInParameter(commandWrapper, "@FieldId", DbType.Guid, entity.FieldId);
            database.AddInParameter(commandWrapper, "@RoleName", DbType.String, entity.RoleName);
            database.AddInParameter(commandWrapper, "@OwnAllowRead", DbType.Boolean, entity.OwnAllowRead);
            database.AddInParameter(commandWrapper, "@OwnAllowUpdate", DbType.Boolean, entity.OwnAllowUpdate);
            database.AddInParameter(commandWrapper, "@AllAllowRead", DbType.Boolean, entity.AllAllowRead);
            database.AddInParameter(commandWrapper, "@AllAllowUpdate", DbType.Boolean, entity.AllAllowUpdate);
            database.AddInParameter(commandWrapper, "@Added", DbType.DateTime, entity.Added);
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

			// Read only after execution, because output parameter values are filled in once the
			// command has run.
			object pkFieldAclid = database.GetParameterValue(commandWrapper, "@FieldAclid");
			// The cast throws if the procedure leaves the output as DBNull.
			entity.FieldAclid = (System.Int32)pkFieldAclid;			
			// Called regardless of the row count, so the entity is marked unchanged even when no
			// row was inserted.
			entity.AcceptChanges();
			
			OnDataRequested(new CommandEventArgs(commandWrapper, "Insert", entity));
			return System.Convert.ToBoolean(results);			
			
		}
		#endregion

		#region Update Methods
		
		/// <summary>
		/// 	Updates a <see cref="FennoLia.Entities.FieldAcl"/> object.
		/// </summary>
		/// <remarks>
		/// 	After updating the entity, the <see cref="FennoLia.Entities.IEntity.AcceptChanges()"/> method is called.
		/// </remarks>
		/// <param name="transactionManager">A <see cref="FennoLia.TransactionManager"/> object.</param>
		/// <param name="entity">A <see cref="FieldAcl"/> object.</param>
		/// <returns>Returns true if operation suceeded.</returns>
		public override bool Update(TransactionManager transactionManager, FieldAcl entity)
		{
			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspFieldACL_Update", _useStoredProcedure);
			
            
            database.AddInParameter(commandWrapper, "@FieldAclid", DbType.Int32, entity.FieldAclid);
            
            
                database.AddInParameter(commandWrapper, "@FieldId", DbType.Guid, entity.FieldId);
            
                database.AddInParameter(commandWrapper, "@RoleName", DbType.String, entity.RoleName);
            
                database.AddInParameter(commandWrapper, "@OwnAllowRead", DbType.Boolean, entity.OwnAllowRead);
            
                database.AddInParameter(commandWrapper, "@OwnAllowUpdate", DbType.Boolean, entity.OwnAllowUpdate);
            
                database.AddInParameter(commandWrapper, "@AllAllowRead", DbType.Boolean, entity.AllAllowRead);
            
                database.AddInParameter(commandWrapper, "@AllAllowUpdate", DbType.Boolean, entity.AllAllowUpdate);
            
                database.AddInParameter(commandWrapper, "@Added", DbType.DateTime, entity.Added);
            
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
            
			// The cached copy is dropped so later lookups load the updated row instead of stale
			// tracked data.
			if (DataRepository.Provider.EnableEntityTracking) EntityManager.StopTracking(entity.EntityTrackingKey);			
			
			// Like Insert, the entity is marked unchanged even if results is zero and no row
			// matched its id.
			entity.AcceptChanges();
			OnDataRequested(new CommandEventArgs(commandWrapper, "Update", entity));
			return System.Convert.ToBoolean(results);			
			
		}
		#endregion	
	}
}

using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using FennoLia.Data.Bases;
using FennoLia.Entities;
using FennoLia.Data;

namespace FennoLia.Data.SqlClient
{
	/// <summary>
	/// This class is the base class for any <see cref="ObjectAclProviderBase"/> implementation that uses a SqlClient connection.
	///</summary>
	public abstract class SqlObjectAclProviderBase : ObjectAclProviderBase
	{	
		#region Private fields
		
		private string _connectionString = null;
		private bool _useStoredProcedure = false;
		private string _providerInvariantName = null;
		
		#endregion Private fields
		
		#region Constructors	
		
		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		public SqlObjectAclProviderBase() : base() {}
		
		
		
		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		/// <param name="connectionString">The connection string to your database.</param>
		/// <param name="useStoredProcedure">
		///		If true, the provider will use Stored Procedure to access the ObjectACL table. If false, it will use Dynamic SQL commands.
		/// </param>
		public SqlObjectAclProviderBase(string connectionString, bool useStoredProcedure, string providerInvariantName) : base()
		{
			_connectionString = connectionString;
			_useStoredProcedure = useStoredProcedure;
			_providerInvariantName = providerInvariantName;
		}
		
		#endregion Constructors
	
		#region Properties
		
		/// <summary>
		/// Gets or sets the ConnectionString property value. Identifies the database used for a connection.
		/// </summary>
		public string ConnectionString
		{
			get {return _connectionString;}
			set {_connectionString = value;}
		}

		/// <summary>
		/// Gets or sets a value indicating whether to use stored procedure or dynamic SQL 
		///	to access the <see cref="ObjectAcl"/> table.
		/// </summary>
		public bool UseStoredProcedure
		{
			get {return _useStoredProcedure;}
			set {_useStoredProcedure = value;}
		}
		/// <summary>
		/// Gets or sets the ProviderInvariantName used.
		/// </summary>
		public string ProviderInvariantName
		{
			get {return _providerInvariantName;}
			set {_providerInvariantName = value;}
		}
		#endregion Properties
		
		#region Methods
	
		#region Delete Methods
		
		/// <remarks>Deletes a record from the 'ObjectACL' table through a stored procedure.</remarks>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_objectAclid">. Primary Key.</param>
		/// <returns>Returns true if operation successful or false if not.</returns>
		public override bool Delete(TransactionManager transactionManager, int _objectAclid)
		{	
			// A new Database wrapper is built per call from the current connection string, so
			// changing ConnectionString affects the next call.
			Database database = new SqlDatabase(_connectionString);

			// _useStoredProcedure selects whether this name runs as a stored procedure or as
			// equivalent dynamic SQL.
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspObjectACL_Delete", _useStoredProcedure);
			
			database.AddInParameter(commandWrapper, "@ObjectAclid", DbType.Int32, _objectAclid);
			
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

			// The deleted key is removed from the entity tracker so a later lookup cannot return
			// the removed record from the cache.
			if (DataRepository.Provider.EnableEntityTracking)
			{
				var key = EntityLocator.ConstructKeyFromPkItems(typeof(ObjectAcl), _objectAclid);
				EntityManager.StopTracking(key);
			}
			OnDataRequested(new CommandEventArgs(commandWrapper, "Delete"));
			
			commandWrapper = null;
			
			// Any non-zero affected-row count reports success; 0 means no row had that id.
			return Convert.ToBoolean(results);

		} // End Delete Methods	

		#endregion Delete Methods

		#region Fill

		/// <summary>
		/// Find rows in the database and fill a <see cref="ObjectAcl"/> object
		/// </summary>
		/// <remarks>
		/// 	The <paramref name="whereClause"/> could be in the form "WHERE ColumnName='Value'" or simply "ColumnName='Value'".
		/// </remarks>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="whereClause">
		/// Contains the "Where Clause" and optionally the "Order By Clause" of the command to execute. 
		/// NOTE: Subqueries are not supported in this implementation. 
		/// </param>		
		/// <param name="start">Index of first row to return.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">Number of records that match the "Where Clause".</param>
		/// <returns>A <see cref="ObjectAcl"/> object.</returns>		
		public override TList<ObjectAcl> Find(TransactionManager transactionManager, string whereClause, int start, int pageLength, out int count)
		{
			count = -1;
			// A semicolon anywhere aborts the search and returns an empty list with count still
			// -1, so multi-statement text never reaches the command.
			if (whereClause.IndexOf(";") > -1)
				return new TList<ObjectAcl>();
	
			#region Parse SearchWhereClause
			Database database = new SqlDatabase(_connectionString);

			DbCommand dbCommand = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspObjectACL_Find", _useStoredProcedure);
			bool search_using_OR = false;
			// The test uses > 0 rather than > -1, so " OR " at the very start of the clause is not
			// treated as OR search, although it is still split on below.
			if ( whereClause.IndexOf(" OR ") > 0)
				search_using_OR = true;

			// Every filter parameter is declared up front with DBNull so the procedure always
			// receives the full parameter set; clauses below only overwrite the ones they name.
			database.AddInParameter(dbCommand, "@SearchUsingOR", DbType.Boolean, search_using_OR);
			database.AddInParameter(dbCommand, "@ObjectAclid", DbType.Int32, DBNull.Value);
			database.AddInParameter(dbCommand, "@ObjectId", DbType.Guid, DBNull.Value);
			database.AddInParameter(dbCommand, "@RoleName", DbType.String, DBNull.Value);
			database.AddInParameter(dbCommand, "@OwnAllowRead", DbType.Boolean, DBNull.Value);
			database.AddInParameter(dbCommand, "@OwnAllowCreate", DbType.Boolean, DBNull.Value);
			database.AddInParameter(dbCommand, "@OwnAllowUpdate", DbType.Boolean, DBNull.Value);
			database.AddInParameter(dbCommand, "@OwnAllowDelete", DbType.Boolean, DBNull.Value);
			database.AddInParameter(dbCommand, "@AllAllowRead", DbType.Boolean, DBNull.Value);
			database.AddInParameter(dbCommand, "@AllAllowCreate", DbType.Boolean, DBNull.Value);
			database.AddInParameter(dbCommand, "@AllAllowUpdate", DbType.Boolean, DBNull.Value);
			database.AddInParameter(dbCommand, "@AllAllowDelete", DbType.Boolean, DBNull.Value);
			database.AddInParameter(dbCommand, "@Added", DbType.DateTime, DBNull.Value);

		// PROCESS WHERE_CLAUSE
			whereClause = whereClause.Replace(" AND ", "|").Replace(" OR ", "|");
			// Lower-casing applies to values too, so "RoleName='Admin'" is sent as "admin"; quotes
			// (character 39) are trimmed from both ends afterwards.
			string[] clauses = whereClause.ToLower().Split(new char[1]{'|'});
			char[] trimChars_equals = new char[1]{'='};
			char[] trimChars_apost = new char[1]{'\''};
			foreach (string clause in clauses)
            {
				if (clause.Trim().StartsWith("objectaclid ") || clause.Trim().StartsWith("objectaclid="))
                {
					// The clause was lower-cased before splitting, so each prefix test is
					// lower-case and Remove(0, n) drops exactly the column name length:
					// "objectaclid" is 11 characters, "rolename" and "objectid" 8, "own_allowread"
					// 13, "own_allowcreate" 15, "added" 5.
					database.SetParameterValue(dbCommand, "@ObjectAclid", clause.Trim().Remove(0, 11).Trim().TrimStart(trimChars_equals).Trim().Trim(trimChars_apost));
                }
				else if (clause.Trim().StartsWith("objectid ") || clause.Trim().StartsWith("objectid="))
                {
					// The Guid constructor throws a FormatException for a malformed value, so a
					// bad object id fails the whole call rather than being skipped.
					database.SetParameterValue(dbCommand, "@ObjectId", new Guid(clause.Trim().Remove(0, 8).Trim().TrimStart(trimChars_equals).Trim().Trim(trimChars_apost)));
                }
				else if (clause.Trim().StartsWith("rolename ") || clause.Trim().StartsWith("rolename="))
                {
					database.SetParameterValue(dbCommand, "@RoleName", clause.Trim().Remove(0, 8).Trim().TrimStart(trimChars_equals).Trim().Trim(trimChars_apost));
                }
				else if (clause.Trim().StartsWith("own_allowread ") || clause.Trim().StartsWith("own_allowread="))
                {
					database.SetParameterValue(dbCommand, "@OwnAllowRead", clause.Trim().Remove(0, 13).Trim().TrimStart(trimChars_equals).Trim().Trim(trimChars_apost));
                }
				else if (clause.Trim().StartsWith("own_allowcreate ") || clause.Trim().StartsWith("own_allowcreate="))
                {
					database.SetParameterValue(dbCommand, "@OwnAllowCreate", clause.Trim().Remove(0, 15).Trim().TrimStart(trimChars_equals).Trim().Trim(trimChars_apost));
                }
				else if (clause.Trim().StartsWith("own_allowupdate ") || clause.Trim().StartsWith("own_allowupdate="))
                {
					database.SetParameterValue(dbCommand, "@OwnAllowUpdate", clause.Trim().Remove(0, 15).Trim().TrimStart(trimChars_equals).Trim().Trim(trimChars_apost));
                }
				else if (clause.Trim().StartsWith("own_allowdelete ") || clause.Trim().StartsWith("own_allowdelete="))
                {
					database.SetParameterValue(dbCommand, "@OwnAllowDelete", clause.Trim().Remove(0, 15).Trim().TrimStart(trimChars_equals).Trim().Trim(trimChars_apost));
                }
				else if (clause.Trim().StartsWith("all_allowread ") || clause.Trim().StartsWith("all_allowread="))
                {
					database.SetParameterValue(dbCommand, "@AllAllowRead", clause.Trim().Remove(0, 13).Trim().TrimStart(trimChars_equals).Trim().Trim(trimChars_apost));
                }
				else if (clause.Trim().StartsWith("all_allowcreate ") || clause.Trim().StartsWith("all_allowcreate="))
                {
					database.SetParameterValue(dbCommand, "@AllAllowCreate", clause.Trim().Remove(0, 15).Trim().TrimStart(trimChars_equals).Trim().Trim(trimChars_apost));
                }
				else if (clause.Trim().StartsWith("all_allowupdate ") || clause.Trim().StartsWith("all_allowupdate="))
                {
					database.SetParameterValue(dbCommand, "@AllAllowUpdate", clause.Trim().Remove(0, 15).Trim().TrimStart(trimChars_equals).Trim().Trim(trimChars_apost));
                }
				else if (clause.Trim().StartsWith("all_allowdelete ") || clause.Trim().StartsWith("all_allowdelete="))
                {
					database.SetParameterValue(dbCommand, "@AllAllowDelete", clause.Trim().Remove(0, 15).Trim().TrimStart(trimChars_equals).Trim().Trim(trimChars_apost));
                }
				else if (clause.Trim().StartsWith("added ") || clause.Trim().StartsWith("added="))
                {
					database.SetParameterValue(dbCommand, "@Added", clause.Trim().Remove(0, 5).Trim().TrimStart(trimChars_equals).Trim().Trim(trimChars_apost));
                }
				else if (clause.Trim().Length > 0)
                {
					// Any clause that matches no known column, including a "WHERE" prefix left in
					// front of the first column, stops the search with this exception; an empty
					// fragment is skipped.
					throw new ArgumentException("Unable to use this part of the where clause in this version of Find: " + clause);
				}
            }//end foreach

			#endregion
			
			IDataReader reader = null;
			TList<ObjectAcl> rows = new TList<ObjectAcl>();
			
			try
			{
				OnDataRequesting(new CommandEventArgs(dbCommand, "Find", rows));
				
				// execute command
				if (transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager, dbCommand);
				}
				else
				{
					reader = Utility.ExecuteReader(database, dbCommand);
				}
				
				// Paging is applied client-side while reading, so the procedure may return more
				// rows than are kept.
				Fill(reader, rows, start, pageLength);
				
				// A second result set, when present, carries the total match count in its first
				// column; without it count stays -1.
				if (reader.NextResult() )
				{
					// advance to the next result set
					if (reader.Read())
						count = reader.GetInt32(0);
				}// else we are still on the first recordset
				
				OnDataRequested(new CommandEventArgs(dbCommand, "Find", rows));
			}
			finally
			{
				if (reader != null) reader.Close();
				
				dbCommand = null;
			}
			
			return rows;
		}

		/// <summary>
		/// Find rows in the database and fill a <see cref="ObjectAcl"/> object.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="parameters">
		/// Contains the filter parameters of the command to execute.
		/// Subqueries are not supported in this implementation.
		/// </param>
		/// <param name="orderBy">Contains the Order By Clause of the command to execute.</param>
		/// <param name="start">Index of first row to return.</param>
		/// <param name="pageLength">Number of rows to return.</param> 
		/// <param name="count">Number of records that match the "Where Clause".</param>
		/// <returns>Returns a <see cref="ObjectAcl"/> object.</returns>
		public override TList<ObjectAcl> Find(TransactionManager transactionManager, IFilterParameterCollection parameters, string orderBy, int start, int pageLength, out int count)
		{
			SqlFilterParameterCollection sqlFilterParameters = null;
			// A null collection is treated as no filter rather than an error.
			if(parameters == null)
				sqlFilterParameters = new SqlFilterParameterCollection();
			else
				sqlFilterParameters = parameters.GetParameters();

			Database database = new SqlDatabase(_connectionString);
			// Get the DbCommand for the Stored Procedure			
			DbCommand dbCommand = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspObjectACL_Find_Dynamic", typeof(ObjectAclColumn), sqlFilterParameters, orderBy, start, pageLength);

		// Set Custom Filter Parameters
			foreach(SqlFilterParameter filterParam in sqlFilterParameters)
			{
				// Add the parameter
				database.AddInParameter(dbCommand, filterParam.Name, filterParam.DbType, filterParam.GetValue());
			}

			TList<ObjectAcl> rows = new TList<ObjectAcl>();
			IDataReader reader = null;
			
			try
			{
				OnDataRequesting(new CommandEventArgs(dbCommand, "Find", rows));
				
				if (transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager, dbCommand);
				}
				else
				{
					reader = Utility.ExecuteReader(database, dbCommand);
				}
				
				// Paging here is done by the procedure from start and pageLength, so every
				// returned row is kept and the row count is the fallback total.
				Fill(reader, rows, 0, int.MaxValue);
				// For example, a page of 20 rows gives count 20 unless the procedure also returns
				// a total such as 135.
				count = rows.Count; // might get overwritten below !
				
				if (reader.NextResult())
				{
					// advance to the next result set
					if (reader.Read())
						count = reader.GetInt32(0);
				}// else we are still on the first recordset
				
				OnDataRequested(new CommandEventArgs(dbCommand, "Find", rows));
			}
			finally
			{
				if (reader != null) reader.Close();
				
				dbCommand = null;
			}
			
			return rows;
		}

		#endregion
		
		#region GetAll

		/// <summary>
		/// Gets All rows from the DataSource by a stored procedure.
		///</summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>		
		/// <param name="start">Row number at which to start reading.</param>
		///<param name="pageLength">Number of rows to return.</param>
		///<param name="count">out parameter to get total records for query</param>
		/// <returns>A <see cref="TList{ObjectAcl}"/> class.</returns>
		public override TList<ObjectAcl> GetAll(TransactionManager transactionManager, int start, int pageLength, out int count)
		{
			Database database = new SqlDatabase(_connectionString);

			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspObjectACL_Get_List", _useStoredProcedure);
			
			IDataReader reader = null;
			TList<ObjectAcl> rows = new TList<ObjectAcl>();
			
			try
			{			
				OnDataRequesting(new CommandEventArgs(commandWrapper, "GetAll", rows));
				
				// execute command
				if (transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager, commandWrapper);
				}
				else
				{
					reader = Utility.ExecuteReader(database, commandWrapper);
				}
				
				// Create collection from reader
				Fill(reader, rows, start, pageLength);
				
				// -1 means no total was returned by the command.
				count = -1; // not a good implementation, but should work
				if (reader.NextResult())
				{
					// advance to the next result set
					if (reader.Read())
						count = reader.GetInt32(0);
				}// else we are still on the first recordset
				
				OnDataRequested(new CommandEventArgs(commandWrapper, "GetAll", rows));
			}
			finally
			{
				if (reader != null) reader.Close();
				
				commandWrapper = null;
			}
			
			return rows;		
		} 
		
		#endregion 
		
		#region GetPaged

		/// <summary>
		/// Gets rows from the datasource based on the current state of the object by a stored procedure.
		///</summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>		
		/// <param name="whereClause">Contains the "Where Clause" of the command to execute.</param>		
		/// <param name="orderBy">Contains the "Order By Clause" of the command to execute.</param>
		/// <param name="start">Index of first row to return.</param>
		/// <param name="pageLength">Number of rows to return.</param> 
		/// <param name="count">Number of records that match the "Where Clause".</param>
		/// <returns>A <see cref="TList{ObjectAcl}"/> class.</returns>
		public override TList<ObjectAcl> GetPaged(TransactionManager transactionManager, string whereClause, string orderBy, int start, int pageLength, out int count)
		{
			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspObjectACL_GetPaged", _useStoredProcedure);
			
			if (commandWrapper.CommandType == CommandType.Text && commandWrapper.CommandText != null)
			{
				// For text commands the page-index token gets an 8-character random suffix, so
				// that the name is unique each time the command runs.
				commandWrapper.CommandText = commandWrapper.CommandText.Replace(SqlUtil.PAGE_INDEX, SqlUtil.PAGE_INDEX + Guid.NewGuid().ToString("N").Substring(0, 8));
			}
			
			database.AddInParameter(commandWrapper, "@WhereClause", DbType.String, whereClause);
			database.AddInParameter(commandWrapper, "@OrderBy", DbType.String, orderBy);
			// start is passed as a page index, not a row offset, to the paging procedure.
			database.AddInParameter(commandWrapper, "@PageIndex", DbType.Int32, start);
			database.AddInParameter(commandWrapper, "@PageSize", DbType.Int32, pageLength);
			
			IDataReader reader = null;
			TList<ObjectAcl> rows = new TList<ObjectAcl>();

			try
			{
				OnDataRequesting(new CommandEventArgs(commandWrapper, "GetPaged", rows));
				
				// execute command
				if (transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager, commandWrapper);
				}
				else
				{
					reader = Utility.ExecuteReader(database, commandWrapper);
				}
				
				Fill(reader, rows, 0, int.MaxValue);
				count = rows.Count; // might get overwritten below 
				
				if (reader.NextResult())
				{
					// advance to the next result set
					if (reader.Read())
						count = reader.GetInt32(0);
				}// else we are still on the first recordset
				
				OnDataRequested(new CommandEventArgs(commandWrapper, "GetPaged", rows));
			}
			catch
			{
				throw;
			}
			finally
			{
				if (reader != null) reader.Close();
				
				commandWrapper = null;
			}
			
			return rows;		
			
		} // End GetPaged
		#endregion
		
		#region GetByObjectId

		/// <summary>
		/// Gets a row from the DataSource based on its foreign key.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object for the transaction.</param>		
		/// <param name="_objectId">. Nullable field.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">out parameter to get total records for query</param>
		/// <returns>Returns a Data Transfer Object (DTO) in a TList of type <see cref="ObjectAcl"/> instance.</returns>
		/// <remarks>This method is generatd from a stored procedure on the database called /// dbo.uspObjectACL_GetByObjectId</remarks>
		public override TList<ObjectAcl> GetByObjectId(TransactionManager transactionManager, System.Guid _objectId, int start, int pageLength, out int count)
		{
			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspObjectACL_GetByObjectId", _useStoredProcedure);

				database.AddInParameter(commandWrapper, "@ObjectId", DbType.Guid, _objectId);
 
			IDataReader reader = null;
			TList<ObjectAcl> rows = new TList<ObjectAcl>();
			
			try
			{
				OnDataRequesting(new CommandEventArgs(commandWrapper, "GetByObjectId", rows));
				// execute command
				if (transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager, commandWrapper);
				}
				else
				{
					reader = Utility.ExecuteReader(database, commandWrapper);
				}
				
				// Create collection from reader
				Fill(reader, rows, start, pageLength);

				count = -1; // not a good implementation, but should work
				if (reader.NextResult())
				{
					// advance to the next result set
					if (reader.Read())
						count = reader.GetInt32(0);
				}// else we are still on the first recordset
				
				OnDataRequested(new CommandEventArgs(commandWrapper, "GetByObjectId", rows));
			}
			finally
			{
				if (reader != null) reader.Close();
				
				commandWrapper = null;
			}

			return rows;
		}
		
		#endregion
		
		#region GetByObjectAclid

		/// <remarks>This method is generatd from a stored procedure on the database called /// dbo.uspObjectACL_GetByObjectAclid</remarks>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_objectAclid">. Primary Key.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param> 
		/// <param name="count">out parameter to get total records for query</param>
		/// <returns>An instance of the <see cref="ObjectAcl"/> class, or null if no record matches.</returns>
        /// <exception cref="DataException">Thrown when more than one record matches.</exception>
		public override ObjectAcl GetByObjectAclid(TransactionManager transactionManager, int _objectAclid, int start, int pageLength, out int count)
		{
			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspObjectACL_GetByObjectAclid", _useStoredProcedure);

				database.AddInParameter(commandWrapper, "@ObjectAclid", DbType.Int32, _objectAclid);
 
			IDataReader reader = null;
			TList<ObjectAcl> rows = new TList<ObjectAcl>();
			
			try
			{
				OnDataRequesting(new CommandEventArgs(commandWrapper, "GetByObjectAclid", rows));
				// execute command
				if (transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager, commandWrapper);
				}
				else
				{
					reader = Utility.ExecuteReader(database, commandWrapper);
				}
				
				// Create collection from reader
				Fill(reader, rows, start, pageLength);

				count = -1; // not a good implementation, but should work
				if (reader.NextResult())
				{
					// advance to the next result set
					if (reader.Read())
						count = reader.GetInt32(0);
				}// else we are still on the first recordset
				
				OnDataRequested(new CommandEventArgs(commandWrapper, "GetByObjectAclid", rows));
			}
			finally
			{
				if (reader != null) reader.Close();
				
				commandWrapper = null;
			}
			
			// The primary key must match at most one row; zero rows yields null and more than one
			// raises DataException.
			if (rows.Count == 1)
			{
				return rows[0];
			}
			else if (rows.Count == 0)
			{
				return null;
			}
			else
			{
				throw new DataException("Cannot find the unique instance of the class.");
			}
		}
		
		#endregion
		#region BulkInsert

		/// <summary>
		/// Bulk Inserts all added TList&lt;ObjectAcl&gt; records in one go.
		///</summary>
		/// <param name="transactionManager">The transactionManager object.</param>
		/// <param name="entities">TList to bulk insert.</param>
		public override void BulkInsert(TransactionManager transactionManager, TList<ObjectAcl> entities)
		{
			SqlBulkCopy bulkCopy = null;
			
// check if the user is going to use transaction if yes then bulk copy object must use that connection and transaction
			if (transactionManager != null && transactionManager.IsOpen)
			{
				SqlConnection conn = transactionManager.TransactionObject.Connection as SqlConnection;
				SqlTransaction transaction = transactionManager.TransactionObject as SqlTransaction;
				// CheckConstraints makes the server enforce table constraints during the copy,
				// which plain bulk copy would skip.
				bulkCopy = new SqlBulkCopy(conn, SqlBulkCopyOptions.CheckConstraints, transaction);
			}
			else
			{
				bulkCopy = new SqlBulkCopy(this._connectionString, SqlBulkCopyOptions.CheckConstraints);
			}
			// Timeout is in seconds, so 360 allows six minutes for the whole copy.
			bulkCopy.BulkCopyTimeout = 360;
			bulkCopy.DestinationTableName = "ObjectACL";
			DataTable dataTable = new DataTable();
			DataColumn dataColumn = null;
		// id column mapping
		// column "ObjectACLID"
			dataColumn = dataTable.Columns.Add("ObjectACLID", typeof(Int32));
			dataColumn.AllowDBNull = false;
		// ObjectID column mapping
		// column "ObjectID"
			dataColumn = dataTable.Columns.Add("ObjectID", typeof(System.Guid));
			dataColumn.AllowDBNull = false;
		// RoleName column mapping
		// column "RoleName"
			dataColumn = dataTable.Columns.Add("RoleName", typeof(System.String));
			dataColumn.AllowDBNull = false;
		// OwnAllowRead column mapping
		// column "Own_AllowRead"
			dataColumn = dataTable.Columns.Add("Own_AllowRead", typeof(System.Boolean));
			dataColumn.AllowDBNull = false;
		// OwnAllowCreate column mapping
		// column "Own_AllowCreate"
			dataColumn = dataTable.Columns.Add("Own_AllowCreate", typeof(System.Boolean));
			dataColumn.AllowDBNull = false;
		// OwnAllowUpdate column mapping
		// column "Own_AllowUpdate"
			dataColumn = dataTable.Columns.Add("Own_AllowUpdate", typeof(System.Boolean));
			dataColumn.AllowDBNull = false;
		// OwnAllowDelete column mapping
		// column "Own_AllowDelete"
			dataColumn = dataTable.Columns.Add("Own_AllowDelete", typeof(System.Boolean));
			dataColumn.AllowDBNull = false;
		// AllAllowRead column mapping
		// column "All_AllowRead"
			dataColumn = dataTable.Columns.Add("All_AllowRead", typeof(System.Boolean));
			dataColumn.AllowDBNull = false;
		// AllAllowCreate column mapping
		// column "All_AllowCreate"
			dataColumn = dataTable.Columns.Add("All_AllowCreate", typeof(System.Boolean));
			dataColumn.AllowDBNull = false;
		// AllAllowUpdate column mapping
		// column "All_AllowUpdate"
			dataColumn = dataTable.Columns.Add("All_AllowUpdate", typeof(System.Boolean));
			dataColumn.AllowDBNull = false;
		// AllAllowDelete column mapping
		// column "All_AllowDelete"
			dataColumn = dataTable.Columns.Add("All_AllowDelete", typeof(System.Boolean));
			dataColumn.AllowDBNull = false;
		// Added column mapping
		// column "Added"
			dataColumn = dataTable.Columns.Add("Added", typeof(System.DateTime));
			dataColumn.AllowDBNull = false;

		//Set column mappings
		// column "ObjectACLID" mapping
			bulkCopy.ColumnMappings.Add("ObjectACLID", "ObjectACLID");

		// ObjectID mapping
			bulkCopy.ColumnMappings.Add("ObjectID", "ObjectID");

		// RoleName mapping
			bulkCopy.ColumnMappings.Add("RoleName", "RoleName");

		// OwnAllowRead mapping
			bulkCopy.ColumnMappings.Add("Own_AllowRead", "Own_AllowRead");

		// OwnAllowCreate mapping
			bulkCopy.ColumnMappings.Add("Own_AllowCreate", "Own_AllowCreate");

		// OwnAllowUpdate mapping
			bulkCopy.ColumnMappings.Add("Own_AllowUpdate", "Own_AllowUpdate");

		// OwnAllowDelete mapping
			bulkCopy.ColumnMappings.Add("Own_AllowDelete", "Own_AllowDelete");

		// AllAllowRead mapping
			bulkCopy.ColumnMappings.Add("All_AllowRead", "All_AllowRead");

		// AllAllowCreate mapping
			bulkCopy.ColumnMappings.Add("All_AllowCreate", "All_AllowCreate");

		// AllAllowUpdate mapping
			bulkCopy.ColumnMappings.Add("All_AllowUpdate", "All_AllowUpdate");

		// AllAllowDelete mapping
			bulkCopy.ColumnMappings.Add("All_AllowDelete", "All_AllowDelete");

		// Added mapping
			bulkCopy.ColumnMappings.Add("Added", "Added");

			foreach (ObjectAcl entity in entities)
			{
				// Only entities in the Added state are copied; modified or unchanged entities are
				// ignored here.
				if (entity.EntityState != EntityState.Added) continue;
				
				DataRow row = dataTable.NewRow();
				// column "ObjectACLID"
				row["ObjectACLID"] = entity.ObjectAclid;
		// ObjectID
				row["ObjectID"] = entity.ObjectId;
		// RoleName
				row["RoleName"] = entity.RoleName;
		// OwnAllowRead
				row["Own_AllowRead"] = entity.OwnAllowRead;
		// OwnAllowCreate
				row["Own_AllowCreate"] = entity.OwnAllowCreate;
		// OwnAllowUpdate
				row["Own_AllowUpdate"] = entity.OwnAllowUpdate;
		// OwnAllowDelete
				row["Own_AllowDelete"] = entity.OwnAllowDelete;
		// AllAllowRead
				row["All_AllowRead"] = entity.AllAllowRead;
		// AllAllowCreate
				row["All_AllowCreate"] = entity.AllAllowCreate;
		// AllAllowUpdate
				row["All_AllowUpdate"] = entity.AllAllowUpdate;
		// AllAllowDelete
				row["All_AllowDelete"] = entity.AllAllowDelete;
		// Added
				row["Added"] = entity.Added;
				dataTable.Rows.Add(row);
			}

			// All rows are sent in one call; if it throws, no entity below is marked accepted.
			try
			{
				bulkCopy.WriteToServer(dataTable);
			}
			finally
			{
				// Closing the bulk copy releases the connection it opened for itself.
				bulkCopy.Close();
			}

// acceptchanges
			foreach (ObjectAcl entity in entities)
			{
				if (entity.EntityState != EntityState.Added) continue;
				// Accept the changes
				entity.AcceptChanges();
			}
		}
		#endregion 

		#region Insert

		/// <summary>
		/// Inserts a <see cref="ObjectAcl"/> object into the database using a stored procedure.
		///</summary>
		/// <remarks>
		///	Insert a new record into the ObjectACL table.
		/// </remarks>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="entity">The <see cref="ObjectAcl"/> object to insert.</param>
		/// <returns>True if operation is successful.</returns>
		public override bool Insert(TransactionManager transactionManager, ObjectAcl entity)
		{
			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspObjectACL_Insert", _useStoredProcedure);
			// The new key is generated by the database and returned through this output parameter;
			// size 4 is the byte width of an Int32.
			database.AddOutParameter(commandWrapper, "@ObjectAclid", DbType.Int32, 4);
 
			database.AddInParameter(commandWrapper, "@ObjectId", DbType.Guid, entity.ObjectId);
			database.AddInParameter(commandWrapper, "@RoleName", DbType.String, entity.RoleName);
			database.AddInParameter(commandWrapper, "@OwnAllowRead", DbType.Boolean, entity.OwnAllowRead);
			database.AddInParameter(commandWrapper, "@OwnAllowCreate", DbType.Boolean, entity.OwnAllowCreate);
			database.AddInParameter(commandWrapper, "@OwnAllowUpdate", DbType.Boolean, entity.OwnAllowUpdate);
			database.AddInParameter(commandWrapper, "@OwnAllowDelete", DbType.Boolean, entity.OwnAllowDelete);
			database.AddInParameter(commandWrapper, "@AllAllowRead", DbType.Boolean, entity.AllAllowRead);
			database.AddInParameter(commandWrapper, "@AllAllowCreate", DbType.Boolean, entity.AllAllowCreate);
			database.AddInParameter(commandWrapper, "@AllAllowUpdate", DbType.Boolean, entity.AllAllowUpdate);
			database.AddInParameter(commandWrapper, "@AllAllowDelete", DbType.Boolean, entity.AllAllowDelete);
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
			object pkObject = 
				database.GetParameterValue(commandWrapper, "@ObjectAclid");
			// The output value is read only after execution; if the command did not set it, the
			// cast from DBNull throws.
			entity.ObjectAclid = (int)pkObject;

			// Accepting changes after the key is assigned leaves the entity in an unchanged state
			// holding its database id.
			entity.AcceptChanges();
			OnDataRequested(new CommandEventArgs(commandWrapper, "Insert", entity));

			
			return Convert.ToBoolean(results);
		}
			

		#endregion Insert

		#region Update

		/// <summary>
		/// Updates a record in the 'ObjectACL' table. A Stored Procedure is used.
		///</summary>
		/// <remarks>
		///	Update an existing record in the ObjectACL table.
		/// </remarks>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="entity">The <see cref="ObjectAcl"/> object to update.</param>
		/// <returns>True if operation is successful.</returns>
		public override bool Update(TransactionManager transactionManager, ObjectAcl entity)
		{
			Database database = new SqlDatabase(_connectionString);

			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspObjectACL_Update", _useStoredProcedure);
			
			database.AddInParameter(commandWrapper, "@ObjectAclid", DbType.Int32, entity.ObjectAclid);
			database.AddInParameter(commandWrapper, "@ObjectId", DbType.Guid, entity.ObjectId);
			database.AddInParameter(commandWrapper, "@RoleName", DbType.String, entity.RoleName);
			database.AddInParameter(commandWrapper, "@OwnAllowRead", DbType.Boolean, entity.OwnAllowRead);
			database.AddInParameter(commandWrapper, "@OwnAllowCreate", DbType.Boolean, entity.OwnAllowCreate);
			database.AddInParameter(commandWrapper, "@OwnAllowUpdate", DbType.Boolean, entity.OwnAllowUpdate);
			database.AddInParameter(commandWrapper, "@OwnAllowDelete", DbType.Boolean, entity.OwnAllowDelete);
			database.AddInParameter(commandWrapper, "@AllAllowRead", DbType.Boolean, entity.AllAllowRead);
			database.AddInParameter(commandWrapper, "@AllAllowCreate", DbType.Boolean, entity.AllAllowCreate);
			database.AddInParameter(commandWrapper, "@AllAllowUpdate", DbType.Boolean, entity.AllAllowUpdate);
			database.AddInParameter(commandWrapper, "@AllAllowDelete", DbType.Boolean, entity.AllAllowDelete);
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
			// The tracked copy is dropped so later reads reload the updated values instead of a
			// stale cached entity.
			if (DataRepository.Provider.EnableEntityTracking)
				EntityManager.StopTracking(entity.EntityTrackingKey);
			entity.AcceptChanges();
			OnDataRequested(new CommandEventArgs(commandWrapper, "Update", entity));
			
			// An update that matches no row returns false but the entity has still accepted its
			// changes.
			return Convert.ToBoolean(results);
		}			

		#endregion
	#endregion
	} // End Class
} // End Namespace

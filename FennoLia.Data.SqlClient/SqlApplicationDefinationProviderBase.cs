#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;

using FennoLia.Data;
using FennoLia.Data.Bases;
using FennoLia.Entities;
#endregion

namespace FennoLia.Data.SqlClient
{
	/// <summary>
	/// Provides SQL Server-specific access to the methods required to interact with the underlying data store.
	/// </summary>
	public abstract class SqlApplicationDefinationProviderBase : ApplicationDefinationProviderBase
	{	
		#region Declarations
		
		private string _connectionString;
		private bool _useStoredProcedure;
		private string _providerInvariantName;
		
		#endregion
		
		#region Constructors
		
		/// <summary>
		/// Initializes a new instance of the <see cref="SqlApplicationDefinationProviderBase"/> class.
		/// </summary>
		public SqlApplicationDefinationProviderBase() : base() {}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="SqlApplicationDefinationProviderBase"/> class.
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		/// <param name="useStoredProcedure">if set to a stored procedure based database transaction is used.</param>
		/// <param name="providerInvariantName">provider's invariant name.</param>
		public SqlApplicationDefinationProviderBase(string connectionString, bool useStoredProcedure, string providerInvariantName)
		{
			_connectionString = connectionString;
			_useStoredProcedure = useStoredProcedure;
			_providerInvariantName = providerInvariantName;
		}
		
		#endregion
		
		#region Properties Region
		
		/// <summary>
		/// Gets or sets the connection string.
		/// </summary>
		/// <value>The connection string.</value>
		public string ConnectionString
		{
			get { return _connectionString; }
			set {_connectionString = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether to use stored procedure based database transactions.
		/// </summary>
		public bool UseStoredProcedure
		{
			get { return _useStoredProcedure; }
			set { _useStoredProcedure = value; }
		}
		
		/// <summary>
		/// Gets or sets the provider's invariant name.
		/// This is the name that is used to identify the .NET Framework data provider.
		/// </summary>
		public string ProviderInvariantName
		{
			get { return _providerInvariantName; }
			set { _providerInvariantName = value; }
		}
		
		#endregion
		
		#region Delete Methods

		/// <summary>
		/// 	Deletes a row from the ApplicationDefination table.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_applicationKey">. Primary Key.</param>
		/// <returns>Returns true if operation suceeds.</returns>
		/// <remarks>
		/// Deletes a row from the ApplicationDefination table using the 'ApplicationDefination_Delete' stored procedure and returns the number of rows affected.
		/// </remarks>
		public override bool Delete(TransactionManager transactionManager, System.Guid _applicationKey)
		{
			SqlDatabase database = new SqlDatabase(_connectionString);
			
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspApplicationDefination_Delete", _useStoredProcedure);
			
			// 	Original Values
			database.AddInParameter(commandWrapper, "@ApplicationKey", DbType.Guid, _applicationKey);
			
			// The Requesting event runs after every parameter is set, so handlers see the complete
			// command. Requested only fires when execution did not throw.
			OnDataRequesting(new CommandEventArgs(commandWrapper, "Delete"));
			int results = 0;
			
			if(transactionManager != null)
			{
				// When a transaction manager is passed, the command runs on its connection and
				// transaction. Otherwise it runs on its own connection from the database object.
				results = Utility.ExecuteNonQuery(transactionManager, commandWrapper);
			}
			else
			{
				results = Utility.ExecuteNonQuery(database, commandWrapper);
			}
			
			// The deleted key is dropped from the entity cache, so later lookups do not return a
			// stale instance. This runs even when no row was deleted.
			if (DataRepository.Provider.EnableEntityTracking)
			{
				string entityTrackingKey = EntityLocator.ConstructKeyFromPkItems(typeof(ApplicationDefination), _applicationKey);
				EntityManager.StopTracking(entityTrackingKey);
			}
			
			OnDataRequested(new CommandEventArgs(commandWrapper, "Delete"));
			commandWrapper = null;
			// True when at least one row was affected. Zero means the key did not exist or the
			// procedure reported no count.
			return System.Convert.ToBoolean(results);
			
		}
		#endregion 
		
		#region Find Methods
		
		/// <summary>
		/// 	Finds rows in the ApplicationDefination table that match the specified criteria. This method is more resource intensive than calling <see cref="Find(TransactionManager, IFilterParameterCollection, string, int, int, out int)"/>.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="whereClause">Specifies the conditions that columns must meet in order to be included in the results. This parameter is analogous to an SQL WHERE clause, and therefore must evaluate to a Boolean true or false value. The whereClause works just like a normal SQL WHERE clause, except you omit the "WHERE" keyword. For example: "Column1 = 'SomeValue' AND Column2 != 'AnotherValue'".
		/// Specifying a non-null <c>whereClause</c> parameter will cause all other parameters to be ignored.</param>
		/// <param name="start">An integer value that specifies the row offset in the resultset to begin returning rows from.</param>
		/// <param name="pageLength">A hint to the data provider about how many records should be returned. Note that paging behavior is dependent on the data provider actually implementing paged results.</param>
		/// <param name="count">Out. The number of records found (before paging is applied).</param>
		/// <returns>Returns a typed collection of ApplicationDefination objects.</returns>
		/// <remarks>
		/// 	Retrieves all rows and columns from the table where the logical expression specified by whereClause evaluates to true (not supported in all providers).
		/// </remarks>
		public override TList<ApplicationDefination> Find(TransactionManager transactionManager, string whereClause, int start, int pageLength, out int count)
		{
			// Signals that no total is known. It is overwritten only when the procedure returns a
			// count result set.
			count = -1;
			
			// A where clause containing ';' is refused with an empty list before any command is
			// built, so count stays -1 and no events are raised.
			if (whereClause.IndexOf(";") > -1)
			{
				return new TList<ApplicationDefination>();
			}
			
			SqlDatabase database = new SqlDatabase(_connectionString);
			
            DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspApplicationDefination_Find", _useStoredProcedure);
			
			bool _searchUsingOR = false;
			// A position greater than 0, not -1, is tested, so " OR " at the very start of the
			// clause does not switch the search to OR. A mixed clause with both AND and OR is sent
			// entirely as OR.
			if (whereClause.IndexOf(" OR ") > 0)
			{
				_searchUsingOR = true;	
			}
			database.AddInParameter(commandWrapper, "@SearchUsingOR", DbType.Boolean, _searchUsingOR);
			
			// Custom Parameters 
			database.AddInParameter(commandWrapper, "@ApplicationKey", DbType.Guid, System.DBNull.Value);
			database.AddInParameter(commandWrapper, "@ApplicationName", DbType.String, System.DBNull.Value);
			database.AddInParameter(commandWrapper, "@Realm", DbType.Guid, System.DBNull.Value);
			database.AddInParameter(commandWrapper, "@ObjectSecurity", DbType.Int32, System.DBNull.Value);
			database.AddInParameter(commandWrapper, "@FieldLevelSecurity", DbType.Int32, System.DBNull.Value);
			database.AddInParameter(commandWrapper, "@OwnerRole", DbType.String, System.DBNull.Value);
			database.AddInParameter(commandWrapper, "@ApplicationType", DbType.Int32, System.DBNull.Value);
			database.AddInParameter(commandWrapper, "@UseRealmRole", DbType.Int32, System.DBNull.Value);
			
			// parse the where clause to leverage these stored procedures
			whereClause = whereClause.Replace(" AND ", "|").Replace(" OR ", "|"); // split for AND and OR
			// The clause is lowercased before splitting, so string values such as ApplicationName
			// or OwnerRole are passed to the procedure in lower case.
			string[] whereList = whereClause.ToLower().Split('|'); // split using '|'
			char[] equalsSign = new char[] {'='};
			char[] trimChars = new char[] {'\''};
			
			foreach (string clause in whereList)
			{
				if (clause.Trim().StartsWith("applicationkey ") || clause.Trim().StartsWith("applicationkey="))
				{
					// Prefix lengths are fixed per column: 14 characters strip "applicationkey",
					// after which the leading '=' and single quotes are trimmed. For example
					// "applicationkey = 'x'" leaves "x", which must parse as a Guid or the
					// constructor throws FormatException.
					database.SetParameterValue(commandWrapper, "@ApplicationKey", new System.Guid(clause.Trim().Remove(0,14).Trim().TrimStart(equalsSign).Trim().Trim(trimChars)));
					continue;
				}

				if (clause.Trim().StartsWith("applicationname ") || clause.Trim().StartsWith("applicationname="))
				{
					database.SetParameterValue(commandWrapper, "@ApplicationName", clause.Trim().Remove(0,15).Trim().TrimStart(equalsSign).Trim().Trim(trimChars));
					continue;
				}

				if (clause.Trim().StartsWith("realm ") || clause.Trim().StartsWith("realm="))
				{
					database.SetParameterValue(commandWrapper, "@Realm", new System.Guid(clause.Trim().Remove(0,5).Trim().TrimStart(equalsSign).Trim().Trim(trimChars)));
					continue;
				}

				if (clause.Trim().StartsWith("objectsecurity ") || clause.Trim().StartsWith("objectsecurity="))
				{
					database.SetParameterValue(commandWrapper, "@ObjectSecurity", clause.Trim().Remove(0,14).Trim().TrimStart(equalsSign).Trim().Trim(trimChars));
					continue;
				}

				if (clause.Trim().StartsWith("fieldlevelsecurity ") || clause.Trim().StartsWith("fieldlevelsecurity="))
				{
					database.SetParameterValue(commandWrapper, "@FieldLevelSecurity", clause.Trim().Remove(0,18).Trim().TrimStart(equalsSign).Trim().Trim(trimChars));
					continue;
				}

				if (clause.Trim().StartsWith("ownerrole ") || clause.Trim().StartsWith("ownerrole="))
				{
					database.SetParameterValue(commandWrapper, "@OwnerRole", clause.Trim().Remove(0,9).Trim().TrimStart(equalsSign).Trim().Trim(trimChars));
					continue;
				}

				if (clause.Trim().StartsWith("applicationtype ") || clause.Trim().StartsWith("applicationtype="))
				{
					database.SetParameterValue(commandWrapper, "@ApplicationType", clause.Trim().Remove(0,15).Trim().TrimStart(equalsSign).Trim().Trim(trimChars));
					continue;
				}

				if (clause.Trim().StartsWith("userealmrole ") || clause.Trim().StartsWith("userealmrole="))
				{
					database.SetParameterValue(commandWrapper, "@UseRealmRole", clause.Trim().Remove(0,12).Trim().TrimStart(equalsSign).Trim().Trim(trimChars));
					continue;
				}

				// Any clause that names no known column throws; an empty or whitespace-only
				// clause is skipped, so an empty where clause finds every row. A null where clause
				// has already thrown NullReferenceException at the ';' check.
				if (clause.Trim().Length > 0)
					throw new ArgumentException("Unable to use this part of the where clause in this version of Find: " + clause);
			}
			
			IDataReader reader = null;
			TList<ApplicationDefination> rows = new TList<ApplicationDefination>();
			
			try
			{
				OnDataRequesting(new CommandEventArgs(commandWrapper, "Find", rows));
				
				if(transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager, commandWrapper);
				}
				else
				{
					reader = Utility.ExecuteReader(database, commandWrapper);
				}
				
				// The Find procedure returns every match. Paging by start and pageLength happens
				// client-side in Fill.
				ApplicationDefinationProviderBaseCore.Fill(reader, rows, start, pageLength);
				
				// Skip to the next result (which is the totalcount)
				if (reader.NextResult())
				{
					if (reader.Read())
					{
						// count keeps -1 unless the procedure returns a second result set that
						// holds the total.
						count = reader.GetInt32(0);
					}
				}
				OnDataRequested(new CommandEventArgs(commandWrapper, "Find", rows));
			}
			finally
			{
				if (reader != null) reader.Close();
				commandWrapper = null;
			}
			
			return rows;
			
		}
		
		/// <summary>
		/// 	Finds rows in the ApplicationDefination table that match the specified criteria.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="parameters">An object that encapsulates a varying number of filter parameters for the WHERE clause.</param>
		/// <param name="orderBy">Specifies the sort expression.</param>
		/// <param name="start">An integer value that specifies the row offset in the resultset to begin returning rows from.</param>
		/// <param name="pageLength">A hint to the data provider about how many records should be returned. Note that paging behavior is dependent on the data provider actually implementing paged results.</param>
		/// <param name="count">Out. The number of records found (before paging is applied).</param>
		/// <returns>Returns a typed collection of ApplicationDefination objects.</returns>
		public override TList<ApplicationDefination> Find(TransactionManager transactionManager, IFilterParameterCollection parameters, string orderBy, int start, int pageLength, out int count)
		{
			SqlFilterParameterCollection sqlFilter = null;
			// A null parameters collection becomes an empty filter, which makes the query
			// unfiltered.
			if (parameters != null)
				sqlFilter = parameters.GetParameters();
			else
				sqlFilter = new SqlFilterParameterCollection();
			
			// Use the database object from the Enterprise Library
			SqlDatabase database = new SqlDatabase(_connectionString);
			
            DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspApplicationDefination_Find_Dynamic", typeof(ApplicationDefinationColumn), sqlFilter, orderBy, start, pageLength);
            
            // Custom Parameters
			for(int i=0; i < sqlFilter.Count; i++)
			{
				// Filter values travel as parameters whose names come from the filter collection,
				// so they must match the placeholders that GetCommandWrapper wrote into the
				// dynamic command.
				database.AddInParameter(commandWrapper, sqlFilter[i].Name, sqlFilter[i].DbType, sqlFilter[i].GetValue());
			}
			
			TList<ApplicationDefination> rows = new TList<ApplicationDefination>();
			IDataReader reader = null;
			
			try
			{
				OnDataRequesting(new CommandEventArgs(commandWrapper, "Find", rows));
				
				if(transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager, commandWrapper);
				}
				else
				{
					reader = Utility.ExecuteReader(database, commandWrapper);
				}
				
				// fill all rows
				ApplicationDefinationProviderBaseCore.Fill(reader, rows, 0, int.MaxValue);
                // The procedure pages on the server, so every row is filled, and rows.Count serves
                // as the count unless a total-count result set is returned.
                count = rows.Count;
				
				// Skip to the next result (which is the totalcount)
				if (reader.NextResult())
				{
					if (reader.Read())
					{
						count = reader.GetInt32(0);
					}
				}
				
				OnDataRequested(new CommandEventArgs(commandWrapper, "Find", rows));
			}
			finally
			{
				if (reader != null) reader.Close();
				commandWrapper = null;
			}
			
			return rows;
		}

		#endregion
		
		#region Get Methods
		
		/// <summary>
		/// 	Gets all rows from the ApplicationDefination table.
		/// </summary>
		/// <param name="start">An integer value that specifies the row offset in the resultset to begin returning rows from.</param>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="pageLength">A hint to the data provider about how many records should be returned. Note that paging behavior is dependent on the data provider actually implementing paged results.</param>
		/// <param name="count">Out. The number of records found (before paging is applied).</param>
		/// <returns>Returns a typed collection of ApplicationDefination objects.</returns>
		public override TList<ApplicationDefination> GetAll(TransactionManager transactionManager, int start, int pageLength, out int count)
		{
			SqlDatabase database = new SqlDatabase(_connectionString);
			
            DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspApplicationDefination_Get_List", _useStoredProcedure);
			
			IDataReader reader = null;
			
			TList<ApplicationDefination> rows = new TList<ApplicationDefination>();

			try
			{
				OnDataRequesting(new CommandEventArgs(commandWrapper, "GetAll", rows));

				if(transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager, commandWrapper);
				}
				else
				{
					reader = Utility.ExecuteReader(database, commandWrapper);
				}

				ApplicationDefinationProviderBaseCore.Fill(reader, rows, start, pageLength);
				
				// grab the totalCount from the next result, if any
				count = -1;
				if (reader.NextResult())
				{
					if (reader.Read())
					{
						count = reader.GetInt32(0);
					}
				}

				OnDataRequested(new CommandEventArgs(commandWrapper, "GetAll", rows));
			}
			finally
			{
				if (reader != null) reader.Close();
				commandWrapper = null;
			}
			return rows;
		}
		
		/// <summary>
		/// 	Gets rows from the datasource based on the current state of the object and using keyset paging.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="whereClause">Specifies the conditions of the underlying select statement that returns the results.</param>
		/// <param name="orderBy">Specifies the sort expression to use for the query and hence the keys.</param>
		/// <param name="start">Identifies the 0-based ordinal, or alphabetical letter, at which to begin the query.</param>
		/// <param name="pageLength">Indicates the requested maximum number of entities that can be returned.</param>
		/// <param name="count">The (possible constrained by the processing instruction) number of results.</param>
		/// <returns>A TList of ApplicationDefination objects.</returns>
		public override TList<ApplicationDefination> GetPaged(TransactionManager transactionManager, string whereClause, string orderBy, int start, int pageLength, out int count)
		{
			SqlDatabase database = new SqlDatabase(_connectionString);
			
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspApplicationDefination_GetPaged", _useStoredProcedure);			
					
            if (commandWrapper.CommandType == CommandType.Text
                && commandWrapper.CommandText != null
            )
            {
                // Only for text commands, a random eight-hex-character suffix is appended to every
                // PAGE_INDEX token in the command text. This gives each call its own name, so
                // concurrent paged queries do not reuse the same identifier.
                commandWrapper.CommandText = commandWrapper.CommandText.Replace(SqlUtil.PAGE_INDEX, SqlUtil.PAGE_INDEX + System.Guid.NewGuid().ToString("N").Substring(0,8));
			}
			
			// The where clause and order-by are passed as parameters to the GetPaged procedure,
			// which applies them itself. No parsing or ';' check is done here, unlike the string
			// Find.
			database.AddInParameter(commandWrapper, "@WhereClause", DbType.String, whereClause);
			database.AddInParameter(commandWrapper, "@OrderBy", DbType.String, orderBy);
			database.AddInParameter(commandWrapper, "@PageIndex", DbType.Int32, start);
			database.AddInParameter(commandWrapper, "@PageSize", DbType.Int32, pageLength);
			
			IDataReader reader = null;
			TList<ApplicationDefination> rows = new TList<ApplicationDefination>();
			
			try
			{
				OnDataRequesting(new CommandEventArgs(commandWrapper, "GetPaged", rows));
				
				if(transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager, commandWrapper);
				}
				else
				{
					reader = Utility.ExecuteReader(database, commandWrapper);
				}

				// Paging was already done by the procedure through @PageIndex and @PageSize, so
				// every returned row is kept.
				ApplicationDefinationProviderBaseCore.Fill(reader, rows, 0, int.MaxValue);
				
				// read the total count
				count = rows.Count;
				if (reader.NextResult())
				{
					if (reader.Read())
					{
						count = reader.GetInt32(0);
					}
				}
				
				OnDataRequested(new CommandEventArgs(commandWrapper, "GetPaged", rows));
			}
			catch(Exception)
			{
				throw;
			}
			finally
			{
				if (reader != null) reader.Close();
				commandWrapper = null;
			}
			return rows;
		}

		/// <summary>
		/// 	Gets rows from the ApplicationDefination table through the "Application_ApplicationRealm" foreign key.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_realm">. Foreign Key.</param>
		/// <param name="start">An integer value that specifies the row offset in the resultset to begin returning rows from.</param>
		/// <param name="pageLength">A hint to the data provider about how many records should be returned. Note that paging behavior is dependent on the data provider actually implementing paged results.</param>
		/// <param name="count">Out. The number of records found (before paging is applied).</param>
		/// <returns>Returns a typed collection of ApplicationDefination objects.</returns>
		public override TList<ApplicationDefination> GetByRealm(TransactionManager transactionManager, System.Guid _realm, int start, int pageLength, out int count)
		{
			SqlDatabase database = new SqlDatabase(_connectionString);
			
            DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspApplicationDefination_GetByRealm", _useStoredProcedure);
			database.AddInParameter(commandWrapper, "@Realm", DbType.Guid, _realm);
			
			IDataReader reader = null;
			
			TList<ApplicationDefination> rows = new TList<ApplicationDefination>();
			
			try
			{
				OnDataRequesting(new CommandEventArgs(commandWrapper, "GetByRealm", rows));
				
				if(transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager, commandWrapper);
				}
				else
				{
					reader = Utility.ExecuteReader(database, commandWrapper);
				}
				
				ApplicationDefinationProviderBaseCore.Fill(reader, rows, start, pageLength);
				
				// grab the totalCount from the next result, if any
				count = -1;
				if (reader.NextResult())
				{
					if (reader.Read())
					{
						count = reader.GetInt32(0);
					}
				}
				OnDataRequested(new CommandEventArgs(commandWrapper, "GetByRealm", rows));
			}
			finally
			{
				if (reader != null) reader.Close();
				commandWrapper = null;
			}
			return rows;
		}
			
		/// <summary>
		/// 	Gets a row from the ApplicationDefination table using the 'ApplicationDefination_Key' stored procedure.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_applicationKey">. Primary Key.</param>
		/// <param name="start">An integer value that specifies the row offset in the resultset to begin returning rows from.</param>
		/// <param name="pageLength">A hint to the data provider about how many records should be returned. Note that paging behavior is dependent on the data provider actually implementing paged results.</param>
		/// <param name="count">Out. The number of records found (before paging is applied).</param>
		/// <returns>Returns an instance of the <see cref="ApplicationDefination"/> class.</returns>
		/// <exception cref="System.Data.DataException">More than one row matches the key.</exception>
		public override ApplicationDefination GetByApplicationKey(TransactionManager transactionManager, System.Guid _applicationKey, int start, int pageLength, out int count)
		{
			SqlDatabase database = new SqlDatabase(_connectionString);
			
            DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspApplicationDefination_GetByApplicationKey", _useStoredProcedure);
			database.AddInParameter(commandWrapper, "@ApplicationKey", DbType.Guid, _applicationKey);
			
			IDataReader reader = null;
			
			TList<ApplicationDefination> rows = new TList<ApplicationDefination>();

			try
			{
				OnDataRequesting(new CommandEventArgs(commandWrapper, "GetByApplicationKey", rows));

				if(transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager, commandWrapper);	
				}
				else
				{
					reader = Utility.ExecuteReader(database, commandWrapper);
				}

				ApplicationDefinationProviderBaseCore.Fill(reader, rows, start, pageLength);

				// grab the totalCount from the next result, if any
				count = -1;
				if (reader.NextResult())
				{
					if (reader.Read())
					{
						count = reader.GetInt32(0);
					}
				}

				OnDataRequested(new CommandEventArgs(commandWrapper, "GetByApplicationKey", rows));
			}
			finally
			{
				if (reader != null) reader.Close();
				commandWrapper = null;
			}
			
			// Zero rows returns null rather than throwing. More than one row for a primary key
			// means the data is inconsistent, so a DataException is thrown. Because of start and
			// pageLength, a page that skips the row also returns null.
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
		/// 	Inserts all added rows into the ApplicationDefination table using SqlBulkCopy.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="entities">The ApplicationDefination objects to insert.</param>
		public override void BulkInsert(TransactionManager transactionManager, TList<ApplicationDefination> entities)
		{
			//	Create the BulkCopy object
			SqlBulkCopy bulkCopy = null;
			// A manager that exists but is not open is ignored, and the copy runs on its own
			// connection outside that transaction.
			if (transactionManager != null && transactionManager.IsOpen)
			{
			// Get the connection object to database
			SqlConnection connection = transactionManager.TransactionObject.Connection as SqlConnection;
			SqlTransaction trans = transactionManager.TransactionObject as SqlTransaction;
			//	Override bulkCopy object with a BulkCopy object that includes a transaction object
			bulkCopy = new SqlBulkCopy(connection, SqlBulkCopyOptions.CheckConstraints, trans);
			}
			else
			{
			// CheckConstraints makes SQL Server enforce table constraints, which it skips for bulk
			// copy by default.
			bulkCopy = new SqlBulkCopy(_connectionString, SqlBulkCopyOptions.CheckConstraints);
			}
			
			//	Sets the timeout of the BulkCopy.
			bulkCopy.BulkCopyTimeout = 360;
			
			//	[Required] Sets the destination table name BulkCopy object
			bulkCopy.DestinationTableName = "ApplicationDefination";
			
			//	Instantiate the DataTable
			DataTable table = new DataTable();
				// The column names and CLR types must match both the entity properties and the
				// columns named in the mappings below. AllowDBNull=false makes a null value fail
				// while the row is being added, before anything is sent.
				DataColumn col = null;
				
					// Create Column Mappings
				col = table.Columns.Add("ApplicationKey", typeof(System.Guid));
				col.AllowDBNull = false;
					
				col = table.Columns.Add("ApplicationName", typeof(System.String));
				col.AllowDBNull = false;
					
				col = table.Columns.Add("Realm", typeof(System.Guid));
				col.AllowDBNull = false;
					
				col = table.Columns.Add("ObjectSecurity", typeof(System.Int32));
				col.AllowDBNull = false;
					
				col = table.Columns.Add("FieldLevelSecurity", typeof(System.Int32));
				col.AllowDBNull = false;
					
				col = table.Columns.Add("OwnerRole", typeof(System.String));
				col.AllowDBNull = false;
					
				col = table.Columns.Add("ApplicationType", typeof(System.Int32));
				col.AllowDBNull = false;
					
				col = table.Columns.Add("UseRealmRole", typeof(System.Int32));
				col.AllowDBNull = false;
					
				
			// Set the Column Mappings
			bulkCopy.ColumnMappings.Add("ApplicationKey","ApplicationKey");
			bulkCopy.ColumnMappings.Add("ApplicationName","ApplicationName");
			bulkCopy.ColumnMappings.Add("Realm","Realm");
			bulkCopy.ColumnMappings.Add("ObjectSecurity","ObjectSecurity");
			bulkCopy.ColumnMappings.Add("FieldLevelSecurity","FieldLevelSecurity");
			bulkCopy.ColumnMappings.Add("OwnerRole","OwnerRole");
			bulkCopy.ColumnMappings.Add("ApplicationType","ApplicationType");
			bulkCopy.ColumnMappings.Add("UseRealmRole","UseRealmRole");
			

			//	Fill the DataTable with ApplicationDefination objects
			foreach (ApplicationDefination entity in entities)
			{
			// Only entities in the Added state are copied. Modified or deleted entities in the
			// list are left untouched.
			if (entity.EntityState != EntityState.Added) continue;

			#region Fill The DataTable
				DataRow row = table.NewRow();
					 
				row["ApplicationKey"] = entity.ApplicationKey;
				row["ApplicationName"] = entity.ApplicationName;
				row["Realm"] = entity.Realm;
				row["ObjectSecurity"] = entity.ObjectSecurity;
				row["FieldLevelSecurity"] = entity.FieldLevelSecurity;
				row["OwnerRole"] = entity.OwnerRole;
				row["ApplicationType"] = entity.ApplicationType;
				row["UseRealmRole"] = entity.UseRealmRole;
				table.Rows.Add(row);
				#endregion
			
			}

			//	Copy the DataTable to the database using the BulkCopy object
			try
			{
				bulkCopy.WriteToServer(table);
			}
			finally
			{
				// Closing the bulk copy releases the connection it opened for itself.
				bulkCopy.Close();
			}
			
			//	Accept all changes
			foreach (ApplicationDefination entity in entities)
			{
			// AcceptChanges runs only after WriteToServer returns, so if the copy fails, the
			// entities keep their Added state and can be retried.
			if (entity.EntityState != EntityState.Added) continue;
			entity.AcceptChanges();
			}
		}
		#endregion
		
		#region Insert Methods
				
		/// <summary>
		/// Inserts a ApplicationDefination object into the database using a stored procedure.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="entity">The ApplicationDefination object to insert.</param>
		/// <returns>Returns true if operation suceeds.</returns>
		/// <remarks>
		/// After inserting, the <see cref="EntityBase.AcceptChanges()"/> method is called on the entity parameter passed in.
		/// </remarks>
		public override bool Insert(TransactionManager transactionManager, ApplicationDefination entity)
		{	
			SqlDatabase database = new SqlDatabase(_connectionString);
			
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspApplicationDefination_Insert", _useStoredProcedure);
				
			database.AddInParameter(commandWrapper, "@ApplicationKey", DbType.Guid, entity.ApplicationKey);
			database.AddInParameter(commandWrapper, "@ApplicationName", DbType.String, entity.ApplicationName);
			database.AddInParameter(commandWrapper, "@Realm", DbType.Guid, entity.Realm);
			database.AddInParameter(commandWrapper, "@ObjectSecurity", DbType.Int32, entity.ObjectSecurity);
			database.AddInParameter(commandWrapper, "@FieldLevelSecurity", DbType.Int32, entity.FieldLevelSecurity);
			database.AddInParameter(commandWrapper, "@OwnerRole", DbType.String, entity.OwnerRole);
			database.AddInParameter(commandWrapper, "@ApplicationType", DbType.Int32, entity.ApplicationType);
			database.AddInParameter(commandWrapper, "@UseRealmRole", DbType.Int32, entity.UseRealmRole);
					
			int results = 0;
			OnDataRequesting(new CommandEventArgs(commandWrapper, "Insert", entity));
			
			if(transactionManager != null)
			{
				results = Utility.ExecuteNonQuery(transactionManager, commandWrapper);
			}
			else
			{
				results = Utility.ExecuteNonQuery(database, commandWrapper);
			}
			// if we have an OriginalKey (e.g. the PK has been updated) fix the ApplicationKey =(OriginalKey)
			entity.OriginalApplicationKey = entity.ApplicationKey;

			// AcceptChanges runs whatever the affected-row count is, so the entity is marked
			// unchanged even when results is 0.
			entity.AcceptChanges();
			OnDataRequested(new CommandEventArgs(commandWrapper, "Insert", entity));
			return System.Convert.ToBoolean(results);
		}
		#endregion
		
		#region Update Methods
		
		/// <summary>
		/// Updates an existing ApplicationDefination object.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="entity">The ApplicationDefination object to update. It must have a valid primary key.</param>
		/// <returns>Returns true if operation suceeds.</returns>
		/// <remarks>
		/// After updating, the AcceptChanges() method is called on the entity parameter passed in.
		/// <para>
		/// Updates a row in the ApplicationDefination table using the 'ApplicationDefination_Update' stored procedure.
		/// </para>
		/// </remarks>
		public override bool Update(TransactionManager transactionManager, ApplicationDefination entity)
		{
			SqlDatabase database = new SqlDatabase(_connectionString);
			
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspApplicationDefination_Update", _useStoredProcedure);
			
			database.AddInParameter(commandWrapper, "@ApplicationKey", DbType.Guid, entity.ApplicationKey);
			
			// The original key identifies the row to update, which lets @ApplicationKey carry a
			// changed primary key value.
			database.AddInParameter(commandWrapper, "@OriginalApplicationKey", DbType.Guid, entity.OriginalApplicationKey);
			
			database.AddInParameter(commandWrapper, "@ApplicationName", DbType.String, entity.ApplicationName);
			database.AddInParameter(commandWrapper, "@Realm", DbType.Guid, entity.Realm);
			database.AddInParameter(commandWrapper, "@ObjectSecurity", DbType.Int32, entity.ObjectSecurity);
			database.AddInParameter(commandWrapper, "@FieldLevelSecurity", DbType.Int32, entity.FieldLevelSecurity);
			database.AddInParameter(commandWrapper, "@OwnerRole", DbType.String, entity.OwnerRole);
			database.AddInParameter(commandWrapper, "@ApplicationType", DbType.Int32, entity.ApplicationType);
			database.AddInParameter(commandWrapper, "@UseRealmRole", DbType.Int32, entity.UseRealmRole);
		
			int results = 0;
			OnDataRequesting(new CommandEventArgs(commandWrapper, "Update", entity));
			
			if(transactionManager != null)
			{
				results = Utility.ExecuteNonQuery(transactionManager, commandWrapper);
			}
			else
			{
				results = Utility.ExecuteNonQuery(database, commandWrapper);
			}
			
			// The tracking key is computed before OriginalApplicationKey is reset, so the cache
			// entry for the pre-update key is the one that is dropped.
			if (DataRepository.Provider.EnableEntityTracking)
				EntityManager.StopTracking(entity.EntityTrackingKey);
			// Realigning the original key with the current key makes the next Update target the
			// row as it now stands.
			entity.OriginalApplicationKey = entity.ApplicationKey;

			entity.AcceptChanges();
			OnDataRequested(new CommandEventArgs(commandWrapper, "Update", entity));
			return System.Convert.ToBoolean(results);
		}
		#endregion
	}
}

namespace FennoLia.Data.SqlClient
{
	#region Using Directives
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.Common;
	using System.Data.SqlClient;

	using Microsoft.Practices.EnterpriseLibrary.Data;
	using Microsoft.Practices.EnterpriseLibrary.Data.Sql;

	using FennoLia.Entities;
	using FennoLia.Data;
	using FennoLia.Data.Bases;
	#endregion

	/// <summary>
	/// This class is the Sql implementation of the FieldDefinitionProviderBase abstract class.
	/// </summary>
	public abstract class SqlFieldDefinitionProviderBase : FieldDefinitionProviderBase
	{
		#region Private Declarations
		// Declare a ConnectionString property.
		private string _connectionString;
		
		// Declare a UseStoredProcedure property.
		private bool _useStoredProcedure;
		
		// Declare a ProviderInvariantName property.
		private string _providerInvariantName;
		#endregion
		
		#region Constructors
		/// <summary>		
		/// Initializes a new instance of the <see cref="SqlFieldDefinitionProviderBase"/> class.
		/// </summary>
		public SqlFieldDefinitionProviderBase()
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="SqlFieldDefinitionProviderBase"/> class.
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		/// <param name="useStoredProcedure">if set to <c>true</c> [use stored procedure].</param>
		/// <param name="providerInvariantName">Name of the provider invariant.</param>
		public SqlFieldDefinitionProviderBase(string connectionString, bool useStoredProcedure, string providerInvariantName)
		{
			_connectionString = connectionString;
			_useStoredProcedure = useStoredProcedure;
			_providerInvariantName = providerInvariantName;
		}
		#endregion

		#region Properties
		
		/// <summary>
		/// Gets or sets the ConnectionString property.
		/// </summary>
		public string ConnectionString
		{
			get { return _connectionString; }
			set { _connectionString = value; }
		}
		
		/// <summary>
		/// Gets or sets the UseStoredProcedure property.
		/// </summary>
		public bool UseStoredProcedure
		{
			get { return _useStoredProcedure; }
			set { _useStoredProcedure = value; }
		}
		
		/// <summary>
		/// Gets or sets the ProviderInvariantName property.
		/// </summary>
		public string ProviderInvariantName
		{
			get { return _providerInvariantName; }
			set { _providerInvariantName = value; }
		}
		
		#endregion
		
		#region Delete Methods

        /// <summary>
        /// 	<para>Deletes a row from the 'dbo.FieldDefinition' table.</para>
        /// </summary>
        /// <param name="_fieldId"> Primary Key.</param>
        /// <remarks>
        /// Deletes based on primary key(s).
        /// </remarks>
        /// <returns>Returns true if operation is successful.</returns>
		public override bool Delete(TransactionManager transactionManager, System.Guid _fieldId)
		{
			// A new SqlDatabase is built from the current connection string on every call, so
			// changing ConnectionString affects the next call.
			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspFieldDefinition_Delete", _useStoredProcedure);
			database.AddInParameter(commandWrapper, "@FieldId", DbType.Guid, _fieldId);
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
			// The tracking key is built from the type and the primary key, and tracking is dropped
			// even when no row was deleted. If the command throws, tracking and OnDataRequested
			// are both skipped.
			if (DataRepository.Provider.EnableEntityTracking)
			{
				string key = EntityLocator.ConstructKeyFromPkItems(typeof(FieldDefinition), _fieldId);
				EntityManager.StopTracking(key);
			}
			
			OnDataRequested(new CommandEventArgs(commandWrapper, "Delete"));
			commandWrapper = null;
			// Any nonzero count, including -1, gives true. Only 0 gives false.
			return Convert.ToBoolean(results);
		}
		
		#endregion
		
		#region Find Methods
        /// <summary>
        ///		Gets a TList&lt;FieldDefinition&gt; object from the dbo.FieldDefinition table 
        ///		The select is parameterized based upon the where clause sent in.
        /// </summary>
        /// <param name="transactionManager">A TransactionManager object.</param>
        /// <param name="whereClause">A SQL WHERE clause (Pass the where clause without the 'WHERE ' text).</param>
        /// <param name="start">Row number at which to start reading.</param>
        /// <param name="pageLength">Number of rows to return.</param>
        /// <param name="count">out parameters: returns the total records matches the parameters.</param>
        /// <returns>An entity collection containing the results.</returns>
		public override  FennoLia.Entities.TList<FieldDefinition> Find(TransactionManager transactionManager, string whereClause, int start, int pageLength, out int count)
		{
			count = -1;
			
			// A clause containing ';' is refused without touching the database: the caller gets an
			// empty list and count stays -1.
			if (whereClause.IndexOf(";") > -1) // if there is a ';' then it is an invalid WHERE clause
				return new TList<FieldDefinition>();

			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspFieldDefinition_Find", _useStoredProcedure);

			// Look to see if there is an OR use in the where clause
			bool orUse = false;
			// The check is case-sensitive and needs a space on each side. One " OR " anywhere
			// switches the whole search to OR mode, so every condition is joined the same way and
			// AND and OR cannot be mixed in one clause.
			if (whereClause.IndexOf(" OR ") > 0)
				orUse = true;
			database.AddInParameter(commandWrapper, "@SearchUsingOR", DbType.Boolean, orUse);
						
			// Declare input paramters, assigning DBNULL by default if value passed in is null.
			database.AddInParameter(commandWrapper, "@FieldId", DbType.Guid, DBNull.Value);
			database.AddInParameter(commandWrapper, "@ObjectId", DbType.Guid, DBNull.Value);
			database.AddInParameter(commandWrapper, "@FieldName", DbType.String, DBNull.Value);
			database.AddInParameter(commandWrapper, "@FieldDataType", DbType.String, DBNull.Value);
			database.AddInParameter(commandWrapper, "@IsRequired", DbType.Boolean, DBNull.Value);
			database.AddInParameter(commandWrapper, "@SecurityEnabled", DbType.Boolean, DBNull.Value);

			// The split runs before ToLower, so only upper-case " AND " and " OR " with single
			// spaces around them act as separators. A lower-case "and" stays inside its part, and
			// that part then fails to match a column.
			whereClause = whereClause.Replace(" AND ", "|").Replace(" OR ", "|");

			// Lowercasing the whole clause also lowercases the values, so FieldName and
			// FieldDataType are searched with lower-cased text.
			string[] whereParts = whereClause.ToLower().Split('|');
			char[] equalsSign = new char[]{'='};

			foreach(string wherePart in whereParts)
			{
				// Requiring a space or '=' after the column name keeps one name from matching as
				// the prefix of a longer one. That makes the order of these checks irrelevant.
				if (wherePart.Trim().StartsWith("fieldid ") || wherePart.Trim().StartsWith("fieldid="))
				{
					// Remove(0, 7) drops the seven letters of "fieldid". For "fieldid = 'x'" this
					// leaves " = 'x'", and the trims then strip spaces, the '=' and the quotes,
					// leaving x. Text that is not a valid GUID makes the Guid constructor throw.
					database.SetParameterValue(commandWrapper, "@FieldId", new Guid(wherePart.Trim().Remove(0, 7).Trim().TrimStart(equalsSign).Trim().Trim('\'') ));
					continue;
				}
				
				if (wherePart.Trim().StartsWith("objectid ") || wherePart.Trim().StartsWith("objectid="))
				{
					// Remove(0, 8) drops "objectid" and leaves the value to be parsed as a GUID,
					// as above.
					database.SetParameterValue(commandWrapper, "@ObjectId", new Guid(wherePart.Trim().Remove(0, 8).Trim().TrimStart(equalsSign).Trim().Trim('\'') ));
					continue;
				}
				
				if (wherePart.Trim().StartsWith("fieldname ") || wherePart.Trim().StartsWith("fieldname="))
				{
					// Remove(0, 9) drops "fieldname". Only leading '=' characters and outer quotes
					// are removed, so other operators stay part of the value.
					database.SetParameterValue(commandWrapper, "@FieldName", wherePart.Trim().Remove(0, 9).Trim().TrimStart(equalsSign).Trim().Trim('\''));
					continue;
				}
				
				if (wherePart.Trim().StartsWith("fielddatatype ") || wherePart.Trim().StartsWith("fielddatatype="))
				{
					// Remove(0, 13) drops "fielddatatype".
					database.SetParameterValue(commandWrapper, "@FieldDataType", wherePart.Trim().Remove(0, 13).Trim().TrimStart(equalsSign).Trim().Trim('\''));
					continue;
				}
				
				if (wherePart.Trim().StartsWith("isrequired ") || wherePart.Trim().StartsWith("isrequired="))
				{
					// Remove(0, 10) drops "isrequired". The remaining text goes unconverted into
					// the Boolean-typed parameter.
					database.SetParameterValue(commandWrapper, "@IsRequired", wherePart.Trim().Remove(0, 10).Trim().TrimStart(equalsSign).Trim().Trim('\''));
					continue;
				}
				
				if (wherePart.Trim().StartsWith("securityenabled ") || wherePart.Trim().StartsWith("securityenabled="))
				{
					// Remove(0, 15) drops "securityenabled". As with IsRequired, the text is
					// passed as it stands.
					database.SetParameterValue(commandWrapper, "@SecurityEnabled", wherePart.Trim().Remove(0, 15).Trim().TrimStart(equalsSign).Trim().Trim('\''));
					continue;
				}
				
				// Empty parts, for example from trailing separators, are skipped. Any other part
				// that names no known column stops the search with an ArgumentException before the
				// command runs.
				if (wherePart.Trim().Length > 0)
					throw new ArgumentException("Unable to use this part of the where clause in this version of Find: " + wherePart);
			}

			IDataReader reader = null;
			TList<FieldDefinition> rows = new TList<FieldDefinition>();
			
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
				// fill the collection
				FieldDefinitionProviderBaseCore.Fill(reader, rows, start, pageLength);
				
				// try to get the total records returned in the result set
				if ( reader.NextResult() )
					if ( reader.Read() )
						count = reader.GetInt32(0);
				OnDataRequested(new CommandEventArgs(commandWrapper, "Find", rows));
			}
			finally
			{	
				// Closing in finally releases the reader even when Fill throws. In that case
				// OnDataRequested is not raised.
				if (reader != null) reader.Close();
				commandWrapper = null;
			}
			return rows;
		}
		
        /// <summary>
        ///		Gets a TList&lt;FieldDefinition&gt; object from the dbo.FieldDefinition table 
        ///		The select is parameterized based upon the 'parameters' Collection.
        /// </summary>
        /// <param name="transactionManager">A TransactionManager object.</param>
        /// <param name="parameters">An IFilterParameterCollection  Collection with the parameter values for the select.</param>
        /// <param name="orderBy">A SQL ORDER BY clause (Pass the ORDER BY text without the 'ORDER BY ' text).</param>
        /// <param name="start">Row number at which to start reading.</param>
        /// <param name="pageLength">Number of rows to return.</param>
        /// <param name="count">out parameters: returns the total records matches the parameters.</param>
		public override FennoLia.Entities.TList<FieldDefinition> Find(TransactionManager transactionManager, IFilterParameterCollection parameters, string orderBy, int start, int pageLength, out int count)
		{
			// A null collection becomes an empty one, so the command is built with no filter
			// parameters.
			SqlFilterParameterCollection myParams = null;
			if (parameters == null)
				myParams = new SqlFilterParameterCollection();
			else
				myParams = parameters.GetParameters();
			
			Database database = new SqlDatabase(_connectionString);
			// start and pageLength are given to the command builder here, which is why every row
			// the command returns is kept further down.
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspFieldDefinition_Find_Dynamic", typeof(FieldDefinitionColumn), myParams, orderBy, start, pageLength);
			
			for (int i = 0; i < myParams.Count; i++)
			{
				SqlFilterParameter p = myParams[i];
				// Each filter's value is bound under the name the filter carries, after the
				// command text has been built from the same collection.
				database.AddInParameter(commandWrapper, p.Name, p.DbType, p.GetValue());
			}

			TList<FieldDefinition> rows = new TList<FieldDefinition>();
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
				// fill the collection
				Fill(reader, rows, 0, int.MaxValue);
				
				// try to get the total records returned in the result set
				count = rows.Count;
				
				// count already holds rows.Count. It is replaced only when the reader returns a
				// second result set that has at least one row.
				if ( reader.NextResult() )
					if ( reader.Read() )
						count = reader.GetInt32(0);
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
		
		#region Get By Index Methods
		#region GetAll

        /// <summary>
        /// 	<para>Gets all rows from the datasource.</para>
        /// </summary>
        /// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
        /// <param name="start">Row number at which to start reading, numbered from 0.</param>
        /// <param name="pageLength">Number of rows to return.</param>
        /// <param name="count">out parameters: returns the total records matches the parameters.</param>
        /// <remarks>Operates by enumerating through all items of dbo.FieldDefinition</remarks>
        /// <returns><see cref="TList{FieldDefinition}"/> class.</returns>
		public override FennoLia.Entities.TList<FieldDefinition> GetAll(TransactionManager transactionManager, int start, int pageLength, out int count)
		{
			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspFieldDefinition_Get_List", _useStoredProcedure);
			IDataReader reader = null;
			TList<FieldDefinition> rows = new TList<FieldDefinition>();
			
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

				// try to get the total records returned in the result set
				count = -1;
				// If the command returns no second result set, or that set is empty, count is left
				// at -1 rather than the number of rows read.
				if ( reader.NextResult() )
					if ( reader.Read() )
						count = reader.GetInt32(0);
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
		/// <para>Gets rows from the datasource based on the WHERE clause</para>
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="whereClause">The value to provide for the WHERE Clause</param>
        /// <param name="orderBy">The value to provide for the ORDER BY Clause</param>
        /// <param name="start">Row number at which to start reading, numbered from 0.</param>
        /// <param name="pageLength">Number of rows to return.</param>
        /// <param name="count">out parameters: returns the total records matches the parameters.</param>
        /// <remarks>Operates by enumerating through items in dbo.FieldDefinition that match the WHERE clause.</remarks>
        /// <returns><see cref="TList{FieldDefinition}"/> class.</returns>
		public override FennoLia.Entities.TList<FieldDefinition> GetPaged(TransactionManager transactionManager, string whereClause, string orderBy, int start, int pageLength, out int count)
		{
			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspFieldDefinition_GetPaged", _useStoredProcedure);

			if (commandWrapper.CommandType == System.Data.CommandType.Text && commandWrapper.CommandText != null)
			{
				// Only plain-text commands are rewritten. The token gets the first 8 of the 32 hex
				// digits of a new GUID in "N" format, for example PAGE_INDEX followed by
				// "3f2a9c1b", so its text differs from call to call.
				commandWrapper.CommandText = commandWrapper.CommandText.Replace(SqlUtil.PAGE_INDEX, SqlUtil.PAGE_INDEX + Guid.NewGuid().ToString("N").Substring(0, 8));
			}

			database.AddInParameter(commandWrapper, "@WhereClause", DbType.String, whereClause);
			database.AddInParameter(commandWrapper, "@OrderBy", DbType.String, orderBy);
			// start is bound to @PageIndex and pageLength to @PageSize. The command does the
			// paging, so Fill below keeps all rows.
			database.AddInParameter(commandWrapper, "@PageIndex", DbType.Int32, start);
			database.AddInParameter(commandWrapper, "@PageSize", DbType.Int32, pageLength);

			IDataReader reader = null;
			TList<FieldDefinition> rows = new TList<FieldDefinition>();
			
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
				Fill(reader, rows, 0, int.MaxValue);

				// try to get the total records returned in the result set
				count = rows.Count;
				
				// As in the dynamic Find, count falls back to the number of rows read on this page
				// unless a second result set supplies a total.
				if ( reader.NextResult() )
					if ( reader.Read() )
						count = reader.GetInt32(0);
				OnDataRequested(new CommandEventArgs(commandWrapper, "GetPaged", rows));
			}
			catch (System.Exception)
			{
				// Rethrowing with a bare throw keeps the original stack trace. The finally block
				// still closes the reader.
				throw;
			}
			finally
			{
				if (reader != null) reader.Close();
				commandWrapper = null;
			}

			return rows;
		}
		#endregion
		
		#region GetByObjectId

        /// <summary>
        /// 	<para>Gets rows from the datasource based on the ObjectId.</para>
        /// </summary>
        /// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
        /// <param name="_objectId"> ObjectID.</param>
        /// <param name="start">Row number at which to start reading, numbered from 0.</param>
        /// <param name="pageLength">Number of rows to return.</param>
        /// <param name="count">out parameters: returns the total records matches the parameters.</param>
        /// <remarks>Operates by enumerating through items in dbo.FieldDefinition that match the ObjectId.</remarks>
        /// <returns><see cref="TList{FieldDefinition}"/> class.</returns>
		public override FennoLia.Entities.TList<FieldDefinition> GetByObjectId(TransactionManager transactionManager, System.Guid _objectId, int start, int pageLength, out int count)
		{
			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspFieldDefinition_GetByObjectId", _useStoredProcedure);
			database.AddInParameter(commandWrapper, "@ObjectId", DbType.Guid, _objectId);
			IDataReader reader = null;
			TList<FieldDefinition> rows = new TList<FieldDefinition>();
			
			try
			{
				OnDataRequesting(new CommandEventArgs(commandWrapper, "GetByObjectId", rows));
				if (transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager, commandWrapper);
				}
				else
				{
					reader = Utility.ExecuteReader(database, commandWrapper);
				}
				Fill(reader, rows, start, pageLength);

				// try to get the total records returned in the result set
				count = -1;
				if ( reader.NextResult() )
					if ( reader.Read() )
						count = reader.GetInt32(0);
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
		
		#region GetByFieldId
		/// <summary>
		/// 	<para>Gets a row from the datasource based on the primary key.</para>
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_fieldId"> Primary Key.</param>
        /// <param name="start">Row number at which to start reading, numbered from 0.</param>
        /// <param name="pageLength">Number of rows to return.</param>
        /// <param name="count">out parameters: returns the total records matches the parameters.</param>
        /// <remarks>Operates by enumerating through items in dbo.FieldDefinition that match the FieldId.</remarks>
        /// <returns><see cref="FieldDefinition"/> class.</returns>
		public override FennoLia.Entities.FieldDefinition GetByFieldId(TransactionManager transactionManager, System.Guid _fieldId, int start, int pageLength, out int count)
		{
			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspFieldDefinition_GetByFieldId", _useStoredProcedure);
			database.AddInParameter(commandWrapper, "@FieldId", DbType.Guid, _fieldId);
			IDataReader reader = null;
			TList<FieldDefinition> rows = new TList<FieldDefinition>();
			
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

				// try to get the total records returned in the result set
				count = -1;
				if ( reader.NextResult() )
					if ( reader.Read() )
						count = reader.GetInt32(0);
				OnDataRequested(new CommandEventArgs(commandWrapper, "GetByFieldId", rows));
			}
			finally
			{
				if (reader != null) reader.Close();
				commandWrapper = null;
			}
			// No row gives null, and more than one row gives a DataException. Because Fill is
			// limited by start and pageLength, a second row is seen only if pageLength allows at
			// least two.
			if (rows.Count == 1)
			{
				return rows[0];
			}
			else if (rows.Count == 0)
			{
				return null;
			}

			throw new DataException("Cannot find the unique instance of the class.");
		}
		#endregion
		#endregion
		
		#region InsertBulk

        /// <summary>
        ///		Inserting many objects using MsSql's SqlBulkCopy
        /// </summary>
        /// <param name="transactionManager">A TransactionManager object.</param>
        /// <param name="entities">A TList&lt;FieldDefinition&gt; instance.</param>
		public override void BulkInsert(TransactionManager transactionManager, FennoLia.Entities.TList<FieldDefinition> entities)
		{
			SqlBulkCopy bulkcopy = null;
			// The caller's connection and transaction are used only when the manager is open.
			// Otherwise the copy opens its own connection from _connectionString and runs outside
			// any transaction, even if a closed manager was passed.
			if (transactionManager != null && transactionManager.IsOpen)
			{
				SqlConnection connection = transactionManager.TransactionObject.Connection as SqlConnection;
				SqlTransaction sqlTransaction = transactionManager.TransactionObject as SqlTransaction;
				// CheckConstraints makes the server enforce table constraints during the copy.
				bulkcopy = new SqlBulkCopy(connection, SqlBulkCopyOptions.CheckConstraints, sqlTransaction);
			}
			else
			{
				bulkcopy = new SqlBulkCopy(_connectionString, SqlBulkCopyOptions.CheckConstraints);
			}
			// The timeout is in seconds, so a copy may run up to six minutes before it is stopped.
			bulkcopy.BulkCopyTimeout = 360;
			bulkcopy.DestinationTableName = "FieldDefinition";

			DataTable table = new DataTable();
			// All six columns reject nulls, so an entity with a missing value makes building the
			// table throw before anything is sent.
			DataColumn colFieldId = table.Columns.Add("FieldID", typeof(System.Guid));
			colFieldId.AllowDBNull = false;
			DataColumn colObjectId = table.Columns.Add("ObjectID", typeof(System.Guid));
			colObjectId.AllowDBNull = false;
			DataColumn colFieldName = table.Columns.Add("FieldName", typeof(System.String));
			colFieldName.AllowDBNull = false;
			DataColumn colFieldDataType = table.Columns.Add("FieldDataType", typeof(System.String));
			colFieldDataType.AllowDBNull = false;
			DataColumn colIsRequired = table.Columns.Add("IsRequired", typeof(System.Boolean));
			colIsRequired.AllowDBNull = false;
			DataColumn colSecurityEnabled = table.Columns.Add("SecurityEnabled", typeof(System.Boolean));
			colSecurityEnabled.AllowDBNull = false;

			// Columns are mapped by name to the same names in the destination, so the column order
			// of the destination table does not matter.
			bulkcopy.ColumnMappings.Add("FieldID", "FieldID");
			bulkcopy.ColumnMappings.Add("ObjectID", "ObjectID");
			bulkcopy.ColumnMappings.Add("FieldName", "FieldName");
			bulkcopy.ColumnMappings.Add("FieldDataType", "FieldDataType");
			bulkcopy.ColumnMappings.Add("IsRequired", "IsRequired");
			bulkcopy.ColumnMappings.Add("SecurityEnabled", "SecurityEnabled");
			foreach (FieldDefinition entity in entities)
			{
				// Only entities in the Added state are copied. Modified, deleted and unchanged
				// entities are left out and keep their state.
				if (entity.EntityState != EntityState.Added)
				{
					continue;
				}
				DataRow row = table.NewRow();

				row["FieldID"] = entity.FieldId;
				row["ObjectID"] = entity.ObjectId;
				row["FieldName"] = entity.FieldName;
				row["FieldDataType"] = entity.FieldDataType;
				row["IsRequired"] = entity.IsRequired;
				row["SecurityEnabled"] = entity.SecurityEnabled;

				table.Rows.Add(row);
			}

			try
			{
				// WriteToServer sends every collected row in one call. An empty list sends an
				// empty table.
				bulkcopy.WriteToServer(table);
			}
			finally
			{
				// Closing the bulk copy releases the connection it opened for itself.
				bulkcopy.Close();
			}
			
			// This loop runs only after WriteToServer returned without an exception, so a failed
			// copy leaves the entities in the Added state. Inside a transaction, the entities are
			// accepted here whether or not that transaction later commits.
			foreach (FieldDefinition entity in entities)
			{
				if (entity.EntityState != EntityState.Added)
				{
					continue; // skip updated records
				}

				// push the changes back into the entity
				entity.AcceptChanges();
			}
		}

		#endregion

		#region Insert Methods
		
		/// <summary>
		/// 	<para>Inserts a <see cref="FieldDefinition"/> object into the datasource using a parameterized SQL INSERT statement or stored procedure
		/// 	<para>Insert into the 'dbo.FieldDefinition' table.</para></para>
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="entity"><see cref="FieldDefinition"/> object to insert. May not be null.</param>
        /// <returns>Returns true if operation is successful.</returns>
		/// <remarks>After inserting into the datasource, the original primary key of the
		/// <see cref="FieldDefinition"/> object is set to its current value and its changes are accepted.</remarks>
		public override  bool Insert(TransactionManager transactionManager, FieldDefinition entity)
		{
			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspFieldDefinition_Insert", _useStoredProcedure);
			database.AddInParameter(commandWrapper, "@FieldId", DbType.Guid, entity.FieldId);
			database.AddInParameter(commandWrapper, "@ObjectId", DbType.Guid, entity.ObjectId);
			database.AddInParameter(commandWrapper, "@FieldName", DbType.String, entity.FieldName);
			database.AddInParameter(commandWrapper, "@FieldDataType", DbType.String, entity.FieldDataType);
			database.AddInParameter(commandWrapper, "@IsRequired", DbType.Boolean, entity.IsRequired);
			database.AddInParameter(commandWrapper, "@SecurityEnabled", DbType.Boolean, entity.SecurityEnabled);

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
			
			// Setting OriginalFieldId to the inserted key makes a later Update send this key as
			// @OriginalFieldId. This and AcceptChanges run whatever the affected-row count, and
			// are skipped only when the command throws.
			entity.OriginalFieldId = entity.FieldId;
			entity.AcceptChanges();
			
			OnDataRequested(new CommandEventArgs(commandWrapper, "Insert", entity));
			// Convert.ToBoolean gives true for any nonzero count, including -1, and false only for
			// 0.
			return Convert.ToBoolean(results);

			}								
		#endregion
		
		#region Update Methods
		#region Update Key(s) using InsertParameters
		
		/// <summary>
		/// 	<para>Update a <see cref="FieldDefinition"/> object into the datasource using a parameterized SQL UPDATE statement or stored procedure
		/// 	<para>Update into the 'dbo.FieldDefinition' table.</para></para>
		/// </summary>
		/// <remarks>After updating the datasource, the entity stops being tracked if tracking is enabled,
		/// the original primary key of the <see cref="FieldDefinition"/> object is set to its current value
		/// and its changes are accepted.</remarks>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="entity"><see cref="FieldDefinition"/> object to update. May not be null.</param>
        /// <returns>Returns true if operation is successful.</returns>
		public override  bool Update(TransactionManager transactionManager, FieldDefinition entity)
		{
			Database database = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspFieldDefinition_Update", _useStoredProcedure);
			database.AddInParameter(commandWrapper, "@FieldId", DbType.Guid, entity.FieldId);
			// Both the current key and the key the entity was loaded or inserted with are sent, so
			// the command has the stored key as well as a possibly changed FieldId.
			database.AddInParameter(commandWrapper, "@OriginalFieldId", DbType.Guid, entity.OriginalFieldId);
			database.AddInParameter(commandWrapper, "@ObjectId", DbType.Guid, entity.ObjectId);
			database.AddInParameter(commandWrapper, "@FieldName", DbType.String, entity.FieldName);
			database.AddInParameter(commandWrapper, "@FieldDataType", DbType.String, entity.FieldDataType);
			database.AddInParameter(commandWrapper, "@IsRequired", DbType.Boolean, entity.IsRequired);
			database.AddInParameter(commandWrapper, "@SecurityEnabled", DbType.Boolean, entity.SecurityEnabled);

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
			
			// Tracking is dropped after the write so the tracked instance for this entity is not
			// handed out again.
			if (DataRepository.Provider.EnableEntityTracking)
				EntityManager.StopTracking(entity.EntityTrackingKey);
				
			// After this, the original key equals the current one, so the next Update sends the
			// new key as @OriginalFieldId.
			entity.OriginalFieldId = entity.FieldId;
			entity.AcceptChanges();
			
			OnDataRequested(new CommandEventArgs(commandWrapper, "Update", entity));
			return Convert.ToBoolean(results);

		}
		
		#endregion
		#endregion
	}
}

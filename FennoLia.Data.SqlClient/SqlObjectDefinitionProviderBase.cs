using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using FennoLia.Data;
using FennoLia.Data.Bases;
using FennoLia.Entities;

namespace FennoLia.Data.SqlClient
{
	/// <summary>
	/// This class is the Sql implementation of the <see cref="ObjectDefinitionProviderBase"/> class.
	/// </summary>
	public abstract class SqlObjectDefinitionProviderBase : ObjectDefinitionProviderBase
	{
		#region Constructors

		///<summary>
		/// The connectionString
		///</summary>
		string _connectionString;

		/// <summary>
		/// The _useStoredProcedure.
		/// </summary>
		bool _useStoredProcedure;

		/// <summary>
		/// The provider invariant name
		/// </summary>
		string _providerInvariantName;

		/// <summary>
		/// Initializes a new instance of the SqlObjectDefinitionProviderBase class.
		/// </summary>
		public SqlObjectDefinitionProviderBase()
		{
		}

		/// <summary>
		/// Initializes a new instance of the SqlObjectDefinitionProviderBase class.
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		/// <param name="useStoredProcedure">if set to <c>true</c> [use stored procedure].</param>
		/// <param name="providerInvariantName">Name of the provider invariant.</param>
		public SqlObjectDefinitionProviderBase(string connectionString, bool useStoredProcedure, string providerInvariantName)
		{
			this._connectionString = connectionString;
			this._useStoredProcedure = useStoredProcedure;
			this._providerInvariantName = providerInvariantName;
		}

		/// <summary>
		/// Gets or sets the database connection string.
		/// </summary>
		public string ConnectionString
		{
			get { return _connectionString; }
			set { _connectionString = value; }
		}
		
		/// <summary>
		/// Gets or sets whether to use the stored procedures or embedded SQL when performing data access operations.
		/// </summary>
		public bool UseStoredProcedure
		{
			get { return _useStoredProcedure; }
			set { _useStoredProcedure = value; }
		}
		
		/// <summary>
		/// Gets or sets the provider invariant name which is used to get the DbProviderFactory.
		/// </summary>
		public string ProviderInvariantName
		{
			get { return _providerInvariantName; }
			set { _providerInvariantName = value; }
		}
		#endregion Constructors

		#region Standard Data Access methods
		
		/// <summary>
		/// 	<para>Deletes a row from the 'dbo.ObjectDefinition' table.</para>
		/// </summary>
		/// <param name="_objectId"> The unique primary key of the object to be deleted.</param>
		/// <returns>Returns true if operation is successful.</returns>
		/// <remarks>Deletes data from the 'dbo.ObjectDefinition' table.</remarks>
		/// <exception cref="System.ArgumentNullException"><paramref name="transactionManager"/> is null.</exception>
		/// <exception cref="System.InvalidOperationException"><paramref name="transactionManager"/> has already been disposed or is not connected.</exception>
		/// <exception cref="System.InvalidOperationException"><paramref name="transactionManager"/> has an associated <see cref="Microsoft.Practices.EnterpriseLibrary.Data.Database"/> which does not match this provider instance's.</exception>
		/// <exception cref="SqlException">The attempt to delete data in the database using the Microsoft sqlClient data provider failed.  A SqlException exception has occurred.</exception>
		/// <exception cref="System.Exception">The attempt to delete data in the database using the the Microsoft Data Access Application Block for .NET failed.  A general exception has occurred.</exception>
		public override bool Delete(TransactionManager transactionManager, System.Guid _objectId)
		{
			// A new SqlDatabase is built from the connection string on each call. The provider
			// keeps no database instance between calls.
			Database database = new SqlDatabase(this._connectionString);
			
			// Whether the procedure name or embedded SQL is used depends on UseStoredProcedure at
			// the time of the call.
			DbCommand cmd = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspObjectDefinition_Delete", this._useStoredProcedure);
			database.AddInParameter(cmd, "@ObjectId", DbType.Guid, _objectId);
			// The requesting event fires after the parameters are set, so handlers can see or
			// change them before execution.
			OnDataRequesting(new CommandEventArgs(cmd, "Delete"));
			int results = 0;
			// With a transaction manager the command joins its transaction. Without one it runs on
			// its own connection.
			if (transactionManager != null)
			{
				results = Utility.ExecuteNonQuery(transactionManager, cmd);
			}
			else
			{
				results = Utility.ExecuteNonQuery(database, cmd);
			}
			
			// The deleted key is removed from the entity cache so later lookups do not hand back
			// the deleted instance. The key is built from the type and the GUID.
			if (DataRepository.Provider.EnableEntityTracking == true)
			{
				   string entityKey = EntityLocator.ConstructKeyFromPkItems(typeof(ObjectDefinition),  _objectId);
				   EntityManager.StopTracking(entityKey);
			}
			OnDataRequested(new CommandEventArgs(cmd, "Delete")); 
			cmd = null;
			// Any nonzero affected-row count, including -1, gives true. Zero rows gives false.
			return System.Convert.ToBoolean(results);
		}
		
		/// <summary>
		/// 	<para> Gets rows from the datasource based on the WHERE clause argument specified.</para>
		/// </summary> 
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object used to get the <see cref="Microsoft.Practices.EnterpriseLibrary.Data.Database"/>.</param> 
		/// <param name="whereClause">Specifies the conditions that columns must meet to be included in the results.
		///		<br>To search by a specific column, replace the argument with a valid SQL WHERE clause.</br>
		///     <br>Specify <c>String.Empty</c> for the 'whereClause' parameter to return all records.</br>
		///		<br>Note: Do not include the WHERE keyword in your WHERE clause. The WHERE keyword will be provided for you.</br>
		/// </param>
		/// <param name="start">Gets the row number to start at.</param>
		/// <param name="pageLength">Gets the number of rows to return.</param>
		/// <param name="count">Gets the number pages.	</param>
		/// <returns>Returns a typed collection of ObjectDefinition objects.</returns>
		/// <remarks>	
		///		The table columns that are NOT included in the SELECT statement won't be loaded
		///		when the resulting entities are loaded. This could lead to unexpected behavior in your applications.
		///		The <i>TEXT</i>, <i>NTEXT</i>, and <i>IMAGE</i> columns (Sql Server),
		///		the <i>CLOB</i>, <i>XMLTYPE</i>, and <i>BLOB</i> columns (Oracle),
		///		and columns of unsupported datatypes are not included in the SELECT statement.
		///        <br><br>
		///		This method performs a dynamic select statement query. Calls the stored procedure by default.
		///		You can call the embedded sql variant by setting the objectDefinition's UseStoredProcedure property to return false.
		///	</remarks>
		/// <exception cref="System.ArgumentNullException"><paramref name="transactionManager"/> is null.</exception>
		/// <exception cref="System.InvalidOperationException"><paramref name="transactionManager"/> has already been disposed or is not connected.</exception>
		/// <exception cref="System.InvalidOperationException"><paramref name="transactionManager"/> has an associated <see cref="Microsoft.Practices.EnterpriseLibrary.Data.Database"/> which does not match this provider instance's.</exception>
		/// <exception cref="SqlException">The attempt to fetch data in the database using the Microsoft sqlClient data provider failed.  A SqlException exception has occurred.</exception>
		/// <exception cref="System.Exception">The attempt to fetch data in the database using the the Microsoft Data Access Application Block for .NET failed.  A general exception has occurred.</exception>
		public override FennoLia.Entities.TList<ObjectDefinition> Find(TransactionManager transactionManager, string whereClause, int start, int pageLength, out int count)
		{
			count = -1;
			
			// A clause containing a semicolon is never run: the method returns an empty list at
			// once and count stays -1.
			if (whereClause.IndexOf(";") > -1)
				return new TList<ObjectDefinition>(); // return empty list
			
			SqlDatabase database = new SqlDatabase(this._connectionString);			
			
			DbCommand cmd = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspObjectDefinition_Find", this._useStoredProcedure);
			bool searchUsingOR = false;
			// Only an upper-case " OR " with spaces on both sides counts, and only past position
			// 0. A single OR anywhere switches the whole search to OR mode, so "A AND B OR C" is
			// sent as three OR-ed conditions.
			if (whereClause.IndexOf(" OR ") > 0)
				searchUsingOR = true;
			
			database.AddInParameter(cmd, "@SearchUsingOR", DbType.Boolean, searchUsingOR);
			// Every filter parameter starts as DBNull, so a column not named in the clause is sent
			// as null.
			database.AddInParameter(cmd, "@ObjectId", DbType.Guid, System.DBNull.Value);
			database.AddInParameter(cmd, "@ObjectName", DbType.String, System.DBNull.Value);
			database.AddInParameter(cmd, "@ApplicationKey", DbType.Guid, System.DBNull.Value);
			database.AddInParameter(cmd, "@SchemaDefinition", DbType.String, System.DBNull.Value);
			database.AddInParameter(cmd, "@OwnerRole", DbType.String, System.DBNull.Value);
			database.AddInParameter(cmd, "@Added", DbType.DateTime, System.DBNull.Value);
			database.AddInParameter(cmd, "@Audited", DbType.Boolean, System.DBNull.Value);
			database.AddInParameter(cmd, "@FieldLevelSecurity", DbType.Int32, System.DBNull.Value);
			database.AddInParameter(cmd, "@ObjectCategory", DbType.String, System.DBNull.Value);
			// The clause is split on upper-case " AND " and " OR " before lower-casing.
			// Lower-casing makes column names case-insensitive, but it also lower-cases the
			// values. For example, "ObjectName = 'Orders' AND Audited = 1" becomes "objectname =
			// 'orders'" and "audited = 1".
			whereClause = whereClause.Replace(" AND ", "|").Replace(" OR ", "|");
			var clauses = whereClause.ToLower().Split('|');
			char[] argChars = new char[] {'='};
			char[] trimChars = new char[] {'\''};
			
			// Each piece must start with a known column name followed by a space or '='. After
			// that come the '=', optional spaces, and a value with optional single quotes around
			// it.
			foreach (var p in clauses)
			{
				if (p.Trim().StartsWith("objectid ") || p.Trim().StartsWith("objectid=")){
					// 8 is the length of "objectid", so Remove(0,8) strips the column name. For
					// "objectid = 'x'" the chain leaves x. A value that is not a GUID makes the
					// Guid constructor throw FormatException.
					database.SetParameterValue(cmd, "@ObjectId", new System.Guid(p.Trim().Remove(0,8).Trim().TrimStart(argChars).Trim().Trim(trimChars)));
				}
				else if (p.Trim().StartsWith("objectname ") || p.Trim().StartsWith("objectname=")){
					// 10 is the length of "objectname". Only the leading '=' is trimmed, so any
					// other operator stays in the value.
					database.SetParameterValue(cmd, "@ObjectName", p.Trim().Remove(0,10).Trim().TrimStart(argChars).Trim().Trim(trimChars));
				}
				else if (p.Trim().StartsWith("applicationkey ") || p.Trim().StartsWith("applicationkey=")){
					// 14 is the length of "applicationkey". A non-GUID value throws
					// FormatException.
					database.SetParameterValue(cmd, "@ApplicationKey", new System.Guid(p.Trim().Remove(0,14).Trim().TrimStart(argChars).Trim().Trim(trimChars)));
				}
				else if (p.Trim().StartsWith("schemadefinition ") || p.Trim().StartsWith("schemadefinition=")){
					// 16 is the length of "schemadefinition".
					database.SetParameterValue(cmd, "@SchemaDefinition", p.Trim().Remove(0,16).Trim().TrimStart(argChars).Trim().Trim(trimChars));
				}
				else if (p.Trim().StartsWith("ownerrole ") || p.Trim().StartsWith("ownerrole=")){
					// 9 is the length of "ownerrole".
					database.SetParameterValue(cmd, "@OwnerRole", p.Trim().Remove(0,9).Trim().TrimStart(argChars).Trim().Trim(trimChars));
				}
				else if (p.Trim().StartsWith("added ") || p.Trim().StartsWith("added=")){
					// 5 is the length of "added". The value is passed as a string, and the
					// database converts it for the DateTime parameter.
					database.SetParameterValue(cmd, "@Added", p.Trim().Remove(0,5).Trim().TrimStart(argChars).Trim().Trim(trimChars));
				}
				else if (p.Trim().StartsWith("audited ") || p.Trim().StartsWith("audited=")){
					// 7 is the length of "audited".
					database.SetParameterValue(cmd, "@Audited", p.Trim().Remove(0,7).Trim().TrimStart(argChars).Trim().Trim(trimChars));
				}
				else if (p.Trim().StartsWith("fieldlevelsecurity ") || p.Trim().StartsWith("fieldlevelsecurity=")){
					// 18 is the length of "fieldlevelsecurity". The text value must convert to
					// Int32 when the command runs.
					database.SetParameterValue(cmd, "@FieldLevelSecurity", p.Trim().Remove(0,18).Trim().TrimStart(argChars).Trim().Trim(trimChars));
				}
				else if (p.Trim().StartsWith("objectcategory ") || p.Trim().StartsWith("objectcategory=")){
					// 14 is the length of "objectcategory", the same as "applicationkey". The
					// branches never overlap because the prefixes differ.
					database.SetParameterValue(cmd, "@ObjectCategory", p.Trim().Remove(0,14).Trim().TrimStart(argChars).Trim().Trim(trimChars));
				}
				else if (p.Trim().Length > 0)
					throw new System.ArgumentException("Unable to use this part of the where clause in this version of Find: " + p);
			}
			
			IDataReader reader = null;
			TList<ObjectDefinition> rows = new TList<ObjectDefinition>();
			
			try
			{
				OnDataRequesting(new CommandEventArgs(cmd, "Find", rows));
				
				 if (transactionManager != null)
				 {
					reader = Utility.ExecuteReader(transactionManager, cmd);
				 }
				 else
				 {
					reader = Utility.ExecuteReader(database, cmd);
				 }				
				
				// Paging happens while reading: Fill skips rows before start and keeps at most
				// pageLength rows. count stays -1 unless the command returns a second result set
				// that holds a total.
				ObjectDefinitionProviderBaseCore.Fill(reader, rows, start, pageLength);
				// The total row count is expected as the first column of a second result set. If
				// that set is missing or empty, count stays -1.
				if (reader.NextResult()) // get the count
				{
					if (reader.Read())
						count = reader.GetInt32(0);
				}
				OnDataRequested(new CommandEventArgs(cmd, "Find", rows));
			}
			finally
			{
				// The reader is closed even when Fill or an event handler throws, so the
				// connection is not left held by an open reader.
				if (reader != null)
					reader.Close();
					
				cmd = null;
			}
			
			return rows;
		}

		/// <summary>
		/// 	<para> Gets rows from the datasource using a dynamic SQL statement.
		/// A filter predicate in the FROM clause and the sort expression used in the ORDER BY clause should be specified.
		/// </para>
		///     <para>If <c>0</c> or <c>null</c> is passed as a parameter for any of the two
		/// filters, then this/these filter(s) are not applied to the query.
		///</para>
		/// </summary> 
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object used to get the <see cref="Microsoft.Practices.EnterpriseLibrary.Data.Database"/>.</param> 
		/// <param name="parameters">A SqlFilterParameterCollection that contains parameters for the filter expression.</param>
		/// <param name="orderBy">An SQL ORDER BY clause</param>
		/// <param name="start">Gets the row number to start at.</param>
		/// <param name="pageLength">Gets the number of rows to return.</param>
		/// <param name="count">Gets the number pages.</param>
		/// <returns>Returns a typed collection of ObjectDefinition objects.</returns>
		/// <remarks>
		///		The table columns that are NOT included in the SELECT statement won't be loaded
		///		when the resulting entities are loaded. This could lead to unexpected behavior in your applications.
		///		The <i>TEXT</i>, <i>NTEXT</i>, and <i>IMAGE</i> columns (Sql Server),
		///		the <i>CLOB</i>, <i>XMLTYPE</i>, and <i>BLOB</i> columns (Oracle),
		///		and columns of unsupported datatypes are not included in the SELECT statement.
		///        <br><br>
		///		This method performs a dynamic select statement query. Calls the stored procedure by default.
		///		You can call the embedded sql variant by setting the <c>UseStoredProcedure</c> property of the objectDefinitionProvider to return false.
		///	</remarks>
		/// <exception cref="System.ArgumentNullException"><paramref name="transactionManager"/> is null.</exception>
		/// <exception cref="System.InvalidOperationException"><paramref name="transactionManager"/> has already been disposed or is not connected.</exception>
		/// <exception cref="System.InvalidOperationException"><paramref name="transactionManager"/> has an associated <see cref="Microsoft.Practices.EnterpriseLibrary.Data.Database"/> which does not match this provider instance's.</exception>
		/// <exception cref="SqlException">The attempt to fetch data in the database using the Microsoft sqlClient data provider failed.  A SqlException exception has occurred.</exception>
		/// <exception cref="System.Exception">The attempt to fetch data in the database using the the Microsoft Data Access Application Block for .NET failed.  A general exception has occurred.</exception>
		public override TList<ObjectDefinition> Find(TransactionManager transactionManager, IFilterParameterCollection parameters, string orderBy, int start, int pageLength, out int count)
		{
    		SqlFilterParameterCollection sqlParams = null;

			// A null collection is replaced by an empty one, so the loop below adds no parameters
			// and the command runs without filter values.
			if (parameters == null)
    			sqlParams = new SqlFilterParameterCollection();
    		else
			    sqlParams = parameters.GetParameters();

			SqlDatabase database = new SqlDatabase(this._connectionString);
			
			// Filtering, ordering and paging are all passed when the command is built. This is why
			// the rows below are read with start 0 and int.MaxValue, not paged a second time.
			DbCommand cmd = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspObjectDefinition_Find_Dynamic", typeof(ObjectDefinitionColumn), sqlParams, orderBy, start , pageLength);
			
			for(int i = 0; i < sqlParams.Count; i++)
			{
				    SqlFilterParameter param = sqlParams[i];
			        // Each filter parameter is added under the name the collection gives it. Those
			        // names must match the placeholders in the built command.
			        database.AddInParameter(cmd, param.Name, param.DbType, param.GetValue());
			}			

			TList<ObjectDefinition> rows = new TList<ObjectDefinition>();
			IDataReader reader = null;
			
			try
			{
				OnDataRequesting(new CommandEventArgs(cmd, "Find", rows));
				
				 if (transactionManager != null)
				 {
					reader = Utility.ExecuteReader(transactionManager, cmd);
				 }
				 else
				 {
					reader = Utility.ExecuteReader(database, cmd);
				 }
				
				// Every returned row is kept, because the command has already applied the page.
				ObjectDefinitionProviderBaseCore.Fill(reader, rows, 0, int.MaxValue);
				// If no second result set is returned, the count falls back to the number of rows
				// on this page, not the total.
				count = rows.Count;
				if (reader.NextResult()) // get the count
				{
					if (reader.Read())
						count = reader.GetInt32(0);
				}
				OnDataRequested(new CommandEventArgs(cmd, "Find", rows));
			}
			finally
			{
				if (reader != null)
				reader.Close();
				
				cmd = null;
			}
			
			return rows;
		}		
	
		/// <summary>
		/// 	<para> Gets All rows from the datasource </para>
		/// </summary> 
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object used to get the <see cref="Microsoft.Practices.EnterpriseLibrary.Data.Database"/>.</param> 
		/// <param name="start">Gets the row number to start at.</param>
		/// <param name="pageLength">Gets the number of rows to return.</param>
		/// <param name="count">Gets the number of rows to return.</param>
		/// <returns>Returns a typed collection of ObjectDefinition objects.</returns>
		/// <remarks>
		///		The table columns that are NOT included in the SELECT statement won't be loaded
		///		when the resulting entities are loaded. This could lead to unexpected behavior in your applications.
		///		The <i>TEXT</i>, <i>NTEXT</i>, and <i>IMAGE</i> columns (Sql Server),
		///		the <i>CLOB</i>, <i>XMLTYPE</i>, and <i>BLOB</i> columns (Oracle),
		///		and columns of unsupported datatypes are not included in the SELECT statement.
		///        <br><br>
		///		Calls the stored procedure by default.
		///		You can call the embedded sql variant by setting the objectDefinition's UseStoredProcedure property to return false.
		///	</remarks>
		/// <exception cref="System.ArgumentNullException"><paramref name="transactionManager"/> is null.</exception>
		/// <exception cref="System.InvalidOperationException"><paramref name="transactionManager"/> has already been disposed or is not connected.</exception>
		/// <exception cref="System.InvalidOperationException"><paramref name="transactionManager"/> has an associated <see cref="Microsoft.Practices.EnterpriseLibrary.Data.Database"/> which does not match this provider instance's.</exception>
		/// <exception cref="SqlException">The attempt to fetch data in the database using the Microsoft sqlClient data provider failed.  A SqlException exception has occurred.</exception>
		/// <exception cref="System.Exception">The attempt to fetch data in the database using the the Microsoft Data Access Application Block for .NET failed.  A general exception has occurred.</exception>
		public override FennoLia.Entities.TList<ObjectDefinition> GetAll(TransactionManager transactionManager, int start, int pageLength, out int count)
		{
			// GetAll takes no filter. Paging is done only in Fill, so the whole list is read up to
			// the end of the page.
			Database database = new SqlDatabase(this._connectionString);
			
			DbCommand cmd = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspObjectDefinition_Get_List", this._useStoredProcedure);
			
			IDataReader reader = null;
			TList<ObjectDefinition> rows = new TList<ObjectDefinition>(); 
			
			try
			{
				OnDataRequesting(new CommandEventArgs(cmd, "GetAll", rows));

				if (transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager, cmd);
				}
				else
				{
					reader = Utility.ExecuteReader(database, cmd);
				}
				
				
				ObjectDefinitionProviderBaseCore.Fill(reader, rows, start, pageLength);
				// -1 means the command returned no total count.
				count = -1;
				if (reader.NextResult()) // get the count
				{
					if (reader.Read())
						count = reader.GetInt32(0);
				}
				OnDataRequested(new CommandEventArgs(cmd, "GetAll", rows));
			}
			finally
			{
				if (reader != null)
					reader.Close();
					
				cmd = null;
			}
			
			return rows;
		}
		
		/// <summary>
		/// 	<para>Gets rows from the datasource based on the WHERE clause.</para>
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object used to get the <see cref="Microsoft.Practices.EnterpriseLibrary.Data.Database"/>.</param>
		/// <param name="whereClause">Specifies the conditions that columns must meet to be included in the results.
		///		<br>To search by a specific column, replace the argument with a valid SQL WHERE clause.</br>
		///     <br>Specify <c>String.Empty</c> for the 'whereClause' parameter to return all records.</br>
		///		<br>Note: Do not include the WHERE keyword in your WHERE clause. The WHERE keyword will be provided for you.</br>
		/// </param>
		/// <param name="orderBy">An SQL ORDER BY clause</param>
		/// <param name="start">Gets the row number to start at.</param>
		/// <param name="pageLength">Gets the number of rows to return.</param>
		/// <param name="count">Gets the number of rows matching the where clause.</param>
		/// <returns>Returns a typed collection of ObjectDefinition objects.</returns>
		/// <remarks>
		///		The table columns that are NOT included in the SELECT statement won't be loaded
		///		when the resulting entities are loaded. This could lead to unexpected behavior in your applications.
		///		The <i>TEXT</i>, <i>NTEXT</i>, and <i>IMAGE</i> columns (Sql Server),
		///		the <i>CLOB</i>, <i>XMLTYPE</i>, and <i>BLOB</i> columns (Oracle),
		///		and columns of unsupported datatypes are not included in the SELECT statement.
		///        <br><br>
		///		This property references the dynamic stored procedure <c>uspObjectDefinition_GetPaged</c> that is generated.
		///		Call the GetPaged methods below to invoke this.
		/// </remarks>
		/// <exception cref="System.ArgumentNullException"><paramref name="transactionManager"/> is null.</exception>
		/// <exception cref="System.InvalidOperationException"><paramref name="transactionManager"/> has already been disposed or is not connected.</exception>
		/// <exception cref="System.InvalidOperationException"><paramref name="transactionManager"/> has an associated <see cref="Microsoft.Practices.EnterpriseLibrary.Data.Database"/> which does not match this provider instance's.</exception>
		/// <exception cref="SqlException">The attempt to fetch data in the database using the Microsoft sqlClient data provider failed.  A SqlException exception has occurred.</exception>
		/// <exception cref="System.Exception">The attempt to fetch data in the database using the the Microsoft Data Access Application Block for .NET failed.  A general exception has occurred.</exception>
		public override TList<ObjectDefinition> GetPaged(TransactionManager transactionManager, string whereClause, string orderBy, int start, int pageLength, out int count)
		{
			Database database = new SqlDatabase(this._connectionString);
			
			DbCommand cmd = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspObjectDefinition_GetPaged", this._useStoredProcedure);
			
			// Replace PageIndex parameter
			if (cmd.CommandType == System.Data.CommandType.Text && cmd.CommandText != null) {
				// For text commands, the page-index placeholder gets the first 8 hex characters of
				// a new GUID appended. Each command text then uses a distinct name, for example a
				// placeholder plus "3f9a1c0e". Stored procedure commands are left unchanged.
				cmd.CommandText = cmd.CommandText.Replace(SqlUtil.PAGE_INDEX, SqlUtil.PAGE_INDEX + Guid.NewGuid().ToString("N").Substring(0, 8));
			}
			
			// The where and order-by texts are passed as values. The procedure applies them, so
			// this method does no parsing or semicolon check of its own.
			database.AddInParameter(cmd, "@WhereClause", DbType.String, whereClause);
			database.AddInParameter(cmd, "@OrderBy", DbType.String, orderBy);
			// start is sent as the page index, not as a row offset. Which one the procedure uses
			// depends on its definition.
			database.AddInParameter(cmd, "@PageIndex", DbType.Int32, start);
			database.AddInParameter(cmd, "@PageSize", DbType.Int32, pageLength);
			IDataReader reader = null;
			TList<ObjectDefinition> rows = new TList<ObjectDefinition>(); 

			try
			{
				OnDataRequesting(new CommandEventArgs(cmd, "GetPaged", rows));
				
				if (transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager, cmd);
				}
				else
				{
					reader = Utility.ExecuteReader(database, cmd);
				}
				
				// The procedure returns only the requested page, so all rows read are kept.
				ObjectDefinitionProviderBaseCore.Fill(reader, rows, 0, int.MaxValue);
				// This is the page size as a fallback, used when no total count result set
				// follows.
				count = rows.Count;
				if (reader.NextResult()) // get the count
				{
					if (reader.Read())
						count = reader.GetInt32(0);
				}
				OnDataRequested(new CommandEventArgs(cmd, "GetPaged", rows));
			}
			catch(Exception)
			{
				throw;
			}
			finally
			{
				if (reader != null)
					reader.Close();
					
				cmd = null;
			}
			
			return rows;
		}
		
		/// <summary>
		/// 	<para> Gets rows from the datasource based on the WHERE clause argument specified.</para>
		/// </summary> 
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param> 
		/// <param name="_applicationKey">Specifies the <c>ApplicationKey</c> column value.</param>
		/// <param name="start">Gets the row number to start at.</param>
		/// <param name="pageLength">Gets the number of rows to return.</param>
		/// <param name="count">Gets the number of rows returned.</param>
		/// <returns>Returns a typed collection of ObjectDefinition objects.</returns>
		/// <remarks>	
		/// The table columns that are NOT included in the SELECT statement won't be loaded
		///		when the resulting entities are loaded. This could lead to unexpected behavior in your applications.
		///		The <i>TEXT</i>, <i>NTEXT</i>, and <i>IMAGE</i> columns (Sql Server),
		///		the <i>CLOB</i>, <i>XMLTYPE</i>, and <i>BLOB</i> columns (Oracle),
		///		and columns of unsupported datatypes are not included in the SELECT statement.
		///        <br><br>
		///		Calls the stored procedure by default.
		///		You can call the embedded sql variant by setting the objectDefinition's UseStoredProcedure property to return false.
		///	</remarks>
		/// <exception cref="System.ArgumentNullException"><paramref name="transactionManager"/> is null.</exception>
		/// <exception cref="System.InvalidOperationException"><paramref name="transactionManager"/> has an associated <see cref="Microsoft.Practices.EnterpriseLibrary.Data.Database"/> which does not match this provider instance's.</exception>
		/// <exception cref="SqlException">The attempt to fetch data in the database using the Microsoft sqlClient data provider failed.  A SqlException exception has occurred.</exception>
		/// <exception cref="System.Exception">The attempt to fetch data in the database using the the Microsoft Data Access Application Block for .NET failed.  A general exception has occurred.</exception>
		public override FennoLia.Entities.TList<ObjectDefinition> GetByApplicationKey(TransactionManager transactionManager, System.Guid _applicationKey, int start, int pageLength, out int count)
		{
			Database database = new SqlDatabase(this._connectionString);
			
			DbCommand cmd = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspObjectDefinition_GetByApplicationKey", this._useStoredProcedure);
			// The key is always sent, even when it is Guid.Empty. No null is passed for this
			// lookup.
			database.AddInParameter(cmd, "@ApplicationKey", DbType.Guid, _applicationKey);
			
			IDataReader reader = null;
			TList<ObjectDefinition> rows = new TList<ObjectDefinition>(); 
			
			try
			{
				OnDataRequesting(new CommandEventArgs(cmd, "GetByApplicationKey", rows));

				if (transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager, cmd);
				}
				else
				{
					reader = Utility.ExecuteReader(database, cmd);
				}
				
				
				// Matching rows are paged while reading, and count is only set from a second
				// result set.
				ObjectDefinitionProviderBaseCore.Fill(reader, rows, start, pageLength);
				count = -1;
				if (reader.NextResult()) // get the count
				{
					if (reader.Read())
						count = reader.GetInt32(0);
				}
				OnDataRequested(new CommandEventArgs(cmd, "GetByApplicationKey", rows));
			}
			finally
			{
				if (reader != null)
					reader.Close();
					
				cmd = null;
			}
			
			return rows;
		}

		/// <summary>
		/// 	<para> Gets rows from the datasource based on the WHERE clause argument specified.</para>
		/// </summary> 
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param> 
		/// <param name="_objectId">Specifies the <c>ObjectId</c> column value.</param>
		/// <param name="start">Gets the row number to start at.</param>
		/// <param name="pageLength">Gets the number of rows to return.</param>
		/// <param name="count">Gets the number of rows returned.</param>
		/// <returns>Returns a typed collection of ObjectDefinition objects.</returns>
		/// <remarks>	
		/// The table columns that are NOT included in the SELECT statement won't be loaded
		///		when the resulting entities are loaded. This could lead to unexpected behavior in your applications.
		///		The <i>TEXT</i>, <i>NTEXT</i>, and <i>IMAGE</i> columns (Sql Server),
		///		the <i>CLOB</i>, <i>XMLTYPE</i>, and <i>BLOB</i> columns (Oracle),
		///		and columns of unsupported datatypes are not included in the SELECT statement.
		///        <br><br>
		///		Calls the stored procedure by default.
		///		You can call the embedded sql variant by setting the objectDefinition's UseStoredProcedure property to return false.
		///	</remarks>
		/// <exception cref="System.ArgumentNullException"><paramref name="transactionManager"/> is null.</exception>
		/// <exception cref="System.InvalidOperationException"><paramref name="transactionManager"/> has an associated <see cref="Microsoft.Practices.EnterpriseLibrary.Data.Database"/> which does not match this provider instance's.</exception>
		/// <exception cref="SqlException">The attempt to fetch data in the database using the Microsoft sqlClient data provider failed.  A SqlException exception has occurred.</exception>
		/// <exception cref="System.Exception">The attempt to fetch data in the database using the the Microsoft Data Access Application Block for .NET failed.  A general exception has occurred.</exception>
		public override FennoLia.Entities.ObjectDefinition GetByObjectId(TransactionManager transactionManager, System.Guid _objectId, int start, int pageLength, out int count)
		{
			Database database = new SqlDatabase(this._connectionString);
			
			DbCommand cmd = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspObjectDefinition_GetByObjectId", this._useStoredProcedure);
			database.AddInParameter(cmd, "@ObjectId", DbType.Guid, _objectId);
			
			IDataReader reader = null;
			TList<ObjectDefinition> rows = new TList<ObjectDefinition>(); 
			
			try
			{
				OnDataRequesting(new CommandEventArgs(cmd, "GetByObjectId", rows));

				if (transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager, cmd);
				}
				else
				{
					reader = Utility.ExecuteReader(database, cmd);
				}
				
				
				// start and pageLength still apply here. A start past 0 can skip the single match
				// and make the method return null.
				ObjectDefinitionProviderBaseCore.Fill(reader, rows, start, pageLength);
				count = -1;
				if (reader.NextResult()) // get the count
				{
					if (reader.Read())
						count = reader.GetInt32(0);
				}
				OnDataRequested(new CommandEventArgs(cmd, "GetByObjectId", rows));
			}
			finally
			{
				if (reader != null)
					reader.Close();
					
				cmd = null;
			}
			
			// A single match is returned as the entity and no match returns null. More than one
			// row breaks the primary-key rule and throws DataException.
			if (rows.Count == 1)
				return rows[0];
				
			if (rows.Count == 0)
				return null;
				
			throw new DataException("Cannot find the unique instance of the class.");
		}		
		
		/// <summary>
		/// Inserts multiple rows into the datasource in a single operation.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object used to get the <see cref="Microsoft.Practices.EnterpriseLibrary.Data.Database"/>.</param>
		/// <param name="entities">ObjectDefinition List to insert.</param>
		/// <remarks>	
		///		<br>Only entities in the Added state are written to the datasource.</br>
		/// </remarks>
		/// <exception cref="System.ArgumentNullException"><paramref name="transactionManager"/> is null.</exception>
		/// <exception cref="System.InvalidOperationException"><paramref name="transactionManager"/> has already been disposed or is not connected.</exception>
		/// <exception cref="System.InvalidOperationException"><paramref name="transactionManager"/> has an associated <see cref="Microsoft.Practices.EnterpriseLibrary.Data.Database"/> which does not match this provider instance's.</exception>
		/// <exception cref="SqlException">The attempt to insert data in the database using the Microsoft sqlClient data provider failed.  A SqlException exception has occurred.</exception>
		/// <exception cref="System.Exception">The attempt to insert data in the database using the the Microsoft Data Access Application Block for .NET failed.  A general exception has occurred.</exception>
		public override void BulkInsert(TransactionManager transactionManager, TList<ObjectDefinition> entities)
		{
    		SqlBulkCopy bulkCopy = null;

			// The bulk copy shares the transaction's connection and transaction only when the
			// manager is open. Otherwise it opens its own connection, which is outside any caller
			// transaction.
			if (transactionManager != null && transactionManager.IsOpen)
			{
				SqlConnection connection = transactionManager.TransactionObject.Connection as SqlConnection;
				SqlTransaction transaction = transactionManager.TransactionObject as SqlTransaction;
				// CheckConstraints makes the server enforce table constraints during the copy.
				bulkCopy = new SqlBulkCopy(connection, SqlBulkCopyOptions.CheckConstraints, transaction);
			}
			else
				bulkCopy = new SqlBulkCopy(_connectionString, SqlBulkCopyOptions.CheckConstraints);

			 // The timeout is in seconds: 360 gives six minutes for the whole copy.
			 bulkCopy.BulkCopyTimeout = 360;
			 // The destination is the table name only, without a schema, so the connection's
			 // default schema decides which table receives the rows.
			 bulkCopy.DestinationTableName = "ObjectDefinition";
			 
			 DataTable dataTable = new DataTable();
			 
            // The DataTable columns must carry the same names as the mappings below. Each mapping
            // pairs a source column with the same-named destination column.
            DataColumn ObjectId = dataTable.Columns.Add("ObjectID", typeof(System.Guid));
            ObjectId.AllowDBNull = false; 
            DataColumn ObjectName = dataTable.Columns.Add("ObjectName", typeof(string));
            ObjectName.AllowDBNull = false; 
            DataColumn ApplicationKey = dataTable.Columns.Add("ApplicationKey", typeof(System.Guid));
            ApplicationKey.AllowDBNull = false; 
            DataColumn SchemaDefinition = dataTable.Columns.Add("SchemaDefinition", typeof(string));
            // SchemaDefinition is the only column that accepts DBNull here. Every other column
            // rejects nulls as soon as a row is added.
            SchemaDefinition.AllowDBNull = true; 
            DataColumn OwnerRole = dataTable.Columns.Add("OwnerRole", typeof(string));
            OwnerRole.AllowDBNull = false; 
            DataColumn Added = dataTable.Columns.Add("Added", typeof(System.DateTime));
            Added.AllowDBNull = false; 
            DataColumn Audited = dataTable.Columns.Add("Audited", typeof(bool));
            Audited.AllowDBNull = false; 
            DataColumn FieldLevelSecurity = dataTable.Columns.Add("FieldLevelSecurity", typeof(int));
            FieldLevelSecurity.AllowDBNull = false; 
            DataColumn ObjectCategory = dataTable.Columns.Add("ObjectCategory", typeof(string));
            ObjectCategory.AllowDBNull = false;
			
			// Create Column Mapping
			bulkCopy.ColumnMappings.Add("ObjectID", "ObjectID");
			bulkCopy.ColumnMappings.Add("ObjectName", "ObjectName");
			bulkCopy.ColumnMappings.Add("ApplicationKey", "ApplicationKey");
			bulkCopy.ColumnMappings.Add("SchemaDefinition", "SchemaDefinition");
			bulkCopy.ColumnMappings.Add("OwnerRole", "OwnerRole");
			bulkCopy.ColumnMappings.Add("Added", "Added");
			bulkCopy.ColumnMappings.Add("Audited", "Audited");
			bulkCopy.ColumnMappings.Add("FieldLevelSecurity", "FieldLevelSecurity");
			bulkCopy.ColumnMappings.Add("ObjectCategory", "ObjectCategory");
			
			foreach (ObjectDefinition entity in entities) 
			{
				// Only entities in the Added state are copied. Modified, deleted and unchanged
				// entities are skipped without error.
				if (entity.EntityState != EntityState.Added) continue;
				
				DataRow row = dataTable.NewRow();
				row["ObjectID"] = entity.ObjectId;
				row["ObjectName"] = entity.ObjectName;
				row["ApplicationKey"] = entity.ApplicationKey;
				row["SchemaDefinition"] = entity.SchemaDefinition;
				row["OwnerRole"] = entity.OwnerRole;
				row["Added"] = entity.Added;
				row["Audited"] = entity.Audited;
				row["FieldLevelSecurity"] = entity.FieldLevelSecurity;
				row["ObjectCategory"] = entity.ObjectCategory;
				
				dataTable.Rows.Add(row);
			}
			
			// All rows are sent in one call. If there are no Added entities, an empty table is
			// written.
			try
			{
				bulkCopy.WriteToServer(dataTable);
			}
			finally
			{
				// Closing the bulk copy releases the connection it opened for itself.
				bulkCopy.Close();
			}
			
			// accept changes
			foreach (ObjectDefinition entity in entities) 
			{
				if (entity.EntityState != EntityState.Added) continue;
				// The entities are not given an OriginalObjectId here, unlike in Insert.
				entity.AcceptChanges();
			}
		}
		/// <summary>
		/// Inserts a ObjectDefinition object into the datasource using a stored procedure.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object used to get the <see cref="Microsoft.Practices.EnterpriseLibrary.Data.Database"/>.</param>
		/// <param name="entity">ObjectDefinition object to insert. The identity property will be updated with the generated identity from the datasource.</param>
		/// <returns>Returns true if operation is successful.</returns>
		/// <remarks>	
		///		<br> Insert an entity using embedded sql statement or a stored procedure by setting the UseStoredProcedure property to true/false.</br>
		/// </remarks>
		/// <exception cref="System.ArgumentNullException"><paramref name="transactionManager"/> is null.</exception>
		/// <exception cref="System.InvalidOperationException"><paramref name="transactionManager"/> has already been disposed or is not connected.</exception>
		/// <exception cref="System.InvalidOperationException"><paramref name="transactionManager"/> has an associated <see cref="Microsoft.Practices.EnterpriseLibrary.Data.Database"/> which does not match this provider instance's.</exception>
		/// <exception cref="SqlException">The attempt to insert data in the database using the Microsoft sqlClient data provider failed.  A SqlException exception has occurred.</exception>
		/// <exception cref="System.Exception">The attempt to insert data in the database using the the Microsoft Data Access Application Block for .NET failed.  A general exception has occurred.</exception>
		public override bool Insert(TransactionManager transactionManager, ObjectDefinition entity)
		{
			Database database = new SqlDatabase(this._connectionString);
			
			DbCommand cmd = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspObjectDefinition_Insert", this._useStoredProcedure);
			
			// The key is supplied by the entity, not generated by the database. The caller must
			// set ObjectId before inserting.
			database.AddInParameter(cmd, "@ObjectId", DbType.Guid, entity.ObjectId);
			database.AddInParameter(cmd, "@ObjectName", DbType.String, entity.ObjectName);
			database.AddInParameter(cmd, "@ApplicationKey", DbType.Guid, entity.ApplicationKey);
			database.AddInParameter(cmd, "@SchemaDefinition", DbType.String, entity.SchemaDefinition);
			database.AddInParameter(cmd, "@OwnerRole", DbType.String, entity.OwnerRole);
			database.AddInParameter(cmd, "@Added", DbType.DateTime, entity.Added);
			database.AddInParameter(cmd, "@Audited", DbType.Boolean, entity.Audited);
			database.AddInParameter(cmd, "@FieldLevelSecurity", DbType.Int32, entity.FieldLevelSecurity);
			database.AddInParameter(cmd, "@ObjectCategory", DbType.String, entity.ObjectCategory);
			int results = 0;
			// The requesting event fires before execution, so handlers can still change the
			// command.
			OnDataRequesting(new CommandEventArgs(cmd, "Insert", entity));
			if (transactionManager != null)
			{
				results = Utility.ExecuteNonQuery(transactionManager, cmd);
			}
			else
			{
				results = Utility.ExecuteNonQuery(database, cmd);
			}
			
			// The original key is set to the inserted key so that a later Update can find the row
			// through @OriginalObjectId.
			entity.OriginalObjectId = entity.ObjectId;
			// AcceptChanges runs even when zero rows were affected. The entity then looks saved,
			// whatever the return value.
			entity.AcceptChanges();
			OnDataRequested(new CommandEventArgs(cmd, "Insert", entity)); 
			
			return System.Convert.ToBoolean(results);
		}
		
		/// <summary>
		/// Updates an existing row in the datasource using a stored procedure.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object used to get the <see cref="Microsoft.Practices.EnterpriseLibrary.Data.Database"/>.</param>
		/// <param name="entity">ObjectDefinition object to Update.</param>
		/// <returns>Returns true if operation is successful.</returns>
		/// <remarks>	
		///		<br> Update an entity using embedded sql statement or a stored procedure by setting the UseStoredProcedure property to true/false.</br>
		/// </remarks>
		/// <exception cref="System.ArgumentNullException"><paramref name="transactionManager"/> is null.</exception>
		/// <exception cref="System.InvalidOperationException"><paramref name="transactionManager"/> has already been disposed or is not connected.</exception>
		/// <exception cref="System.InvalidOperationException"><paramref name="transactionManager"/> has an associated <see cref="Microsoft.Practices.EnterpriseLibrary.Data.Database"/> which does not match this provider instance's.</exception>
		/// <exception cref="SqlException">The attempt to update data in the database using the Microsoft sqlClient data provider failed.  A SqlException exception has occurred.</exception>
		/// <exception cref="System.Exception">The attempt to update data in the database using the the Microsoft Data Access Application Block for .NET failed.  A general exception has occurred.</exception>
		public override bool Update(TransactionManager transactionManager, ObjectDefinition entity)
		{
			Database database = new SqlDatabase(this._connectionString);
			
			DbCommand cmd = StoredProcedureProvider.GetCommandWrapper(database, "dbo.uspObjectDefinition_Update", this._useStoredProcedure);
			
			database.AddInParameter(cmd, "@ObjectId", DbType.Guid, entity.ObjectId);
			// The original key identifies the row to update, so the update can also change
			// ObjectId itself.
			database.AddInParameter(cmd, "@OriginalObjectId", DbType.Guid, entity.OriginalObjectId);
			database.AddInParameter(cmd, "@ObjectName", DbType.String, entity.ObjectName);
			database.AddInParameter(cmd, "@ApplicationKey", DbType.Guid, entity.ApplicationKey);
			database.AddInParameter(cmd, "@SchemaDefinition", DbType.String, entity.SchemaDefinition);
			database.AddInParameter(cmd, "@OwnerRole", DbType.String, entity.OwnerRole);
			database.AddInParameter(cmd, "@Added", DbType.DateTime, entity.Added);
			database.AddInParameter(cmd, "@Audited", DbType.Boolean, entity.Audited);
			database.AddInParameter(cmd, "@FieldLevelSecurity", DbType.Int32, entity.FieldLevelSecurity);
			database.AddInParameter(cmd, "@ObjectCategory", DbType.String, entity.ObjectCategory);
			
			int results = 0;
			OnDataRequesting(new CommandEventArgs(cmd, "Update", entity));
			if (transactionManager != null)
			{
				results = Utility.ExecuteNonQuery(transactionManager, cmd);
			}
			else
			{
				results = Utility.ExecuteNonQuery(database, cmd);
			}
			
			// The tracked copy is dropped after the write, so the cache does not keep stale values
			// for this entity.
			if (DataRepository.Provider.EnableEntityTracking == true)
			    EntityManager.StopTracking(entity.EntityTrackingKey);
			
			// After a key change the new key becomes the original, so the next update targets the
			// row under its new ObjectId.
			entity.OriginalObjectId = entity.ObjectId;
			entity.AcceptChanges();
			OnDataRequested(new CommandEventArgs(cmd, "Update", entity)); 
			
			return System.Convert.ToBoolean(results);
		}
		
		#endregion
		
		#region Custom Methods
		
		/// <summary>
		/// 	<para> Gets rows from the datasource based on the WHERE clause argument specified.</para>
		/// </summary> 
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param> 
		/// <param name="start">Gets the row number to start at.</param>
		/// <param name="pageLength">Gets the number of rows to return.</param>
		/// <param name="applicationkey">Specifies the <c>ApplicationKey</c> column value.</param>
		/// <param name="category">Specifies the <c>ObjectCategory</c> column value.</param>
		/// <returns>Returns a typed collection of ObjectDefinition objects.</returns>
		/// <remarks>	
		/// The table columns that are NOT included in the SELECT statement won't be loaded
		///		when the resulting entities are loaded. This could lead to unexpected behavior in your applications.
		///		The <i>TEXT</i>, <i>NTEXT</i>, and <i>IMAGE</i> columns (Sql Server),
		///		the <i>CLOB</i>, <i>XMLTYPE</i>, and <i>BLOB</i> columns (Oracle),
		///		and columns of unsupported datatypes are not included in the SELECT statement.
		///        <br><br>
		///		Always calls the stored procedure.
		///	</remarks>
		/// <exception cref="System.ArgumentNullException"><paramref name="transactionManager"/> is null.</exception>
		/// <exception cref="System.InvalidOperationException"><paramref name="transactionManager"/> has an associated <see cref="Microsoft.Practices.EnterpriseLibrary.Data.Database"/> which does not match this provider instance's.</exception>
		/// <exception cref="SqlException">The attempt to fetch data in the database using the Microsoft sqlClient data provider failed.  A SqlException exception has occurred.</exception>
		/// <exception cref="System.Exception">The attempt to fetch data in the database using the the Microsoft Data Access Application Block for .NET failed.  A general exception has occurred.</exception>
		public override FennoLia.Entities.TList<ObjectDefinition> GetByCategory(TransactionManager transactionManager, int start, int pageLength, Guid? applicationkey, string category)
		{
			// This method always uses the stored procedure, whatever UseStoredProcedure is set to,
			// and it returns no count.
			Database database = new SqlDatabase(this._connectionString);
			
			DbCommand cmd = StoredProcedureProvider.GetCommandWrapper(database, "dbo.usp_ObjectDefinition_GetByCategory", true);
			// A null applicationkey is passed through as the nullable value. How null is matched
			// is decided by the procedure.
			database.AddInParameter(cmd, "@applicationkey", DbType.Guid, applicationkey);
			database.AddInParameter(cmd, "@category", DbType.String, category);
			
			IDataReader reader = null;
			TList<ObjectDefinition> rows = new TList<ObjectDefinition>(); 
			
			OnDataRequesting(new CommandEventArgs(cmd, "GetByCategory", rows));

			// The command runs before the try block. If execution throws, there is no reader to
			// close, and the requested event is not raised.
			if (transactionManager != null)
				reader = Utility.ExecuteReader(transactionManager, cmd);
			else
				reader = Utility.ExecuteReader(database, cmd);

			try
			{
				// Fill Collection
				ObjectDefinitionProviderBaseCore.Fill(reader, rows, start, pageLength);
			}
			finally
			{
				if (reader != null)
					reader.Close();
			}
			
			// The requested event fires only after the reader is closed.
			OnDataRequested(new CommandEventArgs(cmd, "GetByCategory", rows));

			return rows;
		}
		#endregion
	} // end class
} // end namespace

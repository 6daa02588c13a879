#region Using Directives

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
#endregion

namespace FennoLia.Data.SqlClient
{	
	///<summary>
	/// An sql implementation of far generated <see cref="RealmProviderBase"/> class.
	///</summary>
	public abstract class SqlRealmProviderBase : RealmProviderBase
	{		
		#region Private Members
        /// <summary>
        /// The data connection for this provider.
        /// </summary>
        string _connectionString = null;
		/// <summary>
		/// A boolean indicating whether to use a stored procedure or not.
		/// </summary>
		bool _useStoredProcedure;
        /// <summary>
        /// A string representing the Provider Invariant Name for the underlying db provider 
        /// used by the current connection. (In case you do not want to use SQL but a different 
        /// database type. Ex. Oracle, MySql, VistaDB, etc.) 
        /// </summary>
        string _providerInvariantName;
		#endregion
		
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the SqlRealmProviderBase class.
		/// </summary>
		public SqlRealmProviderBase(){}
	
		/// <summary>
		/// Initializes a new instance of the SqlRealmProviderBase class.
		/// </summary>
		public SqlRealmProviderBase(string connectionString, bool useStoredProcedure, string providerInvariantName)
		{
			this._connectionString = connectionString;			
			this._useStoredProcedure = useStoredProcedure;
			this._providerInvariantName = providerInvariantName;
		}
		#endregion
		
		#region Properties / Accessors
        /// <summary>
        /// Gets or sets the data connection (or connection string) for the database provider for
        /// the underlying entity type.
        /// </summary>
        public string ConnectionString
        {
            get 
            {
                return _connectionString;
            }
            set
            {
                _connectionString = value;
            }
        }
		///<summary>
		/// A boolean indicating whether to use a stored procedure or not.
		///</summary>
		public bool UseStoredProcedure
		{
			get
			{
				return _useStoredProcedure;
			}
			set
			{
				_useStoredProcedure = value;
			}
		}
        /// <summary>
        /// Gets or sets the name of the the underlying db provider used by the current connection. 
        /// (In case you do not want to use SQL but a different database type. Ex. Oracle, MySql, VistaDB, etc.) 
        /// </summary>
        /// <value>The name of the the underlying db provider.</value>
        public string ProviderInvariantName
        {
            get { return _providerInvariantName; }
            set { _providerInvariantName = value; }
        }  
		#endregion
		
		#region Delete Methods
	
		///<summary>
		///	Deletes a row from the DataSource.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_realmId"></param>
		/// <remarks>Deletes based on primary key(s).</remarks>
		/// <returns>Returns true if operation suceeded.</returns>
        public override bool Delete(TransactionManager transactionManager, System.Guid _realmId)
        {	
			// Create instance of the database object based on the connectionstring	
			SqlDatabase _db  = new SqlDatabase(_connectionString);
					
			// Deleting a key that does not exist affects zero rows, and the method returns false.
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(_db, "dbo.uspRealm_Delete", this._useStoredProcedure);
			_db.AddInParameter(commandWrapper, "@RealmId", System.Data.DbType.Guid, _realmId);
			
			OnDataRequesting(new CommandEventArgs(commandWrapper, "Delete"));
						
			int results = 0;
	
			// If we are in a TransactionScope use it
			if ( transactionManager != null)
			{
				results = Utility.ExecuteNonQuery(transactionManager, commandWrapper);
			}
			else
			{
				results = Utility.ExecuteNonQuery(_db, commandWrapper);
			}

			// Remove the entity from the EntityManager tracking system
			if ( DataRepository.Provider.EnableEntityTracking )
            {
                // The tracking key is built from the primary key alone, so the cached entity is
                // evicted even if no row was deleted.
                string entityKey = EntityLocator.ConstructKeyFromPkItems(typeof(Realm), _realmId);
                EntityManager.StopTracking(entityKey);
            }
			
			OnDataRequested(new CommandEventArgs(commandWrapper, "Delete"));
			
			commandWrapper = null;
			
			// The return is true when one or more rows were affected.
			return Convert.ToBoolean(results);
		}
		
		#endregion
		
		#region Find Methods
        ///<summary>
        ///	Find rows in the datasource that match the specified criteria. (Not the primary key).
        ///	This method does not support pagination and does not return total rows. If you need
        ///	this capability, use GetPaged() with the appropriate WhereClause.
        /// </summary>
        /// <param name="transactionManager">A <see cref="FennoLia.Entities.Generic.TransactionManager"/> object.</param>
        /// <param name="whereClause">Find rows that match this SQL WHERE expression (e.g. "CatName LIKE 'B%' AND CatID > 2").</param>
        /// <param name="start">Row number at which to start reading.</param>
        /// <param name="pageLength">Number of rows to return.</param>
        /// <param name="count">Count of the total number of records</param>
        /// <returns>A <c>Realm</c> object.</returns>
        public override TList<Realm> Find(TransactionManager transactionManager, string whereClause, int start, int pageLength, out int count)
        {
            // Count stays -1 unless the procedure returns a second result set, and a clause
            // containing ';' gives an empty list without running any command.
            count = -1;
            if (whereClause.IndexOf(";") > -1) return new TList<Realm>();
			// Create instance of the database object based on the connectionstring			
			SqlDatabase _db  = new SqlDatabase(_connectionString);
			
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(_db, "dbo.uspRealm_Find", this._useStoredProcedure);

			// One OR anywhere makes the procedure join every criterion with OR. Mixing AND and OR
			// in one clause cannot be expressed.
			bool useOr = false;
			if (whereClause.IndexOf(" OR ") > 0)
				useOr = true;
			_db.AddInParameter(commandWrapper, "@SearchUsingOR", System.Data.DbType.Boolean, useOr);
			// Every filter starts as DBNull, and only the columns named in the clause get a value
			// in the loop below.
			_db.AddInParameter(commandWrapper, "@RealmId", System.Data.DbType.Guid, System.DBNull.Value);
			_db.AddInParameter(commandWrapper, "@Realm", System.Data.DbType.String, System.DBNull.Value);
			_db.AddInParameter(commandWrapper, "@AuthenticationProviderName", System.Data.DbType.String, System.DBNull.Value);
			_db.AddInParameter(commandWrapper, "@RoleProviderName", System.Data.DbType.String, System.DBNull.Value);
			_db.AddInParameter(commandWrapper, "@TokenLife", System.Data.DbType.Int32, System.DBNull.Value);
			_db.AddInParameter(commandWrapper, "@AdminApplication", System.Data.DbType.Guid, System.DBNull.Value);

			// Only AND and OR with single spaces on both sides split the clause. The whole text is
			// then lowercased, so the values sent as parameters are lowercased too. With "Realm =
			// 'Main' AND TokenLife = 30" the parts are "realm = 'main'" and "tokenlife = 30".
			whereClause = whereClause.Replace(" AND ", "|").Replace(" OR ", "|");
			string[] whereParts = whereClause.ToLower().Split('|');
			char[] charsToTrim = {'='};
			foreach (string wherePart in whereParts)
			{
			    // The "realmid" check must stay ahead of the "realm" check. After lowercasing,
			    // "realm=" could otherwise match the start of other text. The trailing space or
			    // '=' in each prefix keeps a column name from matching a longer one.
			    if(wherePart.Trim().StartsWith("realmid ") || wherePart.Trim().StartsWith("realmid=")) 
			    {
				    // Remove(0, 7) drops the 7 letters of "realmid". Then the spaces, the leading
				    // '=' and the quotes are stripped. A value that is not a GUID makes the Guid
				    // constructor throw.
				    _db.SetParameterValue(commandWrapper, "@RealmId", new System.Guid(wherePart.Trim().Remove(0, 7).Trim().TrimStart(charsToTrim).Trim().Trim('\'')));
			    }
			    else if(wherePart.Trim().StartsWith("realm ") || wherePart.Trim().StartsWith("realm=")) 
			    {
				    // The number passed to Remove is the length of the lowercased column name.
				    // "realm" is 5 letters, so "realm = 'x'" leaves "x".
				    _db.SetParameterValue(commandWrapper, "@Realm", wherePart.Trim().Remove(0, 5).Trim().TrimStart(charsToTrim).Trim().Trim('\''));
			    }
			    else if(wherePart.Trim().StartsWith("authenticationprovidername ") || wherePart.Trim().StartsWith("authenticationprovidername=")) 
			    {
				    // "authenticationprovidername" is 26 letters. Any operator other than '='
				    // would stay in the value, because only '=' is trimmed.
				    _db.SetParameterValue(commandWrapper, "@AuthenticationProviderName", wherePart.Trim().Remove(0, 26).Trim().TrimStart(charsToTrim).Trim().Trim('\''));
			    }
			    else if(wherePart.Trim().StartsWith("roleprovidername ") || wherePart.Trim().StartsWith("roleprovidername=")) 
			    {
				    // "roleprovidername" is 16 letters.
				    _db.SetParameterValue(commandWrapper, "@RoleProviderName", wherePart.Trim().Remove(0, 16).Trim().TrimStart(charsToTrim).Trim().Trim('\''));
			    }
			    else if(wherePart.Trim().StartsWith("tokenlife ") || wherePart.Trim().StartsWith("tokenlife=")) 
			    {
				    // "tokenlife" is 9 letters. The value is passed as text to an Int32 parameter.
				    _db.SetParameterValue(commandWrapper, "@TokenLife", wherePart.Trim().Remove(0, 9).Trim().TrimStart(charsToTrim).Trim().Trim('\''));
			    }
			    else if(wherePart.Trim().StartsWith("adminapplication ") || wherePart.Trim().StartsWith("adminapplication=")) 
			    {
				    // "adminapplication" is 16 letters, and the rest must parse as a GUID.
				    _db.SetParameterValue(commandWrapper, "@AdminApplication", new System.Guid(wherePart.Trim().Remove(0, 16).Trim().TrimStart(charsToTrim).Trim().Trim('\'')));
			    }
			    else if (wherePart.Trim().Length > 0)
			    {
				    // we only support parameters set above
				    throw new ArgumentException("Unable to use this part of the where clause in this version of Find: "+wherePart);
			    }
			}
			
			IDataReader reader = null;
			TList<Realm> rows = new TList<Realm>();
			
			try
			{
				OnDataRequesting(new CommandEventArgs(commandWrapper, "Find", rows));
							
				// If we are in a TransactionScope use it
				if ( transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager, commandWrapper);
				}
				else
				{
					reader = Utility.ExecuteReader(_db, commandWrapper);
				}

				// The paging window is applied here while reading, so all matching rows still
				// travel from the server.
				RealmProviderBaseCore.Fill(reader, rows, start, pageLength);
				
				// The count comes from an optional second result set and is left unchanged if
				// there is none.
				if (reader.NextResult()) //get the total count of records for this query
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
				if (reader != null)
					reader.Close();
				commandWrapper = null;
			}
			
			return rows;
		}
		
		///<summary>
		///	Find rows in the datasource that match the specified criteria. (Not the primary key).
		///	This method does not support pagination and does not return total rows. If you need
		///	this capability, use GetPaged() with the appropriate WhereClause.
		/// </summary>
		/// <param name="transactionManager">A <see cref="FennoLia.Entities.Generic.TransactionManager"/> object.</param>
        /// <param name="parameters">A collection of <see cref="SqlFilterParameter"/> objects.</param>
        /// <param name="orderBy">Order by clause</param>
        /// <param name="start">Row number at which to start reading.</param>
        /// <param name="pageLength">Number of rows to return.</param>
        /// <param name="count">Count of the total number of records</param>
		/// <returns>A <c>Realm</c> object.</returns>
        public override TList<Realm> Find(TransactionManager transactionManager, IFilterParameterCollection parameters, string orderBy, int start, int pageLength, out int count)
        {
            SqlFilterParameterCollection whereParameters = null;
            
            // If we have a parameter object
            if ( parameters != null )
            {
                whereParameters = parameters.GetParameters();
            }
            else
            {
                whereParameters = new SqlFilterParameterCollection();
            }
			
			// Create instance of the database object based on the connectionstring			
			SqlDatabase _db  = new SqlDatabase(_connectionString);
		
			// This overload builds the command text from the filter parameters, ordering and
			// paging. It does not consult the UseStoredProcedure flag.
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(_db, "dbo.uspRealm_Find_Dynamic", typeof(RealmColumn), whereParameters, orderBy, start , pageLength);

			// need to iterate the parameters and build up the db statement.				
			for(int i=0; i < whereParameters.Count; i++)
			{
				SqlFilterParameter param = whereParameters[i];
				_db.AddInParameter(commandWrapper, param.Name, param.DbType, param.GetValue());
			}
			
			TList<Realm> rows = new TList<Realm>();
			IDataReader reader = null;
			
			try
			{
				OnDataRequesting(new CommandEventArgs(commandWrapper, "Find", rows));
							
				// If we are in a TransactionScope use it
				if ( transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager, commandWrapper);
				}
				else
				{
					reader = Utility.ExecuteReader(_db, commandWrapper);
				}

				// Paging is already in the command, so every returned row is kept.
				RealmProviderBaseCore.Fill(reader, rows, 0, int.MaxValue);
				// This is the fallback count when no total-count result set follows.
				count = rows.Count;
				
				if (reader.NextResult())  //get the total count of records for this query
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
				if (reader != null)
					reader.Close();
				commandWrapper = null;
			}
			
			
			return rows;
		}
		
		#endregion

		#region Get Methods
        /// <summary>
        /// Returns all rows from the RealmView view.
        /// </summary>
        ///<remarks>
        /// The <see cref="GetAll"/> methods is for views that don't have too many records. Returns all <c>Realm</c> class objects.
        /// </remarks>
        /// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
        /// <param name="start">Row number at which to start reading.</param>
        /// <param name="pageLength">Number of rows to return.</param>
        /// <param name="count">Count of the total number of records</param>
	    public override TList<Realm> GetAll(TransactionManager transactionManager, int start, int pageLength, out int count)
		{	
			// Create instance of the database object based on the connectionstring			
			SqlDatabase _db  = new SqlDatabase(_connectionString);
		
			// The list procedure takes no filter, so start and pageLength only trim rows on the
			// client side.
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(_db, "dbo.uspRealm_Get_List", this._useStoredProcedure);

			IDataReader reader = null;
			TList<Realm> rows = new TList<Realm>();
			
			try
			{
				OnDataRequesting(new CommandEventArgs(commandWrapper, "GetAll", rows));
							
				// If we are in a TransactionScope use it
				if ( transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager, commandWrapper);
				}
				else
				{
					reader = Utility.ExecuteReader(_db, commandWrapper);
				}

				RealmProviderBaseCore.Fill(reader, rows, start, pageLength);
				// This stays -1 unless the procedure returns a total-count result set.
				count = -1;
				
				if (reader.NextResult()) //get the total count of records for this query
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
				if (reader != null)
					reader.Close();
				commandWrapper = null;
			}
			
			return rows;
		}
		
		/// <summary>
		/// Gets a page of data from the RealmView view.
		/// </summary>
		/// <param name="transactionManager">A <see cref="FennoLia.Entities.Generic.TransactionManager"/> object.</param>
		/// <param name="whereClause">A SQL WHERE clause.</param>
        /// <param name="orderBy">A SQL ORDER BY clause.</param>
		/// <param name="count">Count of the total number of records</param>
		/// <param name="start">The row number in the query to start from.</param>
		/// <param name="pageLength">The number of rows to return back.</param>
		/// <returns>A collection of <c>Realm</c> objects.</returns>
		public override TList<Realm> GetPaged
		(
			TransactionManager transactionManager,
			string whereClause,
			string orderBy,
			int start,
			int pageLength,
			out int count
		)
		{		
			// Create instance of the database object based on the connectionstring			
			SqlDatabase _db  = new SqlDatabase(_connectionString);
		
			// The where and order clauses are passed as raw strings to the procedure, which
			// decides how they are applied.
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(_db, "dbo.uspRealm_GetPaged", this._useStoredProcedure);

			//This will produce a different CommandText for SqlDatabase 
			//based on a guid that doesn't change to allow command to be prepared.
			if (commandWrapper.CommandType == CommandType.Text
				&& commandWrapper.CommandText != null)
				commandWrapper.CommandText = commandWrapper.CommandText.Replace(SqlUtil.PAGE_INDEX,
					SqlUtil.PAGE_INDEX + Guid.NewGuid().ToString("N").Substring(0, 8));
			
            _db.AddInParameter(commandWrapper, "@WhereClause", System.Data.DbType.String, whereClause);
            _db.AddInParameter(commandWrapper, "@OrderBy", System.Data.DbType.String, orderBy);
			// Here start is sent as a page index, not a row offset. The server does the paging.
			_db.AddInParameter(commandWrapper, "@PageIndex", System.Data.DbType.Int32, start);
			_db.AddInParameter(commandWrapper, "@PageSize", System.Data.DbType.Int32, pageLength);

			IDataReader reader = null;
			TList<Realm> rows = new TList<Realm>();
			
			try
			{
				OnDataRequesting(new CommandEventArgs(commandWrapper, "GetPaged", rows));
							
				// If we are in a TransactionScope use it
				if ( transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager, commandWrapper);
				}
				else
				{
					reader = Utility.ExecuteReader(_db, commandWrapper);
				}

				// The server has already paged, so all returned rows are kept.
				RealmProviderBaseCore.Fill(reader, rows, 0, int.MaxValue);
				
				// If no total-count set comes back, count is just the size of this page.
				count = rows.Count;
				if (reader.NextResult()) //get the total count of records for this query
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
				if (reader != null)
					reader.Close();
				commandWrapper = null;
			}
			
			return rows;
		}

		///<summary>
		///	Gets rows from the datasource based on the primary key PK_Realm index.
		///	PARAM
		///</summary>
		///<remarks>
		///	Select records from the underlying database based on the primary key(s) defined for this table.
		///	Operation will fail if there is no record defined in the database for the specified arguments.
		///</remarks>
        /// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
        /// <param name="_realmId"></param>
        /// <param name="start">Row number at which to start reading.</param>
        /// <param name="pageLength">Number of rows to return.</param>
        /// <param name="count">Count of the total number of records</param>
		/// <returns>Returns a typed <see cref="Realm"/> class object.</returns>
        public override Realm GetByRealmId(TransactionManager transactionManager, System.Guid _realmId, int start, int pageLength, out int count)
        {
			// Create instance of the database object based on the connectionstring			
			SqlDatabase _db  = new SqlDatabase(_connectionString);
			
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(_db, "dbo.uspRealm_GetByRealmId", this._useStoredProcedure);
			_db.AddInParameter(commandWrapper, "@RealmId", System.Data.DbType.Guid, _realmId);
				
			IDataReader reader = null;
			TList<Realm> rows = new TList<Realm>();
			
			try
			{
				OnDataRequesting(new CommandEventArgs(commandWrapper, "GetByRealmId", rows));
							
				// If we are in a TransactionScope use it
				if ( transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager, commandWrapper);
				}
				else
				{
					reader = Utility.ExecuteReader(_db, commandWrapper);
				}
				
				RealmProviderBaseCore.Fill(reader, rows, start, pageLength);
				count = -1;
				
				if (reader.NextResult()) //get the total count of records for this query
				{
					if (reader.Read())
					{				
						count = reader.GetInt32(0);
					}
				}

				OnDataRequested(new CommandEventArgs(commandWrapper, "GetByRealmId", rows));
				
			}
			finally
			{
				if (reader != null)
					reader.Close();
				commandWrapper = null;
			}
			
            // A primary-key lookup gives one row or none. No row returns null instead of throwing,
            // and more than one row throws DataException.
            if (rows.Count == 1)
                return rows[0];
            else
            {
                if(rows.Count == 0)
                    return null;
                else
                    throw new DataException("Cannot find the unique instance of the class.");
            }
		}
		#endregion
		

		#region Bulk Insert
		/// <summary>
		/// Inserts a collection of Realm objects.
		/// This method will process all the rows in one operation.
		/// </summary>
		/// <remarks>The BulkInsert method is implemented using the <seealso cref="System.Data.SqlClient.SqlBulkCopy"/> class,
		/// thus, it requires SQL Server 7.0 or later.</remarks>
		/// <param name="transactionManager">A <see cref="FennoLia.Entities.Generic.TransactionManager"/> object.</param>
		/// <param name="entities">A collection of <c>Realm</c> objects to be inserted.</param>
		public override void BulkInsert(TransactionManager transactionManager, TList<Realm> entities)
		{
			SqlBulkCopy bulkCopy = null;

			// When an open transaction exists, the copy uses its connection and transaction so the
			// rows commit or roll back with it. Otherwise the copy opens its own connection, which
			// is not enlisted in any transaction.
			if( transactionManager != null && transactionManager.IsOpen )
			{
				// CheckConstraints makes the server enforce table constraints during the copy.
				bulkCopy = new SqlBulkCopy(transactionManager.TransactionObject.Connection as SqlConnection, SqlBulkCopyOptions.CheckConstraints, transactionManager.TransactionObject as SqlTransaction );
			}
			else
			{
				bulkCopy = new SqlBulkCopy(this._connectionString, SqlBulkCopyOptions.CheckConstraints);
			}

			
			// The timeout is in seconds, so 360 allows six minutes for the whole copy.
			bulkCopy.BulkCopyTimeout = 360;
			bulkCopy.DestinationTableName = "Realm";
			
			DataTable schemaTable = new DataTable();
			
			// AllowDBNull mirrors the nullability expected by the table. A null in a non-null
			// column fails when the row is added.
			DataColumn colRealmId = schemaTable.Columns.Add("RealmID", typeof(System.Guid));
			colRealmId.AllowDBNull = false;

			DataColumn colRealm = schemaTable.Columns.Add("Realm", typeof(System.String));
			colRealm.AllowDBNull = false;

			DataColumn colAuthenticationProviderName = schemaTable.Columns.Add("AuthenticationProviderName", typeof(System.String));
			colAuthenticationProviderName.AllowDBNull = true;

			DataColumn colRoleProviderName = schemaTable.Columns.Add("RoleProviderName", typeof(System.String));
			colRoleProviderName.AllowDBNull = true;

			DataColumn colTokenLife = schemaTable.Columns.Add("TokenLife", typeof(System.Int32));
			colTokenLife.AllowDBNull = false;

			DataColumn colAdminApplication = schemaTable.Columns.Add("AdminApplication", typeof(System.Guid));
			colAdminApplication.AllowDBNull = true;

			
			// Mappings go by name, so the order of the columns does not matter. Each name must
			// match a column in the Realm table.
			bulkCopy.ColumnMappings.Add("RealmID", "RealmID");
			bulkCopy.ColumnMappings.Add("Realm", "Realm");
			bulkCopy.ColumnMappings.Add("AuthenticationProviderName", "AuthenticationProviderName");
			bulkCopy.ColumnMappings.Add("RoleProviderName", "RoleProviderName");
			bulkCopy.ColumnMappings.Add("TokenLife", "TokenLife");
			bulkCopy.ColumnMappings.Add("AdminApplication", "AdminApplication");
			
			foreach(Realm entity in entities)
			{				
				// Only new entities are copied. Entities that are unchanged, modified or deleted
				// are skipped.
				if(entity.EntityState != EntityState.Added ) continue;
                
				DataRow row = schemaTable.NewRow();
		  				
				row["RealmID"] = entity.RealmId;
				row["Realm"] = entity.Realm;
				row["AuthenticationProviderName"] = entity.AuthenticationProviderName;
				row["RoleProviderName"] = entity.RoleProviderName;
				row["TokenLife"] = entity.TokenLife;
				// A null AdminApplication has to become DBNull before it can be stored in the
				// DataTable.
				if (entity.AdminApplication == null)
					row["AdminApplication"] = System.DBNull.Value;
				else
					row["AdminApplication"] = entity.AdminApplication;
				
				schemaTable.Rows.Add(row);
			}
			
			// All rows are sent in one batch. If it fails, nothing below runs and no entity is
			// marked as saved.
			try
			{
				bulkCopy.WriteToServer(schemaTable);
			}
			finally
			{
				// Closing the bulk copy releases the connection it opened for itself.
				bulkCopy.Close();
			}
            
			// Only the rows that were actually copied are marked as saved, using the same Added
			// filter as above.
			foreach ( Realm entity in entities )
			{
			    if ( entity.EntityState != EntityState.Added )
			    {
				    continue;
			    }
			    entity.AcceptChanges();
			}
		}
		#endregion

		#region Insert Methods
		
		/// <summary>
		/// Inserts a <c>Realm</c> object.
		/// </summary>
		/// <param name="transactionManager">A <see cref="FennoLia.Entities.Generic.TransactionManager"/> object.</param>
		/// <param name="entity">A <c>Realm</c> object.</param>
		public override bool Insert(TransactionManager transactionManager, Realm entity)
		{
			SqlDatabase _db  = new SqlDatabase(_connectionString);
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(_db, "dbo.uspRealm_Insert", this._useStoredProcedure);
			// A null AdminApplication is sent as DBNull so the column stores NULL.
			_db.AddInParameter(commandWrapper, "@RealmId", System.Data.DbType.Guid, entity.RealmId);
			_db.AddInParameter(commandWrapper, "@Realm", System.Data.DbType.String, entity.Realm);
			_db.AddInParameter(commandWrapper, "@AuthenticationProviderName", System.Data.DbType.String, entity.AuthenticationProviderName);
			_db.AddInParameter(commandWrapper, "@RoleProviderName", System.Data.DbType.String, entity.RoleProviderName);
			_db.AddInParameter(commandWrapper, "@TokenLife", System.Data.DbType.Int32, entity.TokenLife);
			_db.AddInParameter(commandWrapper, "@AdminApplication", System.Data.DbType.Guid, (entity.AdminApplication == null) ? System.DBNull.Value : (object)entity.AdminApplication);
			int results = 0;
			
			OnDataRequesting(new CommandEventArgs(commandWrapper, "Insert", entity));
			
			// If we are in a TransactionScope use it
			
			if ( transactionManager != null)
			{
				results = Utility.ExecuteNonQuery(transactionManager, commandWrapper);
			}
			else
			{
				results = Utility.ExecuteNonQuery(_db, commandWrapper);
			}

			// OriginalRealmId is set after the write so that a later Update can find this row by
			// its stored key, even if RealmId is changed afterwards.
			entity.OriginalRealmId = entity.RealmId;
			// The entity is marked clean even when zero rows were affected. The result only shows
			// up in the returned value.
			entity.AcceptChanges();
			OnDataRequested(new CommandEventArgs(commandWrapper, "Insert", entity));
			
			// The return is true when one or more rows were affected.
			return Convert.ToBoolean(results);
		}
		#endregion
		
		#region Update Methods

		///<summary>
		///	Update an existing row in the datasource.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="entity">A String to be updated.</param>
		/// <remarks>Update is based on a Primary Key.</remarks>
		/// <returns>Returns true if operation suceeded.</returns>
        public override bool Update(TransactionManager transactionManager, Realm entity)
        {
			SqlDatabase _db  = new SqlDatabase(_connectionString);
					
			DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(_db, "dbo.uspRealm_Update", this._useStoredProcedure);
			_db.AddInParameter(commandWrapper, "@RealmId", System.Data.DbType.Guid, entity.RealmId);
			// The row is located by its original key, so RealmId itself can be changed by an
			// update.
			_db.AddInParameter(commandWrapper, "@OriginalRealmId", System.Data.DbType.Guid, entity.OriginalRealmId);
			_db.AddInParameter(commandWrapper, "@Realm", System.Data.DbType.String, entity.Realm);
			_db.AddInParameter(commandWrapper, "@AuthenticationProviderName", System.Data.DbType.String, entity.AuthenticationProviderName);
			_db.AddInParameter(commandWrapper, "@RoleProviderName", System.Data.DbType.String, entity.RoleProviderName);
			_db.AddInParameter(commandWrapper, "@TokenLife", System.Data.DbType.Int32, entity.TokenLife);
			_db.AddInParameter(commandWrapper, "@AdminApplication", System.Data.DbType.Guid, (entity.AdminApplication == null) ? System.DBNull.Value : (object)entity.AdminApplication);
			
			int results = 0;
			
			OnDataRequesting(new CommandEventArgs(commandWrapper, "Update", entity));
						
			// If we are in a TransactionScope use it
			if ( transactionManager != null)
			{
				results = Utility.ExecuteNonQuery(transactionManager, commandWrapper);
			}
			else
			{
				results = Utility.ExecuteNonQuery(_db, commandWrapper);
			}

            // Remove this item from entity tracking
            if ( DataRepository.Provider.EnableEntityTracking)
            {
    			// The updated entity is dropped from the tracking cache, so the next read loads it
    			// fresh.
    			EntityManager.StopTracking(entity.EntityTrackingKey);
            }

			// The new key becomes the original key for the next update.
			entity.OriginalRealmId = entity.RealmId;
			entity.AcceptChanges();
			OnDataRequested(new CommandEventArgs(commandWrapper, "Update", entity));
		
			return Convert.ToBoolean(results);
		}
		#endregion
	} // End of Class
} // End of namespace

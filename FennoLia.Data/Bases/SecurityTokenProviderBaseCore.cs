using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Collections.Generic;
using System.ComponentModel;
using FennoLia.Entities;
using System.Text;

namespace FennoLia.Data.Bases
{	
	#region ChildEntityTypeAttribute
	/// <summary>
	/// An attribute used for storing a child type
	/// </summary>
	[Serializable]
	[System.CLSCompliant(true)]
	public class ChildEntityTypeAttribute : Attribute
	{
		private readonly Type entityType;
		
		/// <summary>
		/// Public constructor for this class
		/// </summary>
		/// <param name="entityType">Entity type of the enum value</param>
		public ChildEntityTypeAttribute(Type entityType)
		{
			this.entityType = entityType;
		}
		
		/// <summary>
		/// Entity type of the enum value
		/// </summary>
		public Type EntityType 
		{
			get { return entityType; }
		}
		
		/// <summary>
		/// Gets the ChildEntityType from an enumeration
		/// </summary>
		/// <param name="e">Enumeration to check</param>
		/// <returns>Null of a Type if the ChildEntityTypeAttribute is found on the value</returns>
		public static Type GetType(Enum e)
		{
			// The attribute is read from the specific enum value, not from the enum type.
			ChildEntityTypeAttribute attributeInstance = EntityHelper.GetAttribute<ChildEntityTypeAttribute>(e);

			Type type = null;
			// Returns null when the value carries no ChildEntityTypeAttribute. Callers must handle
			// a null Type.
			if (attributeInstance != null) //check for null value, not all Enum's have attributes
			{
				type = attributeInstance.EntityType;
			}
	
			return type;
		}
	}
	#endregion	

	#region SecurityTokenProviderBaseCore
	
	/// <summary>
	///		This class is the base class for any <see cref="SecurityTokenProviderBase"/> implementation.
	///		It exposes methods to retrieve (select), Insert, Update and Delete items from the 
	///		 SecurityToken table that can be overridden by the child class to supply
	///		specific data retrieval logic optimized for the underlying data store.
	/// </summary>
	///<remarks>
	///		You must not modify this file. If you want to override existing behavior, create and use a subclass that inherits from <see cref="SecurityTokenProviderBase"/> to add new methods to query data.
	///</remarks>
	public abstract class SecurityTokenProviderBaseCore : EntityProviderBase<FennoLia.Entities.SecurityToken, FennoLia.Entities.SecurityTokenKey>
	{
		#region Delete Methods
		
		///<summary>
		///  Deletes a row from the SecurityToken table.
		///</summary>
		///<param name="_tokenKey"></param> 		
		///<param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		///<returns>Returns true if operation is successful.</returns>
		public abstract bool Delete(TransactionManager transactionManager, System.Guid _tokenKey);

		/// <summary>
		/// Deletes a row from the SecurityToken table.
		/// </summary>
		/// <param name="_tokenKey"></param>
		/// <returns>Returns true if operation is successful.</returns>
		public bool Delete(System.Guid _tokenKey)
		{
			// The call runs without a TransactionManager. The abstract overload decides what the
			// bool result means.
			return Delete(null, _tokenKey);
		}		
		
		/// <summary>
		/// Deletes a row from the SecurityToken table.
		/// </summary>
		/// <param name="transactionManager"></param>
		/// <param name="key">The unique identifier of the row to delete.</param>
		/// <returns>Returns true if operation is successful.</returns>
		public override bool Delete(TransactionManager transactionManager, FennoLia.Entities.SecurityTokenKey key)
		{
			// key must be non-null. Only its TokenKey is passed to the Guid overload.
			return Delete(transactionManager, key.TokenKey);
		}
		#endregion Delete Methods
		
		#region Get By Index Functions
		
		/// <summary>
		/// 	Gets rows from the datasource based on the FK_SecurityToken_ApplicationDefination key.
		///		FK_SecurityToken_ApplicationDefination Description: 
		/// </summary>
		/// <param name="_sourceApplication"></param> 
		/// <remarks></remarks>
		/// <returns>A <see cref="FennoLia.Entities.SecurityToken"/> class</returns>
		public FennoLia.Entities.TList<SecurityToken> GetBySourceApplication(System.Guid _sourceApplication)
		{
			// count starts at -1 only to satisfy the out parameter. This overload ignores the
			// total. Start 0 with int.MaxValue returns all matching rows.
			int count = -1;
			// These overloads add default paging or a null transaction manager and pass the work
			// to the abstract overload, which subclasses implement.
			return GetBySourceApplication(_sourceApplication, 0, int.MaxValue, out count);
		}
		
		/// <summary>
		/// Gets rows from the datasource based on the FK_SecurityToken_ApplicationDefination key.
		/// FK_SecurityToken_ApplicationDefination Description: 
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_sourceApplication"></param> 
		/// <remarks></remarks>
		/// <returns>A <see cref="FennoLia.Entities.SecurityToken"/> class</returns>
		public FennoLia.Entities.TList<SecurityToken> GetBySourceApplication(TransactionManager transactionManager, System.Guid _sourceApplication)
		{
			int count = -1;
			return GetBySourceApplication(transactionManager, _sourceApplication, 0, int.MaxValue, out count);
		}
		
		/// <summary>
		/// Gets rows from the datasource based on the FK_SecurityToken_ApplicationDefination key.
		/// FK_SecurityToken_ApplicationDefination Description: 
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_sourceApplication"></param> 
		/// <remarks></remarks>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <returns>A <see cref="FennoLia.Entities.SecurityToken"/> class</returns>
		public FennoLia.Entities.TList<SecurityToken> GetBySourceApplication(TransactionManager transactionManager, System.Guid _sourceApplication, int start, int pageLength)
		{
			int count = -1;
			return GetBySourceApplication(transactionManager, _sourceApplication, start, pageLength, out count);
		}
		
		/// <summary>
		/// 	Gets rows from the datasource based on the FK_SecurityToken_ApplicationDefination key.
		///		FK_SecurityToken_ApplicationDefination Description: 
		/// </summary>
		/// <param name="_sourceApplication"></param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <remarks></remarks>
		/// <returns>A <see cref="FennoLia.Entities.SecurityToken"/> class</returns>
		public FennoLia.Entities.TList<SecurityToken> GetBySourceApplication(System.Guid _sourceApplication, int start, int pageLength)
		{
			int count = -1;
			return GetBySourceApplication(null, _sourceApplication, start, pageLength, out count);
		}
				
		/// <summary>
		/// 	Gets rows from the datasource based on the FK_SecurityToken_ApplicationDefination key.
		///		FK_SecurityToken_ApplicationDefination Description: 
		/// </summary>
		/// <param name="_sourceApplication"></param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">out parameter to get total records for query</param>
		/// <remarks></remarks>
		/// <returns>A <see cref="FennoLia.Entities.SecurityToken"/> class</returns>
		public FennoLia.Entities.TList<SecurityToken> GetBySourceApplication(System.Guid _sourceApplication, int start, int pageLength, out int count)
		{			
			// A null transaction manager is passed on as-is, so the call runs without an explicit
			// transaction.
			return GetBySourceApplication(null, _sourceApplication, start, pageLength, out count);
		}
		
		/// <summary>
		/// 	Gets rows from the datasource based on the FK_SecurityToken_ApplicationDefination key.
		///		FK_SecurityToken_ApplicationDefination Description: 
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_sourceApplication"></param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">out parameter to get total records for query</param>
		/// <returns>A <see cref="FennoLia.Entities.SecurityToken"/> class</returns>
		public abstract FennoLia.Entities.TList<SecurityToken> GetBySourceApplication(TransactionManager transactionManager, System.Guid _sourceApplication, int start, int pageLength, out int count);

		/// <summary>
		/// Gets rows from the datasource based on the FK_SecurityToken_Realm key.
		/// FK_SecurityToken_Realm Description: 
		/// </summary>
		/// <param name="_realm"></param> 
		/// <remarks></remarks>
		/// <returns>A <see cref="FennoLia.Entities.SecurityToken"/> class</returns>
		public FennoLia.Entities.TList<SecurityToken> GetByRealm(System.Guid _realm)
		{
			int count = -1;
			// This takes the same path as GetBySourceApplication: all rows, with the total
			// discarded.
			return GetByRealm(_realm, 0, int.MaxValue, out count);
		}
		
		/// <summary>
		/// Gets rows from the datasource based on the FK_SecurityToken_Realm key.
		/// FK_SecurityToken_Realm Description: 
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_realm"></param> 
		/// <remarks></remarks>
		/// <returns>A <see cref="FennoLia.Entities.SecurityToken"/> class</returns>
		public FennoLia.Entities.TList<SecurityToken> GetByRealm(TransactionManager transactionManager, System.Guid _realm)
		{
			int count = -1;
			return GetByRealm(transactionManager, _realm, 0, int.MaxValue, out count);
		}
		
		/// <summary>
		/// Gets rows from the datasource based on the FK_SecurityToken_Realm key.
		/// FK_SecurityToken_Realm Description: 
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_realm"></param> 
		/// <remarks></remarks>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <returns>A <see cref="FennoLia.Entities.SecurityToken"/> class</returns>
		public FennoLia.Entities.TList<SecurityToken> GetByRealm(TransactionManager transactionManager, System.Guid _realm, int start, int pageLength)
		{
			int count = -1;
			return GetByRealm(transactionManager, _realm, start, pageLength, out count);
		}
		
		/// <summary>
		/// 	Gets rows from the datasource based on the FK_SecurityToken_Realm key.
		///		FK_SecurityToken_Realm Description: 
		/// </summary>
		/// <param name="_realm"></param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <remarks></remarks>
		/// <returns>A <see cref="FennoLia.Entities.SecurityToken"/> class</returns>
		public FennoLia.Entities.TList<SecurityToken> GetByRealm(System.Guid _realm, int start, int pageLength)
		{
			int count = -1;
			return GetByRealm(null, _realm, start, pageLength, out count);
		}
				
		/// <summary>
		/// 	Gets rows from the datasource based on the FK_SecurityToken_Realm key.
		///		FK_SecurityToken_Realm Description: 
		/// </summary>
		/// <param name="_realm"></param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">out parameter to get total records for query</param>
		/// <remarks></remarks>
		/// <returns>A <see cref="FennoLia.Entities.SecurityToken"/> class</returns>
		public FennoLia.Entities.TList<SecurityToken> GetByRealm(System.Guid _realm, int start, int pageLength, out int count)
		{			
			return GetByRealm(null, _realm, start, pageLength, out count);
		}
		
		/// <summary>
		/// 	Gets rows from the datasource based on the FK_SecurityToken_Realm key.
		///		FK_SecurityToken_Realm Description: 
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_realm"></param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">out parameter to get total records for query</param>
		/// <returns>A <see cref="FennoLia.Entities.SecurityToken"/> class</returns>
		public abstract FennoLia.Entities.TList<SecurityToken> GetByRealm(TransactionManager transactionManager, System.Guid _realm, int start, int pageLength, out int count);
		
		/// <summary>
		/// Gets a row from the datasource based on its primary key.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="key">Primary Key.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <returns>Returns an instance of SecurityTokenBase.</returns>
		public override FennoLia.Entities.SecurityToken Get(TransactionManager transactionManager, FennoLia.Entities.SecurityTokenKey key, int start, int pageLength)
		{
			// The key object is dereferenced, so a null key throws NullReferenceException before
			// any query runs.
			return GetByTokenKey(transactionManager, key.TokenKey, start, pageLength );
		}
		
		/// <summary>
		/// 	Gets a row from the datasource based on its primary key.
		/// </summary>
		/// <param name="_tokenKey"></param>
		/// <returns>Returns an instance of FennoLia.Entities.SecurityToken class.</returns>
		public FennoLia.Entities.SecurityToken GetByTokenKey(System.Guid _tokenKey)
		{
			int count = -1;
			// The lookup is by primary key, so at most one entity comes back. The paging arguments
			// are passed through only to match the shared signature.
			return GetByTokenKey(null, _tokenKey, 0, int.MaxValue, out count);
		}

		/// <summary>
		/// 	Gets a row from the datasource based on its primary key.
		/// </summary>
		/// <param name="_tokenKey"></param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <returns>Returns an instance of FennoLia.Entities.SecurityToken class.</returns>
		public FennoLia.Entities.SecurityToken GetByTokenKey(System.Guid _tokenKey, int start, int pageLength)
		{
			int count = -1;
			return GetByTokenKey(null, _tokenKey, start, pageLength, out count);
		}
						
		/// <summary>
		/// 	Gets a row from the datasource based on its primary key.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_tokenKey"></param>
		/// <returns>Returns an instance of FennoLia.Entities.SecurityToken class.</returns>
		public FennoLia.Entities.SecurityToken GetByTokenKey(TransactionManager transactionManager, System.Guid _tokenKey)
		{
			int count = -1;
			return GetByTokenKey(transactionManager, _tokenKey, 0, int.MaxValue, out count);
		}
		
		/// <summary>
		/// 	Gets a row from the datasource based on its primary key.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_tokenKey"></param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <returns>Returns an instance of FennoLia.Entities.SecurityToken class.</returns>
		public FennoLia.Entities.SecurityToken GetByTokenKey(TransactionManager transactionManager, System.Guid _tokenKey, int start, int pageLength)
		{
			int count =  -1;
			return GetByTokenKey(transactionManager, _tokenKey, start, pageLength, out count);
		}
				
		/// <summary>
		/// 	Gets a row from the datasource based on its primary key.
		/// </summary>
		/// <param name="_tokenKey"></param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">out parameter to get total records for query</param>
		/// <returns>Returns an instance of FennoLia.Entities.SecurityToken class.</returns>
		public FennoLia.Entities.SecurityToken GetByTokenKey(System.Guid _tokenKey, int start, int pageLength, out int count)
		{			
			return GetByTokenKey(null, _tokenKey, start, pageLength, out count);
		}
		
		/// <summary>
		/// 	Gets a row from the datasource based on its primary key.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_tokenKey"></param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">out parameter to get total records for query</param>
		/// <returns>Returns an instance of FennoLia.Entities.SecurityToken class.</returns>
		public abstract FennoLia.Entities.SecurityToken GetByTokenKey(TransactionManager transactionManager, System.Guid _tokenKey, int start, int pageLength, out int count);
										
		
		/// <summary>
		/// 	Gets rows from the datasource based on the IX_SecurityToken_User_SourceApp_Realm index.
		/// </summary>
		/// <param name="realm"></param>
		/// <param name="sourceApp"></param>
		/// <param name="userName"></param>
		/// <returns>Returns a typed collection of FennoLia.Entities.SecurityToken class.</returns>
		public FennoLia.Entities.TList<SecurityToken> FindByUser(Guid? realm, Guid? sourceApp, System.String userName)
		{
			// In FindByUser, start and pageLength come before the filters, unlike the other
			// lookups. realm and sourceApp are nullable and are passed through unchanged, null
			// included.
			return FindByUser(null, 0, int.MaxValue, realm, sourceApp, userName);
		}
		
		/// <summary>
		/// 	Gets rows from the datasource based on the IX_SecurityToken_User_SourceApp_Realm index.
		/// </summary>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="realm"></param>
		/// <param name="sourceApp"></param>
		/// <param name="userName"></param>
		/// <returns>Returns a typed collection of FennoLia.Entities.SecurityToken class.</returns>
		public FennoLia.Entities.TList<SecurityToken> FindByUser(int start, int pageLength, Guid? realm, Guid? sourceApp, System.String userName)
		{
			return FindByUser(null, start, pageLength, realm, sourceApp, userName);
		}
		
		/// <summary>
		/// 	Gets rows from the datasource based on the IX_SecurityToken_User_SourceApp_Realm index.
		/// </summary>
		/// <param name="transactionManager">A <see cref="Nullable:TransactionManager"/> object.</param>
		/// <param name="realm"></param>
		/// <param name="sourceApp"></param>
		/// <param name="userName"></param>
		/// <returns>Returns a typed collection of FennoLia.Entities.SecurityToken class.</returns>
		public FennoLia.Entities.TList<SecurityToken> FindByUser(TransactionManager transactionManager, Guid? realm, Guid? sourceApp, System.String userName)
		{
			// Same default paging as above: from row 0, with no upper limit on rows.
			return FindByUser(transactionManager, 0, int.MaxValue, realm, sourceApp, userName);
		}
		
		/// <summary>
		/// 	Gets rows from the datasource based on the IX_SecurityToken_User_SourceApp_Realm index.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="realm"></param>
		/// <param name="sourceApp"></param>
		/// <param name="userName"></param>
		/// <returns>Returns a typed collection of FennoLia.Entities.SecurityToken class.</returns>
		public abstract FennoLia.Entities.TList<SecurityToken> FindByUser(TransactionManager transactionManager, int start, int pageLength, Guid? realm, Guid? sourceApp, System.String userName);
						
		#endregion
		
		#region Fill By DataReaderDataSet Functions
		
		/// <summary>
		/// Fill a List of SecurityToken objects from the given DataReader.
		/// </summary>
		/// <param name="reader">A <see cref="System.Data.IDataReader"/> object.</param>
		/// <param name="rows">The collection to fill.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <returns>A collection of <c>FennoLia.Entities.SecurityToken</c> objects.</returns>
		public static FennoLia.Entities.TList<SecurityToken> Fill(System.Data.IDataReader reader, FennoLia.Entities.TList<SecurityToken> rows, int start, int pageLength)
		{
			#region Change Tracking
			// These provider settings are read once, before any row is read, so every row in this
			// call follows the same factory, tracking and load-policy rules.
			NetTiersProvider currentProvider = DataRepository.Provider;
			bool useEntityFactory = currentProvider.UseEntityFactory;
			bool enableEntityTracking = currentProvider.EnableEntityTracking;
			LoadPolicy currentLoadPolicy = currentProvider.CurrentLoadPolicy;
			Type entityCreationFactoryType = currentProvider.EntityCreationalFactoryType;
			
			#endregion
			
			// advance to the starting row
			for (int i = 0; i < start; i++)
			{
				// Rows before start are consumed and discarded. If the reader runs out first, the
				// collection is returned as passed in, possibly empty, and no error is raised.
				if (!reader.Read())
					return rows; // not enough rows, just return
			}
			// pageLength is an upper bound, not a required count. The callers pass int.MaxValue to
			// mean "all remaining rows", and the loop ends as soon as the reader has no more rows.
			for (int i = 0; i < pageLength; i++)
			{
				if (!reader.Read())
					break; // we are done
					// key stays null when the entity factory is off, so EntityTrackingKey is set
					// to null further down and the entity never goes into the tracking cache.
					string key = null;
				SecurityToken c = null;
				if (useEntityFactory)
				{
					// The tracking key is the entity name and the primary key joined by a pipe,
					// for example "SecurityToken|" followed by the TokenKey Guid. LocateOrCreate
					// returns the same cached instance for the same key, which is why the
					// overwrite test below is needed.
					key = new StringBuilder("SecurityToken")
					.Append("|").Append((System.Guid)reader[0]).ToString();
					c = EntityManager.LocateOrCreate<SecurityToken>(
					key.ToString(), 
					"SecurityToken",
					entityCreationFactoryType,
					enableEntityTracking);
				}
				else
				{
					c = new SecurityToken();
				}
				// The entity is overwritten only in these cases: tracking is off, the entity is
				// newly Added, tracking is on with PreserveChanges and the entity is Unchanged, or
				// DiscardChanges is in force and the entity has changes. Under PreserveChanges, a
				// cached entity with pending edits keeps them. Under DiscardChanges, a cached
				// Unchanged entity keeps its current values.
				if (!enableEntityTracking ||
				 c.EntityState == EntityState.Added ||
				 (enableEntityTracking &&
				 (currentLoadPolicy == LoadPolicy.PreserveChanges && c.EntityState == EntityState.Unchanged) ||
				 (currentLoadPolicy == LoadPolicy.DiscardChanges && c.EntityState != EntityState.Unchanged)
				 ))
				{
					// Change events are turned off while the columns are copied and turned back on
					// after AcceptChanges, so loading does not look like an edit to listeners.
					c.SuppressEntityEvents = true;
					// Columns are read by position: 0 TokenKey, 1 Realm, 2 SourceApplication, 3
					// TokenCreated, 4 UserName. The query must return them in this order. A DBNull
					// in any of them makes the cast throw InvalidCastException.
					c.TokenKey = (System.Guid)reader[0];
					// OriginalTokenKey records the key as loaded, so a later update can still find
					// the row after TokenKey has been changed on the entity.
					c.OriginalTokenKey = c.TokenKey;
					c.Realm = (System.Guid)reader[1];
					c.SourceApplication = (System.Guid)reader[2];
					c.TokenCreated = (System.DateTime)reader[3];
					c.UserName = (string)reader[4];
					c.EntityTrackingKey = key;
					// AcceptChanges marks the freshly loaded values as the unchanged baseline, so
					// the entity is not saved back as modified.
					c.AcceptChanges();
					c.SuppressEntityEvents = false;
				}
				// Every row read is added to the page, including a cached instance that the
				// condition above left untouched, so a caller can get an entity whose values
				// differ from the row just read.
				rows.Add(c);
			} // while
			return rows;
		}
		
		#endregion
		
		#region Refresh
		
		/// <summary>
		/// Refreshes the <see cref="FennoLia.Entities.SecurityToken"/> object from the given DataReader.
		/// </summary>
		/// <param name="reader">The <see cref="System.Data.IDataReader"/> to read values from.</param>
		/// <param name="entity">The <see cref="FennoLia.Entities.SecurityToken"/> object to refresh.</param>
		public static void RefreshEntity(System.Data.IDataReader reader, FennoLia.Entities.SecurityToken entity)
		{
			// Only the first row is used. If the reader has no row, the entity is left exactly as
			// it was and no error is raised.
			if (!reader.Read())
				return;
			
			entity.TokenKey = (System.Guid)reader[0];
			// This line reads the key by column name while the line above reads it by position 0,
			// so the result set must have its first column named TokenKey for both to agree.
			entity.OriginalTokenKey = (System.Guid)reader["TokenKey"];
			entity.Realm = (System.Guid)reader[1];
			entity.SourceApplication = (System.Guid)reader[2];
			entity.TokenCreated = (System.DateTime)reader[3];
			entity.UserName = (string)reader[4];
			entity.AcceptChanges();
		}
		
		/// <summary>
		/// Refreshes the <see cref="FennoLia.Entities.SecurityToken"/> object from the given DataSet.
		/// </summary>
		/// <param name="dataSet">The <see cref="System.Data.DataSet"/> to read values from.</param>
		/// <param name="entity">The <see cref="FennoLia.Entities.SecurityToken"/> object.</param>
		public static void RefreshEntity(DataSet dataSet, FennoLia.Entities.SecurityToken entity)
		{
			// The first row of the first table is required. An empty DataSet or an empty table
			// throws instead of returning. Columns are read by name here, so their order does not
			// matter.
			DataRow dataRow = dataSet.Tables[0].Rows[0];
			
			entity.TokenKey = (System.Guid)dataRow["TokenKey"];
			entity.OriginalTokenKey = (System.Guid)dataRow["TokenKey"];
			entity.Realm = (System.Guid)dataRow["Realm"];
			entity.SourceApplication = (System.Guid)dataRow["SourceApplication"];
			entity.TokenCreated = (System.DateTime)dataRow["TokenCreated"];
			entity.UserName = (string)dataRow["UserName"];
			entity.AcceptChanges();
		}
		
		#region DeepLoad Methods
		/// <summary>
		/// Deep Loads the <see cref="IEntity"/> object with criteria based of the child 
		/// property collections only N Levels Deep based on the <see cref="DeepLoadType"/>.
		/// </summary>
		/// <remarks>
		/// Use this method to load the child property collections in this object which are not already
		/// loaded by the regular <see cref="Load"/> method, everything is loaded based on the DeepLoad Property in this object.
		/// This overload allows you to specify a max limit of iteration through the depth of the object graph.
		/// Deep Save Rules: ManyToMany deep loaded. OneToMany deep loaded. ManyToOne deep loaded. OneToOne deep loaded.
		/// </remarks>
		/// <param name="transactionManager"><see cref="TransactionManager"/> object</param>
		/// <param name="entity">FennoLia.Entities.SecurityToken object.</param>
		/// <param name="deep">A boolean representing the whether DeepLoad should be performed.When <c>false</c> this method will function exactly the same as Load.</param>
		/// <param name="deepLoadType">
		///		<para>A value from <c>DeepLoadType</c> enumeration,
		///		that describes the direction of the deep-loading operation to perform.
		///		If it is <c>DeepLoadType.IncludeChildren</c>, any properties of Type <c>TList</c> that exist on this type will also be loaded.
		///		If it is <c>DeepLoadType.Excludes</c>, only the properties of Type <c>TList</c> specified
		///	    in the method parameters will be loaded.</para>
		///	</param>
		/// <param name="childTypes">
		///		<para>An array of <c>Type</c> objects that are to be used for either including or 
		///		excluded property loading during the deep loan operation. This parameter is required, 
		///		but can be a null value.
		///	</param> 
		/// <param name="innerList">A collection of <c>Type</c> objects that are to be used to further define
		///		the object graph that is to be deep loaded. This is used internally to
		///		prevent possible infinite recursion situations and to further define the
		///		object graph to be deep loaded.</param>
		public override void DeepLoad(TransactionManager transactionManager, FennoLia.Entities.SecurityToken entity, bool deep, DeepLoadType deepLoadType, System.Type[] childTypes, DeepSession innerList)
		{
			// A null entity is ignored rather than reported.
			if(entity == null)
				return;
				
				#region ApplicationDefination
			// Deep load child property FennoLia.Entities.ApplicationDefination
			if (CanDeepLoad(entity, "ApplicationDefination|SourceApplicationSource", deepLoadType, innerList) && entity.SourceApplicationSource == null)
			{
				// The lookup key is built from the single primary-key value, SourceApplication, in
				// the same way as keys for other cached entities, so an ApplicationDefination that
				// is already tracked is reused instead of read again.
				object[] pkItems = new object[1];
				pkItems[0] = entity.SourceApplication;
				// The tracking cache is checked first, and the database is queried only when the
				// cache has no match. The lookup runs only when SourceApplicationSource is still
				// null, so a reference set earlier is never replaced.
				FennoLia.Entities.ApplicationDefination tmpEntity = EntityManager.LocateEntity<ApplicationDefination>(EntityLocator.ConstructKeyFromPkItems(typeof(ApplicationDefination), pkItems), DataRepository.Provider.EnableEntityTracking);
				if (tmpEntity != null)
					entity.SourceApplicationSource = tmpEntity;
				else
					entity.SourceApplicationSource = DataRepository.ApplicationDefinationProvider.GetByApplicationKey(transactionManager, entity.SourceApplication);
					
				//if deep loading then clear list to avoid duplication, then deep load List
				if (deep && (entity.SourceApplicationSource != null))
				{
					// SkipChildren is set only for the nested DeepLoad and reset after it returns.
					// innerList is dereferenced here, so it must be non-null whenever deep is true
					// and a parent was found.
					innerList.SkipChildren = true;
					DataRepository.ApplicationDefinationProvider.DeepLoad(transactionManager, entity.SourceApplicationSource, deep, deepLoadType, childTypes, innerList);
					innerList.SkipChildren = false;
				}
			}
			
			#endregion
			
				
				#region Realm
			// Deep load child property FennoLia.Entities.Realm
			if (CanDeepLoad(entity, "Realm|RealmSource", deepLoadType, innerList) && entity.RealmSource == null)
			{
				// The realm is looked up by its single key value, Realm, checked against the cache
				// first, and read through GetByRealmId only when the cache has no match.
				object[] pkItems = new object[1];
				pkItems[0] = entity.Realm;
				FennoLia.Entities.Realm tmpEntity = EntityManager.LocateEntity<Realm>(EntityLocator.ConstructKeyFromPkItems(typeof(Realm), pkItems), DataRepository.Provider.EnableEntityTracking);
				if (tmpEntity != null)
					entity.RealmSource = tmpEntity;
				else
					entity.RealmSource = DataRepository.RealmProvider.GetByRealmId(transactionManager, entity.Realm);
					
				//if deep loading then clear list to avoid duplication, then deep load List
				if (deep && (entity.RealmSource != null))
				{
					// The same SkipChildren bracket as for the application, here around the nested
					// realm load.
					innerList.SkipChildren = true;
					DataRepository.RealmProvider.DeepLoad(transactionManager, entity.RealmSource, deep, deepLoadType, childTypes, innerList);
					innerList.SkipChildren = false;
				}
			}
			
			#endregion
			
			
			//here deepHandles is Dictionary<string, KeyValuePair<Delegate, Object>>
			var deepHandles = new Dictionary<string, KeyValuePair<Delegate, object>>();
			//Dictionary<string, deepHandles> is as follows ;
			// string is key name of method to be called
			// Dictionary<Delegate, object> -- Delegate is method to be executed
			// object is array of parameters to be passed to the Method
			#region Post Load Population methods
			
			foreach(KeyValuePair<Delegate, object> pair in deepHandles.Values)
			{
				pair.Key.DynamicInvoke((object[]) pair.Value);
			}
			
			
			deepHandles = null;
			#endregion
				
		}
		
		#endregion
		
		#region DeepSave Methods
		
		/// <summary>
		/// Deep Saves the <see cref="FennoLia.Entities.SecurityToken"/> object based on <see cref="DeepSaveType"/> and the properties for which Depth is applicable
		/// </summary>
		/// <remarks>
		/// 	Deep Save Rules - Save all (ManyToMany, OneToMany, ManyToOne, OneToOne)
		///		0 Depth value causes this functions to return without saving anything
		/// </remarks>
		/// <param name="transactionManager"><see cref="TransactionManager"/> object</param>
		/// <param name="entity"><see cref="FennoLia.Entities.SecurityToken"/> object</param>
		/// <param name="deepSaveType">
		///		Type of deep save method to use; i.e. Exclude or Include
		///		<para>When using an exclude deep save type, if a depth is provided with a Property Type Name then the
		///			of the property is checked against the current depth of iteration of the Save operation
		///			before going ahead even if the Property Type has been filled in the ExcludeList of DeepSaveType, only if the depth value is greater than the current iteration depth.
		///			If depth is not provided then the Property behaves normally and checks only if the Property type is in the List of Exclude types.</para>
		///		<para>When using an include deep save type, if a depth is provided with a Property Type Name then the
		///			of the property is checked against the current depth of iteration of the Save operation
		///			before going ahead even if the Property Type has been filled in the IncludeList of DeepSaveType,
		///			only if the depth value is greater than the current iteration depth.
		///			If depth is not provided then the Property behaves normally and checks only if the Property type is in the List of Include types.</para>
		///	</param>
		/// <param name="childTypes">
		///		<para>An array of <c>Type</c> objects that are to be used for either </para>
		///		<para>If using Exclude deep save type, the Types described in the array parameter will not be deep saved.
		///		We also check for properties which we not listed in the same tree branch.
		///		For example, you can only specify the type to exclude from deep saving either
		///		"Table1" or the type "Table1|Table11", but not both within the same branch</para>
		///		<para>If using Include deep save type, only the Types described in the array parameter will be deep saved.
		///		We also check for properties which we not listed in the same tree branch.
		///		For example, you can only specify the type to include for deep saving either
		///		"Table1" or the type "Table1|Table11", but not both within the same deep save branch</para>
		///	</param>
		/// <param name="innerList">A dictionary collection of Types that have already been saved in a deep save operation rooted at the current instance of this DAL.</param>
		public override bool DeepSave(TransactionManager transactionManager, FennoLia.Entities.SecurityToken entity, DeepSaveType deepSaveType, System.Type[] childTypes, DeepSession innerList)
		{
			// A null entity saves nothing, and the method returns false.
			if (entity == null)
				return false;
				
				#region ApplicationDefination
			// Deep Save <c>ApplicationDefination</c> at Depth level: 1 
			if (CanDeepSave(entity, "ApplicationDefination|SourceApplicationSource", deepSaveType, innerList) && entity.SourceApplicationSource != null)
			{
				// The parent application is saved before the token, so a key assigned during that
				// save can be copied into the foreign key below before the token row is written.
				DataRepository.ApplicationDefinationProvider.Save(transactionManager, entity.SourceApplicationSource);
				// The foreign key is taken from the saved parent. This overwrites any
				// SourceApplication value already set on the token.
				entity.SourceApplication = entity.SourceApplicationSource.ApplicationKey;
			}
			#endregion
			
			
				
				#region Realm
			// Deep Save <c>Realm</c> at Depth level: 1 
			if (CanDeepSave(entity, "Realm|RealmSource", deepSaveType, innerList) && entity.RealmSource != null)
			{
				// The realm is handled the same way as the application: it is saved first, and
				// then its RealmId replaces the token's Realm value.
				DataRepository.RealmProvider.Save(transactionManager, entity.RealmSource);
				entity.Realm = entity.RealmSource.RealmId;
			}
			#endregion
			
			
			
			
			// Save Root Entity through Provider, if not already saved in delete
			if (!entity.IsDeleted)
				this.Save(transactionManager, entity);
				
				
				//here deepHandles is Dictionary<string, KeyValuePair<Delegate, Object>>
			var deepHandles = new Dictionary<string, KeyValuePair<Delegate, object>>();
			//Dictionary<string, deepHandles> is as follows ;
			// string is key name of method to be called
			// Dictionary<Delegate, object> -- Delegate is method to be executed
			// object is array of parameters to be passed to the Method
			#region Post Save Method Calls
			
			foreach(KeyValuePair<Delegate, object> pair in deepHandles.Values)
			{
				// The loop is controlled by this dictionary, which is created empty and never
				// filled here, so it runs no delegates.
				pair.Key.DynamicInvoke((object[]) pair.Value);
			}
			
			//now that all properties have been saved and real keys are generated, ready to save root object
			// Save Root Entity through Provider, if not already saved in delete
			if (entity.IsDeleted)
				this.Save(transactionManager, entity);
				
			
			deepHandles = null;
			#endregion
			// The result is false only when entity is null. Otherwise it is true whatever the
			// individual saves did, so failures show up only as exceptions.
			return true;
		}
		
		#endregion
		
		#endregion
	}
	#endregion
	
}

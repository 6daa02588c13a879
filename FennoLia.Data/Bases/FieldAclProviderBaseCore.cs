using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;

using Microsoft.Practices.EnterpriseLibrary.Data;

using FennoLia.Entities;
using FennoLia.Data;
using FennoLia.Data.Bases;

namespace FennoLia.Data.Bases
{	
	///<summary>
	/// This class is the base class for any <see cref="FieldAclProviderBase"/> implementation.
	/// It exposes the methods to delete (Delete), find (From...), Get, Insert and Update records in the FieldAcl table.
	///</summary>
	public abstract class FieldAclProviderBaseCore : EntityProviderBase<FennoLia.Entities.FieldAcl, FennoLia.Entities.FieldAclKey> 
	{
		#region Delete Methods

		///<summary>
		/// Deletes a row from the DataSource.
		///</summary>
		/// <param name="_fieldAclid">. Primary Key.</param>
		/// <remarks>Deletes based on primary key(s).</remarks>
		public bool Delete(int _fieldAclid)
		{
			// A null transaction manager is passed, so no caller-supplied transaction is used.
			return Delete(null, _fieldAclid);
		}
		
		/// <summary>
		/// Deletes a row from the DataSource.
		///</summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_fieldAclid">. Primary Key.</param>
		/// <remarks>Deletes based on primary key(s).</remarks>
		public abstract bool Delete(TransactionManager transactionManager, int _fieldAclid);
		
		///<summary>
		/// Deletes a row from the DataSource.
		///</summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="key">The unique identifier of the row to delete.</param>
		/// <remarks>Deletes based on primary key(s) contained in an instance of <see cref="FieldAclKey"/>.</remarks>
		public override bool Delete(TransactionManager transactionManager, FennoLia.Entities.FieldAclKey key)
		{
			// Only FieldAclid from the key is used.
			return Delete(transactionManager, key.FieldAclid);
		}
		
		#endregion
		
		#region Find Methods - By Foreign Key

		/// <summary>
		/// Gets rows from the datasource based on the FK_FieldAcl_FieldDefinition foreign key.
		/// </summary>
		/// <param name="_fieldId">FieldID_ to look up.</param>
		/// <returns>Returns an TList&lt;FieldAcl&gt; class.</returns>
        public FennoLia.Entities.TList<FieldAcl> GetByFieldId(System.Guid _fieldId)
		{
			int count = -1;
			// Start 0 and int.MaxValue request every row for the field. The total count is
			// discarded. The -1 is only an initial value, because the out call always overwrites
			// it.
			return GetByFieldId(_fieldId, 0, int.MaxValue, out count);
		}
		
		/// <summary>
		/// Gets rows from the datasource based on the FK_FieldAcl_FieldDefinition foreign key.
		/// </summary>
		/// <param name="_fieldId">FieldID_ to look up.</param>
        /// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <returns>Returns an TList&lt;FieldAcl&gt; class.</returns>
        public FennoLia.Entities.TList<FieldAcl> GetByFieldId(TransactionManager transactionManager, System.Guid _fieldId)
		{
			int count = -1;
			return GetByFieldId(transactionManager, _fieldId, 0, int.MaxValue, out count);
		}

		/// <summary>
		/// Gets rows from the datasource based on the FK_FieldAcl_FieldDefinition foreign key.
		/// </summary>
        /// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_fieldId">FieldID_ to look up.</param>
		/// <param name="start">Index of first row to get.</param>
		/// <param name="pageLength">Number of rows to get per page.</param>
		/// <returns>Returns an TList&lt;FieldAcl&gt; class.</returns>
        public FennoLia.Entities.TList<FieldAcl> GetByFieldId(TransactionManager transactionManager, System.Guid _fieldId, int start, int pageLength)
		{
			int count =  -1;
			return GetByFieldId(transactionManager, _fieldId, start, pageLength, out count);
		}
		
		/// <summary>
		/// Gets rows from the datasource based on the FK_FieldAcl_FieldDefinition foreign key.
		/// </summary>
		/// <param name="_fieldId">FieldID_ to look up.</param>
		/// <param name="start">Index of first row to get.</param>
		/// <param name="pageLength">Number of rows to get per page.</param>
		/// <returns>Returns an TList&lt;FieldAcl&gt; class.</returns>
        public FennoLia.Entities.TList<FieldAcl> GetByFieldId(System.Guid _fieldId, int start, int pageLength)
		{
			int count =  -1;
			// This passes no transaction manager and discards the total count.
			return GetByFieldId(null, _fieldId, start, pageLength, out count);
		}
				
		/// <summary>
		/// Gets rows from the datasource based on the FK_FieldAcl_FieldDefinition foreign key.
		/// </summary>
		/// <param name="_fieldId">FieldID_ to look up.</param>
		/// <param name="start">Index of first row to get.</param>
		/// <param name="pageLength">Number of rows to get per page.</param>
        /// <param name="count">out parameter to get total records for query</param>
		/// <returns>Returns an TList&lt;FieldAcl&gt; class.</returns>
        public FennoLia.Entities.TList<FieldAcl> GetByFieldId(System.Guid _fieldId, int start, int pageLength, out int count)
		{
			return GetByFieldId(null, _fieldId, start, pageLength, out count);
		}

		/// <summary>
		/// Gets rows from the datasource based on the FK_FieldAcl_FieldDefinition foreign key.
		/// </summary>
        /// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_fieldId">FieldID_ to look up.</param>
		/// <param name="start">Index of first row to get.</param>
		/// <param name="pageLength">Number of rows to get per page.</param>
        /// <param name="count">output parameter to get total records for query</param>
		/// <returns>Returns an TList&lt;FieldAcl&gt; class.</returns>
        public abstract FennoLia.Entities.TList<FieldAcl> GetByFieldId(TransactionManager transactionManager, System.Guid _fieldId, int start, int pageLength, out int count);
		
		#endregion
		
		#region Get By Index Functions
		
		/// <summary>
		/// Gets a row from the DataSource based on its primary key.
		/// </summary>
        /// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
        /// <param name="key">The unique identifier of the row to retrieve.</param>
        /// <param name="start">Index of first row to get.</param>
        /// <param name="pageLength">Number of rows to get per page.</param>
		/// <returns>An instance of the <see cref="FennoLia.Entities.FieldAcl"/> class.</returns>
		/// <remarks>Fetches by primary key(s) values in the combined <see cref="FieldAclKey"/> class.</remarks>
		public override FennoLia.Entities.FieldAcl Get(TransactionManager transactionManager, FennoLia.Entities.FieldAclKey key, int start, int pageLength)
		{
			// The key's FieldAclid is looked up through the index method, with start and
			// pageLength passed through unchanged.
			return GetByFieldAclid(transactionManager, key.FieldAclid, start, pageLength);
		}

		/// <summary>
		/// Gets rows from the datasource based on the PK_FieldAcl index.
		/// </summary>
		/// <param name="_fieldAclid">. Primary Key.</param>
		/// <returns>Returns an instance of the <see cref="FennoLia.Entities.FieldAcl"/> class.</returns>
		public FennoLia.Entities.FieldAcl GetByFieldAclid(int _fieldAclid)
		{
			int count = -1;
			// This asks for the row by primary key with no transaction and no paging limit, and
			// discards the total count.
			return GetByFieldAclid(null, _fieldAclid, 0, int.MaxValue, out count);
		}
		
		/// <summary>
		/// Gets rows from the datasource based on the PK_FieldAcl index.
		/// </summary>
		/// <param name="_fieldAclid">. Primary Key.</param>
        /// <param name="start">Index of first row to get.</param>
		/// <param name="pageLength">Number of rows to get per page.</param>
		/// <returns>Returns an instance of the <see cref="FennoLia.Entities.FieldAcl"/> class.</returns>
		public FennoLia.Entities.FieldAcl GetByFieldAclid(int _fieldAclid, int start, int pageLength)
		{
			int count = -1;
			return GetByFieldAclid(null, _fieldAclid, start, pageLength, out count);
		}
				
		/// <summary>
		/// Gets rows from the datasource based on the PK_FieldAcl index.
		/// </summary>
        /// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_fieldAclid">. Primary Key.</param>
		/// <returns>Returns an instance of the <see cref="FennoLia.Entities.FieldAcl"/> class.</returns>
		public FennoLia.Entities.FieldAcl GetByFieldAclid(TransactionManager transactionManager, int _fieldAclid)
		{
			int count = -1;
			return GetByFieldAclid(transactionManager, _fieldAclid, 0, int.MaxValue, out count);
		}
		
		/// <summary>
		/// Gets rows from the datasource based on the PK_FieldAcl index.
		/// </summary>
        /// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_fieldAclid">. Primary Key.</param>
        /// <param name="start">Index of first row to get.</param>
		/// <param name="pageLength">Number of rows to get per page.</param>
		/// <returns>Returns an instance of the <see cref="FennoLia.Entities.FieldAcl"/> class.</returns>
		public FennoLia.Entities.FieldAcl GetByFieldAclid(TransactionManager transactionManager, int _fieldAclid, int start, int pageLength)
		{
			int count = -1;
			return GetByFieldAclid(transactionManager, _fieldAclid, start, pageLength, out count);
		}
		
		/// <summary>
		/// Gets rows from the datasource based on the PK_FieldAcl index.
		/// </summary>
		/// <param name="_fieldAclid">. Primary Key.</param>
        /// <param name="start">Index of first row to get.</param>
		/// <param name="pageLength">Number of rows to get per page.</param>
        /// <param name="count">out parameter to get total records for query</param>
		/// <returns>Returns an instance of the <see cref="FennoLia.Entities.FieldAcl"/> class.</returns>
		public FennoLia.Entities.FieldAcl GetByFieldAclid(int _fieldAclid, int start, int pageLength, out int count)
		{
			return GetByFieldAclid(null, _fieldAclid, start, pageLength, out count);
		}

		/// <summary>
		/// Gets rows from the datasource based on the PK_FieldAcl index.
		/// </summary>
        /// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_fieldAclid">. Primary Key.</param>
        /// <param name="start">Index of first row to get.</param>
		/// <param name="pageLength">Number of rows to get per page.</param>
        /// <param name="count">output parameter to get total records for query</param>
		/// <returns>Returns an instance of the <see cref="FennoLia.Entities.FieldAcl"/> class.</returns>
		public abstract FennoLia.Entities.FieldAcl GetByFieldAclid(TransactionManager transactionManager, int _fieldAclid, int start, int pageLength, out int count);
		
		#endregion "Get By Index Functions"
	
		#region Fill Methods

		/// <summary>
		/// Fills a <see cref="FennoLia.Entities.TList&lt;FieldAcl&gt;"/> from a <see cref="IDataReader"/>.
		/// </summary>
		/// <param name="reader">An open <see cref="IDataReader"/>.</param>
		/// <param name="rows">A <see cref="TList&lt;FieldAcl&gt;"/> to fill data into.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <returns>A <see cref="TList&lt;FieldAcl&gt;"/>.</returns>
		public static FennoLia.Entities.TList<FieldAcl> Fill(IDataReader reader, FennoLia.Entities.TList<FieldAcl> rows, int start, int pageLength)
		{
			// The provider settings are read once, so every row in this fill uses the same
			// factory, tracking and load-policy choices even if the provider changes during the
			// loop.
			NetTiersProvider currentProvider = DataRepository.Provider;
			bool useEntityFactory = currentProvider.UseEntityFactory;
			bool enableEntityTracking = currentProvider.EnableEntityTracking;
			LoadPolicy currentLoadPolicy = currentProvider.CurrentLoadPolicy;
			Type entityCreationFactoryType = currentProvider.EntityCreationalFactoryType;

			// advance to the starting row
			for (int i = 0; i < start; i++)
			{
				if (!reader.Read())
				{
					return rows; // not enough rows, just return
				}
			}
			// This reads at most pageLength rows and stops early when the reader is exhausted. For
			// example, with start 20 and pageLength 10, zero-based rows 20 to 29 are added.
			// Passing int.MaxValue reads to the end.
			for (int i = 0; i < pageLength; i++)
			{
				if (!reader.Read())	break; // we are done
				
				// The key stays null when the entity factory is off, so the EntityTrackingKey set
				// below is null for such rows.
				string key = null;

				FennoLia.Entities.FieldAcl c = null;
				if (useEntityFactory)
				{
					// The tracking key is the type name and the primary key from column 0,
					// separated by a pipe. For id 42 it is "FieldAcl|42". DeepLoad locates cached
					// FieldDefinition entities by a key it builds from the primary key.
					key = new System.Text.StringBuilder("FieldAcl")
					.Append("|").Append((System.Int32)reader[0]).ToString();
					// When tracking is enabled, this can return an instance that already exists
					// for the same key instead of a new one.
					c = EntityManager.LocateOrCreate<FieldAcl>(
					key.ToString(), // EntityTrackingKey
					"FieldAcl",  //Creational Type
					entityCreationFactoryType, //Factory used to create entity
					enableEntityTracking // Track this entity?
					);
				}
				else
				{
					c = new FennoLia.Entities.FieldAcl();
				}
				
				// Column values are copied only when tracking is off, the instance is in the Added
				// state, PreserveChanges finds it Unchanged, or DiscardChanges finds it changed.
				// In every other case the tracked instance keeps its in-memory values and is still
				// added to the list below.
				if (!enableEntityTracking ||
					c.EntityState == EntityState.Added || // if previously inserted but not yet updated in database
					(enableEntityTracking && 
					    (
						(currentLoadPolicy == LoadPolicy.PreserveChanges && c.EntityState == EntityState.Unchanged) ||
					    (currentLoadPolicy == LoadPolicy.DiscardChanges && c.EntityState != EntityState.Unchanged)
					    ) 
				) 
				)
				{
					// Entity events stay suppressed while the columns are copied and the changes
					// accepted, and are switched back on afterwards.
					c.SuppressEntityEvents = true;
					// Columns are read by ordinal, so the query must return FieldACLID, FieldID,
					// RoleName, Own_AllowRead, Own_AllowUpdate, All_AllowRead, All_AllowUpdate and
					// Added in this order. A direct cast fails on a DBNull value.
					c.FieldAclid = (System.Int32)reader[0];
					c.FieldId = (System.Guid)reader[1];
					c.RoleName = (System.String)reader[2];
					c.OwnAllowRead = (System.Boolean)reader[3];
					c.OwnAllowUpdate = (System.Boolean)reader[4];
					c.AllAllowRead = (System.Boolean)reader[5];
					c.AllAllowUpdate = (System.Boolean)reader[6];
					c.Added = (System.DateTime)reader[7];
					c.EntityTrackingKey = key;
					// AcceptChanges marks the freshly loaded values as the unchanged state.
					c.AcceptChanges();
					c.SuppressEntityEvents = false;
				}
				// Skipped instances are added too, so the list always holds one entry for every
				// row read.
				rows.Add(c);
			}
			return rows;
		}

		/// <summary>
		/// Refreshes the <see cref="FennoLia.Entities.FieldAcl"/> object from the <see cref="IDataReader"/>.
		/// </summary>
		/// <param name="reader">An <see cref="IDataReader"/> object to draw data from.</param>
		/// <param name="entity">A <see cref="FennoLia.Entities.FieldAcl"/> object to fill.</param>
		/// <remarks>After fetching data from the requested query, you can call this function to refresh a given <see cref="FennoLia.Entities.FieldAcl"/> object.</remarks>
		public static void RefreshEntity(IDataReader reader, FennoLia.Entities.FieldAcl entity)
		{
			// Only the first row of the reader is used. With no row the entity is left untouched.
			if (!reader.Read())
				return;
			// This uses the same ordinal order as Fill.
			entity.FieldAclid = (System.Int32)reader[0];
			entity.FieldId = (System.Guid)reader[1];
			entity.RoleName = (System.String)reader[2];
			entity.OwnAllowRead = (System.Boolean)reader[3];
			entity.OwnAllowUpdate = (System.Boolean)reader[4];
			entity.AllAllowRead = (System.Boolean)reader[5];
			entity.AllAllowUpdate = (System.Boolean)reader[6];
			entity.Added = (System.DateTime)reader[7];
			entity.AcceptChanges();
		}
		#endregion
		
		#region RefreshEntity
		
		/// <summary>
		/// Refreshes the <see cref="FennoLia.Entities.FieldAcl"/> object from the <see cref="DataSet"/>.
		/// </summary>
		/// <param name="dataSet">A <see cref="DataSet"/> to draw data from.</param>
		/// <param name="entity">A <see cref="FennoLia.Entities.FieldAcl"/> object to fill. </param>
		/// <remarks>After fetching data from the requested query, you can call this function to refresh a given <see cref="FennoLia.Entities.FieldAcl"/> object.</remarks>
		public static void RefreshEntity(DataSet dataSet, FennoLia.Entities.FieldAcl entity)
		{
			// This takes the first row of the first table. An empty table throws, because the row
			// indexer is out of range. Columns are read by name here, so their order in the query
			// does not matter.
			DataRow dataRow = dataSet.Tables[0].Rows[0];
		
			entity.FieldAclid = (System.Int32)dataRow["FieldACLID"];
			entity.FieldId = (System.Guid)dataRow["FieldID"];
			entity.RoleName = (System.String)dataRow["RoleName"];
			entity.OwnAllowRead = (System.Boolean)dataRow["Own_AllowRead"];
			entity.OwnAllowUpdate = (System.Boolean)dataRow["Own_AllowUpdate"];
			entity.AllAllowRead = (System.Boolean)dataRow["All_AllowRead"];
			entity.AllAllowUpdate = (System.Boolean)dataRow["All_AllowUpdate"];
			entity.Added = (System.DateTime)dataRow["Added"];
			entity.AcceptChanges();
		}
		#endregion
		
		#region DeepLoad Methods
		/// <summary>
		/// Deep Loads the <see cref="IEntity"/> object with criteria based of the child 
		/// property collections only N Levels Deep based on the <see cref="DeepLoadType"/>.
		/// </summary>
		/// <remarks>
		/// Use this method with caution as it is possible to DeepLoad with Recursion and traverse an entire object graph.
		/// </remarks>
        /// <param name="transactionManager">A <see cref="TransactionManager"/> instance.</param>
		/// <param name="entity">The <see cref="FennoLia.Entities.FieldAcl"/> object to load.</param>
		/// <param name="deep">Boolean. Recursively Load all Child Composite Collection Properties.</param>
		/// <param name="deepLoadType">Type of Deep Load.</param>
		/// <param name="childTypes">Type Array. Type of items in the EntityCollection to load.</param>
		/// <param name="innerList"><see cref="DeepSession"/> object which holds all the objects which have already been processed.</param>
		public override void DeepLoad(TransactionManager transactionManager, FennoLia.Entities.FieldAcl entity, bool deep, DeepLoadType deepLoadType, System.Type[] childTypes, DeepSession innerList)
		{
			// A null entity is ignored.
			if(entity == null)
				return;

			#region "Load Chlid Associations"

			#region FieldIdSource
			// The parent FieldDefinition is loaded only when it is not already attached and
			// CanDeepLoad allows this path for the session.
			if (CanDeepLoad(entity, "FieldDefinition|FieldIdSource", deepLoadType, innerList) 
				&& entity.FieldIdSource == null)
			{
				object[] pk = new object[1];
				// The single key value is FieldId, so the cache lookup uses the same key that a
				// FieldDefinition load would register.
				pk[0] = entity.FieldId;
				FieldDefinition tmpEntity = EntityManager.LocateEntity<FieldDefinition>(EntityLocator.ConstructKeyFromPkItems(typeof(FieldDefinition), pk), DataRepository.Provider.EnableEntityTracking);
				// An already tracked FieldDefinition instance is reused. Only when none is found
				// is the provider queried. That query can still return null.
				if(tmpEntity != null)						
					entity.FieldIdSource = tmpEntity;
				else
					entity.FieldIdSource = DataRepository.FieldDefinitionProvider.GetByFieldId(transactionManager, entity.FieldId);

				if (deep && entity.FieldIdSource != null)
				{
					// Children are skipped while the parent is deep-loaded, and the flag is
					// cleared again so later siblings in this session load normally.
					innerList.SkipChildren = true;
					DataRepository.FieldDefinitionProvider.DeepLoad(transactionManager, entity.FieldIdSource, deep, deepLoadType, childTypes, innerList);
					innerList.SkipChildren = false;
				}
			
			}
			#endregion 
			#endregion
		}
		#endregion
		
		#region DeepSave Methods
		
		/// <summary>
		/// Deep Save the entire object graph of the FennoLia.Entities.FieldAcl object with criteria based of the child 
		/// property collections only N Levels Deep based on the <see cref="DeepLoadType"/>.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> instance.</param>
		/// <param name="entity">FennoLia.Entities.FieldAcl object to save.</param>
		/// <param name="deepSaveType">Type of the deep save.</param>
		/// <param name="childTypes">Type Array. Type of items in the EntityCollection to save.</param>
		/// <param name="innerList"><see cref="DeepSession"/> object which holds all the objects which have been processed.</param>
		/// <returns>Success Flag whether the operation was successful or not.</returns>
		public override bool DeepSave(TransactionManager transactionManager, FennoLia.Entities.FieldAcl entity, DeepSaveType deepSaveType, System.Type[] childTypes, DeepSession innerList)
		{
			// A null entity saves nothing and reports false.
			if (entity == null)
				return false;

			#region Composite Parent Properties

			#region FieldIdSource
			if (CanDeepSave(entity, "FieldDefinition|FieldIdSource", deepSaveType, innerList) 
				&& entity.FieldIdSource != null)
			{
				// The parent is saved before this row so that FieldId can be taken from it. The
				// FieldAcl row then refers to the saved FieldDefinition.
				DataRepository.FieldDefinitionProvider.Save(transactionManager, entity.FieldIdSource);
				entity.FieldId = entity.FieldIdSource.FieldId;
			}
			#endregion 
			
			#endregion
			
			#region Save Root Entity through Provider
			if(!entity.IsDeleted)
				this.Save(transactionManager, entity);
			#endregion 
			
			if (entity.IsDeleted)
				this.Save(transactionManager, entity);

			// The result is true whenever the entity is not null. The results of the Save calls
			// are not checked.
			return true;
		}
		#endregion
	} // end class
} // end namespace

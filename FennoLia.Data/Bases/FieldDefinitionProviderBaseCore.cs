using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using FennoLia.Entities;
using FennoLia.Data;
using FennoLia.Data.Bases;

namespace FennoLia.Data.Bases
{	
	///<summary>
	/// This class is the base class for any <see cref="FieldDefinitionProviderBase"/> implementation.
	/// It exposes predefined Delete, Fill, GetById, GetByFieldId, GetByObjectId methods that can be overridden and customized.
	///</summary>
	public abstract class FieldDefinitionProviderBaseCore : EntityProviderBase<FennoLia.Entities.FieldDefinition, FennoLia.Entities.FieldDefinitionKey>
	{
		#region Delete Methods

		/// <summary>
		///	Deletes a row from the DataSource.
		/// </summary>
		/// <param name="_fieldId">. Primary Key.</param>
		/// <remarks>Deletes based on primary key(s).</remarks>
		/// <returns>Returns true if operation is successful.</returns>
		/// <exception cref="System.SqlClient.SqlException"/>
		public bool Delete(System.Guid _fieldId)
		{
			return Delete(null, _fieldId);
		}

		/// <summary>
		///	Deletes a row from the DataSource.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="key">. Primary Key.</param>
		/// <remarks>Deletes based on primary key(s).</remarks>
		/// <returns>Returns true if operation is successful.</returns>
		/// <exception cref="System.SqlClient.SqlException"/>
		public override bool Delete(TransactionManager transactionManager, FennoLia.Entities.FieldDefinitionKey key)
		{
			// A composite key is reduced to its FieldId and passed to the abstract overload.
			return Delete(transactionManager, key.FieldId);
		}
		
		/// <summary>
		///	Deletes a row from the DataSource.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <remarks>Deletes based on primary key(s).</remarks>
		/// <param name="_fieldId">.</param>
		/// <remarks>Deletes based on primary key(s).</remarks>
		/// <returns>Returns true if operation is successful.</returns>
		/// <exception cref="System.SqlClient.SqlException"/>
		public abstract bool Delete(TransactionManager transactionManager, System.Guid _fieldId);

		#endregion Delete Methods

		#region Get By Foreign Key Functions
        
		/// <summary>
		///	Gets rows from the datasource based on the FK_FieldDefinition_ObjectDefinition foreign key.
		/// </summary>
		/// <param name="_objectId">.</param>
		/// <remarks></remarks>
		/// <returns>A <see cref="TList&lt;FennoLia.Entities.FieldDefinition&gt;"/> class.</returns>
		public FennoLia.Entities.TList<FennoLia.Entities.FieldDefinition> GetByObjectId(System.Guid _objectId)
		{
			int count = -1;
			// Start 0 and a page length of int.MaxValue return every matching row. The total count
			// is discarded.
			return GetByObjectId(_objectId, 0, int.MaxValue, out count);
			
		}

		/// <summary>
		///	Gets rows from the datasource based on the FK_FieldDefinition_ObjectDefinition foreign key.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_objectId">.</param>
		/// <remarks></remarks>
		/// <returns>A <see cref="TList&lt;FennoLia.Entities.FieldDefinition&gt;"/> class.</returns>
		public FennoLia.Entities.TList<FennoLia.Entities.FieldDefinition> GetByObjectId(TransactionManager transactionManager, System.Guid _objectId)
		{
			int count = -1;
			return GetByObjectId(transactionManager, _objectId, 0, int.MaxValue, out count);
			
		}
		
		/// <summary>
		///	Gets rows from the datasource based on the FK_FieldDefinition_ObjectDefinition foreign key.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_objectId">.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <remarks></remarks>
		/// <returns>A <see cref="TList&lt;FennoLia.Entities.FieldDefinition&gt;"/> class.</returns>
		public FennoLia.Entities.TList<FennoLia.Entities.FieldDefinition> GetByObjectId(TransactionManager transactionManager, System.Guid _objectId, int start, int pageLength)
		{
			int count = -1;
			return GetByObjectId(transactionManager, _objectId, start, pageLength, out count);
		}
		
		/// <summary>
		///	Gets rows from the datasource based on the FK_FieldDefinition_ObjectDefinition foreign key.
		/// </summary>
		/// <param name="_objectId">.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <remarks></remarks>
		/// <returns>A <see cref="TList&lt;FennoLia.Entities.FieldDefinition&gt;"/> class.</returns>
		public FennoLia.Entities.TList<FennoLia.Entities.FieldDefinition> GetByObjectId(System.Guid _objectId, int start, int pageLength)
		{
			int count = -1;
			return GetByObjectId(null, _objectId, start, pageLength, out count);
		}
		
		/// <summary>
		///	Gets rows from the datasource based on the FK_FieldDefinition_ObjectDefinition foreign key.
		/// </summary>
		/// <param name="_objectId">.</param>
		/// <param name="count">out parameter to get total records for query</param>
		/// <remarks></remarks>
		/// <returns>A <see cref="TList&lt;FennoLia.Entities.FieldDefinition&gt;"/> class.</returns>
		public FennoLia.Entities.TList<FennoLia.Entities.FieldDefinition> GetByObjectId(System.Guid _objectId, int start, int pageLength, out int count)
		{
			return GetByObjectId(null, _objectId, start, pageLength, out count);
		}
		
		/// <summary>
		///	Gets rows from the datasource based on the FK_FieldDefinition_ObjectDefinition foreign key.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_objectId">.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">out parameter to get total records for query</param>
		/// <remarks></remarks>
		/// <returns>A <see cref="TList&lt;FennoLia.Entities.FieldDefinition&gt;"/> class.</returns>
		public abstract FennoLia.Entities.TList<FennoLia.Entities.FieldDefinition> GetByObjectId(TransactionManager transactionManager, System.Guid _objectId, int start, int pageLength, out int count);

		#endregion Get By Foreign Key Functions
		
		#region Get By Index Functions
		
		/// <summary>
		///	Gets a row from the DataSource based on its primary key.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="key">The unique identifier of the row to retrieve.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <remarks>Gets rows from the datasource based on its primary key.</remarks>
		/// <returns>Returns an instance of the Entity class.</returns>
		public override FennoLia.Entities.FieldDefinition Get(TransactionManager transactionManager, FennoLia.Entities.FieldDefinitionKey key, int start, int pageLength)
		{
			// start and pageLength are passed through unchanged, so a start above 0 can skip the
			// only matching row.
			return GetByFieldId(transactionManager, key.FieldId, start, pageLength);
		}

		/// <summary>
		///	Gets rows from the datasource based on the PK_FieldDefinition index.
		/// </summary>
		/// <param name="_fieldId">.</param>
		/// <remarks></remarks>
		/// <returns>A <see cref="FennoLia.Entities.FieldDefinition"/> class.</returns>
		public FennoLia.Entities.FieldDefinition GetByFieldId(System.Guid _fieldId)
		{
			int count = -1;
			// The same full-range call as the other overloads. Because FieldId is the primary key,
			// at most one entity is expected.
			return GetByFieldId(null,_fieldId, 0, int.MaxValue, out count);
		}

		/// <summary>
		///	Gets rows from the datasource based on the PK_FieldDefinition index.
		/// </summary>
		/// <param name="_fieldId">.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <remarks></remarks>
		/// <returns>A <see cref="TList&lt;FennoLia.Entities.FieldDefinition&gt;"/> class.</returns>
		public FennoLia.Entities.FieldDefinition GetByFieldId(System.Guid _fieldId, int start, int pageLength)
		{
			int count = -1;
			return GetByFieldId(null, _fieldId, start, pageLength, out count);
		}

		/// <summary>
		///	Gets rows from the datasource based on the PK_FieldDefinition index.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_fieldId">.</param>
		/// <remarks></remarks>
		/// <returns>A <see cref="FennoLia.Entities.FieldDefinition"/> class.</returns>
		public FennoLia.Entities.FieldDefinition GetByFieldId(TransactionManager transactionManager, System.Guid _fieldId)
		{
			int count = -1;
			return GetByFieldId(transactionManager, _fieldId, 0, int.MaxValue , out count);
		}
		
		/// <summary>
		///	Gets rows from the datasource based on the PK_FieldDefinition index.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_fieldId">.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <remarks></remarks>
		/// <returns>A <see cref="TList&lt;FennoLia.Entities.FieldDefinition&gt;"/> class.</returns>
		public FennoLia.Entities.FieldDefinition GetByFieldId(TransactionManager transactionManager, System.Guid _fieldId, int start, int pageLength)
		{
			int count = -1;
			return GetByFieldId(transactionManager, _fieldId, start, pageLength, out count);
		}
		
		/// <summary>
		///	Gets rows from the datasource based on the PK_FieldDefinition index.
		/// </summary>
		/// <param name="_fieldId">.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">out parameter to get total records for query</param>
		/// <remarks></remarks>
		/// <returns>A <see cref="TList&lt;FennoLia.Entities.FieldDefinition&gt;"/> class.</returns>
		public FennoLia.Entities.FieldDefinition GetByFieldId(System.Guid _fieldId, int start, int pageLength, out int count)
		{
			return GetByFieldId(null, _fieldId, start, pageLength, out count);
		}
						
		/// <summary>
		///	Gets rows from the datasource based on the PK_FieldDefinition index.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_fieldId">.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">out parameter to get total records for query</param>
		/// <remarks></remarks>
		/// <returns>A <see cref="TList&lt;FennoLia.Entities.FieldDefinition&gt;"/> class.</returns>
		public abstract FennoLia.Entities.FieldDefinition GetByFieldId(TransactionManager transactionManager, System.Guid _fieldId, int start, int pageLength, out int count);
		
		#endregion Get By Index Functions
		
		#region Fill Methods

		/// <summary>
		/// Fills a TList&lt;FieldDefinition&gt; with the results of a query.
		/// The query is built from the following information:
		/// <list type="unorderedlist">
		/// <item><description>A select filter parameter TEXT</description></item>
		/// <item><description>A where filter parameter TEXT</description></item>
		/// <item><description>Filter parameters</description></item>
		/// <item><description>Number of records to return parameter</description></item>
		/// <item><description>Order By parameter TEXT</description></item>  
		/// </list>
		///</summary>
		/// <param name="reader">The <see cref="IDataReader"/> providing access to the results of the query.</param>
		/// <param name="rows">The collection that the results are appended to.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <returns>A <see cref="TList&lt;FieldDefinition&gt;"/> instance.</returns>
		public static FennoLia.Entities.TList<FennoLia.Entities.FieldDefinition> Fill(IDataReader reader, FennoLia.Entities.TList<FennoLia.Entities.FieldDefinition> rows, int start, int pageLength)
		{
			NetTiersProvider currentProvider = DataRepository.Provider;
			bool useEntityFactory = currentProvider.UseEntityFactory;
			bool enableEntityTracking = currentProvider.EnableEntityTracking;
			LoadPolicy currentLoadPolicy = currentProvider.CurrentLoadPolicy;
			Type entityCreationFactoryType = currentProvider.EntityCreationalFactoryType;
			
			// advance to the starting row
			for (int i = 0; i < start; i++)
			{
				if (!reader.Read())
					return rows; // not enough rows, just return
			}
			// At most pageLength rows are appended. Callers pass int.MaxValue to read to the end,
			// and the loop stops at the first failed Read.
			for (int i = 0; i < pageLength; i++)
			{
				if (!reader.Read())
					break; // we are done
				string key = null;
				
				FieldDefinition c = null;
				if (useEntityFactory)
				{
					// The tracking key has the form "FieldDefinition|<guid>", built from the first
					// column. It must match the key other code uses to look up the same row, or a
					// duplicate instance is created.
					key = new System.Text.StringBuilder("FieldDefinition")
					.Append("|").Append((System.Guid)reader[0]).ToString();
					// LocateOrCreate can return an instance that is already tracked, so one row
					// maps to one shared object, and the state check below decides whether to
					// overwrite it.
					c = EntityManager.LocateOrCreate<FieldDefinition>(
					key.ToString(), 
					"FieldDefinition", 
					entityCreationFactoryType, 
					enableEntityTracking);
				}
				else
				{
					c = new FennoLia.Entities.FieldDefinition();
				}
				// Rows are overwritten only when tracking is off, the entity was just created
				// (Added), or the load policy allows it: PreserveChanges refreshes only Unchanged
				// entities, so local edits survive; DiscardChanges refreshes only entities that
				// have edits. Otherwise the tracked instance is added as it is.
				if (!enableEntityTracking ||
				c.EntityState == EntityState.Added ||
				(enableEntityTracking && 
				((currentLoadPolicy == LoadPolicy.PreserveChanges && c.EntityState == EntityState.Unchanged) ||
				(currentLoadPolicy == LoadPolicy.DiscardChanges && c.EntityState != EntityState.Unchanged)))
				)
				{
					// Events stay suppressed while the columns are copied, so the property setters
					// raise no change events until AcceptChanges has marked the entity Unchanged.
					c.SuppressEntityEvents = true;
					// The columns are read by position: 0 FieldID, 1 ObjectID, 2 FieldName, 3
					// FieldDataType, 4 IsRequired, 5 SecurityEnabled. The result set must keep
					// this column order, and a DBNull in any column throws InvalidCastException.
					c.FieldId = (System.Guid)reader[0];
					// OriginalFieldId is set to the loaded key so a later update can find the row
					// even if FieldId is changed.
					c.OriginalFieldId = c.FieldId;
					c.ObjectId = (System.Guid)reader[1];
					c.FieldName = (string)reader[2];
					c.FieldDataType = (string)reader[3];
					c.IsRequired = (bool)reader[4];
					c.SecurityEnabled = (bool)reader[5];
					// key is null when the entity factory is off, so such entities carry no
					// tracking key.
					c.EntityTrackingKey = key;
					c.AcceptChanges();
					c.SuppressEntityEvents = false;
				}
				// The result is appended to the list the caller passed in. Existing items are not
				// cleared.
				rows.Add(c);
			}
			return rows;
		}
		
		/// <summary>
		/// Refreshes the <see cref="FennoLia.Entities.FieldDefinition"/> object from the <see cref="IDataReader"/>.
		/// </summary>
		/// <param name="reader">The <see cref="IDataReader"/> to read from.</param>
		/// <param name="entity">The <see cref="FennoLia.Entities.FieldDefinition"/> object to refresh.</param>
		public static void RefreshEntity(IDataReader reader, FennoLia.Entities.FieldDefinition entity)
		{
			// Only the first row is read. With an empty reader the entity is left unchanged and no
			// error is raised.
			if (!reader.Read())
				return;
			
			entity.FieldId = (System.Guid)reader[0];
			// This line reads by column name while the others read by position, so the reader must
			// also expose a column called FieldID.
			entity.OriginalFieldId = (System.Guid)reader["FieldID"];
			entity.ObjectId = (System.Guid)reader[1];
			entity.FieldName = (string)reader[2];
			entity.FieldDataType = (string)reader[3];
			entity.IsRequired = (bool)reader[4];
			entity.SecurityEnabled = (bool)reader[5];
			entity.AcceptChanges();
		}
		
		/// <summary>
		/// Refreshes the <see cref="FennoLia.Entities.FieldDefinition"/> object from the <see cref="DataSet"/>.
		/// </summary>
		/// <param name="dataSet">The <see cref="DataSet"/> to read from.</param>
		/// <param name="entity">The <see cref="FennoLia.Entities.FieldDefinition"/> object.</param>
		public static void RefreshEntity(DataSet dataSet, FennoLia.Entities.FieldDefinition entity)
		{
			// Only the first row of the first table is used. An empty table throws, so callers
			// must check the result first.
			DataRow dataRow = dataSet.Tables[0].Rows[0];
			entity.FieldId = (System.Guid)dataRow["FieldID"];
			entity.OriginalFieldId = (System.Guid)dataRow["FieldID"];
			entity.ObjectId = (System.Guid)dataRow["ObjectID"];
			entity.FieldName = (string)dataRow["FieldName"];
			entity.FieldDataType = (string)dataRow["FieldDataType"];
			entity.IsRequired = (bool)dataRow["IsRequired"];
			entity.SecurityEnabled = (bool)dataRow["SecurityEnabled"];
			entity.AcceptChanges();
		}
		#endregion Fill Methods
		#region DeepLoad Methods
		
		/// <summary>
		/// Deep Loads the <see cref="IEntity"/> object with criteria based of the child 
		/// property collections only N Level Deep based on the <see cref="DeepLoadType"/>.<br/>
		/// The <see cref="TransactionManager"/> object passed in as a parameter is used to contrain the Load operations, if necessary.
		/// </summary>
		/// <param name="transactionManager">The <see cref="TransactionManager"/> object to use when having to query the underlying database store. Can be null.</param>
		/// <param name="entity">The <see cref="FennoLia.Entities.FieldDefinition"/> object to load.</param>
		/// <param name="deep">A flag that indicates if we need to fill only the PropertyCollections one Level of the object graph or all levels.</param> 
		/// <param name="deepLoadType">The <see cref="DeepLoadType"/> used to dictate deep loading child Property Collections.</param> 
		/// <param name="childTypes">Type of child Property Collections to deep load.</param> 
		/// <param name="innerList">A collection of child types for easy access.</param> 
		public override void DeepLoad(TransactionManager transactionManager, FennoLia.Entities.FieldDefinition entity, bool deep, DeepLoadType deepLoadType, System.Type[] childTypes, DeepSession innerList)
		{
			if (entity == null)
				return;
				
			#region ObjectIdSource
						
			// The owner is loaded only if it is not already set. The tracked instance is tried
			// first, and the database is queried only when no tracked instance exists.
			if (CanDeepLoad(entity, "ObjectDefinition|ObjectIdSource", deepLoadType, innerList) 
				&& entity.ObjectIdSource == null)
			{
				object[] pkItems = new object[1];
				pkItems[0] = entity.ObjectId;
				FennoLia.Entities.ObjectDefinition tmpEntity = EntityManager.LocateEntity<FennoLia.Entities.ObjectDefinition>(EntityLocator.ConstructKeyFromPkItems(typeof(FennoLia.Entities.ObjectDefinition), pkItems), DataRepository.Provider.EnableEntityTracking);
				if (tmpEntity != null)
					entity.ObjectIdSource = tmpEntity;
				else
					entity.ObjectIdSource = DataRepository.ObjectDefinitionProvider.GetByObjectId(transactionManager, entity.ObjectId);
		
				if (deep && entity.ObjectIdSource != null)
				{
					// SkipChildren is set while the parent is loaded, so the owner's own child
					// collections are not expanded from here. That stops the load from recursing
					// back down. The flag is reset afterwards, but an exception would leave it
					// set.
					innerList.SkipChildren = true;
					DataRepository.ObjectDefinitionProvider.DeepLoad(transactionManager, entity.ObjectIdSource, deep, deepLoadType, childTypes, innerList);
					innerList.SkipChildren = false;
				}
			}
			#endregion 
			
			
			// Deep load child collections  - Call GetByFieldId methods taking fewer params
			System.Collections.Generic.Dictionary<string, KeyValuePair<Delegate, object>> deepHandles = new System.Collections.Generic.Dictionary<string, KeyValuePair<Delegate, object>>();
			#region FieldAclCollection
			if (CanDeepLoad(entity, "List<FieldAcl>|FieldAclCollection", deepLoadType, innerList))
			{
				// This replaces any FieldAclCollection the entity already holds with a fresh
				// query.
				entity.FieldAclCollection = DataRepository.FieldAclProvider.GetByFieldId(transactionManager, entity.FieldId);
				if (deep && entity.FieldAclCollection.Count > 0)
				{
					// Child deep loads are queued in a dictionary keyed by collection name and run
					// after every collection is assigned. The same name added twice would throw
					// ArgumentException.
					deepHandles.Add("FieldAclCollection",
					new KeyValuePair<Delegate, object>((DeepLoadHandle< FieldAcl>) DataRepository.FieldAclProvider.DeepLoad,
					new object[] { transactionManager, entity.FieldAclCollection, deep, deepLoadType, childTypes, innerList }
					));
				}
			}
			#endregion
            
            foreach(KeyValuePair<Delegate, object> pair in deepHandles.Values)
            {
                pair.Key.DynamicInvoke(pair.Value as object[]);
            }
			deepHandles = null;
            
		}		
		#endregion 

		#region DeepSave Methods
		
		/// <summary>
		/// Deep Save the entire object graph of the FennoLia.Entities.FieldDefinition object with criteria based of the child 
		/// property collections only N Level Deep based on <see cref="DeepSaveType"/>.<br/>
		/// </summary>
		/// <remarks>
		/// Includes all paging variants.
		///	Use the <see cref="TransactionManager"/> object passed in as a parameter to bind to a transaction, if necessary.
		/// </remarks>
		/// <param name="transactionManager">The transaction manager.</param>
		/// <param name="entity">FennoLia.Entities.FieldDefinition instance.</param>
		/// <param name="deepSaveType">The <see cref="DeepSaveType"/> which dictates how to save child Property Collections.</param> 
		/// <param name="childTypes">Type of child Property Collections to Deep Save.</param> 
		/// <param name="innerList">A collection of child types for easy access.</param> 
		/// <returns>Returns true if operation is successful.</returns>
		public override bool DeepSave(TransactionManager transactionManager, FennoLia.Entities.FieldDefinition entity, DeepSaveType deepSaveType, System.Type[] childTypes, DeepSession innerList)
		{
			if (entity == null)
				return false;
			#region ObjectIdSource
			// The owner is saved before this record, and its key is copied into ObjectId, so a
			// newly created owner's key is in place before this row is written.
			if (CanDeepSave(entity, "ObjectDefinition|ObjectIdSource", deepSaveType, innerList) 
				&& entity.ObjectIdSource != null)
			{
				DataRepository.ObjectDefinitionProvider.Save(transactionManager, entity.ObjectIdSource);
				entity.ObjectId = entity.ObjectIdSource.ObjectId;
			}
			#endregion 
			
			// A record that is not deleted is saved before its children, so they can point to its
			// key. A deleted record is saved after its children, at the end, so the dependent rows
			// are handled before the parent row is removed.
			if (!entity.IsDeleted)
				Save(transactionManager, entity);
			// Deep Save child collections - Call Save methods taking fewer params
			System.Collections.Generic.Dictionary<string, KeyValuePair<Delegate, object>> deepHandles = new System.Collections.Generic.Dictionary<string, KeyValuePair<Delegate, object>>();
		
			#region List<FieldAcl> - FieldAclCollection
			// Each ACL is pointed at its own FieldIdSource when it has one. Otherwise it gets this
			// record's FieldId.
			if (CanDeepSave(entity.FieldAclCollection, "List<FieldAcl>|FieldAclCollection", deepSaveType, innerList))
			{
				foreach (FennoLia.Entities.FieldAcl child in entity.FieldAclCollection)
				{
					if (child.FieldIdSource != null)
					{
						child.FieldId = child.FieldIdSource.FieldId;
					}
					else
					{
						child.FieldId = entity.FieldId;
					}
				}
				
				// The child save is queued even when the list is empty if it has deleted items, so
				// that those deletions still reach the database.
				if (entity.FieldAclCollection.Count > 0 || entity.FieldAclCollection.DeletedItems.Count > 0)
				{
					deepHandles.Add("FieldAclCollection",
					new KeyValuePair<Delegate, object>((DeepSaveHandle< FieldAcl >) DataRepository.FieldAclProvider.DeepSave,
					new object[] { transactionManager, entity.FieldAclCollection, deepSaveType, childTypes, innerList }
					));
				}
			}
			#endregion 
			
            foreach(KeyValuePair<Delegate, object> pair in deepHandles.Values)
            {
                pair.Key.DynamicInvoke(pair.Value as object[]);
            }
			deepHandles = null;
			

			// Save is always executed on a Deep Save.
			if (entity.IsDeleted)
				Save(transactionManager, entity);

			// The method returns true whenever entity is not null. Failures in the saves show up
			// only as exceptions.
			return true;
		}
		#endregion
	} // end class
} // end namespace

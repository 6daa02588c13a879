#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlTypes;
using System.Xml.Serialization;
using System.Text;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Web;

using FennoLia.Entities;
using FennoLia.Data;
#endregion

namespace FennoLia.Data.Bases
{
	#region ObjectDefinitionProviderBaseCore
	///<summary>
	/// This class is the base class for any <see cref="ObjectDefinitionProviderBase"/> implementation.
	/// It exposes methods to retrieve items.
	///</summary>
	public abstract class ObjectDefinitionProviderBaseCore : EntityProviderBase<FennoLia.Entities.ObjectDefinition, FennoLia.Entities.ObjectDefinitionKey>
	{
		#region Get methods T_ApplicationDefination - FK_ObjectDefinition_ApplicationDefination

		/// <summary>
		/// 	Gets ObjectDefinition objects from the datasource by ApplicationKey in the T_ApplicationDefination table.
		/// </summary>
		/// <param name="_applicationKey"></param>
		/// <remarks></remarks>
		/// <returns>Returns a typed collection of FennoLia.Entities.ObjectDefinition objects.</returns>
		public FennoLia.Entities.TList<ObjectDefinition> GetByApplicationKey(System.Guid _applicationKey)
		{
			int count = -1;
			// The count from the abstract overload is discarded here, and start 0 with
			// int.MaxValue as page length asks for every row.
			return GetByApplicationKey(_applicationKey, 0, int.MaxValue, out count);
		}
		
		///<summary>
		/// Gets ObjectDefinition objects from the datasource by ApplicationKey in the T_ApplicationDefination table.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_applicationKey"></param>
		/// <remarks></remarks>
		/// <returns>Returns a typed collection of FennoLia.Entities.ObjectDefinition objects.</returns>
		public FennoLia.Entities.TList<ObjectDefinition> GetByApplicationKey(TransactionManager transactionManager, System.Guid _applicationKey)
		{
			int count = -1;
			return GetByApplicationKey(transactionManager, _applicationKey, 0, int.MaxValue, out count);
		}
		
		///<summary>
		/// Gets ObjectDefinition objects from the datasource by ApplicationKey in the T_ApplicationDefination table.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_applicationKey"></param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <remarks></remarks>
		/// <returns>Returns a typed collection of FennoLia.Entities.ObjectDefinition objects.</returns>
		public FennoLia.Entities.TList<ObjectDefinition> GetByApplicationKey(TransactionManager transactionManager, System.Guid _applicationKey, int start, int pageLength)
		{
			int count = -1;
			return GetByApplicationKey(transactionManager, _applicationKey, start, pageLength, out count);
		}
		
		///<summary>
		/// Gets ObjectDefinition objects from the datasource by ApplicationKey in the T_ApplicationDefination table.
		/// </summary>
		/// <param name="_applicationKey"></param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <remarks></remarks>
		/// <returns>Returns a typed collection of FennoLia.Entities.ObjectDefinition objects.</returns>
		public FennoLia.Entities.TList<ObjectDefinition> GetByApplicationKey(System.Guid _applicationKey, int start, int pageLength)
		{
			int count = -1;
			// A null transaction manager lets the implementing provider run the query outside any
			// caller transaction.
			return GetByApplicationKey(null, _applicationKey, start, pageLength, out count);
		}
		
		///<summary>
		/// Gets ObjectDefinition objects from the datasource by ApplicationKey in the T_ApplicationDefination table.
		/// </summary>
		/// <param name="_applicationKey"></param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">Out put parameter for total number of records for query.</param>
		/// <remarks></remarks>
		/// <returns>Returns a typed collection of FennoLia.Entities.ObjectDefinition objects.</returns>
		public FennoLia.Entities.TList<ObjectDefinition> GetByApplicationKey(System.Guid _applicationKey, int start, int pageLength, out int count)
		{
			return GetByApplicationKey(null, _applicationKey, start, pageLength, out count);
		}

		///<summary>
		/// Gets ObjectDefinition objects from the datasource by ApplicationKey in the T_ApplicationDefination table.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_applicationKey"></param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">Out put parameter for total number of records for query.</param>
		/// <remarks></remarks>
		/// <returns>Returns a typed collection of FennoLia.Entities.ObjectDefinition objects.</returns>
		public abstract FennoLia.Entities.TList<ObjectDefinition> GetByApplicationKey(TransactionManager transactionManager, System.Guid _applicationKey, int start, int pageLength, out int count);
		#endregion
	
		#region Get methods T_ObjectDefinition - PK_ObjectDefinition

		/// <summary>
		/// 	Gets a row from the DataSource based on its primary key.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="key">The unique identifier of the row to retrieve.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <returns>Returns an instance of the Entity class.</returns>
		public override FennoLia.Entities.ObjectDefinition Get(TransactionManager transactionManager, FennoLia.Entities.ObjectDefinitionKey key, int start, int pageLength)
		{
			// Only ObjectId from the key is used, so the primary key is this single Guid column.
			return GetByObjectId(transactionManager, key.ObjectId, start, pageLength);
		}

		///<summary>
		/// Gets FennoLia.Entities.ObjectDefinition object from the DataSource based on its primary key.
		/// </summary>
		/// <param name="_objectId"></param>
		/// <remarks></remarks>
		/// <returns>Returns an instance of the FennoLia.Entities.ObjectDefinition class.</returns>		
		public FennoLia.Entities.ObjectDefinition GetByObjectId(System.Guid _objectId)
		{	
			int count = -1;
			// Though the lookup is by primary key, it goes through the paged overload with start 0
			// and int.MaxValue, and the count is dropped.
			return GetByObjectId(null,_objectId, 0, int.MaxValue, out count);
		}
		
		///<summary>
		/// Gets FennoLia.Entities.ObjectDefinition object from the DataSource based on its primary key.
		/// </summary>
		/// <param name="_objectId"></param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <remarks></remarks>
		/// <returns>Returns an instance of the FennoLia.Entities.ObjectDefinition class.</returns>
		public FennoLia.Entities.ObjectDefinition GetByObjectId(System.Guid _objectId, int start, int pageLength)
		{
			int count =  -1;
			return GetByObjectId(null, _objectId, start, pageLength, out count);
		}
						
		///<summary>
		/// Gets FennoLia.Entities.ObjectDefinition object from the DataSource based on its primary key.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_objectId"></param>
		/// <remarks></remarks>
		/// <returns>Returns an instance of the FennoLia.Entities.ObjectDefinition class.</returns>
		public FennoLia.Entities.ObjectDefinition GetByObjectId(TransactionManager transactionManager, System.Guid _objectId)
		{
			int count = -1;
			return GetByObjectId(transactionManager, _objectId, 0, int.MaxValue, out count);			
		}
		
		///<summary>
		/// Gets FennoLia.Entities.ObjectDefinition object from the DataSource based on its primary key.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_objectId"></param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <remarks></remarks>
		/// <returns>Returns an instance of the FennoLia.Entities.ObjectDefinition class.</returns>
		public FennoLia.Entities.ObjectDefinition GetByObjectId(TransactionManager transactionManager, System.Guid _objectId, int start, int pageLength)
		{
			int count = -1;
			return GetByObjectId(transactionManager, _objectId, start, pageLength, out count);
		}
						
		///<summary>
		/// Gets FennoLia.Entities.ObjectDefinition object from the DataSource based on its primary key.
		/// </summary>
		/// <param name="_objectId"></param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">Out put parameter for total number of records for query.</param>
		/// <remarks></remarks>
		/// <returns>Returns an instance of the FennoLia.Entities.ObjectDefinition class.</returns>
		public FennoLia.Entities.ObjectDefinition GetByObjectId(System.Guid _objectId, int start, int pageLength, out int count)
		{
			return GetByObjectId(null, _objectId, start, pageLength, out count);
		}

		///<summary>
		/// Gets FennoLia.Entities.ObjectDefinition object from the DataSource based on its primary key.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_objectId"></param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">Out put parameter for total number of records for query.</param>
		/// <remarks></remarks>
		/// <returns>Returns an instance of the FennoLia.Entities.ObjectDefinition class.</returns>
		public abstract FennoLia.Entities.ObjectDefinition GetByObjectId(TransactionManager transactionManager, System.Guid _objectId, int start, int pageLength, out int count);

		#endregion
	
		#region Get methods T_ObjectDefinition - Category
			
		/// <summary>
		/// 	Gets ObjectDefinition objects from the datasource by Category in the T_ObjectDefinition table.
		/// </summary>
		/// <param name="applicationkey"></param>
		/// <param name="category"></param>
		/// <remarks></remarks>
		/// <returns>Returns a typed collection of FennoLia.Entities.ObjectDefinition objects.</returns>
		public FennoLia.Entities.TList<ObjectDefinition> GetByCategory(Nullable<System.Guid> applicationkey, string category)
		{
			// The transaction manager is null and the paging is start 0 with int.MaxValue, so all
			// matching rows come back outside any caller transaction.
			return GetByCategory(null,0, int.MaxValue , applicationkey, category);
		}
		
		/// <summary>
		/// 	Gets ObjectDefinition objects from the datasource by Category in the T_ObjectDefinition table.
		/// </summary>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="applicationkey"></param>
		/// <param name="category"></param>
		/// <remarks></remarks>
		/// <returns>Returns a typed collection of FennoLia.Entities.ObjectDefinition objects.</returns>
		public FennoLia.Entities.TList<ObjectDefinition> GetByCategory(int start, int pageLength, Nullable<System.Guid> applicationkey, string category)
		{
			return GetByCategory(null,start, pageLength, applicationkey, category);
		}
						
		/// <summary>
		/// 	Gets ObjectDefinition objects from the datasource by Category in the T_ObjectDefinition table.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="applicationkey"></param>
		/// <param name="category"></param>
		/// <remarks></remarks>
		/// <returns>Returns a typed collection of FennoLia.Entities.ObjectDefinition objects.</returns>
		public FennoLia.Entities.TList<ObjectDefinition> GetByCategory(TransactionManager transactionManager, Nullable<System.Guid> applicationkey, string category)
		{
			return GetByCategory(transactionManager, 0, int.MaxValue , applicationkey, category);
		}

		/// <summary>
		/// 	Gets ObjectDefinition objects from the datasource by Category in the T_ObjectDefinition table.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="applicationkey"></param>
		/// <param name="category"></param>
		/// <remarks></remarks>
		/// <returns>Returns a typed collection of FennoLia.Entities.ObjectDefinition objects.</returns>
		public abstract FennoLia.Entities.TList<ObjectDefinition> GetByCategory(TransactionManager transactionManager, int start, int pageLength, Nullable<System.Guid> applicationkey, string category);
		
		#endregion
		
		#region Delete Methods

		/// <summary>
		/// 	Deletes a row from the DataSource.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="key">The unique identifier of the row to delete.</param>
		/// <returns>Returns true if operation suceeded.</returns>
		public override bool Delete(TransactionManager transactionManager, FennoLia.Entities.ObjectDefinitionKey key)
		{
			// The composite key collapses to its ObjectId, so both Delete overloads reach the same
			// abstract method.
			return Delete(transactionManager, key.ObjectId);
		}

		/// <summary>
		/// 	Deletes a row from the T_ObjectDefinition table.
		/// </summary>
		/// <param name="_objectId"></param>
		/// <remarks></remarks>
		/// <returns>A <see cref="System.Boolean"/> instance that is true if the FennoLia.Entities.ObjectDefinition object was successfully deleted.</returns>
		public bool Delete(Guid _objectId)
		{
			return Delete(null, _objectId);
		}

		/// <summary>
		/// 	Deletes a row from the T_ObjectDefinition table.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_objectId"></param>
		/// <remarks></remarks>
		/// <returns>A <see cref="System.Boolean"/> instance that is true if the FennoLia.Entities.ObjectDefinition object was successfully deleted.</returns>
		public abstract bool Delete(TransactionManager transactionManager, Guid _objectId);

		#endregion

		#region Fill Collection
		/// <summary>
		/// Fill the IDataReader to TList.
		/// </summary>
		/// <param name="reader">The 'reader' that represents a datasource. The SELECT statement to query the database return a 'recordset'. This is wrapped as an <see cref="IDataReader"/> by the Data Access Layer for use by the application. </param>
		/// <param name="rows">The existing items list where we fill into</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		public static FennoLia.Entities.TList<ObjectDefinition> Fill(IDataReader reader, FennoLia.Entities.TList<ObjectDefinition> rows, int start, int pageLength)
		{
			// The provider settings are read once before the loop, so every row in one call uses
			// the same factory, tracking and load policy.
			NetTiersProvider currentProvider = DataRepository.Provider;
			bool useEntityFactory = currentProvider.UseEntityFactory;
			bool enableEntityTracking = currentProvider.EnableEntityTracking;
			LoadPolicy currentLoadPolicy = currentProvider.CurrentLoadPolicy;
			Type entityCreationFactoryType = currentProvider.EntityCreationalFactoryType;
			#region, 
			
			// Rows before start are read and thrown away. If the reader runs out first, rows comes
			// back unchanged. For example, start 3 consumes rows 0, 1 and 2 before the page
			// begins.
			int indexStart = 0;
			while (indexStart++ < start)
				if (!reader.Read()) return rows;
	
			// At most pageLength rows are added. A pageLength of zero or less adds none, and a
			// short reader ends the page early.
			for (int i = 0; i < pageLength; i++)
			{
				if (!reader.Read()) break;
			
				string key = null;
			
				ObjectDefinition c = null;
				// With the entity factory on, the cache key is the type name, a pipe, then the
				// ObjectId. A row with the same ObjectId therefore resolves to the same tracked
				// instance, not a new object.
				if (useEntityFactory)
				{
					key = new System.Text.StringBuilder("ObjectDefinition")
					.Append("|").Append((System.Guid)reader[((int)ObjectDefinitionColumn.ObjectId)])
					.ToString();
					
					c = EntityManager.LocateOrCreate<ObjectDefinition>(
					key.ToString(), //cache key
					"ObjectDefinition",
					 //requested type
					entityCreationFactoryType,
					enableEntityTracking); //track this entity?
				}
				else
				{
					// The tracking key stays null on this path, so EntityTrackingKey is set to
					// null below.
					c = new ObjectDefinition();
				}
				
				// The row overwrites the entity only when tracking is off, the entity is newly
				// added, PreserveChanges meets an unchanged entity, or DiscardChanges meets a
				// changed one. Otherwise the tracked instance keeps its local edits, but it is
				// still added to rows.
				if (!enableEntityTracking ||
				c.EntityState == EntityState.Added ||
				(
				enableEntityTracking &&
				(
				(currentLoadPolicy == LoadPolicy.PreserveChanges && c.EntityState == EntityState.Unchanged)
				||
				(currentLoadPolicy == LoadPolicy.DiscardChanges && c.EntityState != EntityState.Unchanged)
				)
				)
				)
				{
					// Events are suppressed while the fields are copied, so loading does not raise
					// change notifications. They are switched back on after AcceptChanges.
					c.SuppressEntityEvents = true;
					c.ObjectId = (System.Guid)reader[((int)ObjectDefinitionColumn.ObjectId)];
					// OriginalObjectId records the key as loaded, so a later change to ObjectId
					// can still find the stored row.
					c.OriginalObjectId = c.ObjectId;
					c.ObjectName = (System.String)reader[((int)ObjectDefinitionColumn.ObjectName)];
					c.ApplicationKey = (System.Guid)reader[((int)ObjectDefinitionColumn.ApplicationKey)];
					// SchemaDefinition is the only column checked for DBNull. A null in any other
					// column makes its direct cast throw.
					c.SchemaDefinition = (reader.IsDBNull(((int)ObjectDefinitionColumn.SchemaDefinition))) ? null : (System.String)reader[((int)ObjectDefinitionColumn.SchemaDefinition)];
					c.OwnerRole = (System.String)reader[((int)ObjectDefinitionColumn.OwnerRole)];
					c.Added = (System.DateTime)reader[((int)ObjectDefinitionColumn.Added)];
					c.Audited = (System.Boolean)reader[((int)ObjectDefinitionColumn.Audited)];
					c.FieldLevelSecurity = (System.Int32)reader[((int)ObjectDefinitionColumn.FieldLevelSecurity)];
                    c.ObjectCategory = (System.String)reader[((int)ObjectDefinitionColumn.ObjectCategory)];
					c.EntityTrackingKey = key;
					// AcceptChanges marks the freshly loaded entity as unchanged, so it does not
					// count as dirty.
					c.AcceptChanges();
					c.SuppressEntityEvents = false;
				}
				rows.Add(c);
			}
			#endregion
			return rows;
		}
		
		/// <summary>
		/// Refreshes the <see cref="FennoLia.Entities.ObjectDefinition"/> object from the <see cref="System.Data.IDataReader"/>.
		/// </summary>
		/// <param name="reader">The <see cref="System.Data.IDataReader"/> instance that will serve as the datasource for the entity.</param>
		/// <param name="entity">The entity.</param>
		public static void RefreshEntity(IDataReader reader, ObjectDefinition entity)
		{
			// Only the current next row is used. An empty reader leaves the entity untouched.
			if (!reader.Read()) return;
		
			entity.ObjectId = (System.Guid)reader[((int)ObjectDefinitionColumn.ObjectId)];
			// The original key is read by the column name "ObjectID" here, while the other fields
			// are read by ordinal.
			entity.OriginalObjectId = (System.Guid)reader["ObjectID"];
			entity.ObjectName = (System.String)reader[((int)ObjectDefinitionColumn.ObjectName)];
			entity.ApplicationKey = (System.Guid)reader[((int)ObjectDefinitionColumn.ApplicationKey)];
			entity.SchemaDefinition = (reader.IsDBNull(((int)ObjectDefinitionColumn.SchemaDefinition)))?null:(System.String)reader[((int)ObjectDefinitionColumn.SchemaDefinition)];
			entity.OwnerRole = (System.String)reader[((int)ObjectDefinitionColumn.OwnerRole)];
			entity.Added = (System.DateTime)reader[((int)ObjectDefinitionColumn.Added)];
			entity.Audited = (System.Boolean)reader[((int)ObjectDefinitionColumn.Audited)];
			entity.FieldLevelSecurity = (System.Int32)reader[((int)ObjectDefinitionColumn.FieldLevelSecurity)];
            entity.ObjectCategory = (System.String)reader[((int)ObjectDefinitionColumn.ObjectCategory)];
			entity.AcceptChanges();
		}
		#endregion
		#region Refresh
		
		/// <summary>
		/// Refreshes the <see cref="FennoLia.Entities.ObjectDefinition"/> object from the <see cref="DataSet"/>.
		/// </summary>
		/// <param name="dataSet">The <see cref="DataSet"/> instance that will serve as the datasource for the entity.</param>
		/// <param name="entity">The entity.</param>
		public static void RefreshEntity(DataSet dataSet, ObjectDefinition entity)
		{
			// The first row of the first table is used without checks, so an empty result set
			// throws.
			DataRow dataRow = dataSet.Tables[0].Rows[0];
			
			entity.ObjectId = (System.Guid)dataRow["ObjectID"];
			entity.OriginalObjectId = (System.Guid)dataRow["ObjectID"];
			entity.ObjectName = (System.String)dataRow["ObjectName"];
			entity.ApplicationKey = (System.Guid)dataRow["ApplicationKey"];
			entity.SchemaDefinition = Convert.IsDBNull(dataRow["SchemaDefinition"]) ? null : (System.String)dataRow["SchemaDefinition"];
			entity.OwnerRole = (System.String)dataRow["OwnerRole"];
			entity.Added = (System.DateTime)dataRow["Added"];
			entity.Audited = (System.Boolean)dataRow["Audited"];
			entity.FieldLevelSecurity = (System.Int32)dataRow["FieldLevelSecurity"];
            entity.ObjectCategory = (System.String)dataRow["ObjectCategory"];
			entity.AcceptChanges();
		}
		#endregion

		#region DeepLoad Methods
		/// <summary>
		/// Deep Loads the <see cref="IEntity"/> object with criteria based of the child 
		/// property collections only N Levels Deep based on the <see cref="DeepLoadType"/>.
		/// </summary>
		/// <remarks>
		/// Use this method to load the child items of the specified properties, then close the connection, making analysis and 
		/// processing easier
		/// </remarks>
		/// <param name="transactionManager">The <see cref="TransactionManager"/> object.</param>
		/// <param name="entity">The <see cref="ObjectDefinition"/> object to load.</param>
		/// <param name="deep">Boolean flag to acknowledge deep load.</param>
		/// <param name="deepLoadType">Type of deep load.</param>
		/// <param name="childTypes">Type of child objects to include in the ibject graph load delegation.</param>
		/// <param name="innerList">A collection of child types for easy access.</param>
		/// <seealso cref="FennoLia.Entities.ObjectDefinition"/>
		/// <seealso cref="FennoLia.Entities.ObjectDefinitionKey"/>
		public override void DeepLoad(TransactionManager transactionManager, FennoLia.Entities.ObjectDefinition entity, bool deep, DeepLoadType deepLoadType, System.Type[] childTypes, DeepSession innerList)
		{
			// A null entity is ignored and nothing is loaded.
			if (entity == null)
				return;
			
			#region ApplicationKeySource	- OneToMany "ObjectDefinition"

			// The parent application is loaded only when it is not already set. A cached instance
			// from the entity manager is tried before querying the database.
			if (CanDeepLoad(entity, "ApplicationDefination|ApplicationKeySource", deepLoadType, innerList) 
				&& entity.ApplicationKeySource == null)
			{
				object[] pkItems = new object[1];
				pkItems[0] = entity.ApplicationKey;
				FennoLia.Entities.ApplicationDefination tmpEntity = EntityManager.LocateEntity<ApplicationDefination>(EntityLocator.ConstructKeyFromPkItems(typeof(ApplicationDefination),pkItems), DataRepository.Provider.EnableEntityTracking);
				if (tmpEntity != null)
					entity.ApplicationKeySource = tmpEntity;
				else
					entity.ApplicationKeySource = DataRepository.ApplicationDefinationProvider.GetByApplicationKey(transactionManager, entity.ApplicationKey);
			
				if (deep && entity.ApplicationKeySource != null)
				{
					// SkipChildren is set while the parent loads, so the parent does not walk back
					// into its child collections. It is cleared afterwards.
					innerList.SkipChildren = true;
					DataRepository.ApplicationDefinationProvider.DeepLoad(transactionManager, entity.ApplicationKeySource, deep, deepLoadType, childTypes, innerList);
					innerList.SkipChildren = false;
				}
			}

			#endregion ApplicationKeySource
			
			#region List<FieldDefinition>
			// Deep load child collections  - OneToMany 
			Dictionary<string, KeyValuePair<Delegate, object>> deepHandles = new Dictionary<string, KeyValuePair<Delegate, object>>();
				if (CanDeepLoad(entity, "List<FieldDefinition>|FieldDefinitionCollection", deepLoadType, innerList))
				{
					// This replaces any FieldDefinition collection already on the entity with a
					// fresh load from the database.
					entity.FieldDefinitionCollection = DataRepository.FieldDefinitionProvider.GetByObjectId(transactionManager, entity.ObjectId);

					// Child deep loads are only queued here and run after both collections have
					// been fetched.
					if (deep && entity.FieldDefinitionCollection.Count > 0)
					{
						deepHandles.Add("FieldDefinitionCollection",
						new KeyValuePair<Delegate, object>((DeepLoadHandle<FieldDefinition>) DataRepository.FieldDefinitionProvider.DeepLoad,
						new object[] { transactionManager, entity.FieldDefinitionCollection, deep, deepLoadType, childTypes, innerList }
						));
						
					}
				}
				//Deep load child collections  - OneToMany 
				if (CanDeepLoad(entity, "List<ObjectAcl>|ObjectAclCollection", deepLoadType, innerList))
				{
					entity.ObjectAclCollection = DataRepository.ObjectAclProvider.GetByObjectId(transactionManager, entity.ObjectId);

					if (deep && entity.ObjectAclCollection.Count > 0)
					{
						deepHandles.Add("ObjectAclCollection",
						new KeyValuePair<Delegate, object>((DeepLoadHandle<ObjectAcl>) DataRepository.ObjectAclProvider.DeepLoad,
						new object[] { transactionManager, entity.ObjectAclCollection, deep, deepLoadType, childTypes, innerList }
						));
						
					}
				}
				
				// Execute all DeepLoad calls in single thread
				foreach (KeyValuePair<Delegate, object> pair in deepHandles.Values)
				{
					// The queued deep loads run one after another on this thread, in dictionary
					// enumeration order.
					pair.Key.DynamicInvoke((object[])pair.Value);
				}
				deepHandles = null;
			#endregion 
				
		}
		
		#endregion
		
		#region DeepSave Methods

		/// <summary>
		/// Deep Save the entire object graph of the FennoLia.Entities.ObjectDefinition object with criteria based of the child 
		/// property collections only N Levels Deep based on the <see cref="DeepSaveType"/>.
		/// </summary>
		/// <param name="transactionManager">The <see cref="TransactionManager"/> object.</param>
		/// <param name="entity">FennoLia.Entities.ObjectDefinition instance</param>
		/// <param name="deepSaveType">Type of members to include in the save graph.</param>
		/// <param name="childTypes">Type of child objects to include in the DeepSave method.</param>
		/// <param name="innerList">A hashtable of child types that allow easy access in the method DeepSave(.., .., .., Type[] childTypes, ..)</param>
		/// <returns>Success or failure</returns>
		/// <seealso cref="FennoLia.Entities.ObjectDefinition"/>
		/// <seealso cref="FennoLia.Entities.ObjectDefinitionKey"/>
		public override bool DeepSave(TransactionManager transactionManager, FennoLia.Entities.ObjectDefinition entity, DeepSaveType deepSaveType, System.Type[] childTypes, DeepSession innerList)
		{
			if (entity == null)
			{
				return false;
			}
			
			#region ApplicationKeySource
			// The parent is saved first, so its key exists before the entity's ApplicationKey is
			// copied from it and the entity is saved.
			if (CanDeepSave(entity, "ApplicationDefination|ApplicationKeySource", deepSaveType, innerList) 
				&& entity.ApplicationKeySource != null)
			{
				DataRepository.ApplicationDefinationProvider.Save(transactionManager, entity.ApplicationKeySource);
				entity.ApplicationKey = entity.ApplicationKeySource.ApplicationKey;
			}
			#endregion 
		
			// A live entity is saved before its children, so their foreign key refers to an
			// existing row.
			if (!entity.IsDeleted)
				Save(transactionManager, entity);
				
			Dictionary<string, KeyValuePair<Delegate, object>> deepHandles = new Dictionary<string, KeyValuePair<Delegate, object>>();

			#region List<FieldDefinition>
			
			// Save collections  - OneToMany  
			if (CanDeepSave(entity.FieldDefinitionCollection, "List<FieldDefinition>|FieldDefinitionCollection", deepSaveType, innerList))
			{
				foreach(FennoLia.Entities.FieldDefinition child in entity.FieldDefinitionCollection)
				{
					// A child that points to its own parent source takes that ObjectId. Any other
					// child is tied to this entity's ObjectId.
					if(child.ObjectIdSource != null)
					{
						child.ObjectId = child.ObjectIdSource.ObjectId;
					}
					else
					{
						child.ObjectId = entity.ObjectId;

					}	
				}								
	
				// The collection is queued when it holds deleted items even if it is empty, so the
				// removals still reach the database.
				if (entity.FieldDefinitionCollection.Count > 0 || entity.FieldDefinitionCollection.DeletedItems.Count > 0)
				{
					deepHandles.Add("FieldDefinitionCollection",
					new KeyValuePair<Delegate, object>((DeepSaveHandle<FieldDefinition>) DataRepository.FieldDefinitionProvider.DeepSave,
					new object[] { transactionManager, entity.FieldDefinitionCollection, deepSaveType, childTypes, innerList }
					));
				}
			}
			#endregion

			#region List<ObjectAcl>
			
			// Save collections  - OneToMany  
			if (CanDeepSave(entity.ObjectAclCollection, "List<ObjectAcl>|ObjectAclCollection", deepSaveType, innerList))
			{
				foreach(FennoLia.Entities.ObjectAcl child in entity.ObjectAclCollection)
				{
					if(child.ObjectIdSource != null)
					{
						child.ObjectId = child.ObjectIdSource.ObjectId;
					}
					else
					{
						child.ObjectId = entity.ObjectId;

					}	
				}								
	
				if (entity.ObjectAclCollection.Count > 0 || entity.ObjectAclCollection.DeletedItems.Count > 0)
				{
					deepHandles.Add("ObjectAclCollection",
					new KeyValuePair<Delegate, object>((DeepSaveHandle<ObjectAcl>) DataRepository.ObjectAclProvider.DeepSave,
					new object[] { transactionManager, entity.ObjectAclCollection, deepSaveType, childTypes, innerList }
					));
				}
			}
			#endregion 


			// Execute all DeepSave calls in single thread
			foreach (KeyValuePair<Delegate, object> pair in deepHandles.Values)
			{
				pair.Key.DynamicInvoke((object[])pair.Value);
			}
				
			// A deleted entity is saved last, after its children have been processed, so dependent
			// rows are handled before the parent row is removed.
			if (entity.IsDeleted)
				Save(transactionManager, entity);

			deepHandles = null;

			return true;
		}
		#endregion
	} // end class
	#endregion
	
} // end namespace

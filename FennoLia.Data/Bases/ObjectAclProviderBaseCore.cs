#region Using directives
#region NetTiers Using directives

using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;

using FennoLia.Entities;





#endregion




#endregion

namespace FennoLia.Data.Bases
{	
	///<summary>
	/// This class is the base class for any <see cref="ObjectAclProviderBaseCore"/> implementation.
	/// It exposes methods to retrieve items.
	///</summary>
	[CLSCompliant(true)]
	public abstract class ObjectAclProviderBaseCore : EntityProviderBase<FennoLia.Entities.ObjectAcl, FennoLia.Entities.ObjectAclKey>
	{
		#region Delete Methods
		/// <summary>
		/// Implementations remove the row whose primary key equals _objectAclid; every other Delete
		/// overload in this class ends here.
		/// </summary>
		public abstract bool Delete(TransactionManager transactionManager, System.Int32 _objectAclid);

		/// <summary>
		/// Key-based overload required by EntityProviderBase; it unwraps the single key field so
		/// that deletion has one implementation.
		/// </summary>
		public override bool Delete(TransactionManager transactionManager, FennoLia.Entities.ObjectAclKey key)
		{
			return Delete(transactionManager, key.ObjectAclid);
		}
		
		/// <summary>
		/// 	Deletes a row from the DataSource.
		/// </summary>
		/// <remarks>
		/// Use the <see cref="TransactionManager"/> property to specify a transaction object if the delete operation should be transacted.
		/// If you don't require transaction support, you can also use the <see cref="Delete(System.Int32)"/> method instead.
		/// </remarks>
		/// <param name="_objectAclid">. Primary Key.</param>
		/// <returns>Returns true if operation suceeded.</returns>
		public bool Delete(System.Int32 _objectAclid)
		{
			// Passing null as the transaction manager runs the delete without a transaction
			// context.
			return Delete(null, _objectAclid);
		}
		
		#endregion Delete Methods
	
		#region GetByObjectId
		
		///<summary>
		///	Gets a <see cref="FennoLia.Entities.TList"/> instance  
		/// Filtered using Key Fields (only supports equal condition and AND operator).
		///</summary> 
		public FennoLia.Entities.TList<FennoLia.Entities.ObjectAcl> GetByObjectId(System.Guid _objectId)
		{
			// The out value is discarded, so the -1 only satisfies definite assignment and is
			// overwritten by the callee.
			int count = -1;
			// Start 0 with a page length of int.MaxValue means no paging: every matching row is
			// returned.
			return GetByObjectId(_objectId, 0, int.MaxValue, out count);
		}
		
		///<summary>
		///	Gets a <see cref="FennoLia.Entities.TList"/> instance  
		/// Filtered using Key Fields (only supports equal condition and AND operator).
		///</summary>  
		/// <param name="transactionManager">TransactionManager specifing a transaction context to use when accessing database.</param>
		public FennoLia.Entities.TList<FennoLia.Entities.ObjectAcl> GetByObjectId(TransactionManager transactionManager, System.Guid _objectId)
		{
			int count = -1;
			// Same unpaged call as the parameterless form, but inside the caller's transaction.
			return GetByObjectId(transactionManager, _objectId, 0, int.MaxValue, out count);
		}
		
		///<summary>
		///	Gets a <see cref="FennoLia.Entities.TList"/> instance  
		/// Filtered using Key Fields (only supports equal condition and AND operator).
		///</summary>  
		/// <param name="transactionManager">TransactionManager specifing a transaction context to use when accessing database.</param>
		///<param name="start">(Optional) row number at which to start reading.</param>
		///<param name="pageLength">(Optional) number of rows to return.</param>
		public FennoLia.Entities.TList<FennoLia.Entities.ObjectAcl> GetByObjectId(TransactionManager transactionManager, System.Guid _objectId, int start, int pageLength)
		{
			int count = -1;
			// The total-count out value is dropped; use the overload with out count when paging a
			// UI.
			return GetByObjectId(transactionManager, _objectId, start, pageLength, out count);
		}

		///<summary>
		///	Gets a <see cref="FennoLia.Entities.TList"/> instance  
		/// Filtered using Key Fields (only supports equal condition and AND operator).
		///</summary>  
		///<param name="start">(Optional) row number at which to start reading.</param>
		///<param name="pageLength">(Optional) number of rows to return.</param>
		public FennoLia.Entities.TList<FennoLia.Entities.ObjectAcl> GetByObjectId(System.Guid _objectId, int start, int pageLength)
		{
			int count = -1;
			// A null transaction manager means the query runs outside any transaction.
			return GetByObjectId(null, _objectId, start, pageLength, out count);
		}

		///<summary>
		///	Gets a <see cref="FennoLia.Entities.TList"/> instance  
		/// Filtered using Key Fields (only supports equal condition and AND operator).
		///</summary>  
		///<param name="start">(Optional) row number at which to start reading.</param>
		///<param name="pageLength">(Optional) number of rows to return.</param>
		/// <param name="count">out: Number of total records</param>
		public FennoLia.Entities.TList<FennoLia.Entities.ObjectAcl> GetByObjectId(System.Guid _objectId, int start, int pageLength, out int count)
		{
			// Only the transaction context is defaulted here; paging and the count are passed
			// through unchanged.
			return GetByObjectId(null, _objectId, start, pageLength, out count);
		}
		
		/// <summary>
		/// 	Gets rows from the data source using a predicate condition.
		/// </summary>
		/// <remarks>
		/// You can use the <see cref="TransactionManager"/> property the transaction context. 
		/// </remarks>
		/// <param name="transactionManager">TransactionManager specifing a transaction context to use when accessing database.</param>
		/// <param name="start">(Optional) row number at which to start reading.</param>
		/// <param name="pageLength">(Optional) number of rows to return</param>
		/// <returns>Returns a typed collection of FennoLia.Entities.ObjectAcl objects.</returns>
		public abstract FennoLia.Entities.TList<FennoLia.Entities.ObjectAcl> GetByObjectId(TransactionManager transactionManager, System.Guid _objectId, int start, int pageLength, out int count);
				
		#endregion GetByObjectId

		#region GetByObjectAclid
		
		/// <summary>
		/// 	Gets a row from the DataSource based on its primary key.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="key">The unique identifier of the row to retrieve.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <returns>Returns an instance of the Entity class.</returns>
		public override FennoLia.Entities.ObjectAcl Get(TransactionManager transactionManager, FennoLia.Entities.ObjectAclKey key, int start, int pageLength)
		{
			// The generic Get maps the composite key type onto the single ObjectAclid field and
			// forwards paging as given.
			return GetByObjectAclid(transactionManager, key.ObjectAclid, start, pageLength);
		}
		
		///<summary>
		///	Gets instances of <see cref="FennoLia.Entities.ObjectAcl"/> class  from the datasource. 
		/// Filtered using Key Fields (only supports equal condition and AND operator).
		///</summary> 
		public FennoLia.Entities.ObjectAcl GetByObjectAclid(System.Int32 _objectAclid)
		{
			int count = -1;
			// Unpaged lookup by primary key without a transaction; count is discarded.
			return GetByObjectAclid(null, _objectAclid, 0, int.MaxValue, out count);
		}
		
		///<summary>
		///	Gets instances of <see cref="FennoLia.Entities.ObjectAcl"/> class  from the datasource.
		/// Filtered using Key Fields (only supports equal condition and AND operator).
		///</summary> 
		///<param name="start">(Optional) row number at which to start reading.</param>
		///<param name="pageLength">(Optional) number of rows to return.</param>
		public FennoLia.Entities.ObjectAcl GetByObjectAclid(System.Int32 _objectAclid, int start, int pageLength)
		{
			int count = -1;
			// The paging arguments are passed through even though a primary-key lookup can match
			// at most one row.
			return GetByObjectAclid(null, _objectAclid, start, pageLength, out count);
		}
		
		///<summary>
		///	Gets instances of <see cref="FennoLia.Entities.ObjectAcl"/> class  from the datasource.
		/// Filtered using Key Fields (only supports equal condition and AND operator).
		///</summary>  
		/// <param name="transactionManager">TransactionManager specifing a transaction context to use when accessing database.</param>
		public FennoLia.Entities.ObjectAcl GetByObjectAclid(TransactionManager transactionManager, System.Int32 _objectAclid)
		{
			int count = -1;
			// Transacted primary-key lookup with no paging limit.
			return GetByObjectAclid(transactionManager, _objectAclid, 0, int.MaxValue, out count);
		}
		
		///<summary>
		///	Gets instances of <see cref="FennoLia.Entities.ObjectAcl"/> class  from the datasource.
		/// Filtered using Key Fields (only supports equal condition and AND operator).
		///</summary>  
		/// <param name="transactionManager">TransactionManager specifing a transaction context to use when accessing database.</param>
		///<param name="start">(Optional) row number at which to start reading.</param>
		///<param name="pageLength">(Optional) number of rows to return.</param>
		public FennoLia.Entities.ObjectAcl GetByObjectAclid(TransactionManager transactionManager, System.Int32 _objectAclid, int start, int pageLength)
		{
			int count = -1;
			// Count is a placeholder that the abstract overload assigns.
			return GetByObjectAclid(transactionManager, _objectAclid, start, pageLength, out count);
		}

		///<summary>
		///	Gets instances of <see cref="FennoLia.Entities.ObjectAcl"/> class  from the datasource.
		/// Filtered using Key Fields (only supports equal condition and AND operator).
		///</summary>  
		///<param name="start">(Optional) row number at which to start reading.</param>
		///<param name="pageLength">(Optional) number of rows to return.</param>
		/// <param name="count">out: Number of total records</param>
		public FennoLia.Entities.ObjectAcl GetByObjectAclid(System.Int32 _objectAclid, int start, int pageLength, out int count)
		{
			// Non-transacted form that still reports the total row count to the caller.
			return GetByObjectAclid(null, _objectAclid, start, pageLength, out count);
		}
		
		/// <summary>
		/// 	Gets a row from the datasource by its primary key.
		/// </summary>
		/// <remarks>
		/// You can use the <see cref="TransactionManager"/> property for transaction context. 
		/// </remarks>
		/// <param name="transactionManager">TransactionManager specifing a transaction context to use when accessing database.</param>
		/// <param name="start">(Optional) row number at which to start reading.</param>
		/// <param name="pageLength">(Optional) number of rows to return</param>		
		///<param name="count">out: Number of total records</param>
		/// <returns>Returns an instance of FennoLia.Entities.ObjectAcl.</returns>
		public abstract FennoLia.Entities.ObjectAcl GetByObjectAclid(TransactionManager transactionManager, System.Int32 _objectAclid, int start, int pageLength, out int count);
						
		#endregion GetByObjectAclid
		
		#region Custom Methods
		
		/// <summary>
		/// 	Fill a TList&lt;ObjectAcl&gt; From a DataReader.
		/// </summary>
		/// <param name="reader">DataReader to read from.</param>
		/// <param name="rows">The collection to fill.</param>
		/// <param name="start">Row number to start from.</param>
		/// <param name="pageLength">Maximum Rows to Fill.</param>
		public static FennoLia.Entities.TList<FennoLia.Entities.ObjectAcl> Fill(IDataReader reader, FennoLia.Entities.TList<FennoLia.Entities.ObjectAcl> rows, int start, int pageLength)
		{   
			// Provider settings are read once per call, so a settings change during a fill takes
			// effect only on the next call.
			NetTiersProvider currentProvider = DataRepository.Provider;
			bool useEntityFactory = currentProvider.UseEntityFactory;
			bool enableEntityTracking = currentProvider.EnableEntityTracking;
			LoadPolicy currentLoadPolicy = currentProvider.CurrentLoadPolicy;
			Type entityCreationFactoryType = currentProvider.EntityCreationalFactoryType;
			
			// advance to the starting row
			for ( int i = 0; i < start; i++ )
			{
				// Skips the first start rows. If the reader runs out first, rows comes back as it
				// was passed in, so with too few rows it can stay empty.
				if ( !reader.Read() )
					return rows; // not enough rows, just return
			}
			// Reads at most pageLength rows after the skipped ones. For example, start 20 and
			// pageLength 10 yields rows 21 to 30 when they exist.
			for ( int i = 0; i < pageLength; i++ )
			{
				if (!reader.Read())
					break; // we are done
				// Remains null when the entity factory is off, so EntityTrackingKey is then set to
				// null below.
				string key = null;
                
				ObjectAcl c = null;
				if (useEntityFactory)
				{
					// The tracking key is the type name and the primary key joined by a pipe; for
					// example, id 42 gives "ObjectAcl|42". The key must match the one
					// EntityLocator builds for lookups.
					key = new System.Text.StringBuilder("ObjectAcl")
					.Append("|").Append((System.Int32)reader[((int)ObjectAclColumn.ObjectAclid - 1)]).ToString();
					// With tracking on, this can return an instance already in memory rather than
					// a new one, so the same row maps to the same object.
					c = EntityManager.LocateOrCreate<ObjectAcl>(
					key.ToString(), // EntityTrackingKey
					"ObjectAcl",  //Creational Type
					entityCreationFactoryType, // Factory used to create entity
					enableEntityTracking); // Track this entity?
				}
				else
				{
					c = new FennoLia.Entities.ObjectAcl();
				}
        
				// Column values are copied only when tracking is off, the instance is newly Added,
				// it is Unchanged under PreserveChanges, or it has changes under DiscardChanges.
				// In every other case the cached instance is added with its in-memory values kept.
				if (!enableEntityTracking ||
					c.EntityState == EntityState.Added ||
					(enableEntityTracking && 
						(
							(currentLoadPolicy == LoadPolicy.PreserveChanges && c.EntityState == EntityState.Unchanged) ||
							currentLoadPolicy == LoadPolicy.DiscardChanges  && c.EntityState != EntityState.Unchanged  
						)
					)
				)
				{
					// Events are suppressed while the fields are set, so a bulk load raises no
					// per-property change notifications.
					c.SuppressEntityEvents = true;
					// Ordinals come from the column enum minus one, which means the enum counts
					// from one while reader ordinals count from zero. The column order of the
					// result set must match the enum.
					c.ObjectAclid = (System.Int32)reader[((int)ObjectAclColumn.ObjectAclid - 1)];
					c.ObjectId = (System.Guid)reader[((int)ObjectAclColumn.ObjectId - 1)];
					// A DBNull value makes any of these casts throw, so every column is read as
					// non-nullable.
					c.RoleName = (System.String)reader[((int)ObjectAclColumn.RoleName - 1)];
					c.OwnAllowRead = (System.Boolean)reader[((int)ObjectAclColumn.OwnAllowRead - 1)];
					c.OwnAllowCreate = (System.Boolean)reader[((int)ObjectAclColumn.OwnAllowCreate - 1)];
					c.OwnAllowUpdate = (System.Boolean)reader[((int)ObjectAclColumn.OwnAllowUpdate - 1)];
					c.OwnAllowDelete = (System.Boolean)reader[((int)ObjectAclColumn.OwnAllowDelete - 1)];
					c.AllAllowRead = (System.Boolean)reader[((int)ObjectAclColumn.AllAllowRead - 1)];
					c.AllAllowCreate = (System.Boolean)reader[((int)ObjectAclColumn.AllAllowCreate - 1)];
					c.AllAllowUpdate = (System.Boolean)reader[((int)ObjectAclColumn.AllAllowUpdate - 1)];
					c.AllAllowDelete = (System.Boolean)reader[((int)ObjectAclColumn.AllAllowDelete - 1)];
					// Added is taken from the database row as stored; it is never computed here.
					c.Added = (System.DateTime)reader[((int)ObjectAclColumn.Added - 1)];
					c.EntityTrackingKey = key;
					// AcceptChanges marks the freshly loaded values as the unchanged baseline, so
					// they are not seen as pending edits.
					c.AcceptChanges();
					// Events are restored only after AcceptChanges, so the state reset itself is
					// not reported as a change.
					c.SuppressEntityEvents = false;
				}
				// The entity is added whether or not its fields were overwritten, so the page
				// always holds one entry per row read.
				rows.Add(c);
			}
			// The same list that was passed in is returned, with new rows appended after any it
			// already held.
			return rows;
		}
		
		/// <summary>
		/// Refreshes the <see cref="FennoLia.Entities.ObjectAcl"/> object.
		/// </summary>
		/// <param name="reader">DataReader to read from.</param>
		/// <param name="entity">The FennoLia.Entities.ObjectAcl object to refresh.</param>
		public static void RefreshEntity(IDataReader reader, FennoLia.Entities.ObjectAcl entity)
		{
			// With no row to read, the entity keeps its current values and change state.
			if ( !reader.Read() )
				return;
	        
			// Only the first row is used; any further rows in the reader are left unread.
			entity.ObjectAclid = (System.Int32)reader[((int)ObjectAclColumn.ObjectAclid - 1)];
			entity.ObjectId = (System.Guid)reader[((int)ObjectAclColumn.ObjectId - 1)];
			entity.RoleName = (System.String)reader[((int)ObjectAclColumn.RoleName - 1)];
			entity.OwnAllowRead = (System.Boolean)reader[((int)ObjectAclColumn.OwnAllowRead - 1)];
			entity.OwnAllowCreate = (System.Boolean)reader[((int)ObjectAclColumn.OwnAllowCreate - 1)];
			entity.OwnAllowUpdate = (System.Boolean)reader[((int)ObjectAclColumn.OwnAllowUpdate - 1)];
			entity.OwnAllowDelete = (System.Boolean)reader[((int)ObjectAclColumn.OwnAllowDelete - 1)];
			entity.AllAllowRead = (System.Boolean)reader[((int)ObjectAclColumn.AllAllowRead - 1)];
			entity.AllAllowCreate = (System.Boolean)reader[((int)ObjectAclColumn.AllAllowCreate - 1)];
			entity.AllAllowUpdate = (System.Boolean)reader[((int)ObjectAclColumn.AllAllowUpdate - 1)];
			entity.AllAllowDelete = (System.Boolean)reader[((int)ObjectAclColumn.AllAllowDelete - 1)];
			entity.Added = (System.DateTime)reader[((int)ObjectAclColumn.Added - 1)];
			// The refreshed values become the unchanged baseline.
			entity.AcceptChanges();
		}
		
		/// <summary>
		/// Refreshes the <see cref="FennoLia.Entities.ObjectAcl"/> object.
		/// </summary>
		/// <param name="dataSet">The typed datatable containing the values to use when refreshing this object.</param>
		/// <param name="entity">The FennoLia.Entities.ObjectAcl object to refresh.</param>
		public static void RefreshEntity(DataSet dataSet, FennoLia.Entities.ObjectAcl entity)
		{
			// Only the first row of the first table is used; an empty table makes this indexer
			// throw.
			DataRow dataRow = dataSet.Tables[0].Rows[0];
			// Columns are found by their database names, which differ from the property names, for
			// example Own_AllowRead for OwnAllowRead.
			entity.ObjectAclid = (System.Int32)dataRow["ObjectACLID"];
			entity.ObjectId = (System.Guid)dataRow["ObjectID"];
			entity.RoleName = (System.String)dataRow["RoleName"];
			entity.OwnAllowRead = (System.Boolean)dataRow["Own_AllowRead"];
			entity.OwnAllowCreate = (System.Boolean)dataRow["Own_AllowCreate"];
			entity.OwnAllowUpdate = (System.Boolean)dataRow["Own_AllowUpdate"];
			entity.OwnAllowDelete = (System.Boolean)dataRow["Own_AllowDelete"];
			entity.AllAllowRead = (System.Boolean)dataRow["All_AllowRead"];
			entity.AllAllowCreate = (System.Boolean)dataRow["All_AllowCreate"];
			entity.AllAllowUpdate = (System.Boolean)dataRow["All_AllowUpdate"];
			entity.AllAllowDelete = (System.Boolean)dataRow["All_AllowDelete"];
			entity.Added = (System.DateTime)dataRow["Added"];
			// After AcceptChanges the entity no longer counts as modified.
			entity.AcceptChanges();
		}
		#endregion
		
		#region DeepLoad Methods
		/// <summary>
		/// Deep Loads the <see cref="IEntity"/> object with criteria based of the child 
		/// property collections only N Levels Deep based on the <see cref="DeepLoadType"/>.
		/// </summary>
		/// <param name="transactionManager">The transaction manager.</param>
		/// <param name="entity">The <see cref="FennoLia.Entities.ObjectAcl"/> object to load.</param>		
		/// <param name="deep">Boolean. True = Deep Load, False = Shallow Load</param>
		/// <param name="deepLoadType">Type of Deep Load based on value - INCLUDE, EXCLUDE or EXCLUSIVE</param>
		/// <param name="childTypes">Type array of child property objects to include or exclude based
		/// on deepLoadType. NULL indicates no child objects.</param>
		/// <remarks>
		/// deepLoadType indicates that only the property collection Types identified in the 
		/// type array should be included or excluded from the load. When an "included" type
		/// is encountered in the object hierarchy, that property is loaded based on the shallow
		/// value of the deep parameter. In addition, when an "included" type is encountered,
		/// all property collections of the loaded object are loaded based on the shallow setting.
		/// </remarks>
		/// <seealso cref="DeepLoadType" />
		/// <seealso cref="FennoLia.Entities.ObjectAcl"/>
		/// <seealso cref="FennoLia.Entities.ObjectAclColumn"/>
		/// <seealso cref="FennoLia.Entities.ObjectDefinition"/>		
		/// <seealso cref="FennoLia.Entities.TList"/>
		public override void DeepLoad(TransactionManager transactionManager, FennoLia.Entities.ObjectAcl entity, bool deep, DeepLoadType deepLoadType, System.Type[] childTypes, FennoLia.Data.DeepSession innerList)
		{
			// A null entity is ignored rather than reported.
			if (entity == null)
				return;
			
			#region ObjectDefinitionSource	- Exhaustive
			
			// The parent record is loaded only when the session allows this relation and it is not
			// already attached, so an existing reference is never replaced.
			if (CanDeepLoad(entity, "ObjectDefinition|ObjectIdSource", deepLoadType, innerList) 
				&& entity.ObjectIdSource == null)
			{
			
				// The key of the linked record is the single ObjectId value.
				object[] pkItems = new object[1];
				pkItems[0] = entity.ObjectId;
				// The entity cache is checked first, so a tracked instance is reused and no query
				// is needed.
				FennoLia.Entities.ObjectDefinition tmpEntity = EntityManager.LocateEntity<FennoLia.Entities.ObjectDefinition>(EntityLocator.ConstructKeyFromPkItems(typeof(FennoLia.Entities.ObjectDefinition), pkItems), DataRepository.Provider.EnableEntityTracking);
				if (tmpEntity != null)
					entity.ObjectIdSource = tmpEntity;
				else
					entity.ObjectIdSource = DataRepository.ObjectDefinitionProvider.GetByObjectId(transactionManager, entity.ObjectId);
		
				// Deep load child collections  - Methods to take advantage of Deep Loading 
				if (deep && entity.ObjectIdSource != null)
				{
					// SkipChildren is set only for the nested call and then cleared, so that call
					// does not walk back into child collections.
					innerList.SkipChildren = true;
					DataRepository.ObjectDefinitionProvider.DeepLoad(transactionManager, entity.ObjectIdSource, deep, deepLoadType, childTypes, innerList);
					innerList.SkipChildren = false;
				}
			}
			
			#endregion
		
			//used to hold the "ToList<> methods we need to call to for the T4 settings"
			Dictionary<string, KeyValuePair<Delegate, object>> listMethodsToCall = new Dictionary<string, KeyValuePair<Delegate, object>>();
			// The dictionary is created empty here, so this loop does not run.
			foreach (KeyValuePair<Delegate, object> kvp in listMethodsToCall.Values)
			{
				kvp.Key.DynamicInvoke((object[])kvp.Value);
			}
			listMethodsToCall = null;
		}
		

		
		/// <summary>
		/// Saves a row to the DataSource in batch mode.
		/// </summary>
		/// <param name="transactionManager">The transaction manager.</param>
		/// <param name="entity">The <see cref="FennoLia.Entities.ObjectAcl"/> object to save.</param>
		/// <param name="deepSaveType">Identifies whether to perform a deep save type Save operation on the underlyting
		/// property collections.</param>
		/// <param name="childTypes">The child types.</param>
		/// <param name="innerList">A <see cref="DeepSession"/> instance to identify the objects in the object hierarchy that have already been processed
		/// and also the child properties to load and process.</param>
		/// <returns>True if the entity was processed; false if it was null.</returns>
		public override bool DeepSave(TransactionManager transactionManager, FennoLia.Entities.ObjectAcl entity, DeepSaveType deepSaveType, System.Type[] childTypes, FennoLia.Data.DeepSession innerList)
		{
			// Null returns false, which callers can tell apart from a processed entity.
			if (entity == null)
				return false;
			
			#region ObjectDefinitionSource	- Exhaustive
			// The parent is saved first so that its key exists before this row refers to it.
			if (CanDeepSave(entity, "ObjectDefinition|ObjectIdSource", deepSaveType, innerList) 
				&& entity.ObjectIdSource != null)
			{
				DataRepository.ObjectDefinitionProvider.Save(transactionManager, entity.ObjectIdSource);
				// Copies the parent's key after its save, so a key the parent got during the save
				// reaches this row.
				entity.ObjectId = entity.ObjectIdSource.ObjectId;
			}
			#endregion 
			
			// Live rows are written before any child work; deleted rows wait until the end.
			if (!entity.IsDeleted)
				this.Save(transactionManager, entity);  
			//used to hold the "ToList<> methods we need to call to for the T4 settings"
			Dictionary<string, KeyValuePair<Delegate, object>> listMethodsToCall = new Dictionary<string, KeyValuePair<Delegate, object>>();
			foreach (KeyValuePair<Delegate, object> kvp in listMethodsToCall.Values)
			{
				kvp.Key.DynamicInvoke((object[])kvp.Value);
			}
	
			
			// A deleted row is written last, after any dependent work, so it is removed only once
			// nothing else needs to run first.
			if (entity.IsDeleted)
				this.Save(transactionManager, entity);  
			listMethodsToCall = null;
					
			// True means the entity was processed; it does not say whether any row changed.
			return true;
		}
		#endregion
		
	} // end class
	
	#region ObjectAclProviderBase
	
	/// <summary>
	/// This class is the base class for any <see cref="ObjectAclProviderBase"/> implementation.
	/// It exposes methods to retrieve items.
	/// </summary>
	public abstract class ObjectAclProviderBase : ObjectAclProviderBaseCore
	{	
		} // end class
	#endregion
	
} // end namespace

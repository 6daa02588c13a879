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
	/// This class is the base class for any <see cref="ApplicationRoleMappingProviderBaseCore"/> implementation.
	/// It exposes methods to retrieve items.
	///</summary>
	[CLSCompliant(true)]
	public abstract class ApplicationRoleMappingProviderBaseCore : EntityProviderBase<FennoLia.Entities.ApplicationRoleMapping, FennoLia.Entities.ApplicationRoleMappingKey>
	{
		#region Delete Methods
		/// <summary>
		/// Implementations remove the mapping whose primary key equals _roleMappingId; the other
		/// Delete overloads forward here.
		/// </summary>
		public abstract bool Delete(TransactionManager transactionManager, System.Int32 _roleMappingId);

		/// <summary>
		/// Unwraps the single RoleMappingId field of the key type that EntityProviderBase expects.
		/// </summary>
		public override bool Delete(TransactionManager transactionManager, FennoLia.Entities.ApplicationRoleMappingKey key)
		{
			return Delete(transactionManager, key.RoleMappingId);
		}
		
		/// <summary>
		/// 	Deletes a row from the DataSource.
		/// </summary>
		/// <remarks>
		/// Use the <see cref="TransactionManager"/> property to specify a transaction object if the delete operation should be transacted.
		/// If you don't require transaction support, you can also use the <see cref="Delete(System.Int32)"/> method instead.
		/// </remarks>
		/// <param name="_roleMappingId">. Primary Key.</param>
		/// <returns>Returns true if operation suceeded.</returns>
		public bool Delete(System.Int32 _roleMappingId)
		{
			// A null transaction manager means the delete runs without a transaction context.
			return Delete(null, _roleMappingId);
		}
		
		#endregion Delete Methods
	
		#region GetByApplicationKey
		
		///<summary>
		///	Gets a <see cref="FennoLia.Entities.TList"/> instance  
		/// Filtered using Key Fields (only supports equal condition and AND operator).
		///</summary> 
		public FennoLia.Entities.TList<FennoLia.Entities.ApplicationRoleMapping> GetByApplicationKey(System.Guid _applicationKey)
		{
			// The count is never read; -1 only satisfies definite assignment before the out call.
			int count = -1;
			// Start 0 with int.MaxValue rows returns every mapping for the application key.
			return GetByApplicationKey(_applicationKey, 0, int.MaxValue, out count);
		}
		
		///<summary>
		///	Gets a <see cref="FennoLia.Entities.TList"/> instance  
		/// Filtered using Key Fields (only supports equal condition and AND operator).
		///</summary>  
		/// <param name="transactionManager">TransactionManager specifing a transaction context to use when accessing database.</param>
		public FennoLia.Entities.TList<FennoLia.Entities.ApplicationRoleMapping> GetByApplicationKey(TransactionManager transactionManager, System.Guid _applicationKey)
		{
			int count = -1;
			// Unpaged query that runs inside the caller's transaction.
			return GetByApplicationKey(transactionManager, _applicationKey, 0, int.MaxValue, out count);
		}
		
		///<summary>
		///	Gets a <see cref="FennoLia.Entities.TList"/> instance  
		/// Filtered using Key Fields (only supports equal condition and AND operator).
		///</summary>  
		/// <param name="transactionManager">TransactionManager specifing a transaction context to use when accessing database.</param>
		///<param name="start">(Optional) row number at which to start reading.</param>
		///<param name="pageLength">(Optional) number of rows to return.</param>
		public FennoLia.Entities.TList<FennoLia.Entities.ApplicationRoleMapping> GetByApplicationKey(TransactionManager transactionManager, System.Guid _applicationKey, int start, int pageLength)
		{
			int count = -1;
			// The total count is discarded in this overload.
			return GetByApplicationKey(transactionManager, _applicationKey, start, pageLength, out count);
		}

		///<summary>
		///	Gets a <see cref="FennoLia.Entities.TList"/> instance  
		/// Filtered using Key Fields (only supports equal condition and AND operator).
		///</summary>  
		///<param name="start">(Optional) row number at which to start reading.</param>
		///<param name="pageLength">(Optional) number of rows to return.</param>
		public FennoLia.Entities.TList<FennoLia.Entities.ApplicationRoleMapping> GetByApplicationKey(System.Guid _applicationKey, int start, int pageLength)
		{
			int count = -1;
			// Runs outside any transaction while still honouring paging.
			return GetByApplicationKey(null, _applicationKey, start, pageLength, out count);
		}

		///<summary>
		///	Gets a <see cref="FennoLia.Entities.TList"/> instance  
		/// Filtered using Key Fields (only supports equal condition and AND operator).
		///</summary>  
		///<param name="start">(Optional) row number at which to start reading.</param>
		///<param name="pageLength">(Optional) number of rows to return.</param>
		/// <param name="count">out: Number of total records</param>
		public FennoLia.Entities.TList<FennoLia.Entities.ApplicationRoleMapping> GetByApplicationKey(System.Guid _applicationKey, int start, int pageLength, out int count)
		{
			// Reports the total count with no transaction context.
			return GetByApplicationKey(null, _applicationKey, start, pageLength, out count);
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
		/// <returns>Returns a typed collection of FennoLia.Entities.ApplicationRoleMapping objects.</returns>
		public abstract FennoLia.Entities.TList<FennoLia.Entities.ApplicationRoleMapping> GetByApplicationKey(TransactionManager transactionManager, System.Guid _applicationKey, int start, int pageLength, out int count);
				
		#endregion GetByApplicationKey

		#region GetByRoleMappingId
		
		/// <summary>
		/// 	Gets a row from the DataSource based on its primary key.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="key">The unique identifier of the row to retrieve.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <returns>Returns an instance of the Entity class.</returns>
		public override FennoLia.Entities.ApplicationRoleMapping Get(TransactionManager transactionManager, FennoLia.Entities.ApplicationRoleMappingKey key, int start, int pageLength)
		{
			// Forwards the generic keyed Get to the primary-key lookup with the caller's paging.
			return GetByRoleMappingId(transactionManager, key.RoleMappingId, start, pageLength);
		}
		
		///<summary>
		///	Gets instances of <see cref="FennoLia.Entities.ApplicationRoleMapping"/> class  from the datasource. 
		/// Filtered using Key Fields (only supports equal condition and AND operator).
		///</summary> 
		public FennoLia.Entities.ApplicationRoleMapping GetByRoleMappingId(System.Int32 _roleMappingId)
		{
			int count = -1;
			// Non-transacted primary-key lookup with no paging limit.
			return GetByRoleMappingId(null, _roleMappingId, 0, int.MaxValue, out count);
		}
		
		///<summary>
		///	Gets instances of <see cref="FennoLia.Entities.ApplicationRoleMapping"/> class  from the datasource.
		/// Filtered using Key Fields (only supports equal condition and AND operator).
		///</summary> 
		///<param name="start">(Optional) row number at which to start reading.</param>
		///<param name="pageLength">(Optional) number of rows to return.</param>
		public FennoLia.Entities.ApplicationRoleMapping GetByRoleMappingId(System.Int32 _roleMappingId, int start, int pageLength)
		{
			int count = -1;
			// The paging values are passed through although at most one row can match.
			return GetByRoleMappingId(null, _roleMappingId, start, pageLength, out count);
		}
		
		///<summary>
		///	Gets instances of <see cref="FennoLia.Entities.ApplicationRoleMapping"/> class  from the datasource.
		/// Filtered using Key Fields (only supports equal condition and AND operator).
		///</summary>  
		/// <param name="transactionManager">TransactionManager specifing a transaction context to use when accessing database.</param>
		public FennoLia.Entities.ApplicationRoleMapping GetByRoleMappingId(TransactionManager transactionManager, System.Int32 _roleMappingId)
		{
			int count = -1;
			// Transacted primary-key lookup with no paging limit.
			return GetByRoleMappingId(transactionManager, _roleMappingId, 0, int.MaxValue, out count);
		}
		
		///<summary>
		///	Gets instances of <see cref="FennoLia.Entities.ApplicationRoleMapping"/> class  from the datasource.
		/// Filtered using Key Fields (only supports equal condition and AND operator).
		///</summary>  
		/// <param name="transactionManager">TransactionManager specifing a transaction context to use when accessing database.</param>
		///<param name="start">(Optional) row number at which to start reading.</param>
		///<param name="pageLength">(Optional) number of rows to return.</param>
		public FennoLia.Entities.ApplicationRoleMapping GetByRoleMappingId(TransactionManager transactionManager, System.Int32 _roleMappingId, int start, int pageLength)
		{
			int count = -1;
			// The count placeholder is overwritten by the abstract overload.
			return GetByRoleMappingId(transactionManager, _roleMappingId, start, pageLength, out count);
		}

		///<summary>
		///	Gets instances of <see cref="FennoLia.Entities.ApplicationRoleMapping"/> class  from the datasource.
		/// Filtered using Key Fields (only supports equal condition and AND operator).
		///</summary>  
		///<param name="start">(Optional) row number at which to start reading.</param>
		///<param name="pageLength">(Optional) number of rows to return.</param>
		/// <param name="count">out: Number of total records</param>
		public FennoLia.Entities.ApplicationRoleMapping GetByRoleMappingId(System.Int32 _roleMappingId, int start, int pageLength, out int count)
		{
			// Only the transaction context is defaulted; the count is returned to the caller.
			return GetByRoleMappingId(null, _roleMappingId, start, pageLength, out count);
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
		/// <returns>Returns an instance of FennoLia.Entities.ApplicationRoleMapping.</returns>
		public abstract FennoLia.Entities.ApplicationRoleMapping GetByRoleMappingId(TransactionManager transactionManager, System.Int32 _roleMappingId, int start, int pageLength, out int count);
						
		#endregion GetByRoleMappingId
		
		#region Custom Methods
		
		/// <summary>
		/// 	Fill a TList&lt;ApplicationRoleMapping&gt; From a DataReader.
		/// </summary>
		/// <param name="reader">DataReader to read from.</param>
		/// <param name="rows">The collection to fill.</param>
		/// <param name="start">Row number to start from.</param>
		/// <param name="pageLength">Maximum Rows to Fill.</param>
		public static FennoLia.Entities.TList<FennoLia.Entities.ApplicationRoleMapping> Fill(IDataReader reader, FennoLia.Entities.TList<FennoLia.Entities.ApplicationRoleMapping> rows, int start, int pageLength)
		{   
			// Factory, tracking and load-policy settings are captured once for the whole fill.
			NetTiersProvider currentProvider = DataRepository.Provider;
			bool useEntityFactory = currentProvider.UseEntityFactory;
			bool enableEntityTracking = currentProvider.EnableEntityTracking;
			LoadPolicy currentLoadPolicy = currentProvider.CurrentLoadPolicy;
			Type entityCreationFactoryType = currentProvider.EntityCreationalFactoryType;
			
			// advance to the starting row
			for ( int i = 0; i < start; i++ )
			{
				// If the reader holds fewer than start rows, the list comes back unchanged.
				if ( !reader.Read() )
					return rows; // not enough rows, just return
			}
			// At most pageLength rows are appended; the loop stops early when the reader runs out.
			for ( int i = 0; i < pageLength; i++ )
			{
				if (!reader.Read())
					break; // we are done
				// Null unless the entity factory is on; it becomes EntityTrackingKey as it is.
				string key = null;
                
				ApplicationRoleMapping c = null;
				if (useEntityFactory)
				{
					// The key is the type name, a pipe and RoleMappingId; for example, id 7 gives
					// "ApplicationRoleMapping|7".
					key = new System.Text.StringBuilder("ApplicationRoleMapping")
					.Append("|").Append((System.Int32)reader[((int)ApplicationRoleMappingColumn.RoleMappingId - 1)]).ToString();
					// With tracking on, an instance already cached under this key is returned
					// instead of a new one.
					c = EntityManager.LocateOrCreate<ApplicationRoleMapping>(
					key.ToString(), // EntityTrackingKey
					"ApplicationRoleMapping",  //Creational Type
					entityCreationFactoryType, // Factory used to create entity
					enableEntityTracking); // Track this entity?
				}
				else
				{
					c = new FennoLia.Entities.ApplicationRoleMapping();
				}
        
				// Values are overwritten only when tracking is off, the instance is Added, it is
				// Unchanged under PreserveChanges, or it is modified under DiscardChanges.
				// Otherwise the in-memory state is kept.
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
					// Per-property events stay silent while the row is copied in.
					c.SuppressEntityEvents = true;
					// Enum value minus one gives the zero-based reader ordinal, so the order of
					// the selected columns must follow the enum.
					c.RoleMappingId = (System.Int32)reader[((int)ApplicationRoleMappingColumn.RoleMappingId - 1)];
					c.ApplicationKey = (System.Guid)reader[((int)ApplicationRoleMappingColumn.ApplicationKey - 1)];
					c.RoleName = (System.String)reader[((int)ApplicationRoleMappingColumn.RoleName - 1)];
					// RealmGroupName is cast straight to string, so a DBNull value would throw.
					c.RealmGroupName = (System.String)reader[((int)ApplicationRoleMappingColumn.RealmGroupName - 1)];
					c.EntityTrackingKey = key;
					// The loaded values become the baseline, so the entity is not treated as
					// dirty.
					c.AcceptChanges();
					// Events resume only after the state reset.
					c.SuppressEntityEvents = false;
				}
				// Added even when its fields were kept, so each row read yields one list entry.
				rows.Add(c);
			}
			// Returns the list that was passed in, with the new entries appended.
			return rows;
		}
		
		/// <summary>
		/// Refreshes the <see cref="FennoLia.Entities.ApplicationRoleMapping"/> object.
		/// </summary>
		/// <param name="reader">DataReader to read from.</param>
		/// <param name="entity">The FennoLia.Entities.ApplicationRoleMapping object to refresh.</param>
		public static void RefreshEntity(IDataReader reader, FennoLia.Entities.ApplicationRoleMapping entity)
		{
			// Without a row, the entity stays exactly as it was.
			if ( !reader.Read() )
				return;
	        
			// Only the current first row is copied; later rows are ignored.
			entity.RoleMappingId = (System.Int32)reader[((int)ApplicationRoleMappingColumn.RoleMappingId - 1)];
			entity.ApplicationKey = (System.Guid)reader[((int)ApplicationRoleMappingColumn.ApplicationKey - 1)];
			entity.RoleName = (System.String)reader[((int)ApplicationRoleMappingColumn.RoleName - 1)];
			entity.RealmGroupName = (System.String)reader[((int)ApplicationRoleMappingColumn.RealmGroupName - 1)];
			// Marks the refreshed values as unchanged.
			entity.AcceptChanges();
		}
		
		/// <summary>
		/// Refreshes the <see cref="FennoLia.Entities.ApplicationRoleMapping"/> object.
		/// </summary>
		/// <param name="dataSet">The typed datatable containing the values to use when refreshing this object.</param>
		/// <param name="entity">The FennoLia.Entities.ApplicationRoleMapping object to refresh.</param>
		public static void RefreshEntity(DataSet dataSet, FennoLia.Entities.ApplicationRoleMapping entity)
		{
			// Reads the first row of the first table; an empty table makes this indexer throw.
			DataRow dataRow = dataSet.Tables[0].Rows[0];
			// The column name RoleMappingID differs in case from the property name.
			entity.RoleMappingId = (System.Int32)dataRow["RoleMappingID"];
			entity.ApplicationKey = (System.Guid)dataRow["ApplicationKey"];
			entity.RoleName = (System.String)dataRow["RoleName"];
			entity.RealmGroupName = (System.String)dataRow["RealmGroupName"];
			// The refreshed state becomes the new baseline.
			entity.AcceptChanges();
		}
		#endregion
		
		#region DeepLoad Methods
		/// <summary>
		/// Deep Loads the <see cref="IEntity"/> object with criteria based of the child 
		/// property collections only N Levels Deep based on the <see cref="DeepLoadType"/>.
		/// </summary>
		/// <param name="transactionManager">The transaction manager.</param>
		/// <param name="entity">The <see cref="FennoLia.Entities.ApplicationRoleMapping"/> object to load.</param>		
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
		/// <seealso cref="FennoLia.Entities.ApplicationRoleMapping"/>
		/// <seealso cref="FennoLia.Entities.ApplicationRoleMappingColumn"/>
		/// <seealso cref="FennoLia.Entities.ApplicationDefination"/>		
		/// <seealso cref="FennoLia.Entities.TList"/>
		public override void DeepLoad(TransactionManager transactionManager, FennoLia.Entities.ApplicationRoleMapping entity, bool deep, DeepLoadType deepLoadType, System.Type[] childTypes, FennoLia.Data.DeepSession innerList)
		{
			// A null entity is a no-op.
			if (entity == null)
				return;
			
			#region ApplicationDefinationSource	- Exhaustive
			
			// Loads the linked application only when the session allows this relation and no
			// instance is attached yet.
			if (CanDeepLoad(entity, "ApplicationDefination|ApplicationKeySource", deepLoadType, innerList) 
				&& entity.ApplicationKeySource == null)
			{
			
				object[] pkItems = new object[1];
				// The linked record is keyed by ApplicationKey alone.
				pkItems[0] = entity.ApplicationKey;
				// A tracked cached instance is preferred over a database query.
				FennoLia.Entities.ApplicationDefination tmpEntity = EntityManager.LocateEntity<FennoLia.Entities.ApplicationDefination>(EntityLocator.ConstructKeyFromPkItems(typeof(FennoLia.Entities.ApplicationDefination), pkItems), DataRepository.Provider.EnableEntityTracking);
				if (tmpEntity != null)
					entity.ApplicationKeySource = tmpEntity;
				else
					entity.ApplicationKeySource = DataRepository.ApplicationDefinationProvider.GetByApplicationKey(transactionManager, entity.ApplicationKey);
		
				// Deep load child collections  - Methods to take advantage of Deep Loading 
				if (deep && entity.ApplicationKeySource != null)
				{
					// Children are skipped only for the nested load and re-enabled afterwards.
					innerList.SkipChildren = true;
					DataRepository.ApplicationDefinationProvider.DeepLoad(transactionManager, entity.ApplicationKeySource, deep, deepLoadType, childTypes, innerList);
					innerList.SkipChildren = false;
				}
			}
			
			#endregion
		
			//used to hold the "ToList<> methods we need to call to for the T4 settings"
			Dictionary<string, KeyValuePair<Delegate, object>> listMethodsToCall = new Dictionary<string, KeyValuePair<Delegate, object>>();
			// The dictionary is always empty at this point, so this loop does not run.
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
		/// <param name="entity">The <see cref="FennoLia.Entities.ApplicationRoleMapping"/> object to save.</param>
		/// <param name="deepSaveType">Identifies whether to perform a deep save type Save operation on the underlyting
		/// property collections.</param>
		/// <param name="childTypes">The child types.</param>
		/// <param name="innerList">A <see cref="DeepSession"/> instance to identify the objects in the object hierarchy that have already been processed
		/// and also the child properties to load and process.</param>
		/// <returns>True if the entity was processed; false if it was null.</returns>
		public override bool DeepSave(TransactionManager transactionManager, FennoLia.Entities.ApplicationRoleMapping entity, DeepSaveType deepSaveType, System.Type[] childTypes, FennoLia.Data.DeepSession innerList)
		{
			// False signals a null entity; a processed entity returns true.
			if (entity == null)
				return false;
			
			#region ApplicationDefinationSource	- Exhaustive
			// The parent application is saved before the mapping that refers to it.
			if (CanDeepSave(entity, "ApplicationDefination|ApplicationKeySource", deepSaveType, innerList) 
				&& entity.ApplicationKeySource != null)
			{
				DataRepository.ApplicationDefinationProvider.Save(transactionManager, entity.ApplicationKeySource);
				// The parent's key, possibly assigned during its save, is copied before this row
				// is written.
				entity.ApplicationKey = entity.ApplicationKeySource.ApplicationKey;
			}
			#endregion 
			
			// Rows that are not deleted are written before any dependent work.
			if (!entity.IsDeleted)
				this.Save(transactionManager, entity);  
			//used to hold the "ToList<> methods we need to call to for the T4 settings"
			Dictionary<string, KeyValuePair<Delegate, object>> listMethodsToCall = new Dictionary<string, KeyValuePair<Delegate, object>>();
			foreach (KeyValuePair<Delegate, object> kvp in listMethodsToCall.Values)
			{
				kvp.Key.DynamicInvoke((object[])kvp.Value);
			}
	
			
			// Deleted rows are written only at the end, after all other steps.
			if (entity.IsDeleted)
				this.Save(transactionManager, entity);  
			listMethodsToCall = null;
					
			// True only means the entity was processed.
			return true;
		}
		#endregion
		
	} // end class
	
	#region ApplicationRoleMappingProviderBase
	
	/// <summary>
	/// This class is the base class for any <see cref="ApplicationRoleMappingProviderBase"/> implementation.
	/// It exposes methods to retrieve items.
	/// </summary>
	public abstract class ApplicationRoleMappingProviderBase : ApplicationRoleMappingProviderBaseCore
	{	
		} // end class
	#endregion
	
} // end namespace

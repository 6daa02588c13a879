#region Using Directives

using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

using System.Data.SqlTypes;

using FennoLia.Entities;
using FennoLia.Data;
using FennoLia.Data.Bases;
using System.Data.Common;


#endregion

namespace FennoLia.Data.Bases
{	
	///<summary>
	/// The base implementation of the <see cref="ApplicationDefinationProviderBase"/>.
	///</summary>
	public abstract class ApplicationDefinationProviderBaseCore : EntityProviderBase<FennoLia.Entities.ApplicationDefination, FennoLia.Entities.ApplicationDefinationKey>
	{		
		#region Abstract methods
		
		/// <summary>
		/// 	Deletes a row from the DataSource.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_applicationKey">. Primary Key.</param>
		/// <remarks>Deletes based on primary key(s).</remarks>
		/// <returns>Returns true if operation suceeded.</returns>
		public abstract bool Delete(TransactionManager transactionManager, System.Guid _applicationKey);
		
		#region GetByRealm
		
		/// <summary>
		///	This method wrap the '_ApplicationDefination_GetByRealm' stored procedure.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_realm"> A <c>System.Guid</c> instance.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">out parameter to get total records for query</param>
		/// <returns>Returns a typed collection of <c>FennoLia.Entities.ApplicationDefinationEntity</c> instance.</returns>
		public abstract FennoLia.Entities.TList<FennoLia.Entities.ApplicationDefination> GetByRealm(TransactionManager transactionManager, System.Guid _realm, int start, int pageLength, out int count);

		#endregion GetByRealm
		
		#region GetByApplicationKey
		
		/// <summary>
		///	This method wrap the '_ApplicationDefination_GetByApplicationKey' stored procedure.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_applicationKey"> A <c>System.Guid</c> instance.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">out parameter to get total records for query</param>
		/// <returns>Returns a FennoLia.Entities.ApplicationDefinationEntity instance.</returns>
		public abstract FennoLia.Entities.ApplicationDefination GetByApplicationKey(TransactionManager transactionManager, System.Guid _applicationKey, int start, int pageLength, out int count);

		#endregion GetByApplicationKey
		
		#endregion
		
		#region Delete
		
		/// <summary>
		///	Deletes an existing row in the DataSource and changes its EntityState to EntityState.Deleted.
		/// </summary>
		/// <remarks>	
		/// 	Load the <see cref="FennoLia.Entities.ApplicationDefination"/> object with the <see cref="FennoLia.Entities.ApplicationDefinationKey"/>.
		///		The row is deleted based on its primary key; if not row match the primary key, a concurrency exception is thrown.
		///		After a successful delete operation, the object state is EntityState.Deleted; calling "AcceptChanges" changes the entity state to EntityState.Invalidated.  
		///		<br>When a primary key has no entry in the database, a SqlException is thrown.</br>
		/// </remarks>
		/// <param name="key">Primary Key.</param>
		/// <returns>Returns true if operation suceeded.</returns>
		public override bool Delete(TransactionManager transactionManager, FennoLia.Entities.ApplicationDefinationKey key)
		{
			// The composite key is reduced to its ApplicationKey guid for the delete.
			return Delete(transactionManager, key.ApplicationKey);
		}
		/// <summary>
		///	Deletes a row from the DataSource.
		/// </summary>
		/// <param name="_applicationKey">. Primary Key.</param>
		/// <remarks>Deletes based on primary key(s).</remarks>
		/// <returns>Returns true if operation suceeded.</returns>
		public bool Delete(System.Guid _applicationKey)
		{
			// A null transaction manager lets the implementing provider run the delete without an
			// outer transaction.
			return Delete(null, _applicationKey);
		}
		#endregion Delete
		
		#region Get By Foreign Key Functions
		
		/// <summary>
		/// Get rows from the datasource.
		/// </summary>
		/// <remarks>This method is generated from stored procedure '_ApplicationDefination_GetByRealm'.</remarks>
		/// <param name="_realm"> A <c>System.Guid</c> instance.</param>
		/// <returns>Returns a typed collection of <c>FennoLia.Entities.ApplicationDefinationEntity</c> instance.</returns>
		public FennoLia.Entities.TList<FennoLia.Entities.ApplicationDefination> GetByRealm(System.Guid _realm)
		{
			// The -1 is only an initial value; the out parameter replaces it, and the total is
			// then discarded.
			int count = -1;
			// Starting at 0 with int.MaxValue as the page length returns every application in the
			// realm.
			return GetByRealm(_realm, 0, int.MaxValue, out count);
		}
		
		/// <summary>
		/// Get rows from the datasource.
		/// </summary>
		/// <remarks>This method is generated from stored procedure '_ApplicationDefination_GetByRealm'.</remarks>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_realm"> A <c>System.Guid</c> instance.</param>
		/// <returns>Returns a typed collection of <c>FennoLia.Entities.ApplicationDefinationEntity</c> instance.</returns>
		public FennoLia.Entities.TList<FennoLia.Entities.ApplicationDefination> GetByRealm(TransactionManager transactionManager, System.Guid _realm)
		{
			int count = -1;
			// Same as the overload above, but inside the caller's transaction.
			return GetByRealm(transactionManager, _realm, 0, int.MaxValue, out count);
		}
		
		/// <summary>
		/// 	Gets a rows from the DataSource based on its foreign key.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_realm"> A <c>System.Guid</c> instance.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <remarks>This method is generated from stored procedure 'FennoLia_ApplicationDefination_GetByRealm'.</remarks>
		/// <returns>Returns a typed collection of <c>FennoLia.Entities.ApplicationDefinationEntity</c> instance.</returns>
		public FennoLia.Entities.TList<FennoLia.Entities.ApplicationDefination> GetByRealm(TransactionManager transactionManager, System.Guid _realm, int start, int pageLength)
		{
			int count = -1;
			// For callers that need a page but not the total count.
			return GetByRealm(transactionManager, _realm, start, pageLength, out count);
		}
				
		/// <summary>
		/// Get rows from the datasource.
		/// </summary>
		/// <remarks>This method is generated from stored procedure '_ApplicationDefination_GetByRealm'.</remarks>
		/// <param name="_realm"> A <c>System.Guid</c> instance.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <returns>Returns a typed collection of <c>FennoLia.Entities.ApplicationDefinationEntity</c> instance.</returns>
		public FennoLia.Entities.TList<FennoLia.Entities.ApplicationDefination> GetByRealm(System.Guid _realm, int start, int pageLength)
		{
			int count = -1;
			// The page is read without a transaction manager, and the total count is dropped.
			return GetByRealm(null, _realm, start, pageLength, out count);
		}
		
		/// <summary>
		/// Get rows from the datasource.
		/// </summary>
		/// <remarks>This method is generated from stored procedure '_ApplicationDefination_GetByRealm'.</remarks>
		/// <param name="_realm"> A <c>System.Guid</c> instance.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">out parameter to get total records for query</param>
		/// <returns>Returns a typed collection of <c>FennoLia.Entities.ApplicationDefinationEntity</c> instance.</returns>
		public FennoLia.Entities.TList<FennoLia.Entities.ApplicationDefination> GetByRealm(System.Guid _realm, int start, int pageLength, out int count)
		{
			return GetByRealm(null, _realm, start, pageLength, out count);
		}
		#endregion
		
		#region Get By Index Functions
		
		/// <summary>
		/// 	Gets a row from the DataSource based on its primary key.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="key">The unique identifier of the row to retrieve. It has to be a <see cref="FennoLia.Entities.ApplicationDefinationKey"/>.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <remarks>Load an entity based on its primary key.</remarks>
		/// <returns>An instance of the <see cref="FennoLia.Entities.ApplicationDefination"/> class.</returns>
		public override FennoLia.Entities.ApplicationDefination Get(TransactionManager transactionManager, FennoLia.Entities.ApplicationDefinationKey key, int start, int pageLength)
		{
			// The start and pageLength are passed through, although the result is a single entity.
			return GetByApplicationKey(transactionManager, key.ApplicationKey, start, pageLength);
		}
		
		/// <summary>
		/// 	Gets rows from the datasource based on the _ApplicationDefination_GetByApplicationKey index.
		/// </summary>
		/// <param name="_applicationKey">A <c>System.Guid</c> instance.</param>
		/// <returns>Returns an instance of the <see cref="FennoLia.Entities.ApplicationDefination"/> class.</returns>
		public FennoLia.Entities.ApplicationDefination GetByApplicationKey(System.Guid _applicationKey)
		{
			int count = -1;
			// Looks up a single application by key with no paging limit and no transaction.
			return GetByApplicationKey(null,_applicationKey, 0, int.MaxValue, out count);
		}
		
		/// <summary>
		/// 	Gets rows from the datasource based on the _ApplicationDefination_GetByApplicationKey index.
		/// </summary>
		/// <param name="_applicationKey">A <c>System.Guid</c> instance.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <returns>Returns an instance of the <see cref="FennoLia.Entities.ApplicationDefination"/> class.</returns>
		public FennoLia.Entities.ApplicationDefination GetByApplicationKey(System.Guid _applicationKey, int start, int pageLength)
		{
			int count = -1;
			return GetByApplicationKey(null, _applicationKey, start, pageLength, out count);
		}
		
		/// <summary>
		/// 	Gets rows from the datasource based on the _ApplicationDefination_GetByApplicationKey index.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_applicationKey">A <c>System.Guid</c> instance.</param>
		/// <returns>Returns an instance of the <see cref="FennoLia.Entities.ApplicationDefination"/> class.</returns>
		public FennoLia.Entities.ApplicationDefination GetByApplicationKey(TransactionManager transactionManager, System.Guid _applicationKey)
		{
			int count = -1;
			// Same as the overload above, but inside the caller's transaction.
			return GetByApplicationKey(transactionManager, _applicationKey, 0, int.MaxValue, out count);		
		}
		
		/// <summary>
		/// 	Gets rows from the datasource based on the _ApplicationDefination_GetByApplicationKey index.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="_applicationKey">A <c>System.Guid</c> instance.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <returns>Returns an instance of the <see cref="FennoLia.Entities.ApplicationDefination"/> class.</returns>
		public FennoLia.Entities.ApplicationDefination GetByApplicationKey(TransactionManager transactionManager, System.Guid _applicationKey, int start, int pageLength)
		{
			int count = -1;
			return GetByApplicationKey(transactionManager, _applicationKey, start, pageLength, out count);
		}
		
		/// <summary>
		/// 	Gets rows from the datasource based on the _ApplicationDefination_GetByApplicationKey index.
		/// </summary>
		/// <param name="_applicationKey">A <c>System.Guid</c> instance.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">out parameter to get total records for query</param>
		/// <returns>Returns an instance of the <see cref="FennoLia.Entities.ApplicationDefination"/> class.</returns>
		public FennoLia.Entities.ApplicationDefination GetByApplicationKey(System.Guid _applicationKey, int start, int pageLength, out int count)
		{
			// Passes a null transaction manager while still exposing the total count.
			return GetByApplicationKey(null, _applicationKey, start, pageLength, out count);
		}
						
		#endregion "Get By Index Functions"
	
		#region Fill Collection
		/// <summary>
		/// Fill a TList&lt;ApplicationDefination&gt; From a DataReader.
		/// </summary>
		/// <param name="reader">The <see cref="DbDataReader"/>instance.</param>
		/// <param name="rows">A collection of <see cref="FennoLia.Entities.ApplicationDefination"/>.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		public static TList<FennoLia.Entities.ApplicationDefination> Fill(IDataReader reader, TList<FennoLia.Entities.ApplicationDefination> rows, int start, int pageLength)
		{
			// Provider settings are read once, before any rows, so every row in this page is built
			// under the same factory, tracking and load-policy settings.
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
			// The loop stops at pageLength rows or at the end of the reader, whichever comes
			// first. With int.MaxValue this means every remaining row.
			for (int i = 0; i < pageLength; i++)
			{
				if (!reader.Read())
					break; // we are done
					
				// The key stays null when no entity factory is used, so EntityTrackingKey is then
				// set to null.
				string key = null;

				FennoLia.Entities.ApplicationDefination c = null;
				if (useEntityFactory)
				{
					// The tracking key has the form "ApplicationDefination|<ApplicationKey guid>".
					// Equal keys resolve to the same cached instance, so one application row maps
					// to one object while tracking is on.
					key = new System.Text.StringBuilder("ApplicationDefination")
					.Append("|").Append((System.Guid)reader[((int)ApplicationDefinationColumn.ApplicationKey - 1)]).ToString();
					c = EntityManager.LocateOrCreate<ApplicationDefination>(
					key.ToString(), 
					"ApplicationDefination",
					entityCreationFactoryType,
					enableEntityTracking);
				}
				else
				{
					c = new FennoLia.Entities.ApplicationDefination();
				}
				
				// Reader values overwrite the entity only when tracking is off, the instance is
				// newly added, PreserveChanges finds it Unchanged, or DiscardChanges finds it
				// modified. Otherwise the tracked instance keeps its current values and is still
				// added to the result.
				if (!enableEntityTracking || c.EntityState == EntityState.Added ||
					(enableEntityTracking && (
					(currentLoadPolicy == LoadPolicy.PreserveChanges && c.EntityState == EntityState.Unchanged)
					|| (currentLoadPolicy == LoadPolicy.DiscardChanges && c.EntityState != EntityState.Unchanged))))
				{
					// Events are suppressed while the columns are copied, so change notifications
					// do not fire for each field of a row being loaded.
					c.SuppressEntityEvents = true;
					c.ApplicationKey = (System.Guid)reader[((int)ApplicationDefinationColumn.ApplicationKey - 1)];
					// OriginalApplicationKey is set equal to the loaded key so that later updates
					// can locate the row even if ApplicationKey is changed.
					c.OriginalApplicationKey = c.ApplicationKey;
					c.ApplicationName = (System.String)reader[((int)ApplicationDefinationColumn.ApplicationName - 1)];
					c.Realm = (System.Guid)reader[((int)ApplicationDefinationColumn.Realm - 1)];
					c.ObjectSecurity = (System.Int32)reader[((int)ApplicationDefinationColumn.ObjectSecurity - 1)];
					c.FieldLevelSecurity = (System.Int32)reader[((int)ApplicationDefinationColumn.FieldLevelSecurity - 1)];
					c.OwnerRole = (System.String)reader[((int)ApplicationDefinationColumn.OwnerRole - 1)];
					c.ApplicationType = (System.Int32)reader[((int)ApplicationDefinationColumn.ApplicationType - 1)];
					c.UseRealmRole = (System.Int32)reader[((int)ApplicationDefinationColumn.UseRealmRole - 1)];
					c.EntityTrackingKey = key;
					// AcceptChanges runs after every field is set, so the freshly loaded entity is
					// not reported as modified.
					c.AcceptChanges();
					c.SuppressEntityEvents = false;
				}
				// The entity is added whether or not its fields were refreshed above, so the page
				// always holds one entry per row read.
				rows.Add(c);
			}
			return rows;
		}		
		
		#endregion
		
		#region RefreshEntity Methods
		
		///<summary>
		/// Refreshes the <see cref="ApplicationDefination"/> object from the <see cref="IDataReader"/>.
		///</summary>
		///<param name="reader"><see cref="IDataReader"/> instance.</param>
		///<param name="entity">The <see cref="FennoLia.Entities.ApplicationDefination"/> object to refresh.</param>
		public static void RefreshEntity(IDataReader reader, FennoLia.Entities.ApplicationDefination entity)
		{	
			// If the reader has no row, the entity is left untouched and no exception is raised.
			if (!reader.Read())
				return;
			
			entity.ApplicationKey = (System.Guid)reader[((int)ApplicationDefinationColumn.ApplicationKey - 1)];
			// This field is read by column name, while the others use ordinals. Both the name and
			// the enum position must therefore stay valid.
			entity.OriginalApplicationKey = (System.Guid)reader["ApplicationKey"];
			entity.ApplicationName = (System.String)reader[((int)ApplicationDefinationColumn.ApplicationName - 1)];
			entity.Realm = (System.Guid)reader[((int)ApplicationDefinationColumn.Realm - 1)];
			entity.ObjectSecurity = (System.Int32)reader[((int)ApplicationDefinationColumn.ObjectSecurity - 1)];
			entity.FieldLevelSecurity = (System.Int32)reader[((int)ApplicationDefinationColumn.FieldLevelSecurity - 1)];
			entity.OwnerRole = (System.String)reader[((int)ApplicationDefinationColumn.OwnerRole - 1)];
			entity.ApplicationType = (System.Int32)reader[((int)ApplicationDefinationColumn.ApplicationType - 1)];
			entity.UseRealmRole = (System.Int32)reader[((int)ApplicationDefinationColumn.UseRealmRole - 1)];
			// AcceptChanges marks the refreshed values as the entity's unchanged baseline.
			entity.AcceptChanges();
		}
		
		///<summary>
		/// Refreshes the <see cref="FennoLia.Entities.ApplicationDefination"/> object from the <see cref="DataSet"/>.
		///</summary>
		///<param name="dataSet"><see cref="DataSet"/> instance.</param>
		///<param name="entity">The <see cref="FennoLia.Entities.ApplicationDefination"/> object to refresh.</param>
		public static void RefreshEntity(DataSet dataSet, FennoLia.Entities.ApplicationDefination entity)
		{
			// Only the first row of the first table is used. An empty table throws from the Rows
			// indexer instead of returning.
			DataRow dataRow = dataSet.Tables[0].Rows[0];
			
			entity.ApplicationKey = (System.Guid)dataRow["ApplicationKey"];
			entity.OriginalApplicationKey = (System.Guid)dataRow["ApplicationKey"];
			entity.ApplicationName = (System.String)dataRow["ApplicationName"];
			entity.Realm = (System.Guid)dataRow["Realm"];
			entity.ObjectSecurity = (System.Int32)dataRow["ObjectSecurity"];
			entity.FieldLevelSecurity = (System.Int32)dataRow["FieldLevelSecurity"];
			entity.OwnerRole = (System.String)dataRow["OwnerRole"];
			entity.ApplicationType = (System.Int32)dataRow["ApplicationType"];
			entity.UseRealmRole = (System.Int32)dataRow["UseRealmRole"];
			entity.AcceptChanges();
		}
		#endregion
		
		#region DeepLoad Methods
		
		/// <summary>
		/// Deep Loads the <see cref="IEntity"/> object with criteria based on the child
		/// Property collections only N Level Deep based on Entity Associations 
		/// but doesn't recurse round trips.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="entity">The <see cref="FennoLia.Entities.ApplicationDefination"/> object to load.</param>
		/// <param name="deep">Boolean. When set to <c>true</c> [recursive m N level].</param>
		/// <param name="deepLoadType">DeepLoad Type, it can be Include and/or Exclude</param>
		/// <remarks>Use this method to load an Array of Types which also attempts to fast load all the 
		/// the property collections of the target Entity
		/// <example>
		/// This code shows how to Deep Load a Customer Entity
		/// object and all its child collections, and all of their child collections.
		/// For example; Deep Load Customer will recursively fill all the Customer.OrdersCollection child property
		/// with all related Orders in that collection and also fill all the related OrderDetails and fill
		/// OrderDetails.ProductsCollection.
		/// <code>
		///		MyEntity entity = new MyEntity(); 
		///		entity.Load(119); 
		/// 	string[] myEntityProperties = new string[]{MyEntityMetaData.ColumnNames.listhere};
		///		myEntityProvider.DeepLoad(entity, <span class="kwrd">true</span>, DeepLoadType.IncludeChildren, typeof(Categories), typeof(OrdersCollection));
		///		// This System.Collections.SortedList could contain a TList&lt;Orders&gt; collection or it could contain a TList&lt;Employees&gt; collection.
		///		System.Collections.SortedList sl = typed(this.Orders).Load(key, deepLoadType, entityType);
		///			//Loop through results
		///		<span class="kwrd">foreach</span> ( System.Collections.DictionaryEntry s <span class="kwrd">in</span> sl )  
		///		{  
		///			System.Diagnostics.Trace.WriteLine((ForeignKeyEntity)s.Value);
		///		}
		/// </code>
		/// </example>
		/// </remarks>
		/// <exception cref="ArgumentNullException">If the property value of <c>T</c> is <c>null</c>.</exception>
		/// <exception cref="NotSupportedException">If deep load for the specified type is not supported.
		/// </exception>
		public override void DeepLoad(TransactionManager transactionManager, FennoLia.Entities.ApplicationDefination entity, bool deep, DeepLoadType deepLoadType, Type[] childTypes, DeepSession innerList)
		{			
			// A null entity is ignored, so callers can pass lookups that found nothing.
			if (entity == null)
				return;
						
			#region Realm
			// RealmSource is 'null', but we have the primary key of the object so we can do a deep load operation here
			if (CanDeepLoad(entity, "Realm|RealmSource", deepLoadType, innerList) && entity.RealmSource == null)
			{
				object[] pkItems = new object[1];
				pkItems[0] = entity.Realm;
				// The entity cache is consulted first, and the database is queried only when no
				// tracked Realm with this id exists.
				FennoLia.Entities.Realm tmpEntity = EntityManager.LocateEntity<FennoLia.Entities.Realm>(EntityLocator.ConstructKeyFromPkItems(typeof(FennoLia.Entities.Realm), pkItems), DataRepository.Provider.EnableEntityTracking);
				if (tmpEntity != null)
					entity.RealmSource = tmpEntity;
				else
					entity.RealmSource = DataRepository.RealmProvider.GetByRealmId(transactionManager, entity.Realm);
				
				if (deep && entity.RealmSource != null)
				{
					// SkipChildren is set while the Realm is deep-loaded so the parent does not
					// load its child collections back, which could lead to this application again.
					// It is cleared straight after, so later collections load normally.
					innerList.SkipChildren = true;
					
					DataRepository.RealmProvider.DeepLoad(transactionManager, entity.RealmSource, deep, deepLoadType, childTypes, innerList);
					
					innerList.SkipChildren = false;
				}
			}
			#endregion Realm
			
			//used to hold DeepLoad method delegates and fire after all the local properties have been set
			System.Collections.Generic.Dictionary<string, KeyValuePair<Delegate, object>> deepHandles = new System.Collections.Generic.Dictionary<string,KeyValuePair<Delegate,object>>();
						
			#region ApplicationRoleMappingCollection
			if (CanDeepLoad(entity, "List<ApplicationRoleMapping>|ApplicationRoleMappingCollection", deepLoadType, innerList)) 
			{
				// When allowed, the collection is always replaced by a fresh query, even if it
				// already held items.
				entity.ApplicationRoleMappingCollection = DataRepository.ApplicationRoleMappingProvider.GetByApplicationKey(transactionManager, entity.ApplicationKey);

				// Empty collections are not queued, since deep-loading them would have nothing to
				// do.
				if (deep && entity.ApplicationRoleMappingCollection.Count > 0)
				{
					// Each property name is added at most once per call, so the dictionary keys
					// never collide.
					deepHandles.Add("ApplicationRoleMappingCollection",
					new KeyValuePair<Delegate, object>((DeepLoadHandle< ApplicationRoleMapping >) DataRepository.ApplicationRoleMappingProvider.DeepLoad,
					new object[] { transactionManager, entity.ApplicationRoleMappingCollection, deep, deepLoadType, childTypes, innerList }
					));
				}
			}
			#endregion ApplicationRoleMappingCollection

			#region UserProfileDataCollection
			if (CanDeepLoad(entity, "List<UserProfileData>|UserProfileDataCollection", deepLoadType, innerList)) 
			{
				entity.UserProfileDataCollection = DataRepository.UserProfileDataProvider.GetByApplicationKey(transactionManager, entity.ApplicationKey);

				if (deep && entity.UserProfileDataCollection.Count > 0)
				{
					deepHandles.Add("UserProfileDataCollection",
					new KeyValuePair<Delegate, object>((DeepLoadHandle< UserProfileData >) DataRepository.UserProfileDataProvider.DeepLoad,
					new object[] { transactionManager, entity.UserProfileDataCollection, deep, deepLoadType, childTypes, innerList }
					));
				}
			}
			#endregion UserProfileDataCollection

			#region ObjectDefinitionCollection
			if (CanDeepLoad(entity, "List<ObjectDefinition>|ObjectDefinitionCollection", deepLoadType, innerList)) 
			{
				entity.ObjectDefinitionCollection = DataRepository.ObjectDefinitionProvider.GetByApplicationKey(transactionManager, entity.ApplicationKey);

				if (deep && entity.ObjectDefinitionCollection.Count > 0)
				{
					deepHandles.Add("ObjectDefinitionCollection",
					new KeyValuePair<Delegate, object>((DeepLoadHandle< ObjectDefinition >) DataRepository.ObjectDefinitionProvider.DeepLoad,
					new object[] { transactionManager, entity.ObjectDefinitionCollection, deep, deepLoadType, childTypes, innerList }
					));
				}
			}
			#endregion ObjectDefinitionCollection

			#region SecurityTokenCollection
			if (CanDeepLoad(entity, "List<SecurityToken>|SecurityTokenCollection", deepLoadType, innerList)) 
			{
				// Security tokens are linked through SourceApplication, not ApplicationKey, so a
				// different provider lookup is used.
				entity.SecurityTokenCollection = DataRepository.SecurityTokenProvider.GetBySourceApplication(transactionManager, entity.ApplicationKey);

				if (deep && entity.SecurityTokenCollection.Count > 0)
				{
					deepHandles.Add("SecurityTokenCollection",
					new KeyValuePair<Delegate, object>((DeepLoadHandle< SecurityToken >) DataRepository.SecurityTokenProvider.DeepLoad,
					new object[] { transactionManager, entity.SecurityTokenCollection, deep, deepLoadType, childTypes, innerList }
					));
				}
			}
			#endregion SecurityTokenCollection
			
			// Execute all DeepLoad Methods one after another.
			foreach (KeyValuePair<Delegate, object> pair in deepHandles.Values)
			{
				pair.Key.DynamicInvoke((object[])pair.Value);
			}
			// Clearing the reference has no effect beyond this method, because the dictionary is
			// local.
			deepHandles = null;
		}
		
		#endregion
		
		#region DeepSave Methods
		
		/// <summary>
		/// Deep Save the <see cref="IEntity"/> object and all of its Entity Parent and Children References.
		///</summary>
		/// <remarks>
		/// This method willd deep save the ApplicationDefination object to the database.
		///	
		///	The underlying SqlProvider will save the Insert or Update all changes in the ApplicationDefination parent,
		///	including any changes to hierarchical data contained in child collection properties and also parent references object.
		///	
		/// Using transactions using this method is optional. If you do not pass in a ITransactionManager object
		///	any insert/update/delete commands will be treated as atomic units. However, if you need transactional
		/// support, simply create an ITransactionManager and pass it to to the appropriate DataProvider save methods.
		/// Changes are not sent to the database until you call the save methods.
		/// </remarks>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="entity">The <see cref="FennoLia.Entities.ApplicationDefination"/> object to save.</param>
		public override bool DeepSave(TransactionManager transactionManager, FennoLia.Entities.ApplicationDefination entity, DeepSaveType deepSaveType, Type[] childTypes, DeepSession innerList)
		{			
			// A null entity saves nothing and reports false. Every other path returns true.
			if (entity == null)
				return false;
			
			#region Realm
			// The Realm is saved before the application so that a newly inserted Realm's id can be
			// copied into entity.Realm before the application row is written.
			if (CanDeepSave(entity, "Realm|RealmSource", deepSaveType, innerList) && entity.RealmSource != null)
			{
				DataRepository.RealmProvider.Save(transactionManager, entity.RealmSource);
				entity.Realm = entity.RealmSource.RealmId;
			}
			#endregion 
			
			// save the entity object
			if(!entity.IsDeleted)
				Save(transactionManager, entity);
			
			// used to hold DeepSave method delegates and fire after all the local properties have been set
			System.Collections.Generic.Dictionary<string, KeyValuePair<Delegate, object>> deepHandles = new System.Collections.Generic.Dictionary<string,KeyValuePair<Delegate,object>>();
			
			#region Collections of FennoLia.Entities.ApplicationDefination
				
			#region ApplicationRoleMappingCollection
			// CanDeepSave here receives the collection rather than the entity, unlike the Realm
			// check above.
			if (CanDeepSave(entity.ApplicationRoleMappingCollection, "List<ApplicationRoleMapping>|ApplicationRoleMappingCollection", deepSaveType, innerList)) 
			{
				// update each child parent id with the real parent id (mostly used on insert)
				foreach (FennoLia.Entities.ApplicationRoleMapping child in entity.ApplicationRoleMappingCollection)
				{
					// A child that points at its own source application keeps that key. Otherwise
					// it takes this entity's key, which sets the foreign key on newly added
					// children.
					if(child.ApplicationKeySource != null)
					{
						child.ApplicationKey = child.ApplicationKeySource.ApplicationKey;
					}
					else
					{
						child.ApplicationKey = entity.ApplicationKey;
					}

				}
				// The handle is queued when there are pending deletions even if the collection is
				// now empty, so removed children still reach the database.
				if (entity.ApplicationRoleMappingCollection.Count > 0 || entity.ApplicationRoleMappingCollection.DeletedItems.Count > 0)
				{
					deepHandles.Add("ApplicationRoleMappingCollection",
					new KeyValuePair<Delegate, object>((DeepSaveHandle<ApplicationRoleMapping>) DataRepository.ApplicationRoleMappingProvider.DeepSave,
					new object[] { transactionManager, entity.ApplicationRoleMappingCollection, deepSaveType, childTypes, innerList }
					));
				}
			}
			#endregion 
			
			#region UserProfileDataCollection
			if (CanDeepSave(entity.UserProfileDataCollection, "List<UserProfileData>|UserProfileDataCollection", deepSaveType, innerList)) 
			{
				// update each child parent id with the real parent id (mostly used on insert)
				foreach (FennoLia.Entities.UserProfileData child in entity.UserProfileDataCollection)
				{
					if(child.ApplicationKeySource != null)
					{
						child.ApplicationKey = child.ApplicationKeySource.ApplicationKey;
					}
					else
					{
						child.ApplicationKey = entity.ApplicationKey;
					}

				}
				if (entity.UserProfileDataCollection.Count > 0 || entity.UserProfileDataCollection.DeletedItems.Count > 0)
				{
					deepHandles.Add("UserProfileDataCollection",
					new KeyValuePair<Delegate, object>((DeepSaveHandle<UserProfileData>) DataRepository.UserProfileDataProvider.DeepSave,
					new object[] { transactionManager, entity.UserProfileDataCollection, deepSaveType, childTypes, innerList }
					));
				}
			}
			#endregion 
			
			#region ObjectDefinitionCollection
			if (CanDeepSave(entity.ObjectDefinitionCollection, "List<ObjectDefinition>|ObjectDefinitionCollection", deepSaveType, innerList)) 
			{
				// update each child parent id with the real parent id (mostly used on insert)
				foreach (FennoLia.Entities.ObjectDefinition child in entity.ObjectDefinitionCollection)
				{
					if(child.ApplicationKeySource != null)
					{
						child.ApplicationKey = child.ApplicationKeySource.ApplicationKey;
					}
					else
					{
						child.ApplicationKey = entity.ApplicationKey;
					}

				}
				if (entity.ObjectDefinitionCollection.Count > 0 || entity.ObjectDefinitionCollection.DeletedItems.Count > 0)
				{
					deepHandles.Add("ObjectDefinitionCollection",
					new KeyValuePair<Delegate, object>((DeepSaveHandle<ObjectDefinition>) DataRepository.ObjectDefinitionProvider.DeepSave,
					new object[] { transactionManager, entity.ObjectDefinitionCollection, deepSaveType, childTypes, innerList }
					));
				}
			}
			#endregion 
			
			#region SecurityTokenCollection
			if (CanDeepSave(entity.SecurityTokenCollection, "List<SecurityToken>|SecurityTokenCollection", deepSaveType, innerList)) 
			{
				// update each child parent id with the real parent id (mostly used on insert)
				foreach (FennoLia.Entities.SecurityToken child in entity.SecurityTokenCollection)
				{
					// Tokens use SourceApplication and SourceApplicationSource for their link, but
					// follow the same rule as the other collections.
					if(child.SourceApplicationSource != null)
					{
						child.SourceApplication = child.SourceApplicationSource.ApplicationKey;
					}
					else
					{
						child.SourceApplication = entity.ApplicationKey;
					}

				}
				if (entity.SecurityTokenCollection.Count > 0 || entity.SecurityTokenCollection.DeletedItems.Count > 0)
				{
					deepHandles.Add("SecurityTokenCollection",
					new KeyValuePair<Delegate, object>((DeepSaveHandle<SecurityToken>) DataRepository.SecurityTokenProvider.DeepSave,
					new object[] { transactionManager, entity.SecurityTokenCollection, deepSaveType, childTypes, innerList }
					));
				}
			}
			#endregion 			
			#endregion 

			// Execute all DeepSave Methods one after another.
			foreach (KeyValuePair<Delegate, object> pair in deepHandles.Values)
			{
				pair.Key.DynamicInvoke((object[])pair.Value);
			}
			deepHandles = null;
			
			// save the entity object
			if(entity.IsDeleted)Save(transactionManager, entity);
			
			return true;
		}
		#endregion
	} // end class
	
	#region ApplicationDefinationFilterBuilder
	
	/// <summary>
	/// Represents a filter to be applied to DAL.ApplicationDefination objects.
	/// </summary>
	[CLSCompliant(true)]
	public class ApplicationDefinationFilterBuilder : SqlFilterBuilder<ApplicationDefinationColumn>
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ApplicationDefinationFilterBuilder"/> class.
		/// </summary>
		public ApplicationDefinationFilterBuilder() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ApplicationDefinationFilterBuilder"/> class.
		/// </summary>
		/// <param name="ignoreCase">if set to <c>true</c> [ignore case].</param>
		public ApplicationDefinationFilterBuilder(bool ignoreCase) : base(ignoreCase)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ApplicationDefinationFilterBuilder"/> class.
		/// </summary>
		/// <param name="ignoreCase">if set to <c>true</c> [ignore case].</param>
		/// <param name="useAnd">if set to <c>true</c> [use AND].</param>
		public ApplicationDefinationFilterBuilder(bool ignoreCase, bool useAnd) : base(ignoreCase, useAnd)
		{
		}
		#endregion Constructors

	}
	
	#endregion ApplicationDefinationFilterBuilder
	
	#region ApplicationDefinationParameterBuilder
	
	/// <summary>
	/// Represents a filter to be applied to DAL.ApplicationDefination objects.
	/// </summary>
	[CLSCompliant(true)]
	public class ApplicationDefinationParameterBuilder : ParameterizedSqlFilterBuilder<ApplicationDefinationColumn>
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ApplicationDefinationParameterBuilder"/> class.
		/// </summary>
		public ApplicationDefinationParameterBuilder() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ApplicationDefinationParameterBuilder"/> class.
		/// </summary>
		/// <param name="ignoreCase">if set to <c>true</c> [ignore case].</param>
		public ApplicationDefinationParameterBuilder(bool ignoreCase) : base(ignoreCase)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ApplicationDefinationParameterBuilder"/> class.
		/// </summary>
		/// <param name="ignoreCase">if set to <c>true</c> [ignore case].</param>
		/// <param name="useAnd">if set to <c>true</c> [use AND].</param>
		public ApplicationDefinationParameterBuilder(bool ignoreCase, bool useAnd) : base(ignoreCase, useAnd)
		{
		}
		#endregion Constructors

	}
	
	#endregion ApplicationDefinationParameterBuilder
	
	#region ApplicationDefinationSortBuilder
	
	/// <summary>
	/// Represents a collection of sortable columns to be applied to DAL.ApplicationDefination objects.
	/// </summary>
	[CLSCompliant(true)]
	public class ApplicationDefinationSortBuilder : SqlSortBuilder<ApplicationDefinationColumn>
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ApplicationDefinationSortBuilder"/> class.
		/// </summary>
		public ApplicationDefinationSortBuilder() : base()
		{
		}

		#endregion Constructors
        
	}
	
	#endregion ApplicationDefinationSortBuilder

} // end namespace

using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using FennoLia.Entities;

namespace FennoLia.Data.Bases
{	
	///<summary>
	/// The base class for <see cref="RealmProvider"/> that 
	/// represents the Data Access Layer for the <c>Realm</c> object.
	///</summary>
	public abstract class RealmProviderBaseCore : EntityProviderBase<FennoLia.Entities.Realm, FennoLia.Entities.RealmKey>
	{	
		#region Delete Methods
		///<summary>
		///	Deletes a row from the DataSource.
		///</summary>
		///<param name="_realmId"></param>
		///<remarks>Deletes based on primary key(s).</remarks>
		///<returns>Returns true if operation suceeded.</returns>
		public abstract bool Delete(TransactionManager transactionManager, System.Guid _realmId);

		///<summary>
		///	Deletes a row from the DataSource.
		///</summary>
		///<remarks>Deletes based on primary key(s).</remarks>
		///<returns>Returns true if operation suceeded or if entity was not found in store.</returns>
		public override bool Delete(TransactionManager transactionManager, FennoLia.Entities.RealmKey key)
		{
			return Delete(transactionManager, key.RealmId);
		}
		
		///<summary>
		///	Deletes a row from the DataSource.
		///</summary>
		///<param name="_realmId"></param>
		///<remarks>Deletes based on primary key(s).</remarks>
		///<returns>Returns true if operation suceeded or if entity was not found in store.</returns>
		public bool Delete(System.Guid _realmId)
		{
			return Delete(null, _realmId);
		}
		#endregion
		
		#region Get By Methods
		
		///<summary>
		///	Gets rows from the datasource based on the primary key(s).
		///</summary>
		///<param name="_realmId">. Primary Key.</param>
		///<remarks>Gets based on primary key(s).</remarks>
		///<returns>Returns an instance of the Entity class.</returns>
		public override FennoLia.Entities.Realm Get(TransactionManager transactionManager, FennoLia.Entities.RealmKey key, int start, int pageLength)
		{
			return GetByRealmId(transactionManager, key.RealmId, start, pageLength);
		}
		
		/// <summary>
		/// 	Gets rows from the datasource based on the provided WHERE clause.
		/// </summary>
		/// <param name="_realmId"></param>
		/// <returns>Returns the generated <see cref="FennoLia.Entities.Realm"/> class.</returns>
		public FennoLia.Entities.Realm GetByRealmId(System.Guid _realmId)
		{
			int count = -1;
			// Start 0 with int.MaxValue as the page length reads every matching row. The total
			// count is discarded.
			return GetByRealmId(null,_realmId, 0, int.MaxValue, out count);
		}
		
		/// <summary>
		/// 	Gets rows from the datasource based on the provided WHERE clause.
		/// </summary>
		/// <param name="_realmId"></param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <returns>Returns the generated <see cref="FennoLia.Entities.Realm"/> class.</returns>
		public FennoLia.Entities.Realm GetByRealmId(System.Guid _realmId, int start, int pageLength)
		{
			int count = -1;
			return GetByRealmId(null, _realmId, start, pageLength, out count);
		}
		
		/// <summary>
		/// 	Gets rows from the datasource based on the provided WHERE clause.
		/// </summary>
		/// <param name="transactionManager">The TransactionManager object used for the query.</param>
		/// <param name="_realmId"></param>
		/// <returns>Returns the generated <see cref="FennoLia.Entities.Realm"/> class.</returns>
		public FennoLia.Entities.Realm GetByRealmId(TransactionManager transactionManager, System.Guid _realmId)
		{
			int count = -1;
			return GetByRealmId(transactionManager, _realmId, 0, int.MaxValue, out count);
		}
		
		/// <summary>
		/// 	Gets rows from the datasource based on the provided WHERE clause.
		/// </summary>
		/// <param name="transactionManager">The TransactionManager object used for the query.</param>
		/// <param name="_realmId"></param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <returns>Returns the generated <see cref="FennoLia.Entities.Realm"/> class.</returns>
		public FennoLia.Entities.Realm GetByRealmId(TransactionManager transactionManager, System.Guid _realmId, int start, int pageLength)
		{
			int count = -1;
			return GetByRealmId(transactionManager, _realmId, start, pageLength, out count);
		}
		
		/// <summary>
		/// 	Gets rows from the datasource based on the provided WHERE clause.
		/// </summary>
		/// <param name="_realmId"></param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">Out parameter to get total records for query</param>
		/// <returns>Returns the generated <see cref="FennoLia.Entities.Realm"/> class.</returns>
		public FennoLia.Entities.Realm GetByRealmId(System.Guid _realmId, int start, int pageLength, out int count)
		{
			return GetByRealmId(null, _realmId, start, pageLength, out count);
		}
		
		/// <summary>
		/// 	Gets rows from the datasource based on the provided WHERE clause.
		/// </summary>
		/// <param name="transactionManager">The TransactionManager object used for the query.</param>
		/// <param name="_realmId"></param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <returns>Returns the generated <see cref="FennoLia.Entities.Realm"/> class.</returns>
		public abstract FennoLia.Entities.Realm GetByRealmId(TransactionManager transactionManager, System.Guid _realmId, int start, int pageLength, out int count);
						
		#endregion

        #region Fill Methods

		/// <summary>
		/// Fills a <see cref="FennoLia.Entities.TList{Realm}"/> class
		/// with the records from a SqlDataReader.
		/// </summary>
		/// <param name="reader">The datasource to fill from.</param>
		/// <param name="rows">The resulting list.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <returns></returns>		
		public static TList<Realm> Fill(IDataReader reader, TList<Realm> rows, int start, int pageLength)
		{
			// Provider settings are read once, so a change to them during the loop does not affect
			// this page.
			NetTiersProvider currentProvider = DataRepository.Provider;
			bool useEntityFactory = currentProvider.UseEntityFactory;
			bool enableEntityTracking = currentProvider.EnableEntityTracking;
			LoadPolicy currentLoadPolicy = currentProvider.CurrentLoadPolicy;
			Type entityCreationFactoryType = currentProvider.EntityCreationalFactoryType;

			// advance to the starting row
			for (int i = 0; i < start; i++)
			{
				if (!reader.Read())
					return rows;
			}

			// Read at most pageLength rows and stop early at the end of the result. With start =
			// 20 and pageLength = 10, this reads the 21st to 30th rows.
			for (int i = 0; i < pageLength; i++)
			{
				if (!reader.Read())
					break;

                // Stays null when the entity factory is off, so EntityTrackingKey is then set to
                // null.
                string entityTrackingKey = null;
				FennoLia.Entities.Realm c = null;
				if (useEntityFactory)
				{
					// The key is "Realm|" followed by the RealmID column, so every row with the
					// same RealmID maps to the same tracked instance.
					entityTrackingKey = new StringBuilder("Realm")
					.Append("|").Append((System.Guid)reader[0]).ToString();
					c = FennoLia.Entities.EntityManager.LocateOrCreate<FennoLia.Entities.Realm>(
						entityTrackingKey,
						"Realm",
						entityCreationFactoryType,
						enableEntityTracking);
				}
				else
				{
					c = new FennoLia.Entities.Realm();
				}
                
                // Overwrite the fields only for an untracked or newly created entity, for an
                // unchanged entity under PreserveChanges, or for a changed one under
                // DiscardChanges. Otherwise the tracked instance keeps its in-memory values but is
                // still added to rows.
                if (!enableEntityTracking || c.EntityState == EntityState.Added || (enableEntityTracking && ((currentLoadPolicy == LoadPolicy.PreserveChanges && c.EntityState == EntityState.Unchanged) || (currentLoadPolicy == LoadPolicy.DiscardChanges && c.EntityState != EntityState.Unchanged))))
				{
					// Events are suppressed while the loaded values are copied in, and
					// AcceptChanges then marks the entity unchanged, so loading does not look like
					// an edit.
					c.SuppressEntityEvents = true;
					// Columns are read by ordinal, so the result must list RealmID, Realm,
					// AuthenticationProviderName, RoleProviderName, TokenLife and AdminApplication
					// in this order. Columns 1 and 4 are cast directly and must not be DBNull.
					c.RealmId = (System.Guid)reader[0];
					// The original key is set to the loaded value.
					c.OriginalRealmId = c.RealmId;
					c.Realm = (string)reader[1];
					c.AuthenticationProviderName = (reader.IsDBNull(2))?null:(System.String)reader[2];
					c.RoleProviderName = (reader.IsDBNull(3))?null:(System.String)reader[3];
					c.TokenLife = (System.Int32)reader[4];
					c.AdminApplication = (reader.IsDBNull(5))?null:(System.Guid?)reader[5];
					c.EntityTrackingKey = entityTrackingKey;
					c.AcceptChanges();
					c.SuppressEntityEvents = false;
				}
				rows.Add(c);
			}
			
			return rows;
		}
		#endregion

		#region RefreshEntity methods

        /// <summary>
        /// Refreshes the <see cref="FennoLia.Entities.Realm"/> object using the 
        /// first record from the DataReader.
        /// </summary>
        /// <param name="reader">The DataReader to fill from.</param>
        /// <param name="entity">The Realm object to be refreshed.</param>    
		public static void RefreshEntity(IDataReader reader, FennoLia.Entities.Realm entity)
        {
            // Only the first record is used. If there is none, the entity is left as it was.
            if (!reader.Read())
                return;

            entity.RealmId = (System.Guid)reader[0];
            // Reads the key by name while the line above reads it by ordinal, so the RealmID
            // column must be the first column. Unlike Fill, entity events are not suppressed here.
            entity.OriginalRealmId = (System.Guid)reader["RealmID"];
            entity.Realm = (string)reader[1];
			entity.AuthenticationProviderName = (reader.IsDBNull(2))?null:(System.String)reader[2];
			entity.RoleProviderName = (reader.IsDBNull(3))?null:(System.String)reader[3];
			entity.TokenLife = (System.Int32)reader[4];
			entity.AdminApplication = (reader.IsDBNull(5))?null:(System.Guid?)reader[5];
            entity.AcceptChanges();
        }
        
        /// <summary>
        /// Refreshes the <see cref="FennoLia.Entities.Realm"/> object using the 
        /// first record from the DataSet.
        /// </summary>
        /// <param name="dataSet">The DataSet to fill from.</param>
        /// <param name="entity">The Realm object to be refreshed.</param> 
		public static void RefreshEntity(DataSet dataSet, FennoLia.Entities.Realm entity)
        {
            // Uses the first row of the first table, so an empty DataSet throws instead of
            // returning. Columns are looked up by name here, so their order does not matter.
            DataRow dataRow = dataSet.Tables[0].Rows[0];
			
			entity.RealmId = (System.Guid)dataRow["RealmID"];
			entity.OriginalRealmId = (System.Guid)dataRow["RealmID"];
			entity.Realm = (string)dataRow["Realm"];
			entity.AuthenticationProviderName = Convert.IsDBNull(dataRow["AuthenticationProviderName"]) ? null : (System.String)dataRow["AuthenticationProviderName"];
			entity.RoleProviderName = Convert.IsDBNull(dataRow["RoleProviderName"]) ? null : (System.String)dataRow["RoleProviderName"];
			entity.TokenLife = (System.Int32)dataRow["TokenLife"];
			entity.AdminApplication = Convert.IsDBNull(dataRow["AdminApplication"]) ? null : (System.Guid?)dataRow["AdminApplication"];
			entity.AcceptChanges();
        }
		#endregion
		
		#region DeepLoad Methods

		/// <summary>
		/// Deep Loads the <see cref="IEntity"/> object with criteria based of the child 
		/// property collections only N Levels Deep based on the <see cref="DeepLoadType"/>.
		/// </summary>
		/// <remarks>
		/// Use this method to load the child property collections in the <see cref="IEntity"/> object, defined in the generated database schema.
		/// </remarks>
		/// <param name="transactionManager">The <see cref="TransactionManager"/> object.</param>
		/// <param name="entity">The <see cref="FennoLia.Entities.Realm"/> object to load.</param>
		/// <param name="deep">Boolean. True = Deep Load, False = Shallow Load</param>
		/// <param name="deepLoadType">Type of deep load operation to perform.</param>
		/// <param name="childTypes">FennoLia.Entities.Realm Property Collection Type Array To Include or Exclude from Load</param>
		/// <param name="innerList">A <see cref="DeepSession"/> that is used to track what's already been loaded (in the case of circular references).</param>
		public override void DeepLoad(TransactionManager transactionManager, FennoLia.Entities.Realm entity, bool deep, DeepLoadType deepLoadType, System.Type[] childTypes, DeepSession innerList)
		{
			if (entity == null)
				return;

			// Recursive loads are queued here and run only after both child collections have been
			// assigned to the entity.
			Dictionary<string, KeyValuePair<Delegate, object>> deepHandles = new Dictionary<string, KeyValuePair<Delegate, object>>();
			
			#region ApplicationDefinationCollection
			// The key pairs the child list type with the property name, and CanDeepLoad checks it
			// against deepLoadType and the session.
			bool retApplicationDefinationCollection = CanDeepLoad(entity, "List<ApplicationDefination>|ApplicationDefinationCollection", deepLoadType, innerList);
			
			if (retApplicationDefinationCollection)
			{
				entity.ApplicationDefinationCollection = DataRepository.ApplicationDefinationProvider.GetByRealm(transactionManager, entity.RealmId);

				// Recursion happens only for a deep load and only when the collection has items.
				if (deep && entity.ApplicationDefinationCollection.Count > 0)
				{
					deepHandles.Add("ApplicationDefinationCollection",
						new KeyValuePair<Delegate, object>(new DeepLoadHandle<FennoLia.Entities.ApplicationDefination>(DataRepository.ApplicationDefinationProvider.DeepLoad),
						new object[] { transactionManager, entity.ApplicationDefinationCollection, deep, deepLoadType, childTypes, innerList }));
				}
			}
			#endregion

			#region SecurityTokenCollection
			bool retSecurityTokenCollection = CanDeepLoad(entity, "List<SecurityToken>|SecurityTokenCollection", deepLoadType, innerList);
			
			if (retSecurityTokenCollection)
			{
				entity.SecurityTokenCollection = DataRepository.SecurityTokenProvider.GetByRealm(transactionManager, entity.RealmId);

				if (deep && entity.SecurityTokenCollection.Count > 0)
				{
					deepHandles.Add("SecurityTokenCollection",
						new KeyValuePair<Delegate, object>(new DeepLoadHandle<FennoLia.Entities.SecurityToken>(DataRepository.SecurityTokenProvider.DeepLoad),
						new object[] { transactionManager, entity.SecurityTokenCollection, deep, deepLoadType, childTypes, innerList }));
				}
			}
			#endregion

			
			// Each queued handle is invoked with its stored argument array, whose order must match
			// the DeepLoad signature.
			foreach (KeyValuePair<Delegate, object> pair in deepHandles.Values) {
				pair.Key.DynamicInvoke((object[])pair.Value);
			}
			deepHandles = null;
		}

		/// <summary>
		/// Deep Save the <see cref="IEntity"/> object with criteria based of the child 
		/// property collections only N Levels Deep based on the <see cref="DeepLoadType"/>.
		/// </summary>
		/// <remarks>
		/// Use this method to save the child property collections in the <see cref="IEntity"/> object, defined in the generated database schema.
		/// </remarks>
		/// <param name="transactionManager">The <see cref="TransactionManager"/> object.</param>
		/// <param name="entity">The <see cref="FennoLia.Entities.Realm"/> object to save.</param>
		/// <param name="deepSaveType">Type of deep save operation to perform.</param>
		/// <param name="childTypes">FennoLia.Entities.Realm Property Collection Type Array To Include or Exclude from Save</param>
		/// <param name="innerList">A <see cref="DeepSession"/> that is used to track what's already been saved (in the case of circular references).</param>
		public override bool DeepSave(TransactionManager transactionManager, FennoLia.Entities.Realm entity, DeepSaveType deepSaveType, System.Type[] childTypes, DeepSession innerList)
		{
			if (entity == null)
				return false;
				
			// A live parent is saved before its children, so their Realm value refers to a stored
			// row.
			if (!entity.IsDeleted)
				Save(transactionManager, entity);

			Dictionary<string, KeyValuePair<Delegate, object>> deepHandles = new Dictionary<string, KeyValuePair<Delegate, object>>();

			#region ApplicationDefinationCollection
			bool retApplicationDefinationCollection = CanDeepSave(entity.ApplicationDefinationCollection, "List<ApplicationDefination>|ApplicationDefinationCollection", deepSaveType, innerList);
			
			if (retApplicationDefinationCollection)
			{	
				foreach(FennoLia.Entities.ApplicationDefination child in entity.ApplicationDefinationCollection)
				{
                    // Every child's Realm is overwritten before saving, taking the RealmSource key
                    // when one is attached and the parent's RealmId otherwise.
                    if(child.RealmSource != null)
                    {
						child.Realm = child.RealmSource.RealmId;
                    }
                    else
                    {						
						child.Realm = entity.RealmId;
                    }
				}
				// The save is queued only if there are items to save or removed items to delete.
				if (entity.ApplicationDefinationCollection.Count > 0 || entity.ApplicationDefinationCollection.DeletedItems.Count > 0)
				{
					deepHandles.Add("ApplicationDefinationCollection",
						new KeyValuePair<Delegate, object>(new DeepSaveHandle<FennoLia.Entities.ApplicationDefination>(DataRepository.ApplicationDefinationProvider.DeepSave),
						new object[] { transactionManager, entity.ApplicationDefinationCollection, deepSaveType, childTypes, innerList }));
 				}
			}			

			#endregion ApplicationDefinationCollection

			#region SecurityTokenCollection
			bool retSecurityTokenCollection = CanDeepSave(entity.SecurityTokenCollection, "List<SecurityToken>|SecurityTokenCollection", deepSaveType, innerList);
			
			if (retSecurityTokenCollection)
			{	
				foreach(FennoLia.Entities.SecurityToken child in entity.SecurityTokenCollection)
				{
                    if(child.RealmSource != null)
                    {
						child.Realm = child.RealmSource.RealmId;
                    }
                    else
                    {						
						child.Realm = entity.RealmId;
                    }
				}
				if (entity.SecurityTokenCollection.Count > 0 || entity.SecurityTokenCollection.DeletedItems.Count > 0)
				{
					deepHandles.Add("SecurityTokenCollection",
						new KeyValuePair<Delegate, object>(new DeepSaveHandle<FennoLia.Entities.SecurityToken>(DataRepository.SecurityTokenProvider.DeepSave),
						new object[] { transactionManager, entity.SecurityTokenCollection, deepSaveType, childTypes, innerList }));
 				}
			}			

			#endregion SecurityTokenCollection


			// Each handle is invoked with its stored argument array, whose order must match the
			// DeepSave signature.
			foreach (KeyValuePair<Delegate, object> pair in deepHandles.Values) {
				pair.Key.DynamicInvoke((object[])pair.Value);
			}
			
			// A deleted parent is saved only after its children have been processed, so the child
			// changes run before the parent is deleted.
			if (entity.IsDeleted)
				Save(transactionManager, entity);
			
			deepHandles = null;
			// Returns false only for a null entity. Child save results are not checked.
			return true;
		}
		#endregion
		
	} // end class
} // end namespace

#region Using directives

using System;
using System.Data;
using System.Collections.Generic;

using FennoLia.Entities;

#endregion

namespace FennoLia.Data.Bases
{	
	///<summary>
	/// This class is the base class for any <see cref="UserProfileDataProviderBaseCore"/> implementation.
	/// It exposes methods to retrieve items.
	///</summary>
	[CLSCompliant(true)]
	public abstract class UserProfileDataProviderBaseCore : EntityProviderBase<FennoLia.Entities.UserProfileData, FennoLia.Entities.UserProfileDataKey>
	{
		#region Delete Methods
		/// <summary>
		/// Deletes the profile row whose primary key equals _profileDataId.
		/// </summary>
		public abstract bool Delete(TransactionManager transactionManager, System.Int32 _profileDataId);

		/// <summary>
		/// Deletes the row named by the key.
		/// </summary>
		public override bool Delete(TransactionManager transactionManager, FennoLia.Entities.UserProfileDataKey key)
		{
			return Delete(transactionManager, key.ProfileDataId);
		}
		
		/// <summary>
		/// 	Deletes a row from the DataSource, outside any transaction.
		/// </summary>
		/// <param name="_profileDataId">. Primary Key.</param>
		/// <returns>Returns true if operation suceeded.</returns>
		public bool Delete(System.Int32 _profileDataId)
		{
			return Delete(null, _profileDataId);
		}
		
		#endregion Delete Methods
	
		#region GetByApplicationKey
		
		///<summary>
		///	Gets the profile rows of an application.
		///</summary> 
		public FennoLia.Entities.TList<FennoLia.Entities.UserProfileData> GetByApplicationKey(System.Guid _applicationKey)
		{
			int count = -1;
			return GetByApplicationKey(_applicationKey, 0, int.MaxValue, out count);
		}
		
		///<summary>
		///	Gets the profile rows of an application.
		///</summary>  
		/// <param name="transactionManager">TransactionManager specifing a transaction context to use when accessing database.</param>
		public FennoLia.Entities.TList<FennoLia.Entities.UserProfileData> GetByApplicationKey(TransactionManager transactionManager, System.Guid _applicationKey)
		{
			int count = -1;
			return GetByApplicationKey(transactionManager, _applicationKey, 0, int.MaxValue, out count);
		}
		
		///<summary>
		///	Gets a page of the profile rows of an application.
		///</summary>  
		/// <param name="transactionManager">TransactionManager specifing a transaction context to use when accessing database.</param>
		///<param name="start">Row number at which to start reading.</param>
		///<param name="pageLength">Number of rows to return.</param>
		public FennoLia.Entities.TList<FennoLia.Entities.UserProfileData> GetByApplicationKey(TransactionManager transactionManager, System.Guid _applicationKey, int start, int pageLength)
		{
			int count = -1;
			return GetByApplicationKey(transactionManager, _applicationKey, start, pageLength, out count);
		}

		///<summary>
		///	Gets a page of the profile rows of an application.
		///</summary>  
		///<param name="start">Row number at which to start reading.</param>
		///<param name="pageLength">Number of rows to return.</param>
		public FennoLia.Entities.TList<FennoLia.Entities.UserProfileData> GetByApplicationKey(System.Guid _applicationKey, int start, int pageLength)
		{
			int count = -1;
			return GetByApplicationKey(null, _applicationKey, start, pageLength, out count);
		}

		///<summary>
		///	Gets a page of the profile rows of an application.
		///</summary>  
		///<param name="start">Row number at which to start reading.</param>
		///<param name="pageLength">Number of rows to return.</param>
		/// <param name="count">out: Number of total records</param>
		public FennoLia.Entities.TList<FennoLia.Entities.UserProfileData> GetByApplicationKey(System.Guid _applicationKey, int start, int pageLength, out int count)
		{
			return GetByApplicationKey(null, _applicationKey, start, pageLength, out count);
		}
		
		/// <summary>
		/// 	Gets a page of the profile rows of an application.
		/// </summary>
		/// <param name="transactionManager">TransactionManager specifing a transaction context to use when accessing database.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return</param>
		/// <param name="count">out: Number of total records</param>
		/// <returns>Returns a typed collection of FennoLia.Entities.UserProfileData objects.</returns>
		public abstract FennoLia.Entities.TList<FennoLia.Entities.UserProfileData> GetByApplicationKey(TransactionManager transactionManager, System.Guid _applicationKey, int start, int pageLength, out int count);
				
		#endregion GetByApplicationKey

		#region GetByApplicationUser
		
		///<summary>
		///	Gets the profile rows of a user (or of a setting stored under a user name) in an application.
		///</summary> 
		public FennoLia.Entities.TList<FennoLia.Entities.UserProfileData> GetByApplicationUser(System.Guid _applicationKey, System.String _userName)
		{
			int count = -1;
			return GetByApplicationUser(_applicationKey, _userName, 0, int.MaxValue, out count);
		}
		
		///<summary>
		///	Gets the profile rows of a user in an application.
		///</summary>  
		/// <param name="transactionManager">TransactionManager specifing a transaction context to use when accessing database.</param>
		public FennoLia.Entities.TList<FennoLia.Entities.UserProfileData> GetByApplicationUser(TransactionManager transactionManager, System.Guid _applicationKey, System.String _userName)
		{
			int count = -1;
			return GetByApplicationUser(transactionManager, _applicationKey, _userName, 0, int.MaxValue, out count);
		}
		
		///<summary>
		///	Gets a page of the profile rows of a user in an application.
		///</summary>  
		/// <param name="transactionManager">TransactionManager specifing a transaction context to use when accessing database.</param>
		///<param name="start">Row number at which to start reading.</param>
		///<param name="pageLength">Number of rows to return.</param>
		public FennoLia.Entities.TList<FennoLia.Entities.UserProfileData> GetByApplicationUser(TransactionManager transactionManager, System.Guid _applicationKey, System.String _userName, int start, int pageLength)
		{
			int count = -1;
			return GetByApplicationUser(transactionManager, _applicationKey, _userName, start, pageLength, out count);
		}

		///<summary>
		///	Gets a page of the profile rows of a user in an application.
		///</summary>  
		///<param name="start">Row number at which to start reading.</param>
		///<param name="pageLength">Number of rows to return.</param>
		public FennoLia.Entities.TList<FennoLia.Entities.UserProfileData> GetByApplicationUser(System.Guid _applicationKey, System.String _userName, int start, int pageLength)
		{
			int count = -1;
			return GetByApplicationUser(null, _applicationKey, _userName, start, pageLength, out count);
		}

		///<summary>
		///	Gets a page of the profile rows of a user in an application.
		///</summary>  
		///<param name="start">Row number at which to start reading.</param>
		///<param name="pageLength">Number of rows to return.</param>
		/// <param name="count">out: Number of total records</param>
		public FennoLia.Entities.TList<FennoLia.Entities.UserProfileData> GetByApplicationUser(System.Guid _applicationKey, System.String _userName, int start, int pageLength, out int count)
		{
			return GetByApplicationUser(null, _applicationKey, _userName, start, pageLength, out count);
		}
		
		/// <summary>
		/// 	Gets a page of the profile rows of a user in an application.
		/// </summary>
		/// <param name="transactionManager">TransactionManager specifing a transaction context to use when accessing database.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return</param>
		/// <param name="count">out: Number of total records</param>
		/// <returns>Returns a typed collection of FennoLia.Entities.UserProfileData objects.</returns>
		public abstract FennoLia.Entities.TList<FennoLia.Entities.UserProfileData> GetByApplicationUser(TransactionManager transactionManager, System.Guid _applicationKey, System.String _userName, int start, int pageLength, out int count);
				
		#endregion GetByApplicationUser

		#region GetByProfileDataId
		
		/// <summary>
		/// 	Gets a row from the DataSource based on its primary key.
		/// </summary>
		/// <param name="transactionManager">A <see cref="TransactionManager"/> object.</param>
		/// <param name="key">The unique identifier of the row to retrieve.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <returns>Returns an instance of the Entity class.</returns>
		public override FennoLia.Entities.UserProfileData Get(TransactionManager transactionManager, FennoLia.Entities.UserProfileDataKey key, int start, int pageLength)
		{
			return GetByProfileDataId(transactionManager, key.ProfileDataId, start, pageLength);
		}
		
		///<summary>
		///	Gets the profile row with the given primary key, or null.
		///</summary> 
		public FennoLia.Entities.UserProfileData GetByProfileDataId(System.Int32 _profileDataId)
		{
			int count = -1;
			return GetByProfileDataId(null, _profileDataId, 0, int.MaxValue, out count);
		}
		
		///<summary>
		///	Gets the profile row with the given primary key, or null.
		///</summary> 
		///<param name="start">Row number at which to start reading.</param>
		///<param name="pageLength">Number of rows to return.</param>
		public FennoLia.Entities.UserProfileData GetByProfileDataId(System.Int32 _profileDataId, int start, int pageLength)
		{
			int count = -1;
			return GetByProfileDataId(null, _profileDataId, start, pageLength, out count);
		}
		
		///<summary>
		///	Gets the profile row with the given primary key, or null.
		///</summary>  
		/// <param name="transactionManager">TransactionManager specifing a transaction context to use when accessing database.</param>
		public FennoLia.Entities.UserProfileData GetByProfileDataId(TransactionManager transactionManager, System.Int32 _profileDataId)
		{
			int count = -1;
			return GetByProfileDataId(transactionManager, _profileDataId, 0, int.MaxValue, out count);
		}
		
		///<summary>
		///	Gets the profile row with the given primary key, or null.
		///</summary>  
		/// <param name="transactionManager">TransactionManager specifing a transaction context to use when accessing database.</param>
		///<param name="start">Row number at which to start reading.</param>
		///<param name="pageLength">Number of rows to return.</param>
		public FennoLia.Entities.UserProfileData GetByProfileDataId(TransactionManager transactionManager, System.Int32 _profileDataId, int start, int pageLength)
		{
			int count = -1;
			return GetByProfileDataId(transactionManager, _profileDataId, start, pageLength, out count);
		}

		///<summary>
		///	Gets the profile row with the given primary key, or null.
		///</summary>  
		///<param name="start">Row number at which to start reading.</param>
		///<param name="pageLength">Number of rows to return.</param>
		/// <param name="count">out: Number of total records</param>
		public FennoLia.Entities.UserProfileData GetByProfileDataId(System.Int32 _profileDataId, int start, int pageLength, out int count)
		{
			return GetByProfileDataId(null, _profileDataId, start, pageLength, out count);
		}
		
		/// <summary>
		/// 	Gets a row from the datasource by its primary key.
		/// </summary>
		/// <param name="transactionManager">TransactionManager specifing a transaction context to use when accessing database.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return</param>		
		///<param name="count">out: Number of total records</param>
		/// <returns>Returns an instance of FennoLia.Entities.UserProfileData.</returns>
		public abstract FennoLia.Entities.UserProfileData GetByProfileDataId(TransactionManager transactionManager, System.Int32 _profileDataId, int start, int pageLength, out int count);
						
		#endregion GetByProfileDataId
		
		#region Custom Methods
		
		/// <summary>
		/// 	Fill a TList&lt;UserProfileData&gt; From a DataReader.
		/// </summary>
		/// <param name="reader">DataReader to read from.</param>
		/// <param name="rows">The collection to fill.</param>
		/// <param name="start">Row number to start from.</param>
		/// <param name="pageLength">Maximum Rows to Fill.</param>
		public static FennoLia.Entities.TList<FennoLia.Entities.UserProfileData> Fill(IDataReader reader, FennoLia.Entities.TList<FennoLia.Entities.UserProfileData> rows, int start, int pageLength)
		{   
			NetTiersProvider currentProvider = DataRepository.Provider;
			bool useEntityFactory = currentProvider.UseEntityFactory;
			bool enableEntityTracking = currentProvider.EnableEntityTracking;
			LoadPolicy currentLoadPolicy = currentProvider.CurrentLoadPolicy;
			Type entityCreationFactoryType = currentProvider.EntityCreationalFactoryType;
			
			// advance to the starting row
			for ( int i = 0; i < start; i++ )
			{
				if ( !reader.Read() )
					return rows; // not enough rows, just return
			}
			for ( int i = 0; i < pageLength; i++ )
			{
				if (!reader.Read())
					break; // we are done
				string key = null;
                
				UserProfileData c = null;
				if (useEntityFactory)
				{
					key = new System.Text.StringBuilder("UserProfileData")
					.Append("|").Append((System.Int32)reader[((int)UserProfileDataColumn.ProfileDataId - 1)]).ToString();
					c = EntityManager.LocateOrCreate<UserProfileData>(
					key.ToString(), // EntityTrackingKey
					"UserProfileData",  //Creational Type
					entityCreationFactoryType, // Factory used to create entity
					enableEntityTracking); // Track this entity?
				}
				else
				{
					c = new FennoLia.Entities.UserProfileData();
				}
        
				if (!enableEntityTracking ||
					c.EntityState == EntityState.Added ||
					(enableEntityTracking && 
						(
							(currentLoadPolicy == LoadPolicy.PreserveChanges && c.EntityState == EntityState.Unchanged) ||
							(currentLoadPolicy == LoadPolicy.DiscardChanges && c.EntityState != EntityState.Unchanged)
						)
					)
				)
				{
					c.SuppressEntityEvents = true;
					c.ProfileDataId = (System.Int32)reader[((int)UserProfileDataColumn.ProfileDataId - 1)];
					c.ApplicationKey = (System.Guid)reader[((int)UserProfileDataColumn.ApplicationKey - 1)];
					c.UserName = (System.String)reader[((int)UserProfileDataColumn.UserName - 1)];
					// ProfileData is the only column that may be NULL.
					c.ProfileData = (reader.IsDBNull(((int)UserProfileDataColumn.ProfileData - 1)))?null:(System.String)reader[((int)UserProfileDataColumn.ProfileData - 1)];
					c.LastUpdated = (System.DateTime)reader[((int)UserProfileDataColumn.LastUpdated - 1)];
					c.EntityTrackingKey = key;
					c.AcceptChanges();
					c.SuppressEntityEvents = false;
				}
				rows.Add(c);
			}
			return rows;
		}
		#endregion
		
		#region DeepLoad Methods
		/// <summary>
		/// Deep Loads the <see cref="IEntity"/> object with criteria based of the child 
		/// property collections only N Levels Deep based on the <see cref="DeepLoadType"/>.
		/// </summary>
		/// <param name="transactionManager">The transaction manager.</param>
		/// <param name="entity">The <see cref="FennoLia.Entities.UserProfileData"/> object to load.</param>		
		/// <param name="deep">Boolean. True = Deep Load, False = Shallow Load</param>
		/// <param name="deepLoadType">Type of Deep Load based on value - INCLUDE, EXCLUDE or EXCLUSIVE</param>
		/// <param name="childTypes">Type array of child property objects to include or exclude based
		/// on deepLoadType. NULL indicates no child objects.</param>
		/// <param name="innerList">A <see cref="DeepSession"/> that tracks what has been loaded.</param>
		public override void DeepLoad(TransactionManager transactionManager, FennoLia.Entities.UserProfileData entity, bool deep, DeepLoadType deepLoadType, System.Type[] childTypes, FennoLia.Data.DeepSession innerList)
		{
			if (entity == null)
				return;
			
			#region ApplicationDefinationSource	- Exhaustive
			
			if (CanDeepLoad(entity, "ApplicationDefination|ApplicationKeySource", deepLoadType, innerList) 
				&& entity.ApplicationKeySource == null)
			{
				object[] pkItems = new object[1];
				pkItems[0] = entity.ApplicationKey;
				FennoLia.Entities.ApplicationDefination tmpEntity = EntityManager.LocateEntity<FennoLia.Entities.ApplicationDefination>(EntityLocator.ConstructKeyFromPkItems(typeof(FennoLia.Entities.ApplicationDefination), pkItems), DataRepository.Provider.EnableEntityTracking);
				if (tmpEntity != null)
					entity.ApplicationKeySource = tmpEntity;
				else
					entity.ApplicationKeySource = DataRepository.ApplicationDefinationProvider.GetByApplicationKey(transactionManager, entity.ApplicationKey);
		
				if (deep && entity.ApplicationKeySource != null)
				{
					innerList.SkipChildren = true;
					DataRepository.ApplicationDefinationProvider.DeepLoad(transactionManager, entity.ApplicationKeySource, deep, deepLoadType, childTypes, innerList);
					innerList.SkipChildren = false;
				}
			}
			
			#endregion
		}
		
		/// <summary>
		/// Saves the application the row refers to (when attached), then the row itself.
		/// </summary>
		/// <param name="transactionManager">The transaction manager.</param>
		/// <param name="entity">The <see cref="FennoLia.Entities.UserProfileData"/> object to save.</param>
		/// <param name="deepSaveType">Type of the deep save.</param>
		/// <param name="childTypes">The child types.</param>
		/// <param name="innerList">A <see cref="DeepSession"/> that tracks what has been saved.</param>
		/// <returns>True if the entity was processed; false if it was null.</returns>
		public override bool DeepSave(TransactionManager transactionManager, FennoLia.Entities.UserProfileData entity, DeepSaveType deepSaveType, System.Type[] childTypes, FennoLia.Data.DeepSession innerList)
		{
			if (entity == null)
				return false;
			
			#region ApplicationDefinationSource	- Exhaustive
			if (CanDeepSave(entity, "ApplicationDefination|ApplicationKeySource", deepSaveType, innerList) 
				&& entity.ApplicationKeySource != null)
			{
				DataRepository.ApplicationDefinationProvider.Save(transactionManager, entity.ApplicationKeySource);
				entity.ApplicationKey = entity.ApplicationKeySource.ApplicationKey;
			}
			#endregion 
			
			this.Save(transactionManager, entity);  
			return true;
		}
		#endregion
		
	} // end class
	
	#region UserProfileDataProviderBase
	
	/// <summary>
	/// This class is the base class for any <see cref="UserProfileDataProviderBase"/> implementation.
	/// It exposes methods to retrieve items.
	/// </summary>
	public abstract class UserProfileDataProviderBase : UserProfileDataProviderBaseCore
	{	
	} // end class
	#endregion
	
} // end namespace

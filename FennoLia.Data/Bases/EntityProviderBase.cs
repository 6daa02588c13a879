#region Using Directives

using System;

using FennoLia.Entities;

#endregion

namespace FennoLia.Data.Bases
{
	///<summary>
	/// The base class of every entity provider: the data methods that each provider implements,
	/// the short call forms built on them, and the checks used while deep loading and saving.
	///</summary>
	public abstract class EntityProviderBase<Entity, EntityKey>
		where Entity : IEntityId<EntityKey>, new()
		where EntityKey : IEntityKey, new()
	{
		#region Data methods

		/// <summary>Gets the entity with the given key, or null.</summary>
		public abstract Entity Get(TransactionManager transactionManager, EntityKey key, int start, int pageLength);

		/// <summary>Deletes the row with the given key.</summary>
		public abstract bool Delete(TransactionManager transactionManager, EntityKey key);

		/// <summary>Gets a page of all rows.</summary>
		public abstract TList<Entity> GetAll(TransactionManager transactionManager, int start, int pageLength, out int count);

		/// <summary>Gets a page of rows by a where clause and an order.</summary>
		public abstract TList<Entity> GetPaged(TransactionManager transactionManager, string whereClause, string orderBy, int start, int pageLength, out int count);

		/// <summary>Gets the rows that match a where clause of column = value terms.</summary>
		public abstract TList<Entity> Find(TransactionManager transactionManager, string whereClause, int start, int pageLength, out int count);

		/// <summary>Gets the rows that match a parameterized filter.</summary>
		public abstract TList<Entity> Find(TransactionManager transactionManager, IFilterParameterCollection parameters, string orderBy, int start, int pageLength, out int count);

		/// <summary>Inserts the Added entities of the list.</summary>
		public abstract void BulkInsert(TransactionManager transactionManager, TList<Entity> entities);

		/// <summary>Inserts the entity.</summary>
		public abstract bool Insert(TransactionManager transactionManager, Entity entity);

		/// <summary>Updates the entity.</summary>
		public abstract bool Update(TransactionManager transactionManager, Entity entity);

		/// <summary>Loads the related entities of the entity.</summary>
		public abstract void DeepLoad(TransactionManager transactionManager, Entity entity, bool deep, DeepLoadType deepLoadType, Type[] childTypes, DeepSession innerList);

		/// <summary>Saves the entity and its related entities.</summary>
		public abstract bool DeepSave(TransactionManager transactionManager, Entity entity, DeepSaveType deepSaveType, Type[] childTypes, DeepSession innerList);

		#endregion

		#region Short forms

		/// <summary>Gets all rows.</summary>
		public TList<Entity> GetAll()
		{
			int count;
			return GetAll(null, 0, int.MaxValue, out count);
		}

		/// <summary>Inserts the entity outside any transaction.</summary>
		public bool Insert(Entity entity)
		{
			return Insert(null, entity);
		}

		/// <summary>Updates the entity outside any transaction.</summary>
		public bool Update(Entity entity)
		{
			return Update(null, entity);
		}

		/// <summary>
		/// Updates the entities of the list that are Changed, outside any transaction, and returns
		/// how many were updated.
		/// </summary>
		public int Update(TList<Entity> entities)
		{
			int updated = 0;
			foreach (Entity entity in entities)
			{
				if (entity.EntityState == EntityState.Changed && Update(null, entity))
					updated++;
			}
			return updated;
		}

		/// <summary>
		/// Inserts an Added entity, updates a Changed one, deletes a Deleted one and leaves an
		/// Unchanged one alone.
		/// </summary>
		public Entity Save(TransactionManager transactionManager, Entity entity)
		{
			switch (entity.EntityState)
			{
				case EntityState.Added:
					Insert(transactionManager, entity);
					break;
				case EntityState.Changed:
					Update(transactionManager, entity);
					break;
				case EntityState.Deleted:
					Delete(transactionManager, entity.EntityId);
					break;
			}
			return entity;
		}

		/// <summary>Loads the related entities of every entity of the list.</summary>
		public void DeepLoad(TransactionManager transactionManager, TList<Entity> entities, bool deep, DeepLoadType deepLoadType, Type[] childTypes, DeepSession innerList)
		{
			if (innerList == null)
				innerList = new DeepSession();
			foreach (Entity entity in entities)
				DeepLoad(transactionManager, entity, deep, deepLoadType, childTypes, innerList);
		}

		/// <summary>
		/// Saves every entity of the list with its related entities, then deletes the entities
		/// removed from the list.
		/// </summary>
		public bool DeepSave(TransactionManager transactionManager, TList<Entity> entities, DeepSaveType deepSaveType, Type[] childTypes, DeepSession innerList)
		{
			if (innerList == null)
				innerList = new DeepSession();
			foreach (Entity entity in entities)
				DeepSave(transactionManager, entity, deepSaveType, childTypes, innerList);
			foreach (Entity entity in entities.DeletedItems)
				DeepSave(transactionManager, entity, deepSaveType, childTypes, innerList);
			entities.DeletedItems.Clear();
			return true;
		}

		#endregion

		#region Deep checks and command hooks

		/// <summary>
		/// Whether the related property named by <paramref name="key"/> ("Type|Property" or
		/// "List&lt;Type&gt;|Property") of the entity is to be loaded: the session refuses what it
		/// has already handled for the same row (rows are told apart by type and primary key, as
		/// each load makes new instances), and child lists while it skips children.
		/// </summary>
		protected bool CanDeepLoad(Entity entity, string key, DeepLoadType deepLoadType, DeepSession innerList)
		{
			if (innerList == null)
				return true;
			System.Text.StringBuilder row = new System.Text.StringBuilder(typeof(Entity).Name);
			EntityKey entityKey = entity.EntityId;
			foreach (System.Reflection.PropertyInfo property in typeof(EntityKey).GetProperties())
				row.Append('|').Append(property.GetValue(entityKey, null));
			return innerList.Enter(row.ToString(), key);
		}

		/// <summary>
		/// Whether the entity or child list, when present, is to be saved under <paramref name="key"/>.
		/// </summary>
		protected bool CanDeepSave(object entity, string key, DeepSaveType deepSaveType, DeepSession innerList)
		{
			return entity != null && (innerList == null || innerList.Enter(entity, key));
		}

		/// <summary>Called before a command runs; a derived provider may inspect or change it.</summary>
		protected virtual void OnDataRequesting(CommandEventArgs e)
		{
		}

		/// <summary>Called after a command has run.</summary>
		protected virtual void OnDataRequested(CommandEventArgs e)
		{
		}

		#endregion
	}
}

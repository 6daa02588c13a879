using System.Collections.Generic;

namespace FennoLia.Entities
{
	/// <summary>
	/// State shared by every entity: a new entity is Added, a loaded or saved one Unchanged, and a
	/// column setter that changes the value of an Unchanged entity makes it Changed.
	/// </summary>
	public abstract class EntityBase : IEntity
	{
		private EntityState entityState = EntityState.Added;

		/// <summary>Gets the state of the entity.</summary>
		public EntityState EntityState
		{
			get { return entityState; }
		}

		/// <summary>Gets whether the entity is marked to be deleted.</summary>
		public bool IsDeleted
		{
			get { return entityState == EntityState.Deleted; }
		}

		/// <summary>Gets or sets whether entity events are held back (set while a row is loaded).</summary>
		public bool SuppressEntityEvents { get; set; }

		/// <summary>Gets or sets the key under which the EntityManager tracks the entity.</summary>
		public string EntityTrackingKey { get; set; }

		/// <summary>Marks the entity to be deleted when it is next saved.</summary>
		public void MarkToDelete()
		{
			entityState = EntityState.Deleted;
		}

		/// <summary>Marks the current values as stored.</summary>
		public void AcceptChanges()
		{
			entityState = EntityState.Unchanged;
		}

		/// <summary>Sets a column value; a new value makes an Unchanged entity Changed.</summary>
		protected void SetColumn<T>(ref T field, T value)
		{
			if (EqualityComparer<T>.Default.Equals(field, value))
				return;
			field = value;
			if (entityState == EntityState.Unchanged)
				entityState = EntityState.Changed;
		}
	}
}

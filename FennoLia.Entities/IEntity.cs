namespace FennoLia.Entities
{
	/// <summary>
	/// An entity whose state the providers read and reset.
	/// </summary>
	public interface IEntity
	{
		/// <summary>Gets the state of the entity.</summary>
		EntityState EntityState { get; }

		/// <summary>Gets whether the entity is marked to be deleted.</summary>
		bool IsDeleted { get; }

		/// <summary>Marks the entity to be deleted when it is next saved.</summary>
		void MarkToDelete();

		/// <summary>Marks the current values as stored.</summary>
		void AcceptChanges();
	}

	/// <summary>
	/// An entity that hands out its primary key.
	/// </summary>
	public interface IEntityId<EntityKey> : IEntity where EntityKey : IEntityKey
	{
		/// <summary>Gets the primary key of the entity.</summary>
		EntityKey EntityId { get; }
	}

	/// <summary>
	/// The primary key of an entity.
	/// </summary>
	public interface IEntityKey
	{
	}
}

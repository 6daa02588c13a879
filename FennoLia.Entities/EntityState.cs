namespace FennoLia.Entities
{
	/// <summary>
	/// Where an entity stands against its stored row.
	/// </summary>
	public enum EntityState
	{
		/// <summary>Same as the stored row.</summary>
		Unchanged,
		/// <summary>New, not stored yet.</summary>
		Added,
		/// <summary>Stored, with edits not saved yet.</summary>
		Changed,
		/// <summary>Stored, marked to be deleted.</summary>
		Deleted
	}
}

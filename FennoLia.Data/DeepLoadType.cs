namespace FennoLia.Data
{
	/// <summary>
	/// Specifies the method used to load related entities.
	/// </summary>
	public enum DeepLoadType
	{
		/// <summary>
		/// Loads the properties that are not explicitly included and/or excluded.
		/// </summary>
		IncludeChildren = 1,
		/// <summary>
		/// Preserve the current value of child property, regardless whether this property
		/// was explicitly set to include or exclude or not.
		/// </summary>
		ExcludeChildren = 2,
		/// <summary>
		/// Ignore the value of children properties, regardless whether this property
		/// was explicitly set to include or exclude or not.
		/// Use only the value in DeepLoadProperty to determine the Entity to deep load/exclude.
		/// </summary>
		Ignore = 3
	}
}

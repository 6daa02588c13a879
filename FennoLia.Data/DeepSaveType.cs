namespace FennoLia.Data
{
	/// <summary>
	/// Specifies what type of actions to take on child entities when updating or inserting.
	/// </summary>
	public enum DeepSaveType
	{
		/// <summary>
		/// Saves child properties that are not explicitly included and/or excluded.
		/// </summary>
        IncludeChildren = 1,
		/// <summary>
		/// Not saves child properties, regardless whether this property
		/// was explicitly set to include or exclude or not.
		/// To save specific child properties, use those as IncludeChild. 
		/// </summary>
		ExcludeChildren = 2,
		/// <summary>
		/// Ignore the value of children properties, regardless whether this property
		/// was explicitly set to include or exclude or not.
		/// Use only the value in DeepLoadProperty to determine the Entity to not deep save or ignore.
		/// </summary>
		Ignore = 3
	}
}

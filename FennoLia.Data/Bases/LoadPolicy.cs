namespace FennoLia.Data.Bases
{
	/// <summary>
	/// <para>Specifies how the entity should be loaded when it already exists in the database.</para> 
	/// <remarks>Only used when using collections or entities generated using Downloader Tool (It has a DataSetAdapter class).</remarks> 
	/// </summary>
	/// <example>Here's a quick example of how the main methods of the class use the LoadPolicy.
	/// <code>
	/// MyTable.LoadPolicy = LoadPolicy.PreserveChanges;
	/// MyTable.Load(MyTableKey); //This will call the ExecuteReader code, but will not overwrite the user inputted values.
	/// 
	/// MyTable.LoadPolicy = LoadPolicy.DiscardChanges;
	/// MyTable.Load(MyTableKey); //This will call the ExecuteReader code, and will overwrite the user inputted values.
	/// 
	/// MyTable.LoadPolicy = LoadPolicy.PreserveChanges;
	/// MyTable.LoadByMyIndex("foo"); //This will call the ExecuteReader code, but will not overwrite the user inputted values.
	/// 
	/// MyTable.LoadPolicy = LoadPolicy.DiscardChanges;
	/// MyTable.LoadByMyIndex("foo"); //This will call the ExecuteReader code, and will overwrite the user inputted values.
	/// </code>
	/// </example>
	public enum LoadPolicy
	{
		/// <summary>
		/// Preserves any changes the user has made.
		/// </summary>
		PreserveChanges,
		
		/// <summary>
		/// Discards any changes the user has made.
		/// </summary>
		DiscardChanges,
	}
}

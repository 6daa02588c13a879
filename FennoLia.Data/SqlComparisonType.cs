namespace FennoLia.Data
{
	/// <summary>
	/// An enumeration of the different comparison operator types.
	/// </summary>
	public enum SqlComparisonType
	{
		/// <summary>
		/// Represents a comparison where one value is equal to another.
		/// </summary>
		Equals,
		/// <summary>
		/// Represents a comparison where a specified String occurs at the beginning of this string.
		/// </summary>
		StartsWith,
		/// <summary>
		/// Determines whether the end of this instance matches the specified string.
		/// </summary>
		EndsWith,
		/// <summary>
		/// Represents a comparison where a specified String occurs within this string.
		/// </summary>
		Contains,
		/// <summary>
		/// Represents a comparison where a specified String DOEN'T occur within this string.
		/// </summary>
		NotContains,
		/// <summary>
		/// Represents a SQL Server LIKE statement.
		/// </summary>
		Like,
		/// <summary>
		/// Represents a SQL Server NOT LIKE statement.
		/// </summary>
		NotLike
	}
}

namespace FennoLia.Data
{
	/// <summary>
	/// An enumeration of direction used in a <see cref="SqlSortBuilder{Type}.ToString(SortDirection)">sorted SQL Server statement</see>.
	/// </summary>
	public enum SqlSortDirection
	{
		/// <summary>
		/// Sort ascending
		/// </summary>
		ASC,
		/// <summary>
		/// Sort descending
		/// </summary>
		DESC
	}
}

using System;


namespace FennoLia.Data.Bases
{
	/// <summary>
	/// Encapsulates the 'FieldAcl' table
	/// </summary>
	/// <remarks>
	///		<para>Table Description: Stores individual Field level Security</para></remarks>
	[CLSCompliant(true)]
	public class FieldAclSortBuilder : SqlSortBuilder<FennoLia.Entities.FieldAclColumn>
	{	
		
		/// <summary>
		///	Initializes a new instance of the <see cref="FieldAclSortBuilder"/> class.
		/// </summary>
		public FieldAclSortBuilder() : base() {}
	} // end SortBuilder
}  // end namespace

using System;

namespace FennoLia.Data.Bases
{
	/// <summary>
	/// Encapsulates the 'ObjectACL' table
	/// </summary>
	[CLSCompliant(true)]
	public class ObjectAclSortBuilder : SqlSortBuilder<FennoLia.Entities.ObjectAclColumn>
	{	
		
		/// <summary>
		///	Initializes a new instance of the <see cref="ObjectAclSortBuilder"/> class.
		/// </summary>
		public ObjectAclSortBuilder() : base() {}
	} // end SortBuilder
}  // end namespace

using System;

namespace FennoLia.Data.Bases
{
	/// <summary>
	/// Encapsulates the 'SECURITYTOKEN' table
	/// </summary>
	[CLSCompliant(true)]
	public class SecurityTokenSortBuilder : SqlSortBuilder<FennoLia.Entities.SecurityTokenColumn>
	{	
		
		/// <summary>
		///	Initializes a new instance of the <see cref="SecurityTokenSortBuilder"/> class.
		/// </summary>
		public SecurityTokenSortBuilder() : base() {}
	} // end SortBuilder
}  // end namespace

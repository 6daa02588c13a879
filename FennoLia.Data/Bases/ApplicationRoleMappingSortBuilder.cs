using System;

using FennoLia.Entities;

namespace FennoLia.Data.Bases
{ 
	/// <summary>
	///	The base class for <see cref="ApplicationRoleMappingQuery"/> class.
	/// </summary>
	[CLSCompliant(true)]
	public class ApplicationRoleMappingSortBuilder : SqlSortBuilder<ApplicationRoleMappingColumn>
	{
		#region Constructors

		/// <summary>
		///	Initializes a new instance of the ApplicationRoleMappingSortBuilder class.
		/// </summary>
		public ApplicationRoleMappingSortBuilder() : base() { }
		
		#endregion Constructors
	}
	
}

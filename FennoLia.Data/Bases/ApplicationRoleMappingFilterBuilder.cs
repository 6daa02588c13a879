#region using directives

using System;
using FennoLia.Entities;
using FennoLia.Data;
using FennoLia.Data.Bases;

#endregion

namespace FennoLia.Data.Bases
{
	#region ApplicationRoleMappingFilterBuilder

	/// <summary>
	/// Allows you to easily build a filter clause
	/// </summary>
	[System.CLSCompliant(true)]
	public class ApplicationRoleMappingFilterBuilder : SqlFilterBuilder<ApplicationRoleMappingColumn>
	{
		#region Constructors
		/// <summary>
		/// Creates a new <see cref="ApplicationRoleMappingFilterBuilder"/> instance.
		/// </summary>
		public ApplicationRoleMappingFilterBuilder() : base() { }
	
		/// <summary>
		/// Creates a new <see cref="ApplicationRoleMappingFilterBuilder"/> instance.
		/// <param name="ignoreCase">Indicates whether the built-up filter will be case insensitive.</param>
		/// </summary>
		public ApplicationRoleMappingFilterBuilder(bool ignoreCase) : base(ignoreCase) { }
	
		/// <summary>
		/// Creates a new <see cref="ApplicationRoleMappingFilterBuilder"/> instance.
		/// </summary>
		/// <param name="ignoreCase">Indicates whether the built-up filter will be case insensitive.</param>
		/// <param name="useAnd">
		/// Indicates whether the built-up filter will be combined using the AND operator or the OR operator. 
		/// true for AND; false for OR.
		/// </param>
		public ApplicationRoleMappingFilterBuilder(bool ignoreCase, bool useAnd) : base(ignoreCase, useAnd) { }
		#endregion
	} // End Class
	
	#endregion		
} // End NameSpace

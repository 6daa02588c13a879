#region using directives

using System;
using FennoLia.Entities;
using FennoLia.Data;
using FennoLia.Data.Bases;

#endregion

namespace FennoLia.Data.Bases
{
	#region UserProfileDataFilterBuilder

	/// <summary>
	/// Allows you to easily build a filter clause
	/// </summary>
	[System.CLSCompliant(true)]
	public class UserProfileDataFilterBuilder : SqlFilterBuilder<UserProfileDataColumn>
	{
		#region Constructors
		/// <summary>
		/// Creates a new <see cref="UserProfileDataFilterBuilder"/> instance.
		/// </summary>
		public UserProfileDataFilterBuilder() : base() { }
	
		/// <summary>
		/// Creates a new <see cref="UserProfileDataFilterBuilder"/> instance.
		/// <param name="ignoreCase">Indicates whether the built-up filter will be case insensitive.</param>
		/// </summary>
		public UserProfileDataFilterBuilder(bool ignoreCase) : base(ignoreCase) { }
	
		/// <summary>
		/// Creates a new <see cref="UserProfileDataFilterBuilder"/> instance.
		/// </summary>
		/// <param name="ignoreCase">Indicates whether the built-up filter will be case insensitive.</param>
		/// <param name="useAnd">
		/// Indicates whether the built-up filter will be combined using the AND operator or the OR operator. 
		/// true for AND; false for OR.
		/// </param>
		public UserProfileDataFilterBuilder(bool ignoreCase, bool useAnd) : base(ignoreCase, useAnd) { }
		#endregion
	} // End Class
	
	#endregion		
} // End NameSpace

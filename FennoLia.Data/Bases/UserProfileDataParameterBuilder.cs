#region using directives

using System;
using FennoLia.Entities;
using FennoLia.Data;
using FennoLia.Data.Bases;

#endregion

namespace FennoLia.Data.Bases
{
	#region UserProfileDataParameterBuilder

	/// <summary>
	/// This class is used to easily build up a filter clause
	/// </summary>
	[System.CLSCompliant(true)]
	public class UserProfileDataParameterBuilder : ParameterizedSqlFilterBuilder<UserProfileDataColumn>
	{
		#region Constructors
        /// <summary>
		/// Creates a new <see cref="UserProfileDataParameterBuilder"/> instance.
		/// </summary>
		public UserProfileDataParameterBuilder() : base() { }
	
		/// <summary>
		/// Creates a new <see cref="UserProfileDataParameterBuilder"/> instance.
		/// <param name="ignoreCase">Indicates whether the built-up filter will be case insensitive.</param>
		/// </summary>
		public UserProfileDataParameterBuilder(bool ignoreCase) : base(ignoreCase) { }
	
		/// <summary>
		/// Creates a new <see cref="UserProfileDataParameterBuilder"/> instance.
		/// </summary>
		/// <param name="ignoreCase">Indicates whether the built-up filter will be case insensitive.</param>
		/// <param name="useAnd">
		/// Indicates whether the built-up filter will be combined using the AND operator or the OR operator.
		/// true for AND; false for OR.
		/// </param>
		public UserProfileDataParameterBuilder(bool ignoreCase, bool useAnd) : base(ignoreCase, useAnd) { }
		#endregion
    } // End Class
    
    #endregion		
} // End Namespace

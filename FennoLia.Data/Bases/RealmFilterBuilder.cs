#region using directives

using System;
using FennoLia.Entities;
using FennoLia.Data;
using FennoLia.Data.Bases;

#endregion

namespace FennoLia.Data.Bases
{
	#region RealmFilterBuilder

	/// <summary>
	/// Allows you to easily build a filter clause
	/// </summary>
	[System.CLSCompliant(true)]
	public class RealmFilterBuilder : SqlFilterBuilder<RealmColumn>
	{
		#region Constructors
		/// <summary>
		/// Creates a new <see cref="RealmFilterBuilder"/> instance.
		/// </summary>
		public RealmFilterBuilder() : base() { }
	
		/// <summary>
		/// Creates a new <see cref="RealmFilterBuilder"/> instance.
		/// <param name="ignoreCase">Indicates whether the built-up filter will be case insensitive.</param>
		/// </summary>
		public RealmFilterBuilder(bool ignoreCase) : base(ignoreCase) { }
	
		/// <summary>
		/// Creates a new <see cref="RealmFilterBuilder"/> instance.
		/// </summary>
		/// <param name="ignoreCase">Indicates whether the built-up filter will be case insensitive.</param>
		/// <param name="useAnd">
		/// Indicates whether the built-up filter will be combined using the AND operator or the OR operator. 
		/// true for AND; false for OR.
		/// </param>
		public RealmFilterBuilder(bool ignoreCase, bool useAnd) : base(ignoreCase, useAnd) { }
		#endregion
	} // End Class
	
	#endregion		
} // End NameSpace

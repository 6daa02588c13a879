#region using directives

using System;
using FennoLia.Entities;
using FennoLia.Data;
using FennoLia.Data.Bases;

#endregion

namespace FennoLia.Data.Bases
{
	#region FieldAclFilterBuilder

	/// <summary>
	/// Allows you to easily build a filter clause
	/// </summary>
	[System.CLSCompliant(true)]
	public class FieldAclFilterBuilder : SqlFilterBuilder<FieldAclColumn>
	{
		#region Constructors
		/// <summary>
		/// Creates a new <see cref="FieldAclFilterBuilder"/> instance.
		/// </summary>
		public FieldAclFilterBuilder() : base() { }
	
		/// <summary>
		/// Creates a new <see cref="FieldAclFilterBuilder"/> instance.
		/// <param name="ignoreCase">Indicates whether the built-up filter will be case insensitive.</param>
		/// </summary>
		public FieldAclFilterBuilder(bool ignoreCase) : base(ignoreCase) { }
	
		/// <summary>
		/// Creates a new <see cref="FieldAclFilterBuilder"/> instance.
		/// </summary>
		/// <param name="ignoreCase">Indicates whether the built-up filter will be case insensitive.</param>
		/// <param name="useAnd">
		/// Indicates whether the built-up filter will be combined using the AND operator or the OR operator. 
		/// true for AND; false for OR.
		/// </param>
		public FieldAclFilterBuilder(bool ignoreCase, bool useAnd) : base(ignoreCase, useAnd) { }
		#endregion
	} // End Class
	
	#endregion		
} // End NameSpace

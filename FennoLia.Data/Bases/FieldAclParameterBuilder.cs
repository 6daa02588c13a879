#region using directives

using System;
using FennoLia.Entities;
using FennoLia.Data;
using FennoLia.Data.Bases;

#endregion

namespace FennoLia.Data.Bases
{
	#region FieldAclParameterBuilder

	/// <summary>
	/// This class is used to easily build up a filter clause
	/// </summary>
	[System.CLSCompliant(true)]
	public class FieldAclParameterBuilder : ParameterizedSqlFilterBuilder<FieldAclColumn>
	{
		#region Constructors
        /// <summary>
		/// Creates a new <see cref="FieldAclParameterBuilder"/> instance.
		/// </summary>
		public FieldAclParameterBuilder() : base() { }
	
		/// <summary>
		/// Creates a new <see cref="FieldAclParameterBuilder"/> instance.
		/// <param name="ignoreCase">Indicates whether the built-up filter will be case insensitive.</param>
		/// </summary>
		public FieldAclParameterBuilder(bool ignoreCase) : base(ignoreCase) { }
	
		/// <summary>
		/// Creates a new <see cref="FieldAclParameterBuilder"/> instance.
		/// </summary>
		/// <param name="ignoreCase">Indicates whether the built-up filter will be case insensitive.</param>
		/// <param name="useAnd">
		/// Indicates whether the built-up filter will be combined using the AND operator or the OR operator.
		/// true for AND; false for OR.
		/// </param>
		public FieldAclParameterBuilder(bool ignoreCase, bool useAnd) : base(ignoreCase, useAnd) { }
		#endregion
    } // End Class
    
    #endregion		
} // End Namespace

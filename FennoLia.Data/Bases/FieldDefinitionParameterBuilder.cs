using System;
using FennoLia.Entities;

namespace FennoLia.Data.Bases
{

    /// <summary>
    /// This class is used to easily build up a filter clause
    /// </summary>
    [CLSCompliant(true)]
    public class FieldDefinitionParameterBuilder : ParameterizedSqlFilterBuilder<FieldDefinitionColumn>
    {
        #region Constructors
        /// <summary>
		/// Creates a new <see cref="FieldDefinitionParameterBuilder"/> instance.
		/// </summary>
		public FieldDefinitionParameterBuilder() : base() { }
	
		/// <summary>
		/// Creates a new <see cref="FieldDefinitionParameterBuilder"/> instance.
		/// <param name="ignoreCase">Indicates whether the built-up filter will be case insensitive.</param>
		/// </summary>
		public FieldDefinitionParameterBuilder(bool ignoreCase) : base(ignoreCase) { }
	
		/// <summary>
		/// Creates a new <see cref="FieldDefinitionParameterBuilder"/> instance.
		/// </summary>
		/// <param name="ignoreCase">Indicates whether the built-up filter will be case insensitive.</param>
		/// <param name="useAnd">
		/// Indicates whether the built-up filter will be combined using the AND operator or the OR operator.
		/// true for AND; false for OR.
		/// </param>
		public FieldDefinitionParameterBuilder(bool ignoreCase, bool useAnd) : base(ignoreCase, useAnd) { }
		#endregion
    } // End_Class
} // End_Namespace

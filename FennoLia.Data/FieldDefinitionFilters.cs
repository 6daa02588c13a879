using System;
using FennoLia.Data.Bases;

namespace FennoLia.Data
{
    /// <summary>
    /// Allows you to easily build a filter clause.
    /// </summary>
    [CLSCompliant(true)]
    public class FieldDefinitionFilters : FieldDefinitionFilterBuilder
    {
        #region Constructors
        /// <summary>
        /// Creates a new <see cref="FieldDefinitionFilters"/> instance.
        /// </summary>
        public FieldDefinitionFilters() : base() { }


        /// <summary>
        /// Creates a new <see cref="FieldDefinitionFilters"/> instance.
        /// </summary>
        /// <param name="ignoreCase">
        /// Indicates whether the built-up filter will be case insensitive.
        /// </param>
        public FieldDefinitionFilters(bool ignoreCase) : base(ignoreCase) { }

        /// <summary>
        /// Creates a new <see cref="FieldDefinitionFilters"/> instance.
        /// </summary>
        /// <param name="ignoreCase">
        /// Indicates whether the built-up filter will be case insensitive.
        /// </param>
        /// <param name="useAnd">
        /// Indicates whether the built-up filter will be combined using the
        /// AND operator or the OR operator.
        /// <c>true</c> for AND; <c>false</c> for OR.
        /// </param>
        public FieldDefinitionFilters(bool ignoreCase, bool useAnd) : base(ignoreCase, useAnd) { }
        #endregion
    }
} // End Namespace

using System;
using FennoLia.Data.Bases;

namespace FennoLia.Data
{
    /// <summary>
    /// Allows you to easily build a filter clause.
    /// </summary>
    [CLSCompliant(true)]
    public class ApplicationRoleMappingFilters : ApplicationRoleMappingFilterBuilder
    {
        #region Constructors
        /// <summary>
        /// Creates a new <see cref="ApplicationRoleMappingFilters"/> instance.
        /// </summary>
        public ApplicationRoleMappingFilters() : base() { }

        /// <summary>
        /// Creates a new <see cref="ApplicationRoleMappingFilters"/> instance.
        /// </summary>
        /// <param name="ignoreCase">
        /// Indicates whether the built-up filter will be case insensitive.
        /// </param>
        public ApplicationRoleMappingFilters(bool ignoreCase) : base(ignoreCase) { }

        /// <summary>
        /// Creates a new <see cref="ApplicationRoleMappingFilters"/> instance.
        /// </summary>
        /// <param name="ignoreCase">
        /// Indicates whether the built-up filter will be case insensitive.
        /// </param>
        /// <param name="useAnd">
        /// Indicates whether the built-up filter will be combined using the
        /// AND operator or the OR operator.
        /// <c>true</c> for AND; <c>false</c> for OR.
        /// </param>
        public ApplicationRoleMappingFilters(bool ignoreCase, bool useAnd) : base(ignoreCase, useAnd) { }
        #endregion
    }
}

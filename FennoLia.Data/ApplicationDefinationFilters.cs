using System;
using FennoLia.Data.Bases;

namespace FennoLia.Data
{
    /// <summary>
    /// Allows you to easily build a filter clause.
    /// </summary>
    [CLSCompliant(true)]
    public class ApplicationDefinationFilters : ApplicationDefinationFilterBuilder
    {
        #region Constructors
        /// <summary>
        /// Creates a new <see cref="ApplicationDefinationFilters"/> instance.
        /// </summary>
        public ApplicationDefinationFilters() : base() { }


        /// <summary>
        /// Creates a new <see cref="ApplicationDefinationFilters"/> instance.
        /// </summary>
        /// <param name="ignoreCase">
        /// Indicates whether the built-up filter will be case insensitive.
        /// </param>
        public ApplicationDefinationFilters(bool ignoreCase) : base(ignoreCase) { }

        /// <summary>
        /// Creates a new <see cref="ApplicationDefinationFilters"/> instance.
        /// </summary>
        /// <param name="ignoreCase">
        /// Indicates whether the built-up filter will be case insensitive.
        /// </param>
        /// <param name="useAnd">
        /// Indicates whether the built-up filter will be combined using the
        /// AND operator or the OR operator.
        /// <c>true</c> for AND; <c>false</c> for OR.
        /// </param>
        public ApplicationDefinationFilters(bool ignoreCase, bool useAnd) : base(ignoreCase, useAnd) { }
        #endregion
    }
} // End Namespace

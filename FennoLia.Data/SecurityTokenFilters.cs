using System;
using FennoLia.Data.Bases;

namespace FennoLia.Data
{
    /// <summary>
    /// Allows you to easily build a filter clause.
    /// </summary>
    [CLSCompliant(true)]
    public class SecurityTokenFilters : SecurityTokenFilterBuilder
    {
        #region Constructors
        /// <summary>
        /// Creates a new <see cref="SecurityTokenFilters"/> instance.
        /// </summary>
        public SecurityTokenFilters() : base() { }

        /// <summary>
        /// Creates a new <see cref="SecurityTokenFilters"/> instance.
        /// </summary>
        /// <param name="ignoreCase">
        /// Indicates whether the built-up filter will be case insensitive.
        /// </param>
        public SecurityTokenFilters(bool ignoreCase) : base(ignoreCase) { }

        /// <summary>
        /// Creates a new <see cref="SecurityTokenFilters"/> instance.
        /// </summary>
        /// <param name="ignoreCase">
        /// Indicates whether the built-up filter will be case insensitive.
        /// </param>
        /// <param name="useAnd">
        /// Indicates whether the built-up filter will be combined using the
        /// AND operator or the OR operator.
        /// <c>true</c> for AND; <c>false</c> for OR.
        /// </param>
        public SecurityTokenFilters(bool ignoreCase, bool useAnd) : base(ignoreCase, useAnd) { }
        #endregion
    }
}

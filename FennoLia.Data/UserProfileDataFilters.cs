using System;
using FennoLia.Data.Bases;

namespace FennoLia.Data
{
    /// <summary>
    /// Allows you to easily build a filter clause.
    /// </summary>
    [CLSCompliant(true)]
    public class UserProfileDataFilters : UserProfileDataFilterBuilder
    {
        #region Constructors
        /// <summary>
        /// Creates a new <see cref="UserProfileDataFilters"/> instance.
        /// </summary>
        public UserProfileDataFilters() : base() { }

        /// <summary>
        /// Creates a new <see cref="UserProfileDataFilters"/> instance.
        /// </summary>
        /// <param name="ignoreCase">
        /// Indicates whether the built-up filter will be case insensitive.
        /// </param>
        public UserProfileDataFilters(bool ignoreCase) : base(ignoreCase) { }

        /// <summary>
        /// Creates a new <see cref="UserProfileDataFilters"/> instance.
        /// </summary>
        /// <param name="ignoreCase">
        /// Indicates whether the built-up filter will be case insensitive.
        /// </param>
        /// <param name="useAnd">
        /// Indicates whether the built-up filter will be combined using the
        /// AND operator or the OR operator.
        /// <c>true</c> for AND; <c>false</c> for OR.
        /// </param>
        public UserProfileDataFilters(bool ignoreCase, bool useAnd) : base(ignoreCase, useAnd) { }
        #endregion
    }
}

using System;
using FennoLia.Data.Bases;

namespace FennoLia.Data
{

    /// <summary>
    /// This class is used to easily build up a filter clause
    /// </summary>
    [CLSCompliant(true)]
    public class ApplicationDefinationQuery : ApplicationDefinationParameterBuilder
    {
        #region Constructors
        /// <summary>
        /// Creates a new <see cref="ApplicationDefinationQuery"/> instance.
        /// </summary>
        public ApplicationDefinationQuery() : base() { }
    
        /// <summary>
        /// Creates a new <see cref="ApplicationDefinationQuery"/> instance.
        /// <param name="ignoreCase">
        /// Indicates whether the built-up filter will be case insensitive.
        /// </param>
        /// </summary>
        public ApplicationDefinationQuery(bool ignoreCase) : base(ignoreCase) { }

        /// <summary>
        /// Creates a new <see cref="ApplicationDefinationQuery"/> instance.
        /// </summary>
        /// <param name="ignoreCase">
        /// Indicates whether the built-up filter will be case insensitive.
        /// </param>
        /// <param name="useAnd">
        /// Indicates whether the built-up filter will be combined using the
        /// AND operator or the OR operator.
        /// true for AND; false for OR.
        /// </param>
        public ApplicationDefinationQuery(bool ignoreCase, bool useAnd) : base(ignoreCase, useAnd) { }
        #endregion
    } // End_Class
} // End_Namespace

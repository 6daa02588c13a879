using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using FennoLia.Entities;
using FennoLia.Data.Bases;

namespace FennoLia.Data
{
	#region ObjectDefinitionFilters
	
	/// <summary>
	/// Provides the strong-typed parameters for filters.
	/// </summary>
	[CLSCompliant(true)]
	public class ObjectDefinitionFilters : ObjectDefinitionFilterBuilder
	{
		#region Constructors

		/// <summary>
		///	Initializes a new instance of the ObjectDefinitionFilters class.
		/// </summary>
		public ObjectDefinitionFilters() : base() { }
		
		/// <summary>
		///	Initializes a new instance of the ObjectDefinitionFilters class.
		/// </summary>
		/// <param name="ignoreCase">Ignores the character case if true.</param>
		public ObjectDefinitionFilters(bool ignoreCase) : base(ignoreCase) { }

		/// <summary>
		///	Initializes a new instance of the ObjectDefinitionFilters class.
		/// </summary>
		/// <param name="ignoreCase">Ignores the character case if true.</param>
		/// <param name="useAnd">Generates an And statement if true.</param>
		public ObjectDefinitionFilters(bool ignoreCase, bool useAnd) : base(ignoreCase, useAnd) { }
		#endregion
	}

	#endregion
	
} // end namespace

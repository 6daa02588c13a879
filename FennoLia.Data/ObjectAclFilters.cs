using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using FennoLia.Entities;
using FennoLia.Data.Bases;

namespace FennoLia.Data
{
	#region ObjectAclFilters
	
	/// <summary>
	/// Provides the strong-typed parameters for filters.
	/// </summary>
	[CLSCompliant(true)]
	public class ObjectAclFilters : ObjectAclFilterBuilder
	{
		#region Constructors

		/// <summary>
		///	Initializes a new instance of the ObjectAclFilters class.
		/// </summary>
		public ObjectAclFilters() : base() { }
		
		/// <summary>
		///	Initializes a new instance of the ObjectAclFilters class.
		/// </summary>
		/// <param name="ignoreCase">Ignores the character case if true.</param>
		public ObjectAclFilters(bool ignoreCase) : base(ignoreCase) { }

		/// <summary>
		///	Initializes a new instance of the ObjectAclFilters class.
		/// </summary>
		/// <param name="ignoreCase">Ignores the character case if true.</param>
		/// <param name="useAnd">Generates an And statement if true.</param>
		public ObjectAclFilters(bool ignoreCase, bool useAnd) : base(ignoreCase, useAnd) { }
		#endregion
	}

	#endregion
	
} // end namespace

using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using FennoLia.Entities;

namespace FennoLia.Data.Bases
{ 
	/// <summary>
	///	The base class for <see cref="ObjectDefinitionProvider"/>  class.
	/// </summary>
	[CLSCompliant(true)]
	public class ObjectDefinitionFilterBuilder : SqlFilterBuilder<ObjectDefinitionColumn>
	{
		#region Constructors

		/// <summary>
		///	Initializes a new instance of the ObjectDefinitionFilterBuilder class.
		/// </summary>
		public ObjectDefinitionFilterBuilder() : base() { }
		
		/// <summary>
		///	Initializes a new instance of the ObjectDefinitionFilterBuilder class.
		/// </summary>
		/// <param name="ignoreCase">Ignores the character case if true.</param>
		public ObjectDefinitionFilterBuilder(bool ignoreCase) : base(ignoreCase) { }

		/// <summary>
		///	Initializes a new instance of the ObjectDefinitionFilterBuilder class.
		/// </summary>
		/// <param name="ignoreCase">Ignores the character case if true.</param>
		/// <param name="useAnd">Generates an And statement if true.</param>
		public ObjectDefinitionFilterBuilder(bool ignoreCase, bool useAnd) : base(ignoreCase, useAnd) { }

		#endregion Constructors
	}
	
	
} // end namespace

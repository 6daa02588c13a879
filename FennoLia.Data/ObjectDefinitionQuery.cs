using System;

using FennoLia.Entities;
using FennoLia.Data.Bases;

namespace FennoLia.Data
{
	#region ObjectDefinitionQuery
	
	/// <summary>
	/// Represents a Where clause for a Transact-SQL SELECT, UPDATE, or DELETE statement.
	/// </summary>
	[CLSCompliant(true)]
	public class ObjectDefinitionQuery : ObjectDefinitionParameterBuilder
	{
		#region Constructors

		/// <summary>
		///	Initializes a new instance of the ObjectDefinitionQuery class.
		/// </summary>
		public ObjectDefinitionQuery() : base() { }
		
		/// <summary>
		///	Initializes a new instance of the ObjectDefinitionQuery class.
		/// </summary>
		/// <param name="ignoreCase">Ignores the character case if true.</param>
		public ObjectDefinitionQuery(bool ignoreCase) : base(ignoreCase) { }

		/// <summary>
		///	Initializes a new instance of the ObjectDefinitionQuery class.
		/// </summary>
		/// <param name="ignoreCase">Ignores the character case if true.</param>
		/// <param name="useAnd">Generates an And statement if true.</param>
		public ObjectDefinitionQuery(bool ignoreCase, bool useAnd) : base(ignoreCase, useAnd) { }
		#endregion
	}
	
	#endregion
} // end namespace

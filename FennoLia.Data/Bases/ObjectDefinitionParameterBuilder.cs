using System;

using FennoLia.Entities;

namespace FennoLia.Data.Bases
{ 
	/// <summary>
	///	The base class for <see cref="ObjectDefinitionQuery"/> class.
	/// </summary>
	[CLSCompliant(true)]
	public class ObjectDefinitionParameterBuilder : ParameterizedSqlFilterBuilder<ObjectDefinitionColumn>
	{
		#region Constructors

		/// <summary>
		///	Initializes a new instance of the ObjectDefinitionParameterBuilder class.
		/// </summary>
		public ObjectDefinitionParameterBuilder() : base() { }
		
		/// <summary>
		///	Initializes a new instance of the ObjectDefinitionParameterBuilder class.
		/// </summary>
		/// <param name="ignoreCase">Ignores the character case if true.</param>
		public ObjectDefinitionParameterBuilder(bool ignoreCase) : base(ignoreCase) { }

		/// <summary>
		///	Initializes a new instance of the ObjectDefinitionParameterBuilder class.
		/// </summary>
		/// <param name="ignoreCase">Ignores the character case if true.</param>
		/// <param name="useAnd">Generates an And statement if true.</param>
		public ObjectDefinitionParameterBuilder(bool ignoreCase, bool useAnd) : base(ignoreCase, useAnd) { }

		#endregion Constructors
	}
	
}

using System;

using FennoLia.Entities;

namespace FennoLia.Data.Bases
{ 
	/// <summary>
	///	The base class for <see cref="ObjectAclQuery"/> class.
	/// </summary>
	[CLSCompliant(true)]
	public class ObjectAclParameterBuilder : ParameterizedSqlFilterBuilder<ObjectAclColumn>
	{
		#region Constructors

		/// <summary>
		///	Initializes a new instance of the ObjectAclParameterBuilder class.
		/// </summary>
		public ObjectAclParameterBuilder() : base() { }
		
		/// <summary>
		///	Initializes a new instance of the ObjectAclParameterBuilder class.
		/// </summary>
		/// <param name="ignoreCase">Ignores the character case if true.</param>
		public ObjectAclParameterBuilder(bool ignoreCase) : base(ignoreCase) { }

		/// <summary>
		///	Initializes a new instance of the ObjectAclParameterBuilder class.
		/// </summary>
		/// <param name="ignoreCase">Ignores the character case if true.</param>
		/// <param name="useAnd">Generates an And statement if true.</param>
		public ObjectAclParameterBuilder(bool ignoreCase, bool useAnd) : base(ignoreCase, useAnd) { }

		#endregion Constructors
	}
	
}

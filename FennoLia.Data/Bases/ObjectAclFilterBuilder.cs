using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using FennoLia.Entities;

namespace FennoLia.Data.Bases
{ 
	/// <summary>
	///	The base class for <see cref="ObjectAclProvider"/>  class.
	/// </summary>
	[CLSCompliant(true)]
	public class ObjectAclFilterBuilder : SqlFilterBuilder<ObjectAclColumn>
	{
		#region Constructors

		/// <summary>
		///	Initializes a new instance of the ObjectAclFilterBuilder class.
		/// </summary>
		public ObjectAclFilterBuilder() : base() { }
		
		/// <summary>
		///	Initializes a new instance of the ObjectAclFilterBuilder class.
		/// </summary>
		/// <param name="ignoreCase">Ignores the character case if true.</param>
		public ObjectAclFilterBuilder(bool ignoreCase) : base(ignoreCase) { }

		/// <summary>
		///	Initializes a new instance of the ObjectAclFilterBuilder class.
		/// </summary>
		/// <param name="ignoreCase">Ignores the character case if true.</param>
		/// <param name="useAnd">Generates an And statement if true.</param>
		public ObjectAclFilterBuilder(bool ignoreCase, bool useAnd) : base(ignoreCase, useAnd) { }

		#endregion Constructors
	}
	
	
} // end namespace

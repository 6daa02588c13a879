using System;

using FennoLia.Entities;
using FennoLia.Data.Bases;

namespace FennoLia.Data
{
	#region ObjectAclQuery
	
	/// <summary>
	/// Represents a Where clause for a Transact-SQL SELECT, UPDATE, or DELETE statement.
	/// </summary>
	[CLSCompliant(true)]
	public class ObjectAclQuery : ObjectAclParameterBuilder
	{
		#region Constructors

		/// <summary>
		///	Initializes a new instance of the ObjectAclQuery class.
		/// </summary>
		public ObjectAclQuery() : base() { }
		
		/// <summary>
		///	Initializes a new instance of the ObjectAclQuery class.
		/// </summary>
		/// <param name="ignoreCase">Ignores the character case if true.</param>
		public ObjectAclQuery(bool ignoreCase) : base(ignoreCase) { }

		/// <summary>
		///	Initializes a new instance of the ObjectAclQuery class.
		/// </summary>
		/// <param name="ignoreCase">Ignores the character case if true.</param>
		/// <param name="useAnd">Generates an And statement if true.</param>
		public ObjectAclQuery(bool ignoreCase, bool useAnd) : base(ignoreCase, useAnd) { }
		#endregion
	}
	
	#endregion
} // end namespace

using System;

namespace FennoLia.Data.SqlClient
{
	/// <summary>
	/// The provider of FieldAcl rows; all its work is done by <see cref="SqlFieldAclProviderBase"/>.
	/// </summary>
	[System.ComponentModel.DataObject]
	[CLSCompliant(true)]
	public class SqlFieldAclProvider : SqlFieldAclProviderBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SqlFieldAclProvider"/> class.
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		/// <param name="useStoredProcedure">Whether to call stored procedures.</param>
		/// <param name="providerInvariantName">The invariant name of the ADO.NET provider.</param>
		public SqlFieldAclProvider(string connectionString, bool useStoredProcedure, string providerInvariantName)
			: base(connectionString, useStoredProcedure, providerInvariantName)
		{
		}
	}
}

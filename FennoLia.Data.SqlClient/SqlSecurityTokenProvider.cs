using System;

namespace FennoLia.Data.SqlClient
{
	/// <summary>
	/// The provider of SecurityToken rows; all its work is done by <see cref="SqlSecurityTokenProviderBase"/>.
	/// </summary>
	[System.ComponentModel.DataObject]
	[CLSCompliant(true)]
	public class SqlSecurityTokenProvider : SqlSecurityTokenProviderBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SqlSecurityTokenProvider"/> class.
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		/// <param name="useStoredProcedure">Whether to call stored procedures.</param>
		/// <param name="providerInvariantName">The invariant name of the ADO.NET provider.</param>
		public SqlSecurityTokenProvider(string connectionString, bool useStoredProcedure, string providerInvariantName)
			: base(connectionString, useStoredProcedure, providerInvariantName)
		{
		}
	}
}

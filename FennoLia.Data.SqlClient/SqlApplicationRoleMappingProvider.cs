using System;

namespace FennoLia.Data.SqlClient
{
	/// <summary>
	/// The provider of ApplicationRoleMapping rows; all its work is done by <see cref="SqlApplicationRoleMappingProviderBase"/>.
	/// </summary>
	[System.ComponentModel.DataObject]
	[CLSCompliant(true)]
	public class SqlApplicationRoleMappingProvider : SqlApplicationRoleMappingProviderBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SqlApplicationRoleMappingProvider"/> class.
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		/// <param name="useStoredProcedure">Whether to call stored procedures.</param>
		/// <param name="providerInvariantName">The invariant name of the ADO.NET provider.</param>
		public SqlApplicationRoleMappingProvider(string connectionString, bool useStoredProcedure, string providerInvariantName)
			: base(connectionString, useStoredProcedure, providerInvariantName)
		{
		}
	}
}

using System;
using System.Data.Common;
using FennoLia.Entities;

namespace FennoLia.Data.SqlClient
{
	/// <summary>
	/// Represents an interface used to communicate SQL Server Security Information
	/// </summary>
	[CLSCompliant(true)]
	[System.ComponentModel.DataObject]
	public class SqlObjectAclProvider : SqlObjectAclProviderBase
	{

        /// <summary>
		/// Initializes a new instance of the <see cref="SqlObjectAclProvider"/> class.
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		/// <param name="useStoredProcedure">If set to <c>true</c> [use stored procedure].</param>
		/// <param name="providerInvariantName">Name of the invariant.</param>
		public SqlObjectAclProvider(string connectionString, bool useStoredProcedure, string providerInvariantName)
			: base(connectionString, useStoredProcedure, providerInvariantName)
		{
		}
	} 
}

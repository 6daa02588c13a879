using System;

namespace FennoLia.Data.SqlClient
{
	/// <summary>
	/// The provider of UserProfileData rows; all its work is done by <see cref="SqlUserProfileDataProviderBase"/>.
	/// </summary>
	[System.ComponentModel.DataObject]
	[CLSCompliant(true)]
	public class SqlUserProfileDataProvider : SqlUserProfileDataProviderBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SqlUserProfileDataProvider"/> class.
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		/// <param name="useStoredProcedure">Whether to call stored procedures.</param>
		/// <param name="providerInvariantName">The invariant name of the ADO.NET provider.</param>
		public SqlUserProfileDataProvider(string connectionString, bool useStoredProcedure, string providerInvariantName)
			: base(connectionString, useStoredProcedure, providerInvariantName)
		{
		}
	}
}

/*
 * Concrete SQL Server provider for object definitions that adds no behaviour of its own, so all
 * data access comes from its base class.
 */
using System;
using System.ComponentModel;
using Microsoft.Practices.EnterpriseLibrary.Data;
using FennoLia.Entities;
using FennoLia.Entities.Exceptions;

namespace FennoLia.Data.SqlClient
{
	using FennoLia.Data;

	/// <summary>
	/// SQL Server data provider for object definitions.
	/// </summary>
	[System.ComponentModel.DataObject]
	[System.CLSCompliant(true)]
	public class SqlObjectDefinitionProvider : SqlObjectDefinitionProviderBase
	{
		#region Constructors

		/// <summary>
		/// Hands all three arguments unchanged to the base constructor without checking them, so
		/// null or empty values reach the base as given.
		/// </summary>
		public SqlObjectDefinitionProvider(string connectionString, bool useStoredProcedure, string providerInvariantName)
			: base(connectionString, useStoredProcedure, providerInvariantName)
		{
		}

		#endregion
	}
}

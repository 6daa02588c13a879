#region Using Directives

using System.Data;
using System.Data.Common;

using Microsoft.Practices.EnterpriseLibrary.Data;

#endregion

namespace FennoLia.Data.SqlClient
{
	/// <summary>
	/// Runs provider commands on a database, or inside the open transaction of a
	/// <see cref="TransactionManager"/> (a manager with no open transaction runs them on its own
	/// connection).
	/// </summary>
	public static class Utility
	{
		/// <summary>Runs the command and returns its reader; closing the reader closes the connection.</summary>
		public static IDataReader ExecuteReader(Database database, DbCommand command)
		{
			return database.ExecuteReader(command);
		}

		/// <summary>Runs the command inside the manager's transaction and returns its reader.</summary>
		public static IDataReader ExecuteReader(TransactionManager transactionManager, DbCommand command)
		{
			if (!transactionManager.IsOpen)
				return transactionManager.Database.ExecuteReader(command);
			return transactionManager.Database.ExecuteReader(command, transactionManager.TransactionObject);
		}

		/// <summary>Runs the command and returns the number of rows affected.</summary>
		public static int ExecuteNonQuery(Database database, DbCommand command)
		{
			return database.ExecuteNonQuery(command);
		}

		/// <summary>Runs the command inside the manager's transaction and returns the number of rows affected.</summary>
		public static int ExecuteNonQuery(TransactionManager transactionManager, DbCommand command)
		{
			if (!transactionManager.IsOpen)
				return transactionManager.Database.ExecuteNonQuery(command);
			return transactionManager.Database.ExecuteNonQuery(command, transactionManager.TransactionObject);
		}
	}

	/// <summary>
	/// Names shared by the SQL text of the providers.
	/// </summary>
	public static class SqlUtil
	{
		/// <summary>
		/// The marker that a GetPaged command given as text carries for its page table; each call
		/// makes it unique. The shipped GetPaged commands are stored procedures and carry none.
		/// </summary>
		public const string PAGE_INDEX = "PageIndex";
	}
}

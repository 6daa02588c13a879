using System.Data;
using System.Data.Common;

using Microsoft.Practices.EnterpriseLibrary.Data;

namespace FennoLia.Data
{
	/// <summary>
	/// Describes an object that executes commands against a database, within a transaction or not.
	/// </summary>
	public interface ITransactionManager
	{
		/// <summary>
		/// Begins a new transaction.
		/// </summary>
		void BeginTransaction();

		/// <summary>
		/// Begins a new transaction with the given isolation level.
		/// </summary>
		/// <param name="isolationLevel">The isolation level of the transaction.</param>
		void BeginTransaction(IsolationLevel isolationLevel);

		/// <summary>
		/// Commits the current transaction.
		/// </summary>
		void Commit();

		/// <summary>
		/// Gets or sets the connection string.
		/// </summary>
		string ConnectionString { get; set; }

		/// <summary>
		/// Gets the database used by the transaction.
		/// </summary>
		Database Database { get; }

		/// <summary>
		/// Releases the resources held by the transaction manager.
		/// </summary>
		void Dispose();

		/// <summary>
		/// Gets or sets the invariant provider name.
		/// </summary>
		string InvariantProviderName { get; set; }

		/// <summary>
		/// Gets a value indicating whether a transaction is open.
		/// </summary>
		bool IsOpen { get; }

		/// <summary>
		/// Rolls back the current transaction.
		/// </summary>
		void Rollback();

		/// <summary>
		/// Gets the underlying transaction object.
		/// </summary>
		DbTransaction TransactionObject { get; }
	}
}

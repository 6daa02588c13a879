using System;
using System.Data;
using System.Data.Common;

using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;

namespace FennoLia.Data
{
	/// <summary>
	/// Runs provider commands on one connection inside one transaction. Pass it as the first
	/// argument of the provider methods between <see cref="BeginTransaction()"/> and
	/// <see cref="Commit"/> or <see cref="Rollback"/>.
	/// </summary>
	public class TransactionManager : ITransactionManager, IDisposable
	{
		private Database database;
		private DbConnection connection;
		private DbTransaction transaction;

		/// <summary>
		/// Initializes a new instance of the <see cref="TransactionManager"/> class.
		/// </summary>
		/// <param name="connectionString">The connection string of the database.</param>
		public TransactionManager(string connectionString)
		{
			ConnectionString = connectionString;
		}

		/// <summary>Gets or sets the connection string.</summary>
		public string ConnectionString
		{
			get { return database.ConnectionString; }
			set { database = new SqlDatabase(value); }
		}

		/// <summary>Gets or sets the invariant provider name.</summary>
		public string InvariantProviderName { get; set; }

		/// <summary>Gets the database used by the transaction.</summary>
		public Database Database
		{
			get { return database; }
		}

		/// <summary>Gets a value indicating whether a transaction is open.</summary>
		public bool IsOpen
		{
			get { return transaction != null; }
		}

		/// <summary>Gets the open transaction, or null.</summary>
		public DbTransaction TransactionObject
		{
			get { return transaction; }
		}

		/// <summary>Opens a connection and begins a transaction on it.</summary>
		public void BeginTransaction()
		{
			BeginTransaction(IsolationLevel.ReadCommitted);
		}

		/// <summary>Opens a connection and begins a transaction with the given isolation level.</summary>
		public void BeginTransaction(IsolationLevel isolationLevel)
		{
			if (IsOpen)
				throw new InvalidOperationException("A transaction is already open.");
			connection = database.CreateConnection();
			connection.Open();
			transaction = connection.BeginTransaction(isolationLevel);
		}

		/// <summary>Commits the transaction and closes its connection.</summary>
		public void Commit()
		{
			try
			{
				transaction.Commit();
			}
			finally
			{
				Close();
			}
		}

		/// <summary>Rolls the transaction back and closes its connection.</summary>
		public void Rollback()
		{
			try
			{
				transaction.Rollback();
			}
			finally
			{
				Close();
			}
		}

		/// <summary>Rolls back a transaction that is still open.</summary>
		public void Dispose()
		{
			if (IsOpen)
				Rollback();
		}

		private void Close()
		{
			transaction.Dispose();
			transaction = null;
			connection.Close();
			connection = null;
		}
	}
}

using System;
using System.Data;

namespace FennoLia.Entities
{
	/// <summary>
	/// Describes the table column behind a member of a column enum (RealmColumn and its siblings).
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class ColumnEnumAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ColumnEnumAttribute"/> class.
		/// </summary>
		/// <param name="name">The column name in the database.</param>
		/// <param name="systemType">The CLR type of the column value.</param>
		/// <param name="dbType">The database type of the column.</param>
		public ColumnEnumAttribute(string name, Type systemType, DbType dbType)
		{
			Name = name;
			SystemType = systemType;
			DbType = dbType;
		}

		/// <summary>Gets the column name in the database.</summary>
		public string Name { get; private set; }

		/// <summary>Gets the CLR type of the column value.</summary>
		public Type SystemType { get; private set; }

		/// <summary>Gets the database type of the column.</summary>
		public DbType DbType { get; private set; }
	}
}

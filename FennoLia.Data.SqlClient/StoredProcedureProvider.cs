#region Using Directives

using System;
using System.Data;
using System.Data.Common;
using System.Text;

using Microsoft.Practices.EnterpriseLibrary.Data;

using FennoLia.Entities;

#endregion

namespace FennoLia.Data.SqlClient
{
	/// <summary>
	/// Builds the commands of the providers: calls of the stored procedures in database dbo, and
	/// the SELECT of the *_Find_Dynamic searches.
	/// </summary>
	public static class StoredProcedureProvider
	{
		/// <summary>
		/// Returns a command that calls the named stored procedure, e.g. "dbo.uspRealm_Find". The
		/// procedures are the only form of these commands that is shipped, so
		/// <paramref name="useStoredProcedure"/> changes nothing.
		/// </summary>
		public static DbCommand GetCommandWrapper(Database database, string commandName, bool useStoredProcedure)
		{
			return database.GetStoredProcCommand(commandName);
		}

		/// <summary>
		/// Returns a SELECT of the columns of <paramref name="columnEnum"/> from the table that
		/// <paramref name="commandName"/> names ("dbo.uspObjectACL_Find_Dynamic" reads dbo.ObjectACL),
		/// filtered by the expression of <paramref name="parameters"/>, ordered by
		/// <paramref name="orderBy"/> ("Column [ASC|DESC], ..." over the enum's members or column
		/// names) and paged from row <paramref name="start"/>; a second result holds the number of
		/// rows the filter matches. The caller adds the @ParamN parameters of the filter.
		/// </summary>
		public static DbCommand GetCommandWrapper(Database database, string commandName, Type columnEnum, SqlFilterParameterCollection parameters, string orderBy, int start, int pageLength)
		{
			int dot = commandName.IndexOf('.');
			string procedure = commandName.Substring(dot + 1);
			string table = procedure.Substring("usp".Length, procedure.IndexOf('_') - "usp".Length);
			string from = dot < 0
				? string.Format(" FROM `{0}`", table)
				: string.Format(" FROM `{0}`.`{1}`", commandName.Substring(0, dot), table);

			StringBuilder columns = new StringBuilder();
			foreach (Enum column in Enum.GetValues(columnEnum))
			{
				if (columns.Length > 0)
					columns.Append(", ");
				columns.Append('`').Append(ColumnName(column)).Append('`');
			}

			string where = string.IsNullOrEmpty(parameters.FilterExpression) ? string.Empty : " WHERE " + parameters.FilterExpression;

			StringBuilder sql = new StringBuilder("SELECT ").Append(columns).Append(from).Append(where);
			sql.Append(OrderBy(columnEnum, orderBy));
			sql.Append(" LIMIT @PageLength OFFSET @Start;");
			sql.Append("SELECT COUNT(*)").Append(from).Append(where);

			DbCommand command = database.GetSqlStringCommand(sql.ToString());
			database.AddInParameter(command, "@PageLength", DbType.Int32, pageLength);
			database.AddInParameter(command, "@Start", DbType.Int32, start);
			return command;
		}

		/// <summary>
		/// Turns "Column [ASC|DESC], ..." into an ORDER BY of quoted column names; a name that is
		/// not a column of <paramref name="columnEnum"/> is refused.
		/// </summary>
		private static string OrderBy(Type columnEnum, string orderBy)
		{
			if (string.IsNullOrEmpty(orderBy) || orderBy.Trim().Length == 0)
				return string.Empty;

			StringBuilder sql = new StringBuilder(" ORDER BY ");
			string[] terms = orderBy.Split(',');
			for (int i = 0; i < terms.Length; i++)
			{
				string[] words = terms[i].Trim().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0 || words.Length > 2)
					throw new ArgumentException("Unable to sort by: " + terms[i], "orderBy");
				string direction = words.Length == 2 ? words[1].ToUpperInvariant() : "ASC";
				if (direction != "ASC" && direction != "DESC")
					throw new ArgumentException("Unable to sort by: " + terms[i], "orderBy");

				string name = null;
				foreach (Enum column in Enum.GetValues(columnEnum))
				{
					string columnName = ColumnName(column);
					if (string.Equals(words[0], column.ToString(), StringComparison.OrdinalIgnoreCase)
						|| string.Equals(words[0].Trim('[', ']', '`'), columnName, StringComparison.OrdinalIgnoreCase))
					{
						name = columnName;
						break;
					}
				}
				if (name == null)
					throw new ArgumentException("Unable to sort by: " + terms[i], "orderBy");

				if (i > 0)
					sql.Append(", ");
				sql.Append('`').Append(name).Append("` ").Append(direction);
			}
			return sql.ToString();
		}

		/// <summary>The database name of a column enum member.</summary>
		private static string ColumnName(Enum column)
		{
			ColumnEnumAttribute attribute = EntityHelper.GetAttribute<ColumnEnumAttribute>(column);
			return attribute != null ? attribute.Name : column.ToString();
		}
	}
}

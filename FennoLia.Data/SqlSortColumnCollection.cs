#region Using Directives

using System;
using System.Xml.Serialization;
using System.Collections.Generic;

using FennoLia.Entities;
using FennoLia.Data;

#endregion

namespace FennoLia.Data
{
	/// <summary>
	/// Represents a collection of 'SqlSortColumn' objects.
	/// </summary>
	[CLSCompliant(true)]
	#region SqlSortColumnCollection
	[Serializable]
	public class SqlSortColumnCollection : List<SqlSortColumn>, ISortColumnCollection
	{
		#region Variables
		#region _currentColumn
		/// <summary>
		/// Holds the reference to the column being processed.
		/// </summary>
		private Enum _currentColumn;
		#endregion _currentColumn
		
		#region sortExpression
		/// <summary>
		/// Holds the SqlSortExpression.
		/// </summary>
		private String sortExpression;
		#endregion sortExpression
		#endregion Variables

		#region ISortColumnCollection Members

		#region SetCurrentColumn(object column)
		/// <summary>
		/// Sets the current column.
		/// </summary>
		/// <param name="column"></param>
		public void SetCurrentColumn(object column)
		{
			_currentColumn = (Enum)column;
		}
		#endregion SetCurrentColumn
		
		#region ToString()
		/// <summary>
		/// Returns the sort expression
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder strSort = new System.Text.StringBuilder();
			// The counter starts at 1, so a comma goes between items but not after the last. For
			// example, two columns give "A ASC, B DESC", and an empty collection gives "".
			int loopIndex = 1;
			foreach (SqlSortColumn sortColumn in this)
			{
				// The enum and direction are written through their ToString, so the output uses
				// member names, not quoted identifiers.
				strSort.Append(sortColumn.Column).Append(" ").Append(sortColumn.SortDirection);

				if (loopIndex++ < this.Count)
				{
					strSort.Append(", ");
				}
			}
			return strSort.ToString();
		}
		#endregion
		
		#region CurrentColumn
		/// <summary>
		/// Gets the current column.
		/// </summary>
		public Enum CurrentColumn
		{
			get{ return _currentColumn;}
		}
		#endregion CurrentColumn

		#region SortExpression
		/// <summary>
		/// Holds the SqlSortExpression.
		/// </summary>
		public String SortExpression 
		{
			get { return sortExpression; }
			set { sortExpression = value; }
		}
		#endregion SortExpression

		/// <summary>
		/// Returns the sort columns.
		/// </summary>
		SqlSortColumnCollection ISortColumnCollection.GetSortColumns()
		{
			// The collection itself is returned, not a copy, so callers that change the result
			// change this collection.
			return this;
		}

		#endregion

	}
	#endregion
	#region SqlSortColumn
	/// <summary>
	/// Represents a column and its sort direction.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public class SqlSortColumn
	{
		#region Private Variables
		#region _column
		/// <summary>
		/// Holds the table column enumeration value.
		/// </summary>
		private Enum _column;
		#endregion _column
		
		#region _driection
		/// <summary>
		/// Holds the SqlSortDirection value.
		/// </summary>
		private SqlSortDirection _sortDirection;
		#endregion _driection
		#endregion Private Variables

		#region "Constructors"
		/// <summary>
		/// SqlSortColumn constructor
		/// </summary>
		public SqlSortColumn(Enum column, SqlSortDirection sortDirection)
		{
			this._column = column;
			this._sortDirection = sortDirection;
		}
		#endregion

		#region Properties
		#region Column
		/// <summary>
		/// Gets or set the column reference
		/// </summary>
		public Enum Column
		{
			get { return _column; }
			set { _column = value; }
		}
		#endregion _column
		
		#region SortDirection
		/// <summary>
		/// Gets or set the sort direction
		/// </summary>
		public SqlSortDirection SortDirection
		{
			get { return _sortDirection; }
			set { _sortDirection = value; }
		}
		#endregion _driection
		#endregion Properties

	}
	#endregion
}

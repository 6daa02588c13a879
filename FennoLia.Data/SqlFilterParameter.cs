#region Using Directives

using System;
using System.Data;

using FennoLia.Entities;
using FennoLia.Data;

#endregion

namespace FennoLia.Data
{
	/// <summary>
	/// Represents a single parameter of a SQL filter expression.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	#region SqlFilterParameter
	public class SqlFilterParameter
	{
		#region Variables

		#region column
		/// <summary>
		/// Column name for this filter
		/// </summary>
		private Enum column;
		#endregion
		
		#region value
		/// <summary>
		/// Parameter value
		/// </summary>
		private String parameterValue;
		#endregion
		
		#region index
		/// <summary>
		/// Parameter index
		/// </summary>
		private Int32 parameterIndex;
		#endregion

		#endregion Variables
		
		#region "Constructors"
		#region SqlFilterParameter(Enum column, string value, int index)
		/// <summary>
		/// Initializes a new instance of the <see cref="SqlFilterParameter"/> class.
		/// </summary>
		public SqlFilterParameter(Enum column, string value, int index)
		{
			this.column = column;
			this.parameterValue = value;
			this.parameterIndex = index;
		}
		#endregion

		#endregion

		#region "Properties"
		#region Column
		/// <summary>
		/// Gets or sets filter name
		/// </summary>
		public Enum Column
		{
			get { return column; }
			set { column = value; }
		}
		#endregion
		
		#region Value
		/// <summary>
		/// Gets or sets filter value
		/// </summary>
		public String Value
		{
			get { return parameterValue; }
			set { parameterValue = value; }
		}
		#endregion
		
		#region Index
		/// <summary>
		/// Gets filter index
		/// </summary>
		public Int32 Index
		{
			get { return parameterIndex; }
		}
		#endregion
		
		#region Name
		/// <summary>
		/// Gets parameter name
		/// </summary>
		public String Name
		{
			// The name comes from the index alone. For example, index 0 gives "@Param0", so two
			// parameters with the same index would share a name.
			get { return string.Format("@Param{0}", Index); }
		}
		#endregion
		
		#region DbType
		/// <summary>
		/// Gets DbType from ColumnEnum
		/// </summary>
		public DbType DbType
		{
			get
			{
				// A null column, or an enum member with no ColumnEnumAttribute, falls back to
				// DbType.String.
				DbType dbType = DbType.String;
				if (column != null)
				{
					ColumnEnumAttribute attr = EntityHelper.GetAttribute<ColumnEnumAttribute>(column);

					if (attr != null)
					{
						dbType = attr.DbType;
					}
				}
				return dbType;
			}
		}
		#endregion
		
		#region SystemType
		/// <summary>
		/// Gets SystemType from ColumnEnum
		/// </summary>
		public Type SystemType
		{
			get
			{
				// Without a column attribute the value stays a string, so GetValue returns it
				// unconverted.
				Type type = typeof(string);

				if (column != null)
				{
					ColumnEnumAttribute attr = EntityHelper.GetAttribute<ColumnEnumAttribute>(column);

					if (attr != null)
					{
						type = attr.SystemType;
					}
				}
				return type;
			}
		}
		#endregion
		
		#endregion "Properties"
		
		#region GetValue()
		/// <summary>
		/// Gets the filter value as typed object
		/// </summary>
		public object GetValue()
		{
			// The string value is converted to the column's system type, and conversion failures
			// come from EntityUtil.ChangeType.
			return EntityUtil.ChangeType(this.Value, this.SystemType);
		}
		#endregion 

	}
	#endregion
}

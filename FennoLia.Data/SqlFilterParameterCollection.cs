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
	/// Represents a collection of 'SqlFilterParameter' objects.
	/// </summary>
	/// <remarks>
	/// A 'WHERE' clause may only contain a maximum of 2100 parameters. Once the 
	/// number of parameters reaches this limit, you will receive this SqlException: 
	/// "[SqlException (0x80131904): Too many parameters were provided in this RPC request. The maximum is 2100.]"
	/// While this a limit that affects very few business cases, it was a requirement to provide numeric safety.
	/// If you want to pass the string to a stored procedure, please create a custom string as 'x=0,y=1,z=12,...' and so on.
	/// And you create a sp as:
	/// 
	///	Create Proc MyCustomMethod (@stringParameter varchar(MAX)) As 
	/// Select * FROM x Where x.id in (Select * from dbo.Split('sqlqueryparameter, @stringParameter))
	/// 
	/// 
	/// </remarks>
	[CLSCompliant(true)]
	#region SqlFilterParameterCollection
	[Serializable]
	public class SqlFilterParameterCollection : List<SqlFilterParameter>, IFilterParameterCollection
	{
		#region Variables

		#region currentColumn
		/// <summary>
		/// Hold a reference to the current column being processed
		/// </summary>
		private Enum currentColumn;
		#endregion

		#region filterExpression
		/// <summary>
		/// Holds the SQL Filter Expression.
		/// </summary>
		private String filterExpression;
		#endregion Variables

		#endregion Variables

		#region IFilterParameterCollection Members
		
		#region SetCurrentColumn(object column)
		/// <summary>
		/// Set current column reference
		/// </summary>
		public void SetCurrentColumn(object column)
		{
			// The cast throws InvalidCastException when the value is not an enum.
			this.currentColumn = (Enum)column;
		}
		#endregion
		
		#region GetParameter
		/// <summary>
		/// Gets the parameter name
		/// </summary>
		public string GetParameter(string value)
		{
			// The parameter index is the current Count, so names follow the order of adding. For
			// example, the third call yields @Param2. GetParameter must run after
			// SetCurrentColumn, because the current column is captured at this point.
			SqlFilterParameter param = new SqlFilterParameter(CurrentColumn, value, Count);
			
			this.Add(param);
			
			return param.Name;
		}
		#endregion
		
		#region CurrentColumn
		/// <summary>
		/// Gets the current column.
		/// </summary>
		public Enum CurrentColumn
		{
			get{ return currentColumn;}
		}
		#endregion

		#region FilterExpression
		/// <summary>
		/// Gets the SQL Filter Expression.
		/// </summary>
		public String FilterExpression 
		{
			get { return filterExpression; }
			set { filterExpression = value; }
		}
		#endregion

		#region GetParameters()
		/// <summary>
		/// Returns the parameters to the DAAB method. 
		/// If we ever need to move of the DAAB, it is a good idea to isolate the impact here.
		/// </summary>
		SqlFilterParameterCollection IFilterParameterCollection.GetParameters()
		{
			return this;
		}

		#endregion GetParameters()
		#endregion

	}
	#endregion
}

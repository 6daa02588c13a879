using System;

namespace FennoLia.Data
{
	/// <summary>
	/// This is an enumeration of all the <see cref="SqlExpressionBuilder{Type}"/> methods
	/// </summary>
	[System.CLSCompliant(true)]
	public enum StringBuilderExpression
	{
		/// <summary>
		/// The SqlExpressionBuilder.Append() method
		/// </summary>
		Append = 1,
		
		/// <summary>
		/// The SqlExpressionBuilder.AppendEquals() method
		/// </summary>
		AppendEquals,
		
		/// <summary>
		/// The SqlExpressionBuilder.AppendNotEquals() method
		/// </summary>
		AppendNotEquals,
		
		/// <summary>
		/// The SqlExpressionBuilder.AppendIn() method
		/// </summary>
		AppendIn,
		
		/// <summary>
		/// The SqlExpressionBuilder.AppendNotIn() method
		/// </summary>
		AppendNotIn,
		
		/// <summary>
		/// The SqlExpressionBuilder.AppendInQuery() method
		/// </summary>
		AppendInQuery,
		
		/// <summary>
		/// The SqlExpressionBuilder.AppendNotInQuery() method
		/// </summary>
		AppendNotInQuery,
		
		/// <summary>
		/// The SqlExpressionBuilder.AppendRange() method
		/// </summary>
		AppendRange,
		
		/// <summary>
		/// The SqlExpressionBuilder.AppendNotRange() method
		/// </summary>
		AppendNotRange,
		
		/// <summary>
		/// The SqlExpressionBuilder.AppendIsNull() method
		/// </summary>
		AppendIsNull,
		
		/// <summary>
		/// The SqlExpressionBuilder.AppendIsNotNull() method
		/// </summary>
		AppendIsNotNull,

		/// <summary>
		/// The SqlExpressionBuilder.AppendGreaterThan() method
		/// </summary>
		AppendGreaterThan,

		/// <summary>
		/// The SqlExpressionBuilder.AppendGreaterThanOrEqual() method
		/// </summary>
		AppendGreaterThanOrEqual,

		/// <summary>
		/// The SqlExpressionBuilder.AppendLessThan() method
		/// </summary>
		AppendLessThan,

		/// <summary>
		/// The SqlExpressionBuilder.AppendLessThanOrEqual() method
		/// </summary>
		AppendLessThanOrEqual,

		/// <summary>
		/// The SqlExpressionBuilder.AppendStartsWith() method
		/// </summary>
		AppendStartsWith,

		/// <summary>
		/// The SqlExpressionBuilder.AppendEndsWith() method
		/// </summary>
		AppendEndsWith,

		/// <summary>
		/// The SqlExpressionBuilder.AppendContains() method
		/// </summary>
		AppendContains,

		/// <summary>
		/// The SqlExpressionBuilder.AppendNotContains() method
		/// </summary>
		AppendNotContains,

		/// <summary>
		/// The SqlExpressionBuilder.AppendLike() method
		/// </summary>
		AppendLike,

		/// <summary>
		/// The SqlExpressionBuilder.AppendNotLike() method
		/// </summary>
		AppendNotLike
	}
}

#region Using Directives

using System;

#endregion

namespace FennoLia.Data.Bases
{
	/// <summary>
	/// The base of the filter builders over the columns <typeparamref name="EntityColumn"/>.
	/// </summary>
	[CLSCompliant(true)]
	public class SqlFilterBuilder<EntityColumn>
	{
		/// <summary>
		/// Creates a case-sensitive builder that joins its terms with AND.
		/// </summary>
		public SqlFilterBuilder() : this(false) { }

		/// <summary>
		/// Creates a builder that joins its terms with AND.
		/// </summary>
		/// <param name="ignoreCase">Indicates whether the built-up filter will be case insensitive.</param>
		public SqlFilterBuilder(bool ignoreCase) : this(ignoreCase, true) { }

		/// <summary>
		/// Creates a builder.
		/// </summary>
		/// <param name="ignoreCase">Indicates whether the built-up filter will be case insensitive.</param>
		/// <param name="useAnd">true to join the terms with AND; false for OR.</param>
		public SqlFilterBuilder(bool ignoreCase, bool useAnd)
		{
			IgnoreCase = ignoreCase;
			UseAnd = useAnd;
		}

		/// <summary>Gets whether the filter is case insensitive.</summary>
		public bool IgnoreCase { get; private set; }

		/// <summary>Gets whether the terms are joined with AND (else OR).</summary>
		public bool UseAnd { get; private set; }
	}

	/// <summary>
	/// A filter builder whose values travel as parameters; Find takes it as its filter.
	/// </summary>
	[CLSCompliant(true)]
	public class ParameterizedSqlFilterBuilder<EntityColumn> : SqlFilterBuilder<EntityColumn>, IFilterParameterCollection
	{
		private readonly SqlFilterParameterCollection parameters = new SqlFilterParameterCollection();

		/// <summary>
		/// Creates a case-sensitive builder that joins its terms with AND.
		/// </summary>
		public ParameterizedSqlFilterBuilder() : base() { }

		/// <summary>
		/// Creates a builder that joins its terms with AND.
		/// </summary>
		/// <param name="ignoreCase">Indicates whether the built-up filter will be case insensitive.</param>
		public ParameterizedSqlFilterBuilder(bool ignoreCase) : base(ignoreCase) { }

		/// <summary>
		/// Creates a builder.
		/// </summary>
		/// <param name="ignoreCase">Indicates whether the built-up filter will be case insensitive.</param>
		/// <param name="useAnd">true to join the terms with AND; false for OR.</param>
		public ParameterizedSqlFilterBuilder(bool ignoreCase, bool useAnd) : base(ignoreCase, useAnd) { }

		/// <summary>
		/// Gets the filter expression and its parameters.
		/// </summary>
		public SqlFilterParameterCollection GetParameters()
		{
			return parameters;
		}
	}

	/// <summary>
	/// The base of the sort builders over the columns <typeparamref name="EntityColumn"/>.
	/// </summary>
	[CLSCompliant(true)]
	public class SqlSortBuilder<EntityColumn>
	{
	}
}

using System;
using System.Collections.Generic;

namespace FennoLia.Data
{
	/// <summary>
	/// Remembers what one deep load or deep save has handled, so that circular references end.
	/// </summary>
	public class DeepSession
	{
		private readonly HashSet<Tuple<object, string>> handled = new HashSet<Tuple<object, string>>();

		/// <summary>
		/// Gets or sets whether child lists are skipped; set while a parent is loaded so that it
		/// does not load its children back.
		/// </summary>
		public bool SkipChildren { get; set; }

		/// <summary>
		/// Records that the property <paramref name="key"/> of <paramref name="owner"/> is handled;
		/// false when it was handled before or is a child list ("List&lt;...") being skipped.
		/// </summary>
		internal bool Enter(object owner, string key)
		{
			if (SkipChildren && key.StartsWith("List<", StringComparison.Ordinal))
				return false;
			return handled.Add(Tuple.Create(owner, key));
		}
	}
}

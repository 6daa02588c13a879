using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace FennoLia.Entities
{
	/// <summary>
	/// A list of entities. An entity removed from the list is marked to be deleted and kept in
	/// <see cref="DeletedItems"/> until the list is saved; a removed entity that was never stored
	/// is simply dropped.
	/// </summary>
	public class TList<T> : Collection<T> where T : IEntity
	{
		private readonly List<T> deletedItems = new List<T>();

		/// <summary>Gets the removed entities that are still to be deleted from the store.</summary>
		public List<T> DeletedItems
		{
			get { return deletedItems; }
		}

		/// <summary>Copies the entities into an array.</summary>
		public T[] ToArray()
		{
			T[] array = new T[Count];
			CopyTo(array, 0);
			return array;
		}

		/// <summary>Moves a stored entity to <see cref="DeletedItems"/>, marked to be deleted.</summary>
		protected override void RemoveItem(int index)
		{
			T item = this[index];
			base.RemoveItem(index);
			if (item.EntityState != EntityState.Added)
			{
				item.MarkToDelete();
				deletedItems.Add(item);
			}
		}
	}

	/// <summary>
	/// A list of rows of a view.
	/// </summary>
	public class VList<T> : List<T>
	{
	}
}

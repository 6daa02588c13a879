using System;
using System.Collections.Generic;

namespace FennoLia.Entities
{
	/// <summary>
	/// Keeps one instance per stored row while entity tracking is on. Keys have the form
	/// "TypeName|key", as the providers' Fill methods build them.
	/// </summary>
	public static class EntityManager
	{
		private static readonly Dictionary<string, object> tracked = new Dictionary<string, object>();

		/// <summary>
		/// Returns the tracked entity under <paramref name="key"/>, or a new one, which is tracked
		/// when <paramref name="isLocatorEnabled"/> is true. Entities are created with their
		/// parameterless constructor.
		/// </summary>
		public static T LocateOrCreate<T>(string key, string typeName, Type entityFactoryType, bool isLocatorEnabled) where T : class, new()
		{
			if (!isLocatorEnabled)
				return new T();
			lock (tracked)
			{
				object entity;
				if (tracked.TryGetValue(key, out entity) && entity is T)
					return (T)entity;
				T created = new T();
				tracked[key] = created;
				return created;
			}
		}

		/// <summary>
		/// Returns the tracked entity under <paramref name="key"/>, or null.
		/// </summary>
		public static T LocateEntity<T>(string key, bool isLocatorEnabled) where T : class
		{
			if (!isLocatorEnabled || key == null)
				return null;
			lock (tracked)
			{
				object entity;
				tracked.TryGetValue(key, out entity);
				return entity as T;
			}
		}

		/// <summary>
		/// Stops tracking the entity under <paramref name="key"/>; returns whether one was tracked.
		/// </summary>
		public static bool StopTracking(string key)
		{
			if (key == null)
				return false;
			lock (tracked)
			{
				return tracked.Remove(key);
			}
		}
	}

	/// <summary>
	/// Builds the tracking keys of entities.
	/// </summary>
	public static class EntityLocator
	{
		/// <summary>
		/// Builds "TypeName|pk1|pk2..." from the entity type and its primary key values.
		/// </summary>
		public static string ConstructKeyFromPkItems(Type entityType, params object[] pkItems)
		{
			System.Text.StringBuilder key = new System.Text.StringBuilder(entityType.Name);
			foreach (object item in pkItems)
				key.Append("|").Append(item);
			return key.ToString();
		}
	}
}

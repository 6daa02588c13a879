using System;
using System.Globalization;

namespace FennoLia.Entities
{
	/// <summary>
	/// Reads attributes off enum members.
	/// </summary>
	public static class EntityHelper
	{
		/// <summary>
		/// Gets the attribute of type <typeparamref name="T"/> on the given enum member, or null.
		/// </summary>
		public static T GetAttribute<T>(Enum e) where T : Attribute
		{
			System.Reflection.FieldInfo field = e.GetType().GetField(e.ToString());
			if (field == null)
				return null;
			return (T)Attribute.GetCustomAttribute(field, typeof(T));
		}
	}

	/// <summary>
	/// Converts filter values to column types.
	/// </summary>
	public static class EntityUtil
	{
		/// <summary>
		/// Converts a value to the given type; null stays null, text becomes a Guid for Guid columns.
		/// </summary>
		public static object ChangeType(object value, Type conversionType)
		{
			if (value == null || value == DBNull.Value)
				return null;
			Type type = Nullable.GetUnderlyingType(conversionType) ?? conversionType;
			if (type.IsInstanceOfType(value))
				return value;
			if (type == typeof(Guid))
				return new Guid(value.ToString());
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}
	}
}

using System;

namespace FennoLia.Data.Bases
{
	/// <summary>
	/// Provider an interface that gives a compile-time constant associating a class that can holds entities and the IEntity Type of the entity
	/// </summary>
	public interface IChildEntityProperty
	{
		/// <summary>
		/// Returns the ChildEntityTypes enum member that describes what this property holds.
		/// </summary>
		System.Enum ChildEntityType{ get; }
	}
}

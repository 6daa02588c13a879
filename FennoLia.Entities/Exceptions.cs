namespace FennoLia.Entities.Exceptions
{
	/// <summary>
	/// Holds no members: it is here because a namespace reaches other assemblies only through a
	/// type, and the data layer names this namespace in a using directive.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

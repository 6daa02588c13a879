namespace FennoLia
{
	/// <summary>
	/// Defines the <see cref="Constant"/> class..
	/// </summary>
	public class Constant
	{
		/// <summary>
		/// The ADMIN_ROLE.
		/// </summary>
		public const string ADMIN_ROLE = "ADMIN";

	}
}

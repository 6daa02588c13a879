namespace FennoLia.Data.Bases
{
	#region SecurityTokenProviderBase
	
	///<summary>
	/// This class is the base class for any <see cref="SecurityTokenProviderBase"/> implementation.
	/// </summary>
	public abstract class SecurityTokenProviderBase : FennoLia.Data.Bases.SecurityTokenProviderBaseCore
	{
	}
	#endregion
}

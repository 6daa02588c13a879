namespace FennoLia.Data
{
	/// <summary>
	/// An enumeration of filtering strategy types.<br/>
	/// A Word filter will search each word separetly.<br/>
	/// A Phrase filter will search the total string in one go.
	/// </summary>
	public enum SqlFilterType
	{
		/// <summary>
		/// Search each word separetly, word by word.
		/// </summary>
		Word,
		/// <summary>
		/// Search the total string in one go.
		/// </summary>
		Phrase
	}
}

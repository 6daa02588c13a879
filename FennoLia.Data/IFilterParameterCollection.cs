/*
 * Lets a filter object hand over its parameters as a SqlFilterParameterCollection.
 */
namespace FennoLia.Data
{
	/// <exclude/>
	public interface IFilterParameterCollection
	{
		SqlFilterParameterCollection GetParameters();
	}
}

/*
 * Lets a sort object hand over its columns as a SqlSortColumnCollection.
 */
namespace FennoLia.Data
{
	/// <exclude/>
	public interface ISortColumnCollection
	{
		SqlSortColumnCollection GetSortColumns();
	}
}

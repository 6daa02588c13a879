/*
 * Exercises the generated provider calls on RealmProvider: Find with a raw where clause, GetPaged
 * with where, order and page, Find with a SqlFilterParameterCollection, and Update and Delete by
 * key. Names built from TestRealm.Unique tags let each test pick out its own rows in the shared
 * database.
 */
using System;
using System.Linq;
using FennoLia.Data;
using FennoLia.Entities;
using Xunit;

namespace Security.Tests
{
	/// <summary>The provider shapes that the Repository's rules rest on, shown on Realm.</summary>
	public class ProviderTests
	{
		private static string[] Names(TList<Realm> rows)
		{
			return rows.Select(r => r.Realm).ToArray();
		}

		[Fact]
		public void FindByWhereClauseJoinsTermsWithAndOrOr()
		{
			string tag = TestRealm.Unique("find");
			Realm a = Rows.Realm(tag + "a", 30), c = Rows.Realm(tag + "c", 31);
			int count;

			Assert.Equal(new[] { tag + "a" }, Names(DataRepository.RealmProvider.Find(null, "Realm = '" + tag + "a' AND TokenLife = 30", 0, int.MaxValue, out count)));
			// Realm a does not have c's id, so joining both terms with AND matches no row.
			Assert.Empty(DataRepository.RealmProvider.Find(null, "Realm = '" + tag + "a' AND RealmId = '" + c.RealmId + "'", 0, int.MaxValue, out count));
			// With OR, each row matches one term, and both come back.
			Assert.Equal(new[] { tag + "a", tag + "c" }, Names(DataRepository.RealmProvider.Find(null, "Realm = '" + tag + "a' OR RealmId = '" + c.RealmId + "'", 0, int.MaxValue, out count)).OrderBy(n => n));
			// an empty where clause finds every row
			ObjectDefinition order = Rows.Object(Rows.Application(a.RealmId), tag, "none");
			Assert.Contains(order.ObjectId, DataRepository.ObjectDefinitionProvider.Find(null, "", 0, int.MaxValue, out count).Select(o => o.ObjectId));
		}

		[Fact]
		public void GetPagedFiltersOrdersAndPages()
		{
			string tag = TestRealm.Unique("paged");
			Rows.Realm(tag + "a"); Rows.Realm(tag + "b"); Rows.Realm(tag + "c");
			int count;

			// start is a page index: page 1 of 2 rows holds the third row
			Assert.Equal(new[] { tag + "a" }, Names(DataRepository.RealmProvider.GetPaged(null, "Realm LIKE '" + tag + "%'", "Realm DESC", 1, 2, out count)));
			// The count is the total number of matching rows, not the size of the returned page.
			Assert.Equal(3, count);
		}

		[Fact]
		public void FindByFilterParametersFiltersOrdersAndPages()
		{
			string tag = TestRealm.Unique("dynamic");
			Rows.Realm(tag + "a", 30); Rows.Realm(tag + "b", 30); Rows.Realm(tag + "c", 31);
			SqlFilterParameterCollection filter = new SqlFilterParameterCollection();
			// SetCurrentColumn is called before each GetParameter, and the parameter names it
			// returns are spliced into FilterExpression.
			filter.SetCurrentColumn(RealmColumn.Realm);
			string name = filter.GetParameter(tag + "%");
			filter.SetCurrentColumn(RealmColumn.TokenLife);
			string life = filter.GetParameter("30");
			filter.FilterExpression = "Realm LIKE " + name + " AND TokenLife = " + life;
			int count;

			// TokenLife 30 keeps a and b, descending order gives b then a, and page 1 of size 1 is
			// a, while count reports both matches.
			Assert.Equal(new[] { tag + "a" }, Names(DataRepository.RealmProvider.Find(null, filter, "Realm DESC", 1, 1, out count)));
			Assert.Equal(2, count);
		}

		[Fact]
		public void InsertUpdateAndDeleteByKey()
		{
			Realm realm = Rows.Realm();
			Guid stored = realm.RealmId;
			// The key is changed on the loaded entity before Update, and the checks below show the
			// row moving from the old id to the new one.
			realm.RealmId = Guid.NewGuid();
			realm.TokenLife = 90;
			Assert.True(DataRepository.RealmProvider.Update(realm));
			Assert.Null(DataRepository.RealmProvider.GetByRealmId(stored));
			Assert.Equal(90, DataRepository.RealmProvider.GetByRealmId(realm.RealmId).TokenLife);

			Assert.True(DataRepository.RealmProvider.Delete(realm.RealmId));
			Assert.Null(DataRepository.RealmProvider.GetByRealmId(realm.RealmId));
			// Deleting a key that no longer exists returns false instead of throwing.
			Assert.False(DataRepository.RealmProvider.Delete(realm.RealmId));
		}
	}
}

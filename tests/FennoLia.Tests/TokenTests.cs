/*
 * Checks token handling in Repository. Signing on again gives the same token with a newer creation
 * time, an unregistered application key gets Guid.Empty, and a token is accepted by any
 * application of its realm until it is deleted once.
 */
using System;
using System.Threading;
using FennoLia;
using Xunit;

namespace Security.Tests
{
	public class TokenTests
	{
		[Fact]
		public void SecondSignOnGivesSameKeyWithNewerTokenCreated()
		{
			Guid app = Rows.Application(Rows.Realm().RealmId);
			string user = TestRealm.Unique("user");

			Guid first = Repository.CreateToken(app.ToString(), user);
			Assert.NotEqual(Guid.Empty, first);
			DateTime created = Repository.GetToken(first).TokenCreated;
			// The pause of over a second makes the later TokenCreated strictly greater, even if
			// times are kept to the second.
			Thread.Sleep(1100);

			Assert.Equal(first, Repository.CreateToken(app.ToString(), user));
			Assert.True(Repository.GetToken(first).TokenCreated > created);
			// an application key that is not registered issues no token
			Assert.Equal(Guid.Empty, Repository.CreateToken(Guid.NewGuid().ToString(), user));
		}

		[Fact]
		public void TokenHoldsInItsRealmUntilDeleted()
		{
			Guid realm = Rows.Realm().RealmId;
			Guid source = Rows.Application(realm), sibling = Rows.Application(realm);
			Guid stranger = Rows.Application(Rows.Realm().RealmId);
			string user = TestRealm.Unique("user");
			Guid token = Repository.CreateToken(source.ToString(), user);

			// A sibling application in the same realm accepts the token, but an application of
			// another realm gets null.
			Assert.Equal(user, Repository.ValidUserToken(sibling, token.ToString()));
			Assert.Null(Repository.ValidUserToken(stranger, token.ToString()));
			Assert.True(Repository.DeleteUserToken(token));
			// A second delete of the same token returns false.
			Assert.False(Repository.DeleteUserToken(token));
		}
	}
}

/*
 * Round-trips one user profile through Repository. Inserting assigns a nonzero ProfileDataId,
 * lookup uses both the application key and the user name, and an update rewrites the data and the
 * timestamp under the same id.
 */
using System;
using FennoLia;
using FennoLia.Entities;
using Xunit;

namespace Security.Tests
{
	public class ProfileTests
	{
		[Fact]
		public void ProfileDataIsInsertedReadAndUpdated()
		{
			Guid app = Guid.NewGuid();
			string user = TestRealm.Unique("user");

			UserProfileData profile = new UserProfileData { ApplicationKey = app, UserName = user, ProfileData = "<profile a=\"1\" />", LastUpdated = Rows.Added };
			Repository.InsertProfileData(profile);
			Assert.NotEqual(0, profile.ProfileDataId);
			// The same user name under another application key finds nothing, so the key is part
			// of the lookup.
			Assert.Null(Repository.GetUserProfileData(Guid.NewGuid(), user));

			UserProfileData read = Repository.GetUserProfileData(app, user);
			Assert.Equal(new object[] { profile.ProfileDataId, app, user, "<profile a=\"1\" />", Rows.Added },
				new object[] { read.ProfileDataId, read.ApplicationKey, read.UserName, read.ProfileData, read.LastUpdated });

			read.ProfileData = "<profile a=\"2\" />";
			read.LastUpdated = Rows.Added.AddDays(1);
			// The update is made on the object read back, and the check below shows it keeps its
			// ProfileDataId.
			Repository.UpdateProfileData(read);
			UserProfileData updated = Repository.GetUserProfileData(app, user);
			Assert.Equal(new object[] { profile.ProfileDataId, "<profile a=\"2\" />", Rows.Added.AddDays(1) },
				new object[] { updated.ProfileDataId, updated.ProfileData, updated.LastUpdated });
		}
	}
}

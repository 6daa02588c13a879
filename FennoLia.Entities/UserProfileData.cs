using System;
using System.Data;

namespace FennoLia.Entities
{
	/// <summary>
	/// A row of table UserProfileData: profile properties (XML) of a user in an application.
	/// </summary>
	public class UserProfileData : EntityBase, IEntityId<UserProfileDataKey>
	{
		private int profileDataId;
		private Guid applicationKey;
		private string userName;
		private string profileData;
		private DateTime lastUpdated;

		/// <summary>Gets or sets column ProfileDataID, the identity primary key (0 until stored).</summary>
		public int ProfileDataId
		{
			get { return profileDataId; }
			set { SetColumn(ref profileDataId, value); }
		}

		/// <summary>Gets or sets column ApplicationKey.</summary>
		public Guid ApplicationKey
		{
			get { return applicationKey; }
			set { SetColumn(ref applicationKey, value); }
		}

		/// <summary>Gets or sets column UserName.</summary>
		public string UserName
		{
			get { return userName; }
			set { SetColumn(ref userName, value); }
		}

		/// <summary>Gets or sets column ProfileData, the properties as XML (may be null).</summary>
		public string ProfileData
		{
			get { return profileData; }
			set { SetColumn(ref profileData, value); }
		}

		/// <summary>Gets or sets column LastUpdated.</summary>
		public DateTime LastUpdated
		{
			get { return lastUpdated; }
			set { SetColumn(ref lastUpdated, value); }
		}

		/// <summary>Gets the primary key.</summary>
		public UserProfileDataKey EntityId
		{
			get { return new UserProfileDataKey { ProfileDataId = ProfileDataId }; }
		}

		/// <summary>Gets or sets the application named by <see cref="ApplicationKey"/>.</summary>
		public ApplicationDefination ApplicationKeySource { get; set; }
	}

	/// <summary>
	/// The primary key of a <see cref="UserProfileData"/>.
	/// </summary>
	public class UserProfileDataKey : IEntityKey
	{
		/// <summary>Gets or sets the ProfileDataID.</summary>
		public int ProfileDataId { get; set; }
	}

	/// <summary>
	/// The columns of table UserProfileData, numbered from 1 in the order of the result set.
	/// </summary>
	public enum UserProfileDataColumn
	{
		[ColumnEnum("ProfileDataID", typeof(int), DbType.Int32)]
		ProfileDataId = 1,
		[ColumnEnum("ApplicationKey", typeof(Guid), DbType.Guid)]
		ApplicationKey,
		[ColumnEnum("UserName", typeof(string), DbType.String)]
		UserName,
		[ColumnEnum("ProfileData", typeof(string), DbType.String)]
		ProfileData,
		[ColumnEnum("LastUpdated", typeof(DateTime), DbType.DateTime)]
		LastUpdated
	}
}

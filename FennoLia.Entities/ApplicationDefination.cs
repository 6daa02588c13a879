using System;
using System.Data;

namespace FennoLia.Entities
{
	/// <summary>
	/// A row of table ApplicationDefination: an application registered in a realm.
	/// </summary>
	public class ApplicationDefination : EntityBase, IEntityId<ApplicationDefinationKey>
	{
		private Guid applicationKey;
		private string applicationName;
		private Guid realm;
		private int objectSecurity;
		private int fieldLevelSecurity;
		private string ownerRole;
		private int applicationType;
		private int useRealmRole;

		/// <summary>Gets or sets column ApplicationKey, the primary key.</summary>
		public Guid ApplicationKey
		{
			get { return applicationKey; }
			set { SetColumn(ref applicationKey, value); }
		}

		/// <summary>Gets or sets the primary key as stored, used to find the row on update.</summary>
		public Guid OriginalApplicationKey { get; set; }

		/// <summary>Gets or sets column ApplicationName.</summary>
		public string ApplicationName
		{
			get { return applicationName; }
			set { SetColumn(ref applicationName, value); }
		}

		/// <summary>Gets or sets column Realm, the RealmID of the application's realm.</summary>
		public Guid Realm
		{
			get { return realm; }
			set { SetColumn(ref realm, value); }
		}

		/// <summary>Gets or sets column ObjectSecurity.</summary>
		public int ObjectSecurity
		{
			get { return objectSecurity; }
			set { SetColumn(ref objectSecurity, value); }
		}

		/// <summary>Gets or sets column FieldLevelSecurity.</summary>
		public int FieldLevelSecurity
		{
			get { return fieldLevelSecurity; }
			set { SetColumn(ref fieldLevelSecurity, value); }
		}

		/// <summary>Gets or sets column OwnerRole (comma-separated role names).</summary>
		public string OwnerRole
		{
			get { return ownerRole; }
			set { SetColumn(ref ownerRole, value); }
		}

		/// <summary>Gets or sets column ApplicationType.</summary>
		public int ApplicationType
		{
			get { return applicationType; }
			set { SetColumn(ref applicationType, value); }
		}

		/// <summary>Gets or sets column UseRealmRole.</summary>
		public int UseRealmRole
		{
			get { return useRealmRole; }
			set { SetColumn(ref useRealmRole, value); }
		}

		/// <summary>Gets the primary key.</summary>
		public ApplicationDefinationKey EntityId
		{
			get { return new ApplicationDefinationKey { ApplicationKey = ApplicationKey }; }
		}

		/// <summary>Gets or sets the realm named by <see cref="Realm"/>.</summary>
		public Realm RealmSource { get; set; }

		/// <summary>Gets or sets the role mappings of this application.</summary>
		public TList<ApplicationRoleMapping> ApplicationRoleMappingCollection { get; set; }

		/// <summary>Gets or sets the profile data stored for this application.</summary>
		public TList<UserProfileData> UserProfileDataCollection { get; set; }

		/// <summary>Gets or sets the objects of this application.</summary>
		public TList<ObjectDefinition> ObjectDefinitionCollection { get; set; }

		/// <summary>Gets or sets the tokens issued through this application.</summary>
		public TList<SecurityToken> SecurityTokenCollection { get; set; }
	}

	/// <summary>
	/// The primary key of an <see cref="ApplicationDefination"/>.
	/// </summary>
	public class ApplicationDefinationKey : IEntityKey
	{
		/// <summary>Gets or sets the ApplicationKey.</summary>
		public Guid ApplicationKey { get; set; }
	}

	/// <summary>
	/// The columns of table ApplicationDefination, numbered from 1 in the order of the result set.
	/// </summary>
	public enum ApplicationDefinationColumn
	{
		[ColumnEnum("ApplicationKey", typeof(Guid), DbType.Guid)]
		ApplicationKey = 1,
		[ColumnEnum("ApplicationName", typeof(string), DbType.String)]
		ApplicationName,
		[ColumnEnum("Realm", typeof(Guid), DbType.Guid)]
		Realm,
		[ColumnEnum("ObjectSecurity", typeof(int), DbType.Int32)]
		ObjectSecurity,
		[ColumnEnum("FieldLevelSecurity", typeof(int), DbType.Int32)]
		FieldLevelSecurity,
		[ColumnEnum("OwnerRole", typeof(string), DbType.String)]
		OwnerRole,
		[ColumnEnum("ApplicationType", typeof(int), DbType.Int32)]
		ApplicationType,
		[ColumnEnum("UseRealmRole", typeof(int), DbType.Int32)]
		UseRealmRole
	}
}

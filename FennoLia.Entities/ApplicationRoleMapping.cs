using System;
using System.Data;

namespace FennoLia.Entities
{
	/// <summary>
	/// A row of table ApplicationRoleMapping: maps an application role to a realm group.
	/// </summary>
	public class ApplicationRoleMapping : EntityBase, IEntityId<ApplicationRoleMappingKey>
	{
		private int roleMappingId;
		private Guid applicationKey;
		private string roleName;
		private string realmGroupName;

		/// <summary>Gets or sets column RoleMappingID, the identity primary key.</summary>
		public int RoleMappingId
		{
			get { return roleMappingId; }
			set { SetColumn(ref roleMappingId, value); }
		}

		/// <summary>Gets or sets column ApplicationKey.</summary>
		public Guid ApplicationKey
		{
			get { return applicationKey; }
			set { SetColumn(ref applicationKey, value); }
		}

		/// <summary>Gets or sets column RoleName, the application role.</summary>
		public string RoleName
		{
			get { return roleName; }
			set { SetColumn(ref roleName, value); }
		}

		/// <summary>Gets or sets column RealmGroupName, the realm role it maps to.</summary>
		public string RealmGroupName
		{
			get { return realmGroupName; }
			set { SetColumn(ref realmGroupName, value); }
		}

		/// <summary>Gets the primary key.</summary>
		public ApplicationRoleMappingKey EntityId
		{
			get { return new ApplicationRoleMappingKey { RoleMappingId = RoleMappingId }; }
		}

		/// <summary>Gets or sets the application named by <see cref="ApplicationKey"/>.</summary>
		public ApplicationDefination ApplicationKeySource { get; set; }
	}

	/// <summary>
	/// The primary key of an <see cref="ApplicationRoleMapping"/>.
	/// </summary>
	public class ApplicationRoleMappingKey : IEntityKey
	{
		/// <summary>Gets or sets the RoleMappingID.</summary>
		public int RoleMappingId { get; set; }
	}

	/// <summary>
	/// The columns of table ApplicationRoleMapping, numbered from 1 in the order of the result set.
	/// </summary>
	public enum ApplicationRoleMappingColumn
	{
		[ColumnEnum("RoleMappingID", typeof(int), DbType.Int32)]
		RoleMappingId = 1,
		[ColumnEnum("ApplicationKey", typeof(Guid), DbType.Guid)]
		ApplicationKey,
		[ColumnEnum("RoleName", typeof(string), DbType.String)]
		RoleName,
		[ColumnEnum("RealmGroupName", typeof(string), DbType.String)]
		RealmGroupName
	}
}

using System;
using System.Data;

namespace FennoLia.Entities
{
	/// <summary>
	/// A row of table FieldACL: whether a role may read or update a field of its own and of all instances.
	/// </summary>
	public class FieldAcl : EntityBase, IEntityId<FieldAclKey>
	{
		private int fieldAclid;
		private Guid fieldId;
		private string roleName;
		private bool ownAllowRead;
		private bool ownAllowUpdate;
		private bool allAllowRead;
		private bool allAllowUpdate;
		private DateTime added;

		/// <summary>Gets or sets column FieldACLID, the identity primary key.</summary>
		public int FieldAclid
		{
			get { return fieldAclid; }
			set { SetColumn(ref fieldAclid, value); }
		}

		/// <summary>Gets or sets column FieldID.</summary>
		public Guid FieldId
		{
			get { return fieldId; }
			set { SetColumn(ref fieldId, value); }
		}

		/// <summary>Gets or sets column RoleName.</summary>
		public string RoleName
		{
			get { return roleName; }
			set { SetColumn(ref roleName, value); }
		}

		/// <summary>Gets or sets column Own_AllowRead.</summary>
		public bool OwnAllowRead
		{
			get { return ownAllowRead; }
			set { SetColumn(ref ownAllowRead, value); }
		}

		/// <summary>Gets or sets column Own_AllowUpdate.</summary>
		public bool OwnAllowUpdate
		{
			get { return ownAllowUpdate; }
			set { SetColumn(ref ownAllowUpdate, value); }
		}

		/// <summary>Gets or sets column All_AllowRead.</summary>
		public bool AllAllowRead
		{
			get { return allAllowRead; }
			set { SetColumn(ref allAllowRead, value); }
		}

		/// <summary>Gets or sets column All_AllowUpdate.</summary>
		public bool AllAllowUpdate
		{
			get { return allAllowUpdate; }
			set { SetColumn(ref allAllowUpdate, value); }
		}

		/// <summary>Gets or sets column Added.</summary>
		public DateTime Added
		{
			get { return added; }
			set { SetColumn(ref added, value); }
		}

		/// <summary>Gets the primary key.</summary>
		public FieldAclKey EntityId
		{
			get { return new FieldAclKey { FieldAclid = FieldAclid }; }
		}

		/// <summary>Gets or sets the field named by <see cref="FieldId"/>.</summary>
		public FieldDefinition FieldIdSource { get; set; }
	}

	/// <summary>
	/// The primary key of a <see cref="FieldAcl"/>.
	/// </summary>
	public class FieldAclKey : IEntityKey
	{
		/// <summary>Gets or sets the FieldACLID.</summary>
		public int FieldAclid { get; set; }
	}

	/// <summary>
	/// The columns of table FieldACL.
	/// </summary>
	public enum FieldAclColumn
	{
		[ColumnEnum("FieldACLID", typeof(int), DbType.Int32)]
		FieldAclid = 1,
		[ColumnEnum("FieldID", typeof(Guid), DbType.Guid)]
		FieldId,
		[ColumnEnum("RoleName", typeof(string), DbType.String)]
		RoleName,
		[ColumnEnum("Own_AllowRead", typeof(bool), DbType.Boolean)]
		OwnAllowRead,
		[ColumnEnum("Own_AllowUpdate", typeof(bool), DbType.Boolean)]
		OwnAllowUpdate,
		[ColumnEnum("All_AllowRead", typeof(bool), DbType.Boolean)]
		AllAllowRead,
		[ColumnEnum("All_AllowUpdate", typeof(bool), DbType.Boolean)]
		AllAllowUpdate,
		[ColumnEnum("Added", typeof(DateTime), DbType.DateTime)]
		Added
	}
}

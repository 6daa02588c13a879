using System;
using System.Data;

namespace FennoLia.Entities
{
	/// <summary>
	/// A row of table ObjectACL: what a role may do with its own and with all instances of an object.
	/// </summary>
	public class ObjectAcl : EntityBase, IEntityId<ObjectAclKey>
	{
		private int objectAclid;
		private Guid objectId;
		private string roleName;
		private bool ownAllowRead;
		private bool ownAllowCreate;
		private bool ownAllowUpdate;
		private bool ownAllowDelete;
		private bool allAllowRead;
		private bool allAllowCreate;
		private bool allAllowUpdate;
		private bool allAllowDelete;
		private DateTime added;

		/// <summary>Gets or sets column ObjectACLID, the identity primary key.</summary>
		public int ObjectAclid
		{
			get { return objectAclid; }
			set { SetColumn(ref objectAclid, value); }
		}

		/// <summary>Gets or sets column ObjectID.</summary>
		public Guid ObjectId
		{
			get { return objectId; }
			set { SetColumn(ref objectId, value); }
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

		/// <summary>Gets or sets column Own_AllowCreate.</summary>
		public bool OwnAllowCreate
		{
			get { return ownAllowCreate; }
			set { SetColumn(ref ownAllowCreate, value); }
		}

		/// <summary>Gets or sets column Own_AllowUpdate.</summary>
		public bool OwnAllowUpdate
		{
			get { return ownAllowUpdate; }
			set { SetColumn(ref ownAllowUpdate, value); }
		}

		/// <summary>Gets or sets column Own_AllowDelete.</summary>
		public bool OwnAllowDelete
		{
			get { return ownAllowDelete; }
			set { SetColumn(ref ownAllowDelete, value); }
		}

		/// <summary>Gets or sets column All_AllowRead.</summary>
		public bool AllAllowRead
		{
			get { return allAllowRead; }
			set { SetColumn(ref allAllowRead, value); }
		}

		/// <summary>Gets or sets column All_AllowCreate.</summary>
		public bool AllAllowCreate
		{
			get { return allAllowCreate; }
			set { SetColumn(ref allAllowCreate, value); }
		}

		/// <summary>Gets or sets column All_AllowUpdate.</summary>
		public bool AllAllowUpdate
		{
			get { return allAllowUpdate; }
			set { SetColumn(ref allAllowUpdate, value); }
		}

		/// <summary>Gets or sets column All_AllowDelete.</summary>
		public bool AllAllowDelete
		{
			get { return allAllowDelete; }
			set { SetColumn(ref allAllowDelete, value); }
		}

		/// <summary>Gets or sets column Added.</summary>
		public DateTime Added
		{
			get { return added; }
			set { SetColumn(ref added, value); }
		}

		/// <summary>Gets the primary key.</summary>
		public ObjectAclKey EntityId
		{
			get { return new ObjectAclKey { ObjectAclid = ObjectAclid }; }
		}

		/// <summary>Gets or sets the object named by <see cref="ObjectId"/>.</summary>
		public ObjectDefinition ObjectIdSource { get; set; }
	}

	/// <summary>
	/// The primary key of an <see cref="ObjectAcl"/>.
	/// </summary>
	public class ObjectAclKey : IEntityKey
	{
		/// <summary>Gets or sets the ObjectACLID.</summary>
		public int ObjectAclid { get; set; }
	}

	/// <summary>
	/// The columns of table ObjectACL, numbered from 1 in the order of the result set.
	/// </summary>
	public enum ObjectAclColumn
	{
		[ColumnEnum("ObjectACLID", typeof(int), DbType.Int32)]
		ObjectAclid = 1,
		[ColumnEnum("ObjectID", typeof(Guid), DbType.Guid)]
		ObjectId,
		[ColumnEnum("RoleName", typeof(string), DbType.String)]
		RoleName,
		[ColumnEnum("Own_AllowRead", typeof(bool), DbType.Boolean)]
		OwnAllowRead,
		[ColumnEnum("Own_AllowCreate", typeof(bool), DbType.Boolean)]
		OwnAllowCreate,
		[ColumnEnum("Own_AllowUpdate", typeof(bool), DbType.Boolean)]
		OwnAllowUpdate,
		[ColumnEnum("Own_AllowDelete", typeof(bool), DbType.Boolean)]
		OwnAllowDelete,
		[ColumnEnum("All_AllowRead", typeof(bool), DbType.Boolean)]
		AllAllowRead,
		[ColumnEnum("All_AllowCreate", typeof(bool), DbType.Boolean)]
		AllAllowCreate,
		[ColumnEnum("All_AllowUpdate", typeof(bool), DbType.Boolean)]
		AllAllowUpdate,
		[ColumnEnum("All_AllowDelete", typeof(bool), DbType.Boolean)]
		AllAllowDelete,
		[ColumnEnum("Added", typeof(DateTime), DbType.DateTime)]
		Added
	}
}

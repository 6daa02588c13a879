using System;
using System.Data;

namespace FennoLia.Entities
{
	/// <summary>
	/// Holds the <see cref="Realm"/> column of a realm; C# allows no member named like its own
	/// class, so <see cref="Realm"/> inherits it from here.
	/// </summary>
	public abstract class RealmBase : EntityBase
	{
		private string realm;

		/// <summary>Gets or sets the realm name (column Realm).</summary>
		public string Realm
		{
			get { return realm; }
			set { SetColumn(ref realm, value); }
		}
	}

	/// <summary>
	/// A row of table Realm: a group of applications sharing one membership and role provider.
	/// </summary>
	public class Realm : RealmBase, IEntityId<RealmKey>
	{
		private Guid realmId;
		private string authenticationProviderName;
		private string roleProviderName;
		private int tokenLife;
		private Guid? adminApplication;

		/// <summary>Gets or sets column RealmID, the primary key.</summary>
		public Guid RealmId
		{
			get { return realmId; }
			set { SetColumn(ref realmId, value); }
		}

		/// <summary>Gets or sets the primary key as stored, used to find the row on update.</summary>
		public Guid OriginalRealmId { get; set; }

		/// <summary>Gets or sets column AuthenticationProviderName.</summary>
		public string AuthenticationProviderName
		{
			get { return authenticationProviderName; }
			set { SetColumn(ref authenticationProviderName, value); }
		}

		/// <summary>Gets or sets column RoleProviderName.</summary>
		public string RoleProviderName
		{
			get { return roleProviderName; }
			set { SetColumn(ref roleProviderName, value); }
		}

		/// <summary>Gets or sets column TokenLife.</summary>
		public int TokenLife
		{
			get { return tokenLife; }
			set { SetColumn(ref tokenLife, value); }
		}

		/// <summary>Gets or sets column AdminApplication.</summary>
		public Guid? AdminApplication
		{
			get { return adminApplication; }
			set { SetColumn(ref adminApplication, value); }
		}

		/// <summary>Gets the primary key.</summary>
		public RealmKey EntityId
		{
			get { return new RealmKey { RealmId = RealmId }; }
		}

		/// <summary>Gets or sets the applications of this realm.</summary>
		public TList<ApplicationDefination> ApplicationDefinationCollection { get; set; }

		/// <summary>Gets or sets the tokens issued in this realm.</summary>
		public TList<SecurityToken> SecurityTokenCollection { get; set; }
	}

	/// <summary>
	/// The primary key of a <see cref="Realm"/>.
	/// </summary>
	public class RealmKey : IEntityKey
	{
		/// <summary>Gets or sets the RealmID.</summary>
		public Guid RealmId { get; set; }
	}

	/// <summary>
	/// The columns of table Realm.
	/// </summary>
	public enum RealmColumn
	{
		[ColumnEnum("RealmID", typeof(Guid), DbType.Guid)]
		RealmId = 1,
		[ColumnEnum("Realm", typeof(string), DbType.String)]
		Realm,
		[ColumnEnum("AuthenticationProviderName", typeof(string), DbType.String)]
		AuthenticationProviderName,
		[ColumnEnum("RoleProviderName", typeof(string), DbType.String)]
		RoleProviderName,
		[ColumnEnum("TokenLife", typeof(int), DbType.Int32)]
		TokenLife,
		[ColumnEnum("AdminApplication", typeof(Guid), DbType.Guid)]
		AdminApplication
	}
}

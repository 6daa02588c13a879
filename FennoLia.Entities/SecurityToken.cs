using System;
using System.Data;

namespace FennoLia.Entities
{
	/// <summary>
	/// A row of table SecurityToken: a sign-in token issued to a user through an application.
	/// </summary>
	public class SecurityToken : EntityBase, IEntityId<SecurityTokenKey>
	{
		private Guid tokenKey;
		private Guid realm;
		private Guid sourceApplication;
		private DateTime tokenCreated;
		private string userName;

		/// <summary>Gets or sets column TokenKey, the primary key.</summary>
		public Guid TokenKey
		{
			get { return tokenKey; }
			set { SetColumn(ref tokenKey, value); }
		}

		/// <summary>Gets or sets the primary key as stored, used to find the row on update.</summary>
		public Guid OriginalTokenKey { get; set; }

		/// <summary>Gets or sets column Realm.</summary>
		public Guid Realm
		{
			get { return realm; }
			set { SetColumn(ref realm, value); }
		}

		/// <summary>Gets or sets column SourceApplication.</summary>
		public Guid SourceApplication
		{
			get { return sourceApplication; }
			set { SetColumn(ref sourceApplication, value); }
		}

		/// <summary>Gets or sets column TokenCreated.</summary>
		public DateTime TokenCreated
		{
			get { return tokenCreated; }
			set { SetColumn(ref tokenCreated, value); }
		}

		/// <summary>Gets or sets column UserName.</summary>
		public string UserName
		{
			get { return userName; }
			set { SetColumn(ref userName, value); }
		}

		/// <summary>Gets the primary key.</summary>
		public SecurityTokenKey EntityId
		{
			get { return new SecurityTokenKey { TokenKey = TokenKey }; }
		}

		/// <summary>Gets or sets the application named by <see cref="SourceApplication"/>.</summary>
		public ApplicationDefination SourceApplicationSource { get; set; }

		/// <summary>Gets or sets the realm named by <see cref="Realm"/>.</summary>
		public Realm RealmSource { get; set; }
	}

	/// <summary>
	/// The primary key of a <see cref="SecurityToken"/>.
	/// </summary>
	public class SecurityTokenKey : IEntityKey
	{
		/// <summary>Gets or sets the TokenKey.</summary>
		public Guid TokenKey { get; set; }
	}

	/// <summary>
	/// The columns of table SecurityToken.
	/// </summary>
	public enum SecurityTokenColumn
	{
		[ColumnEnum("TokenKey", typeof(Guid), DbType.Guid)]
		TokenKey = 1,
		[ColumnEnum("Realm", typeof(Guid), DbType.Guid)]
		Realm,
		[ColumnEnum("SourceApplication", typeof(Guid), DbType.Guid)]
		SourceApplication,
		[ColumnEnum("TokenCreated", typeof(DateTime), DbType.DateTime)]
		TokenCreated,
		[ColumnEnum("UserName", typeof(string), DbType.String)]
		UserName
	}
}

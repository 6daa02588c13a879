using System.Data.SqlClient;
using System.Data.Common;

using Microsoft.Practices.EnterpriseLibrary.Data;
using FennoLia.Entities;
using FennoLia.Data;
using FennoLia.Data.Bases;

namespace FennoLia.Data.Bases
{
	///<summary>
	/// This class is the base class for providers that access the <see cref="FieldAcl"/> class.
	///</summary>
	public abstract class FieldAclProviderBase : FieldAclProviderBaseCore
	{
		#region Constructors		

		///<summary>
		/// Initializes a new instance of the <see cref="FieldAclProviderBase"/> class.
		///</summary>
		protected FieldAclProviderBase() : base()
		{
		}
		#endregion			
	}
}

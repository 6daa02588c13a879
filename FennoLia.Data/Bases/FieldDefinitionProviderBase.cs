using System.Data.SqlClient;
using System.Data.Common;

using Microsoft.Practices.EnterpriseLibrary.Data;

using FennoLia.Entities;
using FennoLia.Data;
using FennoLia.Data.Bases;

namespace FennoLia.Data.Bases
{	
	///<summary>
	/// This class is the base class for providers that access the <see cref="FieldDefinition"/> class.
	///</summary>
	public abstract class FieldDefinitionProviderBase : FieldDefinitionProviderBaseCore
	{
		#region Constructors		

		///<summary>
		/// Initializes a new instance of the <see cref="FieldDefinitionProviderBase"/> class.
		///</summary>
		protected FieldDefinitionProviderBase() : base() 
		{
		}
		#endregion
	} // end class
} // end namespace

using System;
using System.Data.SqlClient;
using System.Data.Common;
using FennoLia.Entities;
using FennoLia.Data;

namespace FennoLia.Data.Bases
{
	///<summary>
	/// A list of columns to sort on for the UserProfileDataDataSource object.
	///</summary>
	[System.CLSCompliant(true)]
    public class UserProfileDataSortBuilder : SqlSortBuilder<UserProfileDataColumn>
	{
        /// <summary>
        /// UserProfileDataSortBuilder constructor
        /// </summary>
		public UserProfileDataSortBuilder() : base() {}
	}
	
	
}

/*
 * Declares a concrete data provider class that inherits all its behaviour from its base and adds
 * only a pass-through constructor.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;

using FennoLia.Entities;
using System.ComponentModel;
#region CodeRoot

namespace FennoLia.Data.SqlClient
{
    [DataObject(true)]
    [CLSCompliant(true)]
    public class SqlFieldDefinitionProvider : SqlFieldDefinitionProviderBase
    {
        /// <summary>
        /// Hands all three arguments unchanged to the base constructor, without checking them.
        /// </summary>
        public SqlFieldDefinitionProvider(string connectionString, bool useStoredProcedure, string providerInvariantName)
            : base(connectionString, useStoredProcedure, providerInvariantName)
        {
        }
    }
}
#endregion

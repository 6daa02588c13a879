/*
 * Gives a concrete, instantiable provider whose only code of its own is a constructor passing the
 * connection string, stored-procedure flag and provider invariant name straight to its base class.
 */
namespace FennoLia.Data.SqlClient
{
    using System;
    using System.Runtime.CompilerServices;
    using System.ComponentModel;
    using System.Security.Cryptography;
    /// <summary>
    /// The DataObject attribute lets designer data-source tools offer this class; every other
    /// member is inherited unchanged.
    /// </summary>
    [CLSCompliantAttribute(true), DataObjectAttribute]
    public class SqlApplicationDefinationProvider : SqlApplicationDefinationProviderBase
    {
        // Methods
        public SqlApplicationDefinationProvider(string connectionString, bool useStoredProcedure, string providerInvariantName) : base(connectionString, useStoredProcedure, providerInvariantName)
        {
        }
    }
 
}

// Stand-in for Enterprise Library Data (not served here): the members that the FennoLia data
// layer calls. SQL Server cannot be had, so SqlDatabase hands every command on to MariaDB
// through MySqlConnector; a procedure name such as dbo.uspRealm_Find names procedure
// uspRealm_Find in database dbo.
using System;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public abstract class Database
    {
        protected Database(string connectionString, DbProviderFactory factory)
        {
            ConnectionString = connectionString;
            Factory = factory;
        }

        public string ConnectionString { get; private set; }

        protected DbProviderFactory Factory { get; private set; }

        public DbConnection CreateConnection()
        {
            DbConnection connection = Factory.CreateConnection();
            connection.ConnectionString = ConnectionString;
            return connection;
        }

        public DbCommand GetStoredProcCommand(string storedProcedureName)
        {
            return CreateCommand(storedProcedureName, CommandType.StoredProcedure);
        }

        public DbCommand GetSqlStringCommand(string query)
        {
            return CreateCommand(query, CommandType.Text);
        }

        private DbCommand CreateCommand(string text, CommandType type)
        {
            DbCommand command = Factory.CreateCommand();
            command.CommandText = text;
            command.CommandType = type;
            return command;
        }

        /// <summary>
        /// Names are passed on unchanged; Enterprise Library's SqlDatabase puts an @ in front of a
        /// parameter name that lacks one, which this stub does not do.
        /// </summary>
        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            AddParameter(command, name, dbType, 0, ParameterDirection.Input, value);
        }

        public void AddOutParameter(DbCommand command, string name, DbType dbType, int size)
        {
            AddParameter(command, name, dbType, size, ParameterDirection.Output, DBNull.Value);
        }

        private void AddParameter(DbCommand command, string name, DbType dbType, int size, ParameterDirection direction, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = dbType;
            parameter.Size = size;
            parameter.Direction = direction;
            parameter.Value = ToDbValue(dbType, value);
            command.Parameters.Add(parameter);
        }

        public void SetParameterValue(DbCommand command, string name, object value)
        {
            DbParameter parameter = command.Parameters[name];
            parameter.Value = ToDbValue(parameter.DbType, value);
        }

        public object GetParameterValue(DbCommand command, string name)
        {
            return command.Parameters[name].Value;
        }

        /// <summary>Null becomes DBNull; text given for a typed parameter is converted to that type.</summary>
        private static object ToDbValue(DbType dbType, object value)
        {
            if (value == null || value == DBNull.Value)
                return DBNull.Value;
            string text = value as string;
            if (text == null)
                return value;
            switch (dbType)
            {
                case DbType.Int32: return Convert.ToInt32(text);
                // Text "1" and "0" are taken as Boolean here, and text for Int32, DateTime and
                // Guid parameters is parsed on the spot, so bad text throws when the parameter is
                // added; Enterprise Library stores the value as given.
                case DbType.Boolean: return text == "1" || (text != "0" && Convert.ToBoolean(text));
                case DbType.DateTime: return Convert.ToDateTime(text);
                case DbType.Guid: return new Guid(text);
                default: return value;
            }
        }

        public IDataReader ExecuteReader(DbCommand command)
        {
            DbConnection connection = CreateConnection();
            connection.Open();
            command.Connection = connection;
            try
            {
                return command.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                connection.Close();
                throw;
            }
        }

        public IDataReader ExecuteReader(DbCommand command, DbTransaction transaction)
        {
            command.Connection = transaction.Connection;
            command.Transaction = transaction;
            return command.ExecuteReader();
        }

        public int ExecuteNonQuery(DbCommand command)
        {
            using (DbConnection connection = CreateConnection())
            {
                connection.Open();
                command.Connection = connection;
                return command.ExecuteNonQuery();
            }
        }

        public int ExecuteNonQuery(DbCommand command, DbTransaction transaction)
        {
            command.Connection = transaction.Connection;
            command.Transaction = transaction;
            return command.ExecuteNonQuery();
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Data.Sql
{
    public class SqlDatabase : Database
    {
        public SqlDatabase(string connectionString)
            : base(connectionString, MySqlConnectorFactory.Instance)
        {
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Data.Configuration
{
    // A namespace reaches other assemblies only through a type; FennoLia.Data names this one in a using.
    internal static class NamespaceMarker
    {
    }
}

/*
 * REPLACEMENT for Enterprise Library Data (not served by NuGet): a small working replacement with
 * only the members that 001 calls. Database runs commands through an ADO.NET provider factory;
 * SqlDatabase uses SqlClient, and DatabaseFactory builds a database from a connectionStrings entry.
 * GetStoredProcCommand(name, values) asks the server for the procedure's parameters and fills them
 * in order with the values.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public class Database
    {
        readonly string connectionString;
        readonly DbProviderFactory factory;

        public Database(string connectionString, DbProviderFactory dbProviderFactory)
        {
            this.connectionString = connectionString;
            factory = dbProviderFactory;
        }

        public DbProviderFactory DbProviderFactory
        {
            get { return factory; }
        }

        DbConnection CreateConnection()
        {
            DbConnection connection = factory.CreateConnection();
            connection.ConnectionString = connectionString;
            return connection;
        }

        DbCommand CreateCommand(CommandType commandType, string commandText)
        {
            DbCommand command = factory.CreateCommand();
            command.CommandType = commandType;
            command.CommandText = commandText;
            return command;
        }

        public DbCommand GetStoredProcCommand(string storedProcedureName)
        {
            return CreateCommand(CommandType.StoredProcedure, storedProcedureName);
        }

        /// <summary>
        /// Values are matched in order to the parameters the server reports, skipping the return
        /// value; a missing or null value becomes DBNull and extra values are dropped, whereas
        /// Enterprise Library throws when the number of values differs from the number of
        /// parameters.
        /// </summary>
        public DbCommand GetStoredProcCommand(string storedProcedureName, params object[] parameterValues)
        {
            DbCommand command = GetStoredProcCommand(storedProcedureName);
            using (DbConnection connection = CreateConnection())
            {
                connection.Open();
                command.Connection = connection;
                // Parameters are asked of the server on each call here, while Enterprise Library
                // caches derived parameters per procedure and connection string.
                DeriveParameters(command);
                command.Connection = null;
            }
            int value = 0;
            foreach (DbParameter parameter in command.Parameters)
            {
                if (parameter.Direction == ParameterDirection.ReturnValue)
                    continue;
                parameter.Value = value < parameterValues.Length && parameterValues[value] != null ? parameterValues[value] : DBNull.Value;
                value++;
            }
            return command;
        }

        protected virtual void DeriveParameters(DbCommand command)
        {
            DbCommandBuilder builder = factory.CreateCommandBuilder();
            builder.GetType().GetMethod("DeriveParameters", new[] { command.GetType() }).Invoke(null, new object[] { command });
        }

        public DbCommand GetSqlStringCommand(string query)
        {
            return CreateCommand(CommandType.Text, query);
        }

        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = dbType;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        T Run<T>(DbCommand command, Func<DbCommand, T> run)
        {
            using (DbConnection connection = CreateConnection())
            {
                connection.Open();
                command.Connection = connection;
                try
                {
                    return run(command);
                }
                finally
                {
                    command.Connection = null;
                }
            }
        }

        public void LoadDataSet(DbCommand command, DataSet dataSet, string tableName)
        {
            LoadDataSet(command, dataSet, new[] { tableName });
        }

        public void LoadDataSet(DbCommand command, DataSet dataSet, string[] tableNames)
        {
            Run(command, c =>
            {
                DbDataAdapter adapter = factory.CreateDataAdapter();
                adapter.SelectCommand = c;
                for (int i = 0; i < tableNames.Length; i++)
                    adapter.TableMappings.Add(i == 0 ? "Table" : "Table" + i, tableNames[i]);
                return adapter.Fill(dataSet);
            });
        }

        public DataSet ExecuteDataSet(DbCommand command)
        {
            DataSet dataSet = new DataSet();
            LoadDataSet(command, dataSet, "Table");
            return dataSet;
        }

        public DataSet ExecuteDataSet(string storedProcedureName, params object[] parameterValues)
        {
            return ExecuteDataSet(GetStoredProcCommand(storedProcedureName, parameterValues));
        }

        public DataSet ExecuteDataSet(CommandType commandType, string commandText)
        {
            return ExecuteDataSet(CreateCommand(commandType, commandText));
        }

        public int ExecuteNonQuery(CommandType commandType, string commandText)
        {
            return ExecuteNonQuery(CreateCommand(commandType, commandText));
        }

        public int ExecuteNonQuery(DbCommand command)
        {
            return Run(command, c => c.ExecuteNonQuery());
        }

        public int ExecuteNonQuery(string storedProcedureName, params object[] parameterValues)
        {
            return ExecuteNonQuery(GetStoredProcCommand(storedProcedureName, parameterValues));
        }

        public object ExecuteScalar(DbCommand command)
        {
            return Run(command, c => c.ExecuteScalar());
        }

        public object ExecuteScalar(string storedProcedureName, params object[] parameterValues)
        {
            return ExecuteScalar(GetStoredProcCommand(storedProcedureName, parameterValues));
        }
    }

    public static class DatabaseFactory
    {
        /// <summary>
        /// The database of the named connectionStrings entry: SqlClient when the entry names it
        /// or no provider, otherwise the provider that DbProviderFactories registers.
        /// </summary>
        public static Database CreateDatabase(string name)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name];
            if (settings == null)
                throw new ConfigurationErrorsException("No connection string named '" + name + "' in the configuration.");
            if (string.IsNullOrEmpty(settings.ProviderName) || settings.ProviderName == "System.Data.SqlClient")
                return new Sql.SqlDatabase(settings.ConnectionString);
            return new Database(settings.ConnectionString, DbProviderFactories.GetFactory(settings.ProviderName));
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Data.Sql
{
    public class SqlDatabase : Database
    {
        public SqlDatabase(string connectionString) : base(connectionString, SqlClientFactory.Instance)
        {
        }

        protected override void DeriveParameters(DbCommand command)
        {
            SqlCommandBuilder.DeriveParameters((SqlCommand)command);
        }
    }
}

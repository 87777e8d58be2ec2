/*
 * Runs SQL Server commands in one of two modes. The overloads that take a connection string open a
 * new connection for each call, and the using blocks close it along with the command. The
 * SqlTransaction overloads run on the transaction's existing connection and leave it open. Every
 * public method builds its command through CreateCommand, executes it, and clears the command's
 * parameters before it returns.
 */
using System.Data;
using System.Data.SqlClient;

namespace Innovation.Dal
{
	/// <summary>
	/// SQL Server 数据访问帮助类。连接字符串的重载自己打开并关闭连接；
	/// SqlTransaction 的重载在该事务的连接上执行，提交或回滚由调用方负责。
	/// </summary>
	public static class SqlHelper
	{
		/// <summary>
		/// 执行命令，返回首行首列的值（没有结果行时为 null）
		/// </summary>
		public static object ExecuteScalar(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
		{
			using (SqlConnection connection = new SqlConnection(connectionString))
			using (SqlCommand command = CreateCommand(connection, null, commandType, commandText, commandParameters))
			{
				// The command was built against a closed connection, so the connection must be
				// opened before it executes.
				connection.Open();
				object result = command.ExecuteScalar();
				// Clearing detaches the caller's SqlParameter objects from this command. A
				// SqlParameter can belong to only one parameter collection at a time, so this lets
				// the same array be attached to another command later.
				command.Parameters.Clear();
				return result;
			}
		}

		/// <summary>
		/// 在事务中执行命令，返回首行首列的值（没有结果行时为 null）
		/// </summary>
		public static object ExecuteScalar(SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
		{
			// There is no Open here, because the transaction's connection must already be open.
			// The connection is not disposed either, so the caller can run more commands in the
			// same transaction.
			using (SqlCommand command = CreateCommand(transaction.Connection, transaction, commandType, commandText, commandParameters))
			{
				object result = command.ExecuteScalar();
				command.Parameters.Clear();
				return result;
			}
		}

		/// <summary>
		/// 执行命令，返回受影响的行数
		/// </summary>
		public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
		{
			using (SqlConnection connection = new SqlConnection(connectionString))
			using (SqlCommand command = CreateCommand(connection, null, commandType, commandText, commandParameters))
			{
				connection.Open();
				int result = command.ExecuteNonQuery();
				command.Parameters.Clear();
				return result;
			}
		}

		/// <summary>
		/// 在事务中执行命令，返回受影响的行数
		/// </summary>
		public static int ExecuteNonQuery(SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
		{
			using (SqlCommand command = CreateCommand(transaction.Connection, transaction, commandType, commandText, commandParameters))
			{
				int result = command.ExecuteNonQuery();
				command.Parameters.Clear();
				return result;
			}
		}

		/// <summary>
		/// 执行查询，用 SqlDataAdapter 把所有结果集填入一个 DataSet
		/// </summary>
		public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
		{
			using (SqlConnection connection = new SqlConnection(connectionString))
			using (SqlCommand command = CreateCommand(connection, null, commandType, commandText, commandParameters))
			using (SqlDataAdapter adapter = new SqlDataAdapter(command))
			{
				// The connection is opened explicitly. Fill leaves an already open connection
				// open, and the using block then closes it.
				connection.Open();
				DataSet ds = new DataSet();
				// Fill adds one DataTable to the DataSet for each result set the command returns.
				adapter.Fill(ds);
				command.Parameters.Clear();
				return ds;
			}
		}

		/// <summary>
		/// 创建命令并附加参数
		/// </summary>
		private static SqlCommand CreateCommand(SqlConnection connection, SqlTransaction transaction, CommandType commandType, string commandText, SqlParameter[] commandParameters)
		{
			SqlCommand command = new SqlCommand(commandText, connection);
			command.CommandType = commandType;
			// The connection-string overloads pass null here. The transactional overloads must
			// pass the transaction that owns the given connection, or execution fails.
			command.Transaction = transaction;
			// A null array adds no parameters. Otherwise the elements are added in array order, as
			// the same objects, with nothing filtered out.
			if (commandParameters != null)
			{
				foreach (SqlParameter parameter in commandParameters)
				{
					command.Parameters.Add(parameter);
				}
			}
			return command;
		}
	}
}

using System;
using System.Data.SqlClient;

namespace DentalLibrary
{
	/// <summary>
	/// 数据库连接初始化类：保存调用方设置的连接字符串，以及一个连接和一个命令对象。
	/// 由它创建的每个 OrderDB / ProcedureDB 都借用这同一对连接和命令。
	/// </summary>
	public class ConnectionInit
	{
		private String connectionString = "";

		private SqlConnection connection;

		private SqlCommand command;

		/// <summary>
		/// The connection is made without its string; OrderDB and ProcedureDB set it from
		/// getConnectionString, so a malformed string fails there as a can-not-create error.
		/// </summary>
		public ConnectionInit(String connectionString)
		{
			this.connectionString = connectionString;
			this.connection = new SqlConnection();
			this.command = new SqlCommand();
		}

		public SqlConnection getConnection()
		{
			return connection;
		}

		public String getConnectionString()
		{
			return connectionString;
		}

		public SqlCommand getCommand()
		{
			return command;
		}
	}
}

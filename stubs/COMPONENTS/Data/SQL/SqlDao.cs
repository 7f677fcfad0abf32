// Stand-in for the generator's component library COMPONENTS.Data.SQL: the data access object, here over MariaDB.
using System.Collections.Generic;
using System.Data;
using MySqlConnector;

namespace COMPONENTS.Data.SQL
{
	public class SqlDao
	{
		static readonly Dictionary<string, DataTable> Schemas = new Dictionary<string, DataTable>();
		readonly string ConnectionString;

		public SqlDao(string ConnectionString)
		{
			this.ConnectionString = ConnectionString;
		}

		public string PoeColAspas(string Name)
		{
			return "`" + Name.Replace("`", "``") + "`";
		}

		MySqlCommand Command(MySqlConnection Connection, string Sql, object[] Parameters)
		{
			MySqlCommand cmd = new MySqlCommand(Sql, Connection);
			for (int i = 0; i < Parameters.Length; i++) cmd.Parameters.AddWithValue("@p" + i, Parameters[i]);
			return cmd;
		}

		/// <summary>Runs a query whose values are the parameters @p0, @p1...</summary>
		public DataTable Select(string Sql, params object[] Parameters)
		{
			using (MySqlConnection cn = new MySqlConnection(ConnectionString))
			{
				DataTable table = new DataTable();
				new MySqlDataAdapter(Command(cn, Sql, Parameters)).Fill(table);
				return table;
			}
		}

		public object Scalar(string Sql, params object[] Parameters)
		{
			using (MySqlConnection cn = new MySqlConnection(ConnectionString))
			{
				cn.Open();
				return Command(cn, Sql, Parameters).ExecuteScalar();
			}
		}

		public int Execute(string Sql, params object[] Parameters)
		{
			using (MySqlConnection cn = new MySqlConnection(ConnectionString))
			{
				cn.Open();
				return Command(cn, Sql, Parameters).ExecuteNonQuery();
			}
		}

		/// <summary>The columns of a table, with its primary key, read once.</summary>
		public DataTable Schema(string Table)
		{
			lock (Schemas)
			{
				DataTable schema;
				if (!Schemas.TryGetValue(Table, out schema))
				{
					using (MySqlConnection cn = new MySqlConnection(ConnectionString))
					{
						schema = new DataTable();
						new MySqlDataAdapter(Command(cn, "SELECT * FROM " + PoeColAspas(Table), new object[0])).FillSchema(schema, SchemaType.Source);
					}
					Schemas[Table] = schema;
				}
				return schema;
			}
		}
	}
}

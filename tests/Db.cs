/*
 * Connects tests to the SQL Server stub and fills its tables. The static constructor runs once,
 * before the first use of connect, insert or insertOrders, and empties every listed table. insert
 * turns alternating column names and values into one parameterized INSERT. insertOrders uses it to
 * lay down a fixed set of three related orders around a chosen first id.
 */
using System;
using System.Data.SqlClient;
using DentalLibrary;

namespace Dental.Tests
{
    /// <summary>
    /// Reaches the SQL Server stand-in (stubs/SqlServer/start) and puts test rows in, with parameters.
    /// </summary>
    static class Db
    {
        /// <summary>
        /// The port comes from SQLSERVER_STUB_PORT and falls back to 14330 when that variable is
        /// unset.
        /// </summary>
        public static readonly string ConnectionString = "Data Source=127.0.0.1," +
            (Environment.GetEnvironmentVariable("SQLSERVER_STUB_PORT") ?? "14330") +
            ";Initial Catalog=dental;User ID=sa;Password=stand-in;Connect Timeout=10";

        /// <summary>Each test run starts from empty tables, so the tests' ids are free again.</summary>
        static Db()
        {
            // If this cleanup throws, for example because the stub is not listening, the runtime
            // caches the failure. Every later use of Db in the same run then throws
            // TypeInitializationException.
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = connection.CreateCommand())
            {
                // All the DELETEs are joined into one batch of the form "DELETE FROM mechanic;
                // DELETE FROM mdetail; ..." and sent in a single call.
                command.CommandText = "";
                foreach (string table in new[] { "mechanic", "mdetail", "countryp", "mfinance", "binmaterial", "bridgeandlost", "hospital",
                    "mprocedure", "dept", "dproduct", "depttoothproduce", "employ", "employproduce", "mddetail", "systemset" })
                    command.CommandText += "DELETE FROM " + table + "; ";
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        public static ConnectionInit connect()
        {
            return new ConnectionInit(ConnectionString);
        }

        /// <summary>Inserts one row: insert("dept", "id", 1, "name", "车瓷部").</summary>
        public static void insert(string table, params object[] columnsAndValues)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = connection.CreateCommand())
            {
                string columns = "", values = "";
                // columnsAndValues must alternate names and values. An odd count throws
                // IndexOutOfRangeException at i + 1. Parameter names follow the even index:
                // insert("dept", "id", 1, "name", "x") gives columns "id, name" and values "@p0,
                // @p2".
                for (int i = 0; i < columnsAndValues.Length; i += 2)
                {
                    columns += (i > 0 ? ", " : "") + columnsAndValues[i];
                    values += (i > 0 ? ", " : "") + "@p" + i;
                    // A null value is sent as DBNull, so the column gets SQL NULL. The table and
                    // column names go into the SQL text as given, and only the values travel as
                    // parameters.
                    command.Parameters.AddWithValue("@p" + i, columnsAndValues[i + 1] ?? DBNull.Value);
                }
                command.CommandText = "INSERT INTO " + table + " (" + columns + ") VALUES (" + values + ")";
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>Three orders with ids from first: two areas, hospitals and doctors.</summary>
        public static void insertOrders(int first)
        {
            // All three orders share this acceptance time. The first order's sendtime is three
            // days later, and its finance date is ten days later.
            DateTime accepted = new DateTime(2026, 3, 2, 9, 30, 0);
            insert("mechanic", "id", first, "factureno", "F" + first, "area", "华北", "hname", "协和医院", "dname", "王医生",
                "pname", "李四", "acceptdate", accepted, "finished", 1, "needsend", 2, "sub", 1200.5, "sendtime", accepted.AddDays(3),
                "trystate", "2", "isfree", "0", "redokind", "1");
            // The second and third orders set only some columns, so the others keep their defaults
            // or NULL.
            insert("mechanic", "id", first + 1, "factureno", "F" + (first + 1), "area", "华北", "hname", "协和医院", "dname", "赵医生",
                "acceptdate", accepted, "finished", 0);
            insert("mechanic", "id", first + 2, "factureno", "F" + (first + 2), "area", "华南", "hname", "中山医院", "dname", "陈医生",
                "acceptdate", accepted, "finished", 5);
            // Detail ids run from first * 10 to first * 10 + 4. For example, first = 100 gives
            // mechanic ids 100 to 102 and detail ids 1000 to 1004. Three of the five details
            // belong to order first, one to first + 1 and one to first + 2.
            insert("mdetail", "id", first * 10, "mid", first, "toothkind", "烤瓷牙", "tposition", "16", "color", "A2", "price", 300.0);
            insert("mdetail", "id", first * 10 + 1, "mid", first, "toothkind", "烤瓷牙", "tposition", "17", "color", "A2", "price", 300.0);
            insert("mdetail", "id", first * 10 + 2, "mid", first, "toothkind", "全瓷冠", "tposition", "21", "color", "A3", "price", 800.0);
            insert("mdetail", "id", first * 10 + 3, "mid", first + 1, "toothkind", "全瓷冠", "tposition", "11", "price", 750.0);
            insert("mdetail", "id", first * 10 + 4, "mid", first + 2, "toothkind", "烤瓷牙", "tposition", "36", "price", 320.0);
            insert("mfinance", "mid", first, "fdate", accepted.AddDays(10));
            insert("binmaterial", "mid", first, "proname", "烤瓷牙", "mname", "金", "mcount", 1.5);
        }
    }
}

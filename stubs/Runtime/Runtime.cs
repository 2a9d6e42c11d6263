// Stand-in for the runtime that src/reorg.cs imports: the context, its data stores, commands,
// cursors, the server's user name and the message texts, with only the members that reorg.cs
// calls. The real server is SAP HANA; here the work goes to PostgreSQL through Npgsql, and the
// HANA forms of the given SQL are turned into PostgreSQL's just before they run.
using System.Data;
using System.Text.RegularExpressions;
using GeneXus.Data;
using Npgsql;

namespace GeneXus.Application
{
	public interface IGxContext
	{
		IGxDataStore GetDataStore( string name );
		void SetDefaultTheme( string theme );
	}

	public class GxContext : IGxContext
	{
		internal readonly Dictionary<string, GxDataStore> DataStores = new();

		public IGxDataStore GetDataStore( string name ) => DataStores[name];

		public void SetDefaultTheme( string theme ) { }

		internal void Disconnect( )
		{
			foreach (GxDataStore dataStore in DataStores.Values)
				dataStore.Disconnect();
		}
	}

	public static class DataStoreUtil
	{
		/// <summary>The connection setting: GAM_DB, else the database that stubs/db.sh makes.</summary>
		public static string ConnectionString =>
			Environment.GetEnvironmentVariable("GAM_DB") ?? "Host=localhost;Username=gam;Password=gam;Database=gam";

		public static void LoadDataStores( IGxContext context )
		{
			foreach (string name in new[] { "Default", "GAM" })
				((GxContext)context).DataStores[name] = new GxDataStore(ConnectionString);
		}
	}
}

namespace GeneXus.Data
{
	public interface IGxDataStore
	{
		NpgsqlConnection Db { get; }
	}

	/// <summary>A data store holds one connection, opened when a command first asks for it.</summary>
	class GxDataStore : IGxDataStore
	{
		readonly string connectionString;
		NpgsqlConnection connection;

		internal GxDataStore( string connectionString ) => this.connectionString = connectionString;

		public NpgsqlConnection Db
		{
			get
			{
				if (connection == null)
				{
					connection = new NpgsqlConnection(connectionString);
					connection.Open();
				}
				return connection;
			}
		}

		internal void Disconnect( )
		{
			connection?.Dispose();
			connection = null;
		}
	}

	static class HanaSql
	{
		/// <summary>Turns the HANA forms that the given SQL uses into PostgreSQL's.</summary>
		internal static string ToPostgres( string sql )
		{
			sql = Regex.Replace(sql, @"\bNVARCHAR\b", "VARCHAR");
			sql = Regex.Replace(sql, @"\bTINYINT\b", "SMALLINT");
			Match alter = Regex.Match(sql, @"^\s*(ALTER TABLE \S+) (ALTER|ADD) \((.*)\)\s*$");
			if (alter.Success)
			{
				IEnumerable<string> columns = Regex.Split(alter.Groups[3].Value.Trim(), @"\s,\s").Select(column =>
					alter.Groups[2].Value == "ADD" ? "ADD COLUMN " + column
					: Regex.Replace(column, @"^(\S+) (.*?)( NOT NULL)?$", m =>
						$"ALTER COLUMN {m.Groups[1]} TYPE {m.Groups[2]}, ALTER COLUMN {m.Groups[1]} {(m.Groups[3].Success ? "SET" : "DROP")} NOT NULL"));
				sql = alter.Groups[1].Value + " " + string.Join(", ", columns);
			}
			int parameter = 0;
			return Regex.Replace(sql, @"\?", m => "$" + ++parameter);
		}
	}
}

namespace GeneXus.Data.ADO
{
	public class GxCommand
	{
		readonly NpgsqlCommand command;

		// The handle, the two flags and the parameters are not used by this stand-in.
		public GxCommand( NpgsqlConnection db, string sql, IGxDataStore dataStore, int handle, bool flag1, bool flag2, object parameters )
		{
			command = new NpgsqlCommand(HanaSql.ToPostgres(sql), db);
		}

		public int ErrorMask { get; set; }

		public void ExecuteStmt( ) => command.ExecuteNonQuery();

		public void Drop( ) => command.Dispose();
	}
}

namespace GeneXus.Data.NTier
{
	using GeneXus.Application;

	/// <summary>The cursors of one data store: their SQL, and how a row fills their buffers.</summary>
	public interface IDataStoreHelper
	{
		string[] getCursors( );
		void getResults( int cursor, IDataRecord rslt, object[] buf );
	}

	public interface IDataStoreProvider
	{
		void execute( int cursor );
		void execute( int cursor, object[] parms );
		int getStatus( int cursor );
		void readNext( int cursor );
		void close( int cursor );
	}

	/// <summary>Runs the helper's cursors on the Default data store; status 101 means no row loaded.</summary>
	public class DataStoreProvider : IDataStoreProvider
	{
		readonly IGxContext context;
		readonly IDataStoreHelper helper;
		readonly object[][] buffers;
		readonly Dictionary<int, NpgsqlDataReader> readers = new();
		readonly Dictionary<int, int> status = new();

		public DataStoreProvider( IGxContext context, IDataStoreHelper helper, object[][] buffers )
		{
			this.context = context;
			this.helper = helper;
			this.buffers = buffers;
		}

		public void execute( int cursor ) => execute(cursor, new object[0]);

		public void execute( int cursor, object[] parms )
		{
			using var command = new NpgsqlCommand(HanaSql.ToPostgres(helper.getCursors()[cursor]), context.GetDataStore("Default").Db);
			foreach (object parm in parms)
				command.Parameters.Add(new NpgsqlParameter { Value = parm });
			readers[cursor] = command.ExecuteReader();
			readNext(cursor);
		}

		public int getStatus( int cursor ) => status[cursor];

		public void readNext( int cursor )
		{
			status[cursor] = readers[cursor].Read() ? 0 : 101;
			if (status[cursor] == 0)
				helper.getResults(cursor, readers[cursor], buffers[cursor]);
		}

		public void close( int cursor )
		{
			readers[cursor].Dispose();
			readers.Remove(cursor);
		}
	}
}

namespace GeneXus.Utils
{
	using GeneXus.Application;
	using GeneXus.Data.NTier;

	public static class GXUtil
	{
		/// <summary>The name of the user connected to the Default data store, asked of the server.</summary>
		public static string UserId( string key, IGxContext context, IDataStoreProvider provider )
		{
			using var command = new NpgsqlCommand("SELECT CURRENT_USER", context.GetDataStore("Default").Db);
			return (string)command.ExecuteScalar();
		}
	}
}

namespace GeneXus.Resources
{
	public static class GXResourceManager
	{
		static readonly Dictionary<string, string> texts = new()
		{
			["GXM_column_exist"] = "Column {0} already exists in table {1}.",
			["GXM_table_exist"] = "Table {0} already exists.",
			["GXM_fileupdate"] = "Updating table {0}{1}.",
			["GXM_filecrea"] = "Creating table {0}{1}.",
			["GXM_reorg_success"] = "The reorganization ended successfully.",
			["GXM_reorg_failure"] = "The reorganization failed.",
		};

		public static string GetMessage( string key, params object[] args ) => string.Format(texts[key], args);
	}
}

using System.Diagnostics;
using System.Reflection;
using GeneXus.Application;
using GeneXus.Reorg;
using Npgsql;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The sample database of stubs/db.sh, and the runner started as a user starts it.</summary>
static class Database
{
	/// <summary>A fresh database from stubs/hana.sql and stubs/gam.sql, then the given statements; no resume record.</summary>
	public static void Fresh( params string[] statements )
	{
		string root = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(root, "stubs/db.sh")))
			root = Path.GetDirectoryName(root);
		using (Process db = Process.Start("bash", Path.Combine(root, "stubs/db.sh")))
		{
			db.WaitForExit();
			Assert.Equal(0, db.ExitCode);
		}
		NpgsqlConnection.ClearAllPools();
		File.Delete(ReorgExecute.ResumeFile);
		GXReorganization.RecordCountOnly = GXReorganization.NoVerifyDatabaseSchema = false;
		foreach (string statement in statements)
			Scalar(statement);
	}

	public static object Scalar( string sql )
	{
		using var connection = new NpgsqlConnection(DataStoreUtil.ConnectionString);
		connection.Open();
		using var command = new NpgsqlCommand(sql, connection);
		return command.ExecuteScalar();
	}

	/// <summary>Runs the runner's entry point with these arguments: its exit code and what it printed.</summary>
	public static (int Code, string Output) Run( params string[] args )
	{
		TextWriter console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try
		{
			return ((int)Assembly.Load("Reor").EntryPoint.Invoke(null, new object[] { args }), output.ToString());
		}
		finally
		{
			Console.SetOut(console);
		}
	}

	public static string Columns( string table ) =>
		(string)Scalar($"SELECT string_agg(column_name || ' ' || COALESCE(character_maximum_length, 0) || ' ' || is_nullable, ', ' ORDER BY column_name) FROM information_schema.columns WHERE table_schema = 'gam' AND table_name = '{table}'");

	public static bool UserPropIsTheTable( ) =>
		(string)Scalar("SELECT string_agg(column_name, ',' ORDER BY ordinal_position) FROM information_schema.key_column_usage WHERE table_name = 'USERPROP'")
			== "USERGUID,USERPROPID,USERPROPTOKEN";
}

// Stand-in for the runtime's reorganization base class and its block runner, with only the
// members that src/reorg.cs calls. The runner (stubs/Reor) sets the flags from its arguments.
using System.Reflection;
using System.Runtime.CompilerServices;
using GeneXus.Application;

namespace GeneXus.Reorg
{
	public abstract class GXReorganization
	{
		public static bool NoVerifyDatabaseSchema;
		public static bool RecordCountOnly;

		protected IGxContext context;
		protected bool IsMain;

		/// <summary>Set when the schema verification refused the upgrade.</summary>
		public bool CheckFailed { get; private set; }

		public abstract void initialize( );

		public virtual void cleanup( ) { }

		protected bool MustRunCheck( ) => !NoVerifyDatabaseSchema && !IsResumeMode();

		protected bool IsResumeMode( ) => File.Exists(ReorgExecute.ResumeFile);

		protected bool PrintOnlyRecordCount( ) => RecordCountOnly;

		protected void PrintRecordCount( string table, int count ) => Console.WriteLine($"{table}: {count} records");

		protected void SetMsg( int block, string message ) => Console.WriteLine($"{block}. {message}");

		protected void SetCheckError( string message )
		{
			Console.WriteLine("Schema verification error: " + message);
			CheckFailed = true;
		}

		internal void Disconnect( ) => ((GxContext)context).Disconnect();
	}

	/// <summary>
	/// Runs the registered blocks in order, each on a fresh instance of the calling assembly's
	/// reorganization class. The resume record names each block that ended; while it is there, a
	/// run is in resume mode and skips those blocks. A run that ends well deletes it.
	/// </summary>
	public static class ReorgExecute
	{
		public const string ResumeFile = "reorg.resume";

		static readonly SortedDictionary<int, string> blocks = new();

		public static void RegisterBlockForSubmit( int id, string name ) => blocks[id] = name;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SubmitAll( )
		{
			Type type = Assembly.GetCallingAssembly().GetTypes().Single(t => t.IsSubclassOf(typeof(GXReorganization)));
			string[] ended = File.Exists(ResumeFile) ? File.ReadAllLines(ResumeFile) : new string[0];
			List<string> names = blocks.Values.ToList();
			blocks.Clear();
			foreach (string name in names.Except(ended))
			{
				var reorg = (GXReorganization)Activator.CreateInstance(type);
				try
				{
					reorg.initialize();
					type.GetMethod(name).Invoke(reorg, null);
				}
				catch (TargetInvocationException e)
				{
					throw new Exception($"Block {name} failed: {e.InnerException.Message}", e.InnerException);
				}
				finally
				{
					reorg.Disconnect();
				}
				File.AppendAllLines(ResumeFile, new[] { name });
			}
			File.Delete(ResumeFile);
		}
	}
}

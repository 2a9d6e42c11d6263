// Stand-in for the host program that starts a reorganization: sets the base class's flags from
// its arguments, runs the upgrade in src/reorg.cs, prints whether it succeeded, and exits 0, or 1
// when the schema verification refused it or a block failed.
// Arguments: -recordcount, -noverifydatabaseschema, -ignoreresume.
using GeneXus.Reorg;
using GeneXus.Resources;

GXReorganization.RecordCountOnly = args.Contains("-recordcount");
GXReorganization.NoVerifyDatabaseSchema = args.Contains("-noverifydatabaseschema");
if (args.Contains("-ignoreresume"))
	File.Delete(ReorgExecute.ResumeFile);
var reorg = new Jalnora.Security.API.reorg();
bool success;
try
{
	reorg.execute();
	success = !reorg.CheckFailed;
}
catch (Exception e)
{
	Console.WriteLine(e.Message);
	success = false;
}
Console.WriteLine(GXResourceManager.GetMessage(success ? "GXM_reorg_success" : "GXM_reorg_failure"));
return success ? 0 : 1;

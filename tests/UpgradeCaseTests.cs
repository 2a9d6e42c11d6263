/*
 * Each test starts from a fresh sample database and covers one special path of the upgrade:
 * record-count mode, the schema check refusing objects that already exist, skipping that check, a
 * caller's own context, and resuming after a failed block. Most tests start the runner through
 * Database.Run and judge the result by its exit code, its printed lines and the columns left in
 * the tables.
 */
using GeneXus.Application;
using GeneXus.Reorg;
using Jalnora.Security.API;

public class UpgradeCaseTests
{
	/// <summary>
	/// The fresh ROLEPROP listing, with length 254 and nullable; while it still reads so, no
	/// alteration has reached that table.
	/// </summary>
	const string Untouched = "ROLEPROPVALUE 254 YES";

	[Fact]
	public void RecordCountPrintsTheCountsAndChangesNothing( )
	{
		Database.Fresh();
		var (code, output) = Database.Run("-recordcount");

		Assert.Equal(0, code);
		Assert.Contains("UserRepositoryProp: 18 records", output);
		Assert.DoesNotContain("Updating", output);
		Assert.Equal(Untouched, Database.Columns("ROLEPROP"));
		Assert.Equal("USERGUID 40 YES", Database.Columns("USER"));
	}

	[Fact]
	public void CheckRefusesAnExistingUserColumnFirstThenAnExistingUserPropTable( )
	{
		Database.Fresh("ALTER TABLE \"USER\" ADD \"USERRECPWDKEYDAILYNUMBER\" SMALLINT", "ALTER TABLE \"USER\" ADD \"USERTOTPENABLE\" SMALLINT",
			"CREATE TABLE \"USERPROP\" (\"X\" INT)");
		var (code, output) = Database.Run();

		Assert.Equal(1, code);
		// Only the UserTOTPEnable message is asserted, and no count line may appear, so a refused
		// check ends the run before any record count.
		Assert.Contains("Schema verification error: Column UserTOTPEnable already exists in table User.", output);
		Assert.DoesNotContain("records", output);
		Assert.Equal(Untouched, Database.Columns("ROLEPROP"));

		// The second database holds only the table, so the table's own message shows once the
		// column errors are gone.
		Database.Fresh("CREATE TABLE \"USERPROP\" (\"X\" INT)");
		(code, output) = Database.Run();

		Assert.Equal(1, code);
		Assert.Contains("Schema verification error: Table UserProp already exists.", output);
		Assert.Equal(Untouched, Database.Columns("ROLEPROP"));
	}

	[Fact]
	public void NoVerifyRunsTheBlocksAndRecreatesAnExistingUserPropTable( )
	{
		Database.Fresh("CREATE TABLE \"USERPROP\" (\"X\" INT)");
		var (code, _) = Database.Run("-noverifydatabaseschema");

		Assert.Equal(0, code);
		Assert.True(Database.UserPropIsTheTable());
	}

	[Fact]
	public void UserPropViewPassesTheCheckAndIsReplacedByTheTable( )
	{
		// A view with the table's name passes the check, yet the run must still leave USERPROP as
		// the table with its three key columns.
		Database.Fresh("CREATE VIEW \"USERPROP\" AS SELECT 1 AS \"X\"");
		var (code, _) = Database.Run();

		Assert.Equal(0, code);
		Assert.True(Database.UserPropIsTheTable());
	}

	[Fact]
	public void CallerContextRunsTheUpgrade( )
	{
		Database.Fresh();
		// Builds and loads the context here instead of going through the runner, so CheckFailed is
		// read straight from the instance.
		var context = new GxContext();
		DataStoreUtil.LoadDataStores(context);
		var upgrade = new reorg(context);
		upgrade.execute();

		Assert.False(upgrade.CheckFailed);
		Assert.True(Database.UserPropIsTheTable());
	}

	[Fact]
	public void FailedBlockStopsTheRunAndTheNextRunResumes( )
	{
		// A NULL in APPPERMISSIONPROP makes that block fail with PostgreSQL's not-null error
		// 23502.
		Database.Fresh("UPDATE \"APPPERMISSIONPROP\" SET \"APPPRMPROPVALUE\" = NULL WHERE \"APPPRMPROPVALUE\" = 'value 3'");
		var (code, output) = Database.Run();

		Assert.Equal(1, code);
		Assert.Contains("Block ReorganizeAppPermissionProp failed: 23502", output);
		// AUTHENTICATIONTYPEPROP is already widened, while the failed table and ROLEAPPPRMPROP
		// keep 254, so the run stopped at the failure.
		Assert.Equal("AUTTYPEPROPVALUE 2048 YES", Database.Columns("AUTHENTICATIONTYPEPROP"));
		Assert.Equal("APPPRMPROPVALUE 254 YES", Database.Columns("APPPERMISSIONPROP"));
		Assert.Equal("ROLEAPPPRMPROPVALUE 254 YES", Database.Columns("ROLEAPPPRMPROP"));

		Database.Scalar("UPDATE \"APPPERMISSIONPROP\" SET \"APPPRMPROPVALUE\" = 'value 3' WHERE \"APPPRMPROPVALUE\" IS NULL");
		(code, output) = Database.Run();

		Assert.Equal(0, code);
		// The resume record left by the failure puts this run in resume mode, so it prints no
		// counts, and a run that ends well deletes the record.
		Assert.DoesNotContain("records", output);
		Assert.Equal("APPPRMPROPVALUE 2048 NO", Database.Columns("APPPERMISSIONPROP"));
		Assert.True(Database.UserPropIsTheTable());
		Assert.False(File.Exists(ReorgExecute.ResumeFile));
	}
}

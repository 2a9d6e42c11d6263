/*
 * Runs the whole upgrade on a fresh sample database and checks all of its output: 18 count lines
 * that match the real row counts, every one printed before block 1's update message, UserProp
 * created as block 19, the new USER columns, and every other column widened.
 */
using System.Text.RegularExpressions;

public class UpgradeTests
{
	[Fact]
	public void UpgradePrintsTheCountsThenAltersEveryTableAndCreatesUserProp( )
	{
		Database.Fresh();
		var (code, output) = Database.Run();

		Assert.Equal(0, code);
		// Each line reads "Name: n records", and the upper-cased name is the table, so
		// UserRepositoryProp is counted in USERREPOSITORYPROP.
		MatchCollection counts = Regex.Matches(output, @"^(\w+): (\d+) records$", RegexOptions.Multiline);
		Assert.Equal(18, counts.Count);
		foreach (Match count in counts)
			Assert.Equal(long.Parse(count.Groups[2].Value), Database.Scalar($"SELECT COUNT(*) FROM \"{count.Groups[1].Value.ToUpper()}\""));
		Assert.True(counts[17].Index < output.IndexOf("1. Updating table RoleAppTypePrmProp"));
		Assert.Contains("19. Creating table UserProp", output);
		Assert.Equal("USERGUID 40 YES, USERRECPWDKEYDAILYNUMBER 0 YES, USERRECPWDKEYLASTDATE 0 YES, USERRECPWDKEYMONTHNUMBER 0 YES, USERTOTPENABLE 0 YES, USERTOTPSECRETKEY 120 YES",
			Database.Columns("USER"));
		// Outside USER and USERPROP, only these six columns end up NOT NULL, and every column
		// there must be VARCHAR(2048).
		Assert.Equal("APPPRMPROPVALUE,ROLEAPPPRMPROPVALUE,ROLEAPPTYPEPRMPROPVALUE,SECPOLPROPVALUE,USERMEMAPPROLEPROPVALUE,USERMEMROLEPROPVALUE",
			Database.Scalar("SELECT string_agg(column_name, ',' ORDER BY column_name) FROM information_schema.columns WHERE table_schema = 'gam' AND table_name NOT IN ('USER', 'USERPROP') AND is_nullable = 'NO'"));
		Assert.Equal(0L, Database.Scalar("SELECT COUNT(*) FROM information_schema.columns WHERE table_schema = 'gam' AND table_name NOT IN ('USER', 'USERPROP') AND (data_type <> 'character varying' OR character_maximum_length <> 2048)"));
		Assert.True(Database.UserPropIsTheTable());
	}
}

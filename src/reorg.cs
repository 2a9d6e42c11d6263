/*
 * Changes a database schema in place: it sets the value column of seventeen tables to
 * NVARCHAR(2048), adds five nullable columns to USER and creates the USERPROP table. execute first
 * calls initialize to build the cursor provider, then PreviousCheck looks in the catalog and stops
 * the run if those columns or that table already exist. Otherwise ExecuteReorganization prints
 * every table's row count and, unless only counts are wanted, registers the nineteen DDL methods
 * by name as numbered blocks, each with a progress message, and submits them together. Row counts
 * and catalog lookups run through the cursors of reorg__default, which write into one-element
 * buffer arrays that this class reads.
 */
using System;
using GeneXus.Data.NTier;
using GeneXus.Data.ADO;
using GeneXus.Data;
using GeneXus.Application;
using GeneXus.Utils;
using GeneXus.Resources;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Jalnora.Security.API
{
	/// <summary>
	/// The base reorganization class supplies the run-mode queries (MustRunCheck, IsResumeMode,
	/// PrintOnlyRecordCount), SetCheckError, SetMsg and PrintRecordCount. The DDL methods are
	/// public because ExecuteOnlyTablesReorganization refers to them only by their name strings.
	/// </summary>
	public class reorg : GeneXus.Reorg.GXReorganization
	{
		/// <summary>
		/// ExecuteReorganization does its work only while this is 0. In the code shown it keeps its
		/// default value.
		/// </summary>
		protected short ErrCode;
		/// <summary>
		/// Each count field below holds the row count of the table with the matching name, copied
		/// out of its cursor buffer by TablesCount.
		/// </summary>
		protected int RoleAppTypePrmPropCount;
		protected int AppMenuPropCount;
		protected int AppMenuOptionPropCount;
		protected int RolePropCount;
		protected int ApplicationPropCount;
		protected int RepositoryPropCount;
		protected int UserCount;
		protected int UserAttCount;
		protected int UserAttMultiValueCount;
		protected int AuthenticationTypePropCount;
		protected int AppPermissionPropCount;
		protected int RoleAppPrmPropCount;
		protected int UserAppPrmPropCount;
		protected int SecurityPolicyPropCount;
		protected int UserMemAppRolePropCount;
		protected int UserMemRolePropCount;
		protected int EventSuscriptionPropCount;
		protected int UserRepositoryPropCount;
		protected string scmdbuf ;
		/// <summary>
		/// Schema of the connected user, filled by PreviousCheck and passed as the schema parameter
		/// of every catalog lookup.
		/// </summary>
		protected string sSchemaVar ;
		protected string sTableName ;
		protected string sMySchemaName ;
		protected string sMyColumnName ;
		/// <summary>
		/// The three n-flags and the three name fields below are overwritten with the last catalog
		/// row that tableexist or ColumnExist read.
		/// </summary>
		protected bool ntablename ;
		protected bool nschemaname ;
		protected bool ncolumnname ;
		protected string tablename ;
		protected string schemaname ;
		protected string columnname ;
		protected GeneXus.Data.IGxDataStore dsGAM;
		/// <summary>
		/// Every DDL statement in this class runs on this store's connection.
		/// </summary>
		protected GeneXus.Data.IGxDataStore dsDefault;
		/// <summary>
		/// Shared by every DDL method. Each one replaces it with a new command and drops it after
		/// the statement runs.
		/// </summary>
		protected GeneXus.Data.ADO.GxCommand RGZ;
		/// <summary>
		/// Built in initialize, so any cursor call before initialize fails on a null reference.
		/// </summary>
		protected IDataStoreProvider pr_default ;
		/// <summary>
		/// One-element buffers that getResults fills. Each count buffer's name carries the cursor
		/// it belongs to: this one is cursor 0, and the last count buffer is cursor 17.
		/// </summary>
		protected int[] P00012_ARoleAppTypePrmPropCount ;
		protected int[] P00023_AAppMenuPropCount ;
		protected int[] P00034_AAppMenuOptionPropCount ;
		protected int[] P00045_ARolePropCount ;
		protected int[] P00056_AApplicationPropCount ;
		protected int[] P00067_ARepositoryPropCount ;
		protected int[] P00078_AUserCount ;
		protected int[] P00089_AUserAttCount ;
		protected int[] P000910_AUserAttMultiValueCount ;
		protected int[] P000A11_AAuthenticationTypePropCount ;
		protected int[] P000B12_AAppPermissionPropCount ;
		protected int[] P000C13_ARoleAppPrmPropCount ;
		protected int[] P000D14_AUserAppPrmPropCount ;
		protected int[] P000E15_ASecurityPolicyPropCount ;
		protected int[] P000F16_AUserMemAppRolePropCount ;
		protected int[] P000G17_AUserMemRolePropCount ;
		protected int[] P000H18_AEventSuscriptionPropCount ;
		protected int[] P000I19_AUserRepositoryPropCount ;
		/// <summary>
		/// Result buffers of cursor 18 (table lookup) and, further down, cursor 19 (column lookup).
		/// </summary>
		protected string[] P000J20_Atablename ;
		protected bool[] P000J20_ntablename ;
		protected string[] P000J20_Aschemaname ;
		protected bool[] P000J20_nschemaname ;
		protected string[] P000K21_Atablename ;
		protected bool[] P000K21_ntablename ;
		protected string[] P000K21_Aschemaname ;
		protected bool[] P000K21_nschemaname ;
		protected string[] P000K21_Acolumnname ;
		protected bool[] P000K21_ncolumnname ;

		/// <summary>
		/// Used when the reorganization runs as its own program: it builds its own context, loads
		/// the data stores from configuration and marks itself as main.
		/// </summary>
		public reorg( )
		{
			context = new GeneXus.Application.GxContext();
			DataStoreUtil.LoadDataStores( context);
			dsGAM = context.GetDataStore("GAM");
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Modern");
		}

		/// <summary>
		/// Used when another program supplies the context. It does not load data stores, so the
		/// given context must already have "GAM" and "Default".
		/// </summary>
		public reorg( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsGAM = context.GetDataStore("GAM");
			dsDefault = context.GetDataStore("Default");
		}

		/// <summary>
		/// initialize has to run first, because executePrivate uses the cursors built there.
		/// </summary>
		public void execute( )
		{
			initialize();
			executePrivate();
		}

		/// <summary>
		/// If the pre-check fails, nothing is changed. The reason is left by SetCheckError.
		/// </summary>
		void executePrivate( )
		{
			if ( PreviousCheck( ) )
			{
				ExecuteReorganization( ) ;
			}
		}

		void FirstActions( )
		{
		}

		/// <summary>
		/// Block 1. The NOT NULL in this statement fails if any existing row holds a null value.
		/// </summary>
		public void ReorganizeRoleAppTypePrmProp( )
		{
			String cmdBuffer;
			// ErrorMask 33 is used on every DDL in this class but CreateUserProp's function drop.
			// Each of these ALTERs has no try, so an exception here reaches the block runner.
			cmdBuffer = " ALTER TABLE \"ROLEAPPTYPEPRMPROP\" ALTER (\"ROLEAPPTYPEPRMPROPVALUE\" NVARCHAR(2048) NOT NULL ) ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = 33;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
		}

		/// <summary>
		/// Block 2. This statement and the similar ones below leave the column nullable.
		/// </summary>
		public void ReorganizeAppMenuProp( )
		{
			String cmdBuffer;
			cmdBuffer = " ALTER TABLE \"APPMENUPROP\" ALTER (\"APPMNUPROPVALUE\" NVARCHAR(2048) ) ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = 33;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
		}

		public void ReorganizeAppMenuOptionProp( )
		{
			String cmdBuffer;
			cmdBuffer = " ALTER TABLE \"APPMENUOPTIONPROP\" ALTER (\"APPMNUOPTPROPVALUE\" NVARCHAR(2048) ) ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = 33;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
		}

		public void ReorganizeRoleProp( )
		{
			String cmdBuffer;
			cmdBuffer = " ALTER TABLE \"ROLEPROP\" ALTER (\"ROLEPROPVALUE\" NVARCHAR(2048) ) ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = 33;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
		}

		public void ReorganizeApplicationProp( )
		{
			String cmdBuffer;
			cmdBuffer = " ALTER TABLE \"APPLICATIONPROP\" ALTER (\"APPPROPVALUE\" NVARCHAR(2048) ) ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = 33;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
		}

		public void ReorganizeRepositoryProp( )
		{
			String cmdBuffer;
			cmdBuffer = " ALTER TABLE \"REPOSITORYPROP\" ALTER (\"REPPROPVAL\" NVARCHAR(2048) ) ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = 33;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
		}

		/// <summary>
		/// Block 7. The five columns are added without NOT NULL, so existing users get nulls in
		/// them. PreviousCheck tests for these exact five names before any block runs.
		/// </summary>
		public void ReorganizeUser( )
		{
			String cmdBuffer;
			cmdBuffer = " ALTER TABLE \"USER\" ADD (\"USERTOTPSECRETKEY\" NVARCHAR(120) , \"USERTOTPENABLE\" TINYINT , \"USERRECPWDKEYLASTDATE\" DATE , \"USERRECPWDKEYMONTHNUMBER\" SMALLINT , \"USERRECPWDKEYDAILYNUMBER\" SMALLINT ) ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = 33;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
		}

		public void ReorganizeUserAtt( )
		{
			String cmdBuffer;
			cmdBuffer = " ALTER TABLE \"USERATT\" ALTER (\"USERATTVAL\" NVARCHAR(2048) ) ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = 33;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
		}

		public void ReorganizeUserAttMultiValue( )
		{
			String cmdBuffer;
			cmdBuffer = " ALTER TABLE \"USERATTMULTIVALUE\" ALTER (\"USERATTMVVAL\" NVARCHAR(2048) ) ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = 33;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
		}

		public void ReorganizeAuthenticationTypeProp( )
		{
			String cmdBuffer;
			cmdBuffer = " ALTER TABLE \"AUTHENTICATIONTYPEPROP\" ALTER (\"AUTTYPEPROPVALUE\" NVARCHAR(2048) ) ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = 33;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
		}

		public void ReorganizeAppPermissionProp( )
		{
			String cmdBuffer;
			// The NOT NULL form is used by blocks 1, 11, 12, 14, 15 and 16. The others leave
			// nullability out.
			cmdBuffer = " ALTER TABLE \"APPPERMISSIONPROP\" ALTER (\"APPPRMPROPVALUE\" NVARCHAR(2048) NOT NULL ) ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = 33;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
		}

		public void ReorganizeRoleAppPrmProp( )
		{
			String cmdBuffer;
			cmdBuffer = " ALTER TABLE \"ROLEAPPPRMPROP\" ALTER (\"ROLEAPPPRMPROPVALUE\" NVARCHAR(2048) NOT NULL ) ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = 33;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
		}

		public void ReorganizeUserAppPrmProp( )
		{
			String cmdBuffer;
			cmdBuffer = " ALTER TABLE \"USERAPPPRMPROP\" ALTER (\"USERAPPPRMPROPVALUE\" NVARCHAR(2048) ) ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = 33;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
		}

		public void ReorganizeSecurityPolicyProp( )
		{
			String cmdBuffer;
			cmdBuffer = " ALTER TABLE \"SECURITYPOLICYPROP\" ALTER (\"SECPOLPROPVALUE\" NVARCHAR(2048) NOT NULL ) ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = 33;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
		}

		public void ReorganizeUserMemAppRoleProp( )
		{
			String cmdBuffer;
			cmdBuffer = " ALTER TABLE \"USERMEMAPPROLEPROP\" ALTER (\"USERMEMAPPROLEPROPVALUE\" NVARCHAR(2048) NOT NULL ) ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = 33;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
		}

		public void ReorganizeUserMemRoleProp( )
		{
			String cmdBuffer;
			cmdBuffer = " ALTER TABLE \"USERMEMROLEPROP\" ALTER (\"USERMEMROLEPROPVALUE\" NVARCHAR(2048) NOT NULL ) ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = 33;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
		}

		public void ReorganizeEventSuscriptionProp( )
		{
			String cmdBuffer;
			cmdBuffer = " ALTER TABLE \"EVENTSUSCRIPTIONPROP\" ALTER (\"EVESUSPROPVALUE\" NVARCHAR(2048) ) ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = 33;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
		}

		public void ReorganizeUserRepositoryProp( )
		{
			String cmdBuffer;
			cmdBuffer = " ALTER TABLE \"USERREPOSITORYPROP\" ALTER (\"USERREPPROPVALUE\" NVARCHAR(2048) ) ";
			RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
			RGZ.ErrorMask = 33;
			RGZ.ExecuteStmt() ;
			RGZ.Drop();
		}

		/// <summary>
		/// Block 19. If the first CREATE throws, it tries in turn to drop a table, a view and a
		/// function named USERPROP, stopping at the first drop that succeeds. Then it creates the
		/// table once more. An exception from that second CREATE is not caught here.
		/// </summary>
		public void CreateUserProp( )
		{
			String cmdBuffer;
			try
			{
				cmdBuffer = " CREATE TABLE \"USERPROP\" (\"USERGUID\" NVARCHAR(40) NOT NULL , \"USERPROPID\" NVARCHAR(60) NOT NULL , \"USERPROPTOKEN\" NVARCHAR(40) NOT NULL , \"USERPROPVALUE\" NVARCHAR(2048) , PRIMARY KEY(\"USERGUID\", \"USERPROPID\", \"USERPROPTOKEN\"))  ";
				RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
				RGZ.ErrorMask = 33;
				RGZ.ExecuteStmt() ;
				RGZ.Drop();
			}
			catch
			{
				// Each failed drop leads to the next, broader attempt. When all three fail, the
				// error is ignored and the retry goes ahead anyway.
				try
				{
					cmdBuffer = " DROP TABLE \"USERPROP\" ";
					RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
					RGZ.ErrorMask = 33;
					RGZ.ExecuteStmt() ;
					RGZ.Drop();
				}
				catch
				{
					try
					{
						cmdBuffer = " DROP VIEW \"USERPROP\" CASCADE ";
						RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
						RGZ.ErrorMask = 33;
						RGZ.ExecuteStmt() ;
						RGZ.Drop();
					}
					catch
					{
						try
						{
							// This is the last fallback, and its failure is swallowed by the empty
							// catch below.
							cmdBuffer = " DROP FUNCTION \"USERPROP\" CASCADE ";
							RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
							RGZ.ErrorMask = 36;
							RGZ.ExecuteStmt() ;
							RGZ.Drop();
						}
						catch
						{
						}
					}
				}
				// Same statement as the first attempt, run after the drops have cleared any object
				// with this name.
				cmdBuffer = " CREATE TABLE \"USERPROP\" (\"USERGUID\" NVARCHAR(40) NOT NULL , \"USERPROPID\" NVARCHAR(60) NOT NULL , \"USERPROPTOKEN\" NVARCHAR(40) NOT NULL , \"USERPROPVALUE\" NVARCHAR(2048) , PRIMARY KEY(\"USERGUID\", \"USERPROPID\", \"USERPROPTOKEN\"))  ";
				RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
				RGZ.ErrorMask = 33;
				RGZ.ExecuteStmt() ;
				RGZ.Drop();
			}
		}

		/// <summary>
		/// Runs cursors 0 to 17 in turn. Each cursor's COUNT(*) lands in its one-element buffer
		/// through getResults, is copied into the matching field and is printed under the table's
		/// name. For example, cursor 6 counts USER into P00078_AUserCount[0], which then goes to
		/// UserCount and is printed as "User".
		/// </summary>
		void TablesCount( )
		{
			// A resumed run skips the counting entirely and leaves every count field unchanged.
			if ( ! IsResumeMode( ) )
			{
				/* Using cursor P00012 */
				pr_default.execute(0);
				// Every cursor is closed right after its single value is read, so the next index
				// starts fresh.
				RoleAppTypePrmPropCount = P00012_ARoleAppTypePrmPropCount[0];
				pr_default.close(0);
				PrintRecordCount( "RoleAppTypePrmProp" ,  RoleAppTypePrmPropCount) ;
				/* Using cursor P00023 */
				pr_default.execute(1);
				AppMenuPropCount = P00023_AAppMenuPropCount[0];
				pr_default.close(1);
				PrintRecordCount( "AppMenuProp" ,  AppMenuPropCount) ;
				/* Using cursor P00034 */
				pr_default.execute(2);
				AppMenuOptionPropCount = P00034_AAppMenuOptionPropCount[0];
				pr_default.close(2);
				PrintRecordCount( "AppMenuOptionProp" ,  AppMenuOptionPropCount) ;
				/* Using cursor P00045 */
				pr_default.execute(3);
				RolePropCount = P00045_ARolePropCount[0];
				pr_default.close(3);
				PrintRecordCount( "RoleProp" ,  RolePropCount) ;
				/* Using cursor P00056 */
				pr_default.execute(4);
				ApplicationPropCount = P00056_AApplicationPropCount[0];
				pr_default.close(4);
				PrintRecordCount( "ApplicationProp" ,  ApplicationPropCount) ;
				/* Using cursor P00067 */
				pr_default.execute(5);
				RepositoryPropCount = P00067_ARepositoryPropCount[0];
				pr_default.close(5);
				PrintRecordCount( "RepositoryProp" ,  RepositoryPropCount) ;
				/* Using cursor P00078 */
				pr_default.execute(6);
				UserCount = P00078_AUserCount[0];
				pr_default.close(6);
				PrintRecordCount( "User" ,  UserCount) ;
				/* Using cursor P00089 */
				pr_default.execute(7);
				UserAttCount = P00089_AUserAttCount[0];
				pr_default.close(7);
				PrintRecordCount( "UserAtt" ,  UserAttCount) ;
				/* Using cursor P000910 */
				pr_default.execute(8);
				UserAttMultiValueCount = P000910_AUserAttMultiValueCount[0];
				pr_default.close(8);
				PrintRecordCount( "UserAttMultiValue" ,  UserAttMultiValueCount) ;
				/* Using cursor P000A11 */
				pr_default.execute(9);
				AuthenticationTypePropCount = P000A11_AAuthenticationTypePropCount[0];
				pr_default.close(9);
				PrintRecordCount( "AuthenticationTypeProp" ,  AuthenticationTypePropCount) ;
				/* Using cursor P000B12 */
				pr_default.execute(10);
				AppPermissionPropCount = P000B12_AAppPermissionPropCount[0];
				pr_default.close(10);
				PrintRecordCount( "AppPermissionProp" ,  AppPermissionPropCount) ;
				/* Using cursor P000C13 */
				pr_default.execute(11);
				RoleAppPrmPropCount = P000C13_ARoleAppPrmPropCount[0];
				pr_default.close(11);
				PrintRecordCount( "RoleAppPrmProp" ,  RoleAppPrmPropCount) ;
				/* Using cursor P000D14 */
				pr_default.execute(12);
				UserAppPrmPropCount = P000D14_AUserAppPrmPropCount[0];
				pr_default.close(12);
				PrintRecordCount( "UserAppPrmProp" ,  UserAppPrmPropCount) ;
				/* Using cursor P000E15 */
				pr_default.execute(13);
				SecurityPolicyPropCount = P000E15_ASecurityPolicyPropCount[0];
				pr_default.close(13);
				PrintRecordCount( "SecurityPolicyProp" ,  SecurityPolicyPropCount) ;
				/* Using cursor P000F16 */
				pr_default.execute(14);
				UserMemAppRolePropCount = P000F16_AUserMemAppRolePropCount[0];
				pr_default.close(14);
				PrintRecordCount( "UserMemAppRoleProp" ,  UserMemAppRolePropCount) ;
				/* Using cursor P000G17 */
				pr_default.execute(15);
				UserMemRolePropCount = P000G17_AUserMemRolePropCount[0];
				pr_default.close(15);
				PrintRecordCount( "UserMemRoleProp" ,  UserMemRolePropCount) ;
				/* Using cursor P000H18 */
				pr_default.execute(16);
				EventSuscriptionPropCount = P000H18_AEventSuscriptionPropCount[0];
				pr_default.close(16);
				PrintRecordCount( "EventSuscriptionProp" ,  EventSuscriptionPropCount) ;
				/* Using cursor P000I19 */
				pr_default.execute(17);
				UserRepositoryPropCount = P000I19_AUserRepositoryPropCount[0];
				pr_default.close(17);
				PrintRecordCount( "UserRepositoryProp" ,  UserRepositoryPropCount) ;
			}
		}

		/// <summary>
		/// Returns true right away when the base class says no check is needed. Otherwise it fails
		/// on the first of the six objects this run would create that is already there, checked in
		/// the order the code lists them. For example, if only USERTOTPENABLE exists, the error
		/// names UserTOTPEnable and the later checks never run.
		/// </summary>
		bool PreviousCheck( )
		{
			if ( ! MustRunCheck( ) )
			{
				return true ;
			}
			// The schema comes from the server user of the Default provider. Both catalog lookups
			// are filtered by it.
			sSchemaVar = GeneXus.Utils.GXUtil.UserId( "Server", context, pr_default) ;
			if ( ColumnExist("USER", sSchemaVar, "USERTOTPSECRETKEY") )
			{
				SetCheckError(GXResourceManager.GetMessage("GXM_column_exist", new   object[]  {"UserTOTPSecretKey","User"}));
				return false ;
			}
			if ( ColumnExist("USER", sSchemaVar, "USERTOTPENABLE") )
			{
				SetCheckError(GXResourceManager.GetMessage("GXM_column_exist", new   object[]  {"UserTOTPEnable","User"}));
				return false ;
			}
			if ( ColumnExist("USER", sSchemaVar, "USERRECPWDKEYLASTDATE") )
			{
				SetCheckError(GXResourceManager.GetMessage("GXM_column_exist", new   object[]  {"UserRecPwdKeyLastDate","User"}));
				return false ;
			}
			if ( ColumnExist("USER", sSchemaVar, "USERRECPWDKEYMONTHNUMBER") )
			{
				SetCheckError(GXResourceManager.GetMessage("GXM_column_exist", new   object[]  {"UserRecPwdKeyMonthNumber","User"}));
				return false ;
			}
			if ( ColumnExist("USER", sSchemaVar, "USERRECPWDKEYDAILYNUMBER") )
			{
				SetCheckError(GXResourceManager.GetMessage("GXM_column_exist", new   object[]  {"UserRecPwdKeyDailyNumber","User"}));
				return false ;
			}
			// Only a table in this schema counts. A view or function named USERPROP is handled
			// instead by the drop fallbacks in CreateUserProp.
			if ( tableexist("USERPROP", sSchemaVar) )
			{
				SetCheckError(GXResourceManager.GetMessage("GXM_table_exist", new   object[]  {"UserProp"}));
				return false ;
			}
			return true ;
		}

		/// <summary>
		/// Returns true if cursor 18 returns at least one row for the table name and schema,
		/// matched exactly as passed (the callers pass upper-case names).
		/// </summary>
		bool tableexist( string sTableName ,
		                 string sMySchemaName )
		{
			bool returnValue;
			returnValue = false;
			/* Using cursor P000J20 */
			pr_default.execute(18, new Object[] {sTableName, sMySchemaName});
			// The loop reads rows until getStatus returns 101. If the first status is already 101,
			// the result stays false.
			while ( (pr_default.getStatus(18) != 101) )
			{
				// The values copied here only hold the last row read. The boolean result alone
				// answers the question.
				tablename = P000J20_Atablename[0] ;
				ntablename = P000J20_ntablename[0] ;
				schemaname = P000J20_Aschemaname[0] ;
				nschemaname = P000J20_nschemaname[0] ;
				returnValue = true;
				pr_default.readNext(18);
			}
			pr_default.close(18);
			return returnValue ;
		}

		/// <summary>
		/// Works like tableexist, but uses cursor 19 and also matches on the column name.
		/// </summary>
		bool ColumnExist( string sTableName ,
		                  string sMySchemaName ,
		                  string sMyColumnName )
		{
			bool returnValue;
			returnValue = false;
			/* Using cursor P000K21 */
			pr_default.execute(19, new Object[] {sTableName, sMySchemaName, sMyColumnName});
			while ( (pr_default.getStatus(19) != 101) )
			{
				tablename = P000K21_Atablename[0] ;
				ntablename = P000K21_ntablename[0] ;
				schemaname = P000K21_Aschemaname[0] ;
				nschemaname = P000K21_nschemaname[0] ;
				columnname = P000K21_Acolumnname[0] ;
				ncolumnname = P000K21_ncolumnname[0] ;
				returnValue = true;
				pr_default.readNext(19);
			}
			pr_default.close(19);
			return returnValue ;
		}

		/// <summary>
		/// Each block number pairs a method name with the message that SetPrecedencetables
		/// registers under the same number. Renaming a DDL method without changing its string here
		/// breaks the block.
		/// </summary>
		protected void ExecuteOnlyTablesReorganization( )
		{
			GeneXus.Reorg.ReorgExecute.RegisterBlockForSubmit(1, "ReorganizeRoleAppTypePrmProp");
			GeneXus.Reorg.ReorgExecute.RegisterBlockForSubmit(2, "ReorganizeAppMenuProp");
			GeneXus.Reorg.ReorgExecute.RegisterBlockForSubmit(3, "ReorganizeAppMenuOptionProp");
			GeneXus.Reorg.ReorgExecute.RegisterBlockForSubmit(4, "ReorganizeRoleProp");
			GeneXus.Reorg.ReorgExecute.RegisterBlockForSubmit(5, "ReorganizeApplicationProp");
			GeneXus.Reorg.ReorgExecute.RegisterBlockForSubmit(6, "ReorganizeRepositoryProp");
			GeneXus.Reorg.ReorgExecute.RegisterBlockForSubmit(7, "ReorganizeUser");
			GeneXus.Reorg.ReorgExecute.RegisterBlockForSubmit(8, "ReorganizeUserAtt");
			GeneXus.Reorg.ReorgExecute.RegisterBlockForSubmit(9, "ReorganizeUserAttMultiValue");
			GeneXus.Reorg.ReorgExecute.RegisterBlockForSubmit(10, "ReorganizeAuthenticationTypeProp");
			GeneXus.Reorg.ReorgExecute.RegisterBlockForSubmit(11, "ReorganizeAppPermissionProp");
			GeneXus.Reorg.ReorgExecute.RegisterBlockForSubmit(12, "ReorganizeRoleAppPrmProp");
			GeneXus.Reorg.ReorgExecute.RegisterBlockForSubmit(13, "ReorganizeUserAppPrmProp");
			GeneXus.Reorg.ReorgExecute.RegisterBlockForSubmit(14, "ReorganizeSecurityPolicyProp");
			GeneXus.Reorg.ReorgExecute.RegisterBlockForSubmit(15, "ReorganizeUserMemAppRoleProp");
			GeneXus.Reorg.ReorgExecute.RegisterBlockForSubmit(16, "ReorganizeUserMemRoleProp");
			GeneXus.Reorg.ReorgExecute.RegisterBlockForSubmit(17, "ReorganizeEventSuscriptionProp");
			GeneXus.Reorg.ReorgExecute.RegisterBlockForSubmit(18, "ReorganizeUserRepositoryProp");
			// No order between blocks is declared here, because SetPrecedenceris is empty.
			GeneXus.Reorg.ReorgExecute.RegisterBlockForSubmit(19, "CreateUserProp");
		}

		protected void ExecuteOnlyRisReorganization( )
		{
		}

		/// <summary>
		/// Nothing runs until SubmitAll. The calls before it only register blocks.
		/// </summary>
		protected void ExecuteTablesReorganization( )
		{
			ExecuteOnlyTablesReorganization( ) ;
			ExecuteOnlyRisReorganization( ) ;
			GeneXus.Reorg.ReorgExecute.SubmitAll( );
		}

		void SetPrecedence( )
		{
			SetPrecedencetables( ) ;
			SetPrecedenceris( ) ;
		}

		/// <summary>
		/// Numbers 1 to 18 get a file-update message and 19 gets a file-creation message, matching
		/// what each block does to its table.
		/// </summary>
		void SetPrecedencetables( )
		{
			SetMsg(1, GXResourceManager.GetMessage("GXM_fileupdate", new   object[]  {"RoleAppTypePrmProp",""}));
			SetMsg(2, GXResourceManager.GetMessage("GXM_fileupdate", new   object[]  {"AppMenuProp",""}));
			SetMsg(3, GXResourceManager.GetMessage("GXM_fileupdate", new   object[]  {"AppMenuOptionProp",""}));
			SetMsg(4, GXResourceManager.GetMessage("GXM_fileupdate", new   object[]  {"RoleProp",""}));
			SetMsg(5, GXResourceManager.GetMessage("GXM_fileupdate", new   object[]  {"ApplicationProp",""}));
			SetMsg(6, GXResourceManager.GetMessage("GXM_fileupdate", new   object[]  {"RepositoryProp",""}));
			SetMsg(7, GXResourceManager.GetMessage("GXM_fileupdate", new   object[]  {"User",""}));
			SetMsg(8, GXResourceManager.GetMessage("GXM_fileupdate", new   object[]  {"UserAtt",""}));
			SetMsg(9, GXResourceManager.GetMessage("GXM_fileupdate", new   object[]  {"UserAttMultiValue",""}));
			SetMsg(10, GXResourceManager.GetMessage("GXM_fileupdate", new   object[]  {"AuthenticationTypeProp",""}));
			SetMsg(11, GXResourceManager.GetMessage("GXM_fileupdate", new   object[]  {"AppPermissionProp",""}));
			SetMsg(12, GXResourceManager.GetMessage("GXM_fileupdate", new   object[]  {"RoleAppPrmProp",""}));
			SetMsg(13, GXResourceManager.GetMessage("GXM_fileupdate", new   object[]  {"UserAppPrmProp",""}));
			SetMsg(14, GXResourceManager.GetMessage("GXM_fileupdate", new   object[]  {"SecurityPolicyProp",""}));
			SetMsg(15, GXResourceManager.GetMessage("GXM_fileupdate", new   object[]  {"UserMemAppRoleProp",""}));
			SetMsg(16, GXResourceManager.GetMessage("GXM_fileupdate", new   object[]  {"UserMemRoleProp",""}));
			SetMsg(17, GXResourceManager.GetMessage("GXM_fileupdate", new   object[]  {"EventSuscriptionProp",""}));
			SetMsg(18, GXResourceManager.GetMessage("GXM_fileupdate", new   object[]  {"UserRepositoryProp",""}));
			SetMsg(19, GXResourceManager.GetMessage("GXM_filecrea", new   object[]  {"UserProp",""}));
		}

		void SetPrecedenceris( )
		{
		}

		/// <summary>
		/// Counting always comes before any DDL, so the printed counts show the tables as they were
		/// before this run.
		/// </summary>
		void ExecuteReorganization( )
		{
			if ( ErrCode == 0 )
			{
				TablesCount( ) ;
				// In count-only mode the run stops after printing, and no DDL is registered or
				// submitted.
				if ( ! PrintOnlyRecordCount() )
				{
					FirstActions( ) ;
					SetPrecedence( ) ;
					ExecuteTablesReorganization( ) ;
				}
			}
		}

		public void UtilsCleanup( )
		{
			cleanup();
		}

		public override void cleanup( )
		{
			CloseOpenCursors();
		}

		protected void CloseOpenCursors( )
		{
		}

		/// <summary>
		/// Resets the string state and allocates every cursor buffer before pr_default is created.
		/// The provider holds these exact array objects, so reallocating a buffer later would cut
		/// it off from its cursor.
		/// </summary>
		public override void initialize( )
		{
			scmdbuf = "";
			// Length 1 is enough, because getResults writes only index 0.
			P00012_ARoleAppTypePrmPropCount = new int[1] ;
			P00023_AAppMenuPropCount = new int[1] ;
			P00034_AAppMenuOptionPropCount = new int[1] ;
			P00045_ARolePropCount = new int[1] ;
			P00056_AApplicationPropCount = new int[1] ;
			P00067_ARepositoryPropCount = new int[1] ;
			P00078_AUserCount = new int[1] ;
			P00089_AUserAttCount = new int[1] ;
			P000910_AUserAttMultiValueCount = new int[1] ;
			P000A11_AAuthenticationTypePropCount = new int[1] ;
			P000B12_AAppPermissionPropCount = new int[1] ;
			P000C13_ARoleAppPrmPropCount = new int[1] ;
			P000D14_AUserAppPrmPropCount = new int[1] ;
			P000E15_ASecurityPolicyPropCount = new int[1] ;
			P000F16_AUserMemAppRolePropCount = new int[1] ;
			P000G17_AUserMemRolePropCount = new int[1] ;
			P000H18_AEventSuscriptionPropCount = new int[1] ;
			P000I19_AUserRepositoryPropCount = new int[1] ;
			sSchemaVar = "";
			sTableName = "";
			sMySchemaName = "";
			tablename = "";
			ntablename = false;
			schemaname = "";
			nschemaname = false;
			// The null-flag arrays start out false. The registered buffer lists below include only
			// the name arrays.
			P000J20_Atablename = new string[] {""} ;
			P000J20_ntablename = new bool[] {false} ;
			P000J20_Aschemaname = new string[] {""} ;
			P000J20_nschemaname = new bool[] {false} ;
			sMyColumnName = "";
			columnname = "";
			ncolumnname = false;
			P000K21_Atablename = new string[] {""} ;
			P000K21_ntablename = new bool[] {false} ;
			P000K21_Aschemaname = new string[] {""} ;
			P000K21_nschemaname = new bool[] {false} ;
			P000K21_Acolumnname = new string[] {""} ;
			P000K21_ncolumnname = new bool[] {false} ;
			// Entry i of the outer array lists the buffers of cursor i, and their order must match
			// the columns of cursor i in getCursors. For example, entry 19 holds the table, schema
			// and column buffers in the order of SELECT TABLE_NAME, SCHEMA_NAME, COLUMN_NAME.
			pr_default = new DataStoreProvider(context, new reorg__default(),
				new Object[][] {
					new Object[] {
					P00012_ARoleAppTypePrmPropCount
					}
					, new Object[] {
					P00023_AAppMenuPropCount
					}
					, new Object[] {
					P00034_AAppMenuOptionPropCount
					}
					, new Object[] {
					P00045_ARolePropCount
					}
					, new Object[] {
					P00056_AApplicationPropCount
					}
					, new Object[] {
					P00067_ARepositoryPropCount
					}
					, new Object[] {
					P00078_AUserCount
					}
					, new Object[] {
					P00089_AUserAttCount
					}
					, new Object[] {
					P000910_AUserAttMultiValueCount
					}
					, new Object[] {
					P000A11_AAuthenticationTypePropCount
					}
					, new Object[] {
					P000B12_AAppPermissionPropCount
					}
					, new Object[] {
					P000C13_ARoleAppPrmPropCount
					}
					, new Object[] {
					P000D14_AUserAppPrmPropCount
					}
					, new Object[] {
					P000E15_ASecurityPolicyPropCount
					}
					, new Object[] {
					P000F16_AUserMemAppRolePropCount
					}
					, new Object[] {
					P000G17_AUserMemRolePropCount
					}
					, new Object[] {
					P000H18_AEventSuscriptionPropCount
					}
					, new Object[] {
					P000I19_AUserRepositoryPropCount
					}
					, new Object[] {
					P000J20_Atablename, P000J20_Aschemaname
					}
					, new Object[] {
					P000K21_Atablename, P000K21_Aschemaname, P000K21_Acolumnname
					}
				}
			);
		}
	}

	/// <summary>
	/// The cursors of reorg. Cursors 0 to 17 count the rows of each table in TablesCount's order,
	/// cursor 18 looks a table up in the catalog and cursor 19 a column. getResults fills the
	/// buffers that initialize registers for each cursor, in the order of the selected columns.
	/// </summary>
	public class reorg__default : IDataStoreHelper
	{
		/// <summary>
		/// The two lookup queries take their parameters positionally, in the order of the Object[]
		/// that tableexist and ColumnExist pass.
		/// </summary>
		public string[] getCursors( )
		{
			return new string[] {
				"SELECT COUNT(*) FROM \"ROLEAPPTYPEPRMPROP\"",
				"SELECT COUNT(*) FROM \"APPMENUPROP\"",
				"SELECT COUNT(*) FROM \"APPMENUOPTIONPROP\"",
				"SELECT COUNT(*) FROM \"ROLEPROP\"",
				"SELECT COUNT(*) FROM \"APPLICATIONPROP\"",
				"SELECT COUNT(*) FROM \"REPOSITORYPROP\"",
				"SELECT COUNT(*) FROM \"USER\"",
				"SELECT COUNT(*) FROM \"USERATT\"",
				"SELECT COUNT(*) FROM \"USERATTMULTIVALUE\"",
				"SELECT COUNT(*) FROM \"AUTHENTICATIONTYPEPROP\"",
				"SELECT COUNT(*) FROM \"APPPERMISSIONPROP\"",
				"SELECT COUNT(*) FROM \"ROLEAPPPRMPROP\"",
				"SELECT COUNT(*) FROM \"USERAPPPRMPROP\"",
				"SELECT COUNT(*) FROM \"SECURITYPOLICYPROP\"",
				"SELECT COUNT(*) FROM \"USERMEMAPPROLEPROP\"",
				"SELECT COUNT(*) FROM \"USERMEMROLEPROP\"",
				"SELECT COUNT(*) FROM \"EVENTSUSCRIPTIONPROP\"",
				"SELECT COUNT(*) FROM \"USERREPOSITORYPROP\"",
				"SELECT TABLE_NAME, SCHEMA_NAME FROM SYS.TABLES WHERE (TABLE_NAME = ?) AND (SCHEMA_NAME = ?)",
				"SELECT TABLE_NAME, SCHEMA_NAME, COLUMN_NAME FROM SYS.TABLE_COLUMNS WHERE (TABLE_NAME = ?) AND (SCHEMA_NAME = ?) AND (COLUMN_NAME = ?)"
			};
		}

		/// <summary>
		/// Cursors below 18 return one integer, which goes into buffer 0. The catalog cursors copy
		/// column i into buffer i as a string, for as many buffers as initialize registered: two
		/// for cursor 18 and three for cursor 19.
		/// </summary>
		public void getResults( int cursor ,
		                        System.Data.IDataRecord rslt ,
		                        Object[] buf )
		{
			// Index 18 is the first catalog lookup, so renumbering the count cursors means
			// changing this bound too.
			if ( cursor < 18 )
			{
				((int[]) buf[0])[0] = rslt.GetInt32(0) ;
				return;
			}
			// The cast to string[] assumes every registered buffer of a catalog cursor is a string
			// array.
			for ( int i = 0 ; i < buf.Length ; i++ )
			{
				((string[]) buf[i])[0] = rslt.GetString(i) ;
			}
		}
	}

}

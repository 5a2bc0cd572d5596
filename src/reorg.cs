/*
 * Migrates a database schema in numbered blocks, then leaves it to the GeneXus reorganization
 * runtime to run them. execute calls initialize, which wires pr_default to the result buffers, and
 * then PreviousCheck checks which tables exist. If that passes, TablesCount prints row counts, and
 * each Reorganize/Create method is registered by name and number with ReorgExecute and submitted.
 * The Session, SessionHistory, Application and AppAuthReq blocks alter columns in place. The
 * Auditory and User blocks instead build a replacement table, run a conversion, drop the old
 * table, rename the new one and then add keys and indexes. reorg__default supplies the nine SQL
 * cursors that pr_default runs, and its getResults writes each row into the one-element arrays
 * that initialize registered.
 */
using GeneXus;
using GeneXus.Cache;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Reorg;
using System;
namespace Jalnora.Security.API {
   public class reorg : GXReorganization {
      /// <summary>
      /// ExecuteReorganization does anything only while this is 0, which is the field's default
      /// value.
      /// </summary>
      protected short ErrCode ;
      /// <summary>
      /// These seven counts are filled only by TablesCount from cursors 0 to 6, and they are used
      /// only for PrintRecordCount.
      /// </summary>
      protected int SessionCount ;
      protected int SessionHistoryCount ;
      protected int AuditoryCount ;
      protected int ApplicationCount ;
      protected int UserCount ;
      protected int AppAuthReqCount ;
      protected int AppMenuOptionCount ;
      protected string scmdbuf ;
      /// <summary>
      /// This holds the schema name from GXUtil.UserId for the "Server" data store; PreviousCheck
      /// passes it to every tableexist call.
      /// </summary>
      protected string sSchemaVar ;
      protected string sTableName ;
      protected string sMySchemaName ;
      protected string sMyColumnName ;
      /// <summary>
      /// Each of these null flags pairs with the string of the same name below. tableexist and
      /// ColumnExist copy them from the n-buffers, which nothing in this file writes after
      /// initialize, so they stay false.
      /// </summary>
      protected bool ntablename ;
      protected bool nschemaname ;
      protected bool ncolumnname ;
      /// <summary>
      /// Each row that tableexist or ColumnExist reads overwrites these, so after a lookup they
      /// hold the last matching row; the callers use only the returned bool.
      /// </summary>
      protected string tablename ;
      protected string schemaname ;
      protected string columnname ;
      /// <summary>
      /// Both constructors look these up by name. Every DDL statement in the blocks runs on
      /// dsDefault.Db, and dsGAM is not used again after the lookup.
      /// </summary>
      protected GeneXus.Data.IGxDataStore dsGAM ;
      protected GeneXus.Data.IGxDataStore dsDefault ;
      /// <summary>
      /// Every DDL step shares this one command field. Each step builds a fresh GxCommand, sets its
      /// ErrorMask, executes it and calls Drop before the next step reuses the field.
      /// </summary>
      protected GeneXus.Data.ADO.GxCommand RGZ ;
      /// <summary>
      /// initialize creates this with a reorg__default helper. Its cursor numbers 0 to 8 are
      /// positions in the helper's def array and in the buffer array given to the constructor.
      /// </summary>
      protected GeneXus.Data.NTier.IDataStoreProvider pr_default ;
      /// <summary>
      /// These one-element arrays are the out-buffers for count cursors 0 to 6. getResults writes
      /// element [0], and TablesCount reads it after execute.
      /// </summary>
      protected int[] P00012_ASessionCount ;
      protected int[] P00023_ASessionHistoryCount ;
      protected int[] P00034_AAuditoryCount ;
      protected int[] P00045_AApplicationCount ;
      protected int[] P00056_AUserCount ;
      protected int[] P00067_AAppAuthReqCount ;
      protected int[] P00078_AAppMenuOptionCount ;
      /// <summary>
      /// These are the buffers for cursor 7, the table lookup. Only the two string arrays are
      /// registered with the provider, so the bool arrays keep the false that initialize gives
      /// them.
      /// </summary>
      protected string[] P00089_Atablename ;
      protected bool[] P00089_ntablename ;
      protected string[] P00089_Aschemaname ;
      protected bool[] P00089_nschemaname ;
      /// <summary>
      /// These are the buffers for cursor 8, the column lookup. Only the three string arrays are
      /// registered with the provider, so the bool arrays keep the false that initialize gives
      /// them.
      /// </summary>
      protected string[] P000910_Atablename ;
      protected bool[] P000910_ntablename ;
      protected string[] P000910_Aschemaname ;
      protected bool[] P000910_nschemaname ;
      protected string[] P000910_Acolumnname ;
      protected bool[] P000910_ncolumnname ;
      /// <summary>
      /// The buffers must be allocated before pr_default is built, because the provider keeps
      /// references to these exact array objects. If you assign a new array to a field later,
      /// getResults keeps writing to the old array and the field stops seeing results.
      /// </summary>
      public override void initialize( )
      {
         scmdbuf = "";
         P00012_ASessionCount = new int[1] ;
         P00023_ASessionHistoryCount = new int[1] ;
         P00034_AAuditoryCount = new int[1] ;
         P00045_AApplicationCount = new int[1] ;
         P00056_AUserCount = new int[1] ;
         P00067_AAppAuthReqCount = new int[1] ;
         P00078_AAppMenuOptionCount = new int[1] ;
         sSchemaVar = "";
         sTableName = "";
         sMySchemaName = "";
         tablename = "";
         ntablename = false ;
         schemaname = "";
         nschemaname = false ;
         P00089_Atablename = new string[] {""} ;
         P00089_ntablename = new bool[] {false} ;
         P00089_Aschemaname = new string[] {""} ;
         P00089_nschemaname = new bool[] {false} ;
         sMyColumnName = "";
         columnname = "";
         ncolumnname = false ;
         P000910_Atablename = new string[] {""} ;
         P000910_ntablename = new bool[] {false} ;
         P000910_Aschemaname = new string[] {""} ;
         P000910_nschemaname = new bool[] {false} ;
         P000910_Acolumnname = new string[] {""} ;
         P000910_ncolumnname = new bool[] {false} ;
         // Inner array i is the buffer list for cursor i. Entry 7 carries table and schema names
         // and entry 8 also the column name, matching what getResults writes for those cursors in
         // reorg__default.
         pr_default = new GeneXus.Data.NTier.DataStoreProvider(context, new reorg__default(),
            new Object[][] {
                new Object[] {
               P00012_ASessionCount
               }
               , new Object[] {
               P00023_ASessionHistoryCount
               }
               , new Object[] {
               P00034_AAuditoryCount
               }
               , new Object[] {
               P00045_AApplicationCount
               }
               , new Object[] {
               P00056_AUserCount
               }
               , new Object[] {
               P00067_AAppAuthReqCount
               }
               , new Object[] {
               P00078_AAppMenuOptionCount
               }
               , new Object[] {
               P00089_Atablename, P00089_Aschemaname
               }
               , new Object[] {
               P000910_Atablename, P000910_Aschemaname, P000910_Acolumnname
               }
            }
         );
      }

      /// <summary>
      /// The standalone entry point. It builds its own context and loads the data stores before
      /// looking up "GAM" and "Default", and it marks itself as the main program.
      /// </summary>
      public reorg( )
      {
         context = new GeneXus.Application.GxContext( ) ;
         GeneXus.Data.NTier.DataStoreUtil.LoadDataStores( context);
         dsGAM = this.context.GetDataStore("GAM");
         dsDefault = this.context.GetDataStore("Default");
         IsMain = true ;
         context.SetDefaultTheme("Modern");
      }

      /// <summary>
      /// Used when another program already owns the context. This constructor does not load data
      /// stores, so the caller's context must already have "GAM" and "Default".
      /// </summary>
      public reorg( GeneXus.Application.IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsGAM = this.context.GetDataStore("GAM");
         dsDefault = this.context.GetDataStore("Default");
      }

      public void release( )
      {
      }

      /// <summary>
      /// initialize must come first: executePrivate reaches pr_default through PreviousCheck and
      /// TablesCount, and pr_default is only created there. Each call to execute builds a new
      /// provider.
      /// </summary>
      public void execute( )
      {
         initialize();
         executePrivate();
      }

      /// <summary>
      /// If PreviousCheck fails, it has already recorded the reason with SetCheckError, and no DDL
      /// and no counting happens.
      /// </summary>
      private void executePrivate( )
      {
         if ( PreviousCheck( ) )
         {
            ExecuteReorganization( ) ;
         }
      }

      private void FirstActions( )
      {
      }

      /// <summary>
      /// Sets three SESSION columns to NVARCHAR(2048). The first stays nullable and the last two
      /// are declared NOT NULL. These statements have no try/catch fallback, unlike the table
      /// rebuilds.
      /// </summary>
      public void ReorganizeSession( )
      {
         string sDDLCmd = "";
         // This ALTER has no NOT NULL clause, so SESOAUTHSCOPE is left nullable, unlike SESLASTURL
         // and SESURL below.
         sDDLCmd = " ALTER TABLE \"SESSION\" ALTER (\"SESOAUTHSCOPE\" NVARCHAR(2048) ) " ;
         RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         sDDLCmd = " ALTER TABLE \"SESSION\" ALTER (\"SESLASTURL\" NVARCHAR(2048) NOT NULL ) " ;
         RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         sDDLCmd = " ALTER TABLE \"SESSION\" ALTER (\"SESURL\" NVARCHAR(2048) NOT NULL ) " ;
         RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
      }

      /// <summary>
      /// Does the same as ReorganizeSession for SESSIONHISTORY: the OAuth scope column is nullable
      /// NVARCHAR(2048), and both URL columns are NOT NULL NVARCHAR(2048).
      /// </summary>
      public void ReorganizeSessionHistory( )
      {
         string sDDLCmd = "";
         sDDLCmd = " ALTER TABLE \"SESSIONHISTORY\" ALTER (\"SESHISOAUTHSCOPE\" NVARCHAR(2048) ) " ;
         RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         sDDLCmd = " ALTER TABLE \"SESSIONHISTORY\" ALTER (\"SESHISLASTURL\" NVARCHAR(2048) NOT NULL ) " ;
         RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         sDDLCmd = " ALTER TABLE \"SESSIONHISTORY\" ALTER (\"SESHISURL\" NVARCHAR(2048) NOT NULL ) " ;
         RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
      }

      /// <summary>
      /// Rebuilds AUDITORY through a working table named GXA0110. It creates GXA0110, runs
      /// auditoryconversion and drops AUDITORY. It then renames GXA0110 to AUDITORY, adds the
      /// (REPID, AUDID) primary key and creates IAUDITORY1. Each step waits for the one before it:
      /// the rename needs the old name to be free, and the key and index refer to the final name.
      /// </summary>
      public void ReorganizeAuditory( )
      {
         string sDDLCmd = "";
         try
         {
            // This column list is repeated word for word in the retry create inside the catch, so
            // change both literals together. The primary key is left out here and added only after
            // the rename.
            sDDLCmd = " CREATE TABLE \"GXA0110\" (\"REPID\" INTEGER NOT NULL , \"AUDID\" INTEGER NOT NULL , \"AUDSESREPID\" INTEGER NOT NULL , \"AUDSESTOKEN\" NVARCHAR(120) NOT NULL , \"AUDDATE\" SECONDDATE NOT NULL , \"AUDACTID\" BIGINT NOT NULL , \"AUDPGMNAME\" NVARCHAR(254) NOT NULL , \"AUDACTKEY1\" BIGINT , \"AUDACTKEY2\" BIGINT , \"AUDACTKEY3\" BIGINT , \"AUDACTKEY4\" BIGINT , \"AUDACTPREDET\" NVARCHAR(2048) , \"AUDACTCURDET\" NVARCHAR(2048) , \"AUDACTIONKEYGUID1\" NVARCHAR(40) , \"AUDACTIONKEYGUID2\" NVARCHAR(40) , \"AUDACTIONKEYCHAR1\" NVARCHAR(254) )  " ;
            RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
         catch
         {
            // If the first create throws, an object named GXA0110 may be in the way. The code
            // tries to drop it as a table, then as a view, then as a function. Each attempt runs
            // only if the one before it threw, and a failure of the last is swallowed.
            try
            {
               sDDLCmd = " DROP TABLE \"GXA0110\" " ;
               RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
               RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
               RGZ.ExecuteStmt();
               RGZ.Drop();
            }
            catch
            {
               try
               {
                  sDDLCmd = " DROP VIEW \"GXA0110\" CASCADE " ;
                  RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
                  RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
                  RGZ.ExecuteStmt();
                  RGZ.Drop();
               }
               catch
               {
                  try
                  {
                     // Only this function drop, and the DROP INDEX retries further down, use
                     // GX_MASKLOCKERR in place of GX_MASKNOTFOUND.
                     sDDLCmd = " DROP FUNCTION \"GXA0110\" CASCADE " ;
                     RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
                     RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKLOCKERR | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
                     RGZ.ExecuteStmt();
                     RGZ.Drop();
                  }
                  catch
                  {
                  }
               }
            }
            // This second create is outside any try. If it fails again, the exception leaves
            // ReorganizeAuditory before the conversion, and AUDITORY is still in place.
            sDDLCmd = " CREATE TABLE \"GXA0110\" (\"REPID\" INTEGER NOT NULL , \"AUDID\" INTEGER NOT NULL , \"AUDSESREPID\" INTEGER NOT NULL , \"AUDSESTOKEN\" NVARCHAR(120) NOT NULL , \"AUDDATE\" SECONDDATE NOT NULL , \"AUDACTID\" BIGINT NOT NULL , \"AUDPGMNAME\" NVARCHAR(254) NOT NULL , \"AUDACTKEY1\" BIGINT , \"AUDACTKEY2\" BIGINT , \"AUDACTKEY3\" BIGINT , \"AUDACTKEY4\" BIGINT , \"AUDACTPREDET\" NVARCHAR(2048) , \"AUDACTCURDET\" NVARCHAR(2048) , \"AUDACTIONKEYGUID1\" NVARCHAR(40) , \"AUDACTIONKEYGUID2\" NVARCHAR(40) , \"AUDACTIONKEYCHAR1\" NVARCHAR(254) )  " ;
            RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
         // This runs on the same context while both GXA0110 and the old AUDITORY exist. It must
         // stay between the create above and the drop below.
         new auditoryconversion(context ).execute();
         try
         {
            // This is the same table, then view, then function fallback chain as for GXA0110. If
            // all three fail, the rename below still runs and would meet an object with the name
            // AUDITORY.
            sDDLCmd = " DROP TABLE \"AUDITORY\" " ;
            RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
         catch
         {
            try
            {
               sDDLCmd = " DROP VIEW \"AUDITORY\" CASCADE " ;
               RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
               RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
               RGZ.ExecuteStmt();
               RGZ.Drop();
            }
            catch
            {
               try
               {
                  sDDLCmd = " DROP FUNCTION \"AUDITORY\" CASCADE " ;
                  RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
                  RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKLOCKERR | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
                  RGZ.ExecuteStmt();
                  RGZ.Drop();
               }
               catch
               {
               }
            }
         }
         // This runs only after AUDITORY has been dropped, so the rename does not collide with the
         // old object.
         sDDLCmd = " RENAME TABLE \"GXA0110\" TO \"AUDITORY\" " ;
         RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         // The key is added after the rename, so the constraint ends up on AUDITORY and not on
         // GXA0110.
         sDDLCmd = " ALTER TABLE \"AUDITORY\" ADD PRIMARY KEY(\"REPID\", \"AUDID\") " ;
         RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         // If the create throws, the code drops IAUDITORY1 and creates it once more. The retry is
         // not wrapped in a try, so a second failure propagates.
         try
         {
            sDDLCmd = " CREATE INDEX \"IAUDITORY1\" ON \"AUDITORY\" (\"AUDACTID\" ) " ;
            RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
         catch
         {
            sDDLCmd = " DROP INDEX \"IAUDITORY1\" " ;
            RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKLOCKERR | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt();
            RGZ.Drop();
            sDDLCmd = " CREATE INDEX \"IAUDITORY1\" ON \"AUDITORY\" (\"AUDACTID\" ) " ;
            RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
      }

      /// <summary>
      /// Sets four APPLICATION URL and domain columns to NVARCHAR(2048). None of these statements
      /// has a NOT NULL clause, so the columns are left nullable.
      /// </summary>
      public void ReorganizeApplication( )
      {
         string sDDLCmd = "";
         sDDLCmd = " ALTER TABLE \"APPLICATION\" ALTER (\"APPCLILOCALLOGINURL\" NVARCHAR(2048) ) " ;
         RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         sDDLCmd = " ALTER TABLE \"APPLICATION\" ALTER (\"APPCLISITEDOMAIN\" NVARCHAR(2048) ) " ;
         RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         sDDLCmd = " ALTER TABLE \"APPLICATION\" ALTER (\"APPCLISITEURL\" NVARCHAR(2048) ) " ;
         RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         sDDLCmd = " ALTER TABLE \"APPLICATION\" ALTER (\"APPCLIIMAGEURL\" NVARCHAR(2048) ) " ;
         RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
      }

      /// <summary>
      /// Rebuilds USER through GXA0142 in the same order as ReorganizeAuditory. It creates GXA0142,
      /// runs userconversion, drops USER, renames GXA0142 to USER and adds the USERGUID primary
      /// key. It then creates four indexes, each with a drop-and-retry fallback.
      /// </summary>
      public void ReorganizeUser( )
      {
         string sDDLCmd = "";
         try
         {
            // This column list is repeated word for word in the retry create below, so keep the
            // two in step. The USERGUID key is added only after the rename.
            sDDLCmd = " CREATE TABLE \"GXA0142\" (\"USERGUID\" NVARCHAR(40) NOT NULL , \"USERNAMESPACE\" NVARCHAR(60) NOT NULL , \"USERAUTTYPENAME\" NVARCHAR(60) NOT NULL , \"USERNAME\" NVARCHAR(100) NOT NULL , \"USEREMAIL\" NVARCHAR(100) NOT NULL , \"USEREXTID\" NVARCHAR(100) , \"USERPWD\" NVARCHAR(254) NOT NULL , \"USERFIRSTNAME\" NVARCHAR(60) , \"USERLASTNAME\" NVARCHAR(60) , \"USERBIRTHDAY\" DATE , \"USERGENDER\" NVARCHAR(1) NOT NULL , \"USERPHONE\" NVARCHAR(254) , \"USERADDRESS\" NVARCHAR(254) , \"USERADDRESS2\" NVARCHAR(254) , \"USERCITY\" NVARCHAR(254) , \"USERSTATE\" NVARCHAR(254) , \"COUNTRYID\" NVARCHAR(9) , \"USERPOSTCODE\" NVARCHAR(60) , \"USERLNG\" NVARCHAR(3) , \"USERTIMEZONE\" NVARCHAR(60) , \"USERPHOTO\" BLOB , \"USERPHOTO_GXI\" VARCHAR(2048) , \"USERNOTRCVINF\" TINYINT NOT NULL , \"USERISBLK\" TINYINT NOT NULL , \"USERBLKLASTDATE\" SECONDDATE , \"USERISACT\" TINYINT NOT NULL , \"USERACTKEY\" NVARCHAR(254) , \"USERACTDATE\" SECONDDATE , \"USERNOTCHGPWD\" TINYINT NOT NULL , \"USERCHGPWDNEXLOG\" TINYINT NOT NULL , \"USERPWDNEVEXP\" TINYINT NOT NULL , \"USERRECPWDKEY\" NVARCHAR(254) , \"USERRECPWDKEYEXP\" SECONDDATE , \"USERDATELASTCHGPWD\" SECONDDATE , \"USERISDLT\" TINYINT NOT NULL , \"USERDATELASTAUTH\" SECONDDATE , \"USERCREDATE\" SECONDDATE , \"USERCREUSER\" NVARCHAR(250) , \"USERUPDDATE\" SECONDDATE , \"USERUPDUSER\" NVARCHAR(250) , \"USERURLIMAGE\" NVARCHAR(2048) , \"USERURLPROF\" NVARCHAR(2048) , \"USERDATAREQCOMPLETE\" TINYINT NOT NULL , \"USERDATAREQCOMPLETEKEY\" NVARCHAR(254) , \"USERISDEVICE\" TINYINT NOT NULL , \"USERPWDENCRYPTION\" NVARCHAR(3) )  " ;
            RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
         catch
         {
            // Same fallback as for GXA0110: the code tries to drop GXA0142 as a table, then a
            // view, then a function, and ignores the last failure.
            try
            {
               sDDLCmd = " DROP TABLE \"GXA0142\" " ;
               RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
               RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
               RGZ.ExecuteStmt();
               RGZ.Drop();
            }
            catch
            {
               try
               {
                  sDDLCmd = " DROP VIEW \"GXA0142\" CASCADE " ;
                  RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
                  RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
                  RGZ.ExecuteStmt();
                  RGZ.Drop();
               }
               catch
               {
                  try
                  {
                     sDDLCmd = " DROP FUNCTION \"GXA0142\" CASCADE " ;
                     RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
                     RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKLOCKERR | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
                     RGZ.ExecuteStmt();
                     RGZ.Drop();
                  }
                  catch
                  {
                  }
               }
            }
            // This create is outside any try. If it fails again, the exception leaves the method
            // before userconversion runs and while USER is still in place.
            sDDLCmd = " CREATE TABLE \"GXA0142\" (\"USERGUID\" NVARCHAR(40) NOT NULL , \"USERNAMESPACE\" NVARCHAR(60) NOT NULL , \"USERAUTTYPENAME\" NVARCHAR(60) NOT NULL , \"USERNAME\" NVARCHAR(100) NOT NULL , \"USEREMAIL\" NVARCHAR(100) NOT NULL , \"USEREXTID\" NVARCHAR(100) , \"USERPWD\" NVARCHAR(254) NOT NULL , \"USERFIRSTNAME\" NVARCHAR(60) , \"USERLASTNAME\" NVARCHAR(60) , \"USERBIRTHDAY\" DATE , \"USERGENDER\" NVARCHAR(1) NOT NULL , \"USERPHONE\" NVARCHAR(254) , \"USERADDRESS\" NVARCHAR(254) , \"USERADDRESS2\" NVARCHAR(254) , \"USERCITY\" NVARCHAR(254) , \"USERSTATE\" NVARCHAR(254) , \"COUNTRYID\" NVARCHAR(9) , \"USERPOSTCODE\" NVARCHAR(60) , \"USERLNG\" NVARCHAR(3) , \"USERTIMEZONE\" NVARCHAR(60) , \"USERPHOTO\" BLOB , \"USERPHOTO_GXI\" VARCHAR(2048) , \"USERNOTRCVINF\" TINYINT NOT NULL , \"USERISBLK\" TINYINT NOT NULL , \"USERBLKLASTDATE\" SECONDDATE , \"USERISACT\" TINYINT NOT NULL , \"USERACTKEY\" NVARCHAR(254) , \"USERACTDATE\" SECONDDATE , \"USERNOTCHGPWD\" TINYINT NOT NULL , \"USERCHGPWDNEXLOG\" TINYINT NOT NULL , \"USERPWDNEVEXP\" TINYINT NOT NULL , \"USERRECPWDKEY\" NVARCHAR(254) , \"USERRECPWDKEYEXP\" SECONDDATE , \"USERDATELASTCHGPWD\" SECONDDATE , \"USERISDLT\" TINYINT NOT NULL , \"USERDATELASTAUTH\" SECONDDATE , \"USERCREDATE\" SECONDDATE , \"USERCREUSER\" NVARCHAR(250) , \"USERUPDDATE\" SECONDDATE , \"USERUPDUSER\" NVARCHAR(250) , \"USERURLIMAGE\" NVARCHAR(2048) , \"USERURLPROF\" NVARCHAR(2048) , \"USERDATAREQCOMPLETE\" TINYINT NOT NULL , \"USERDATAREQCOMPLETEKEY\" NVARCHAR(254) , \"USERISDEVICE\" TINYINT NOT NULL , \"USERPWDENCRYPTION\" NVARCHAR(3) )  " ;
            RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
         // This runs while both GXA0142 and the old USER exist. It must stay before the drop
         // below.
         new userconversion(context ).execute();
         try
         {
            // This is the same table, then view, then function chain, now applied to the old USER
            // object.
            sDDLCmd = " DROP TABLE \"USER\" " ;
            RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
         catch
         {
            try
            {
               sDDLCmd = " DROP VIEW \"USER\" CASCADE " ;
               RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
               RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
               RGZ.ExecuteStmt();
               RGZ.Drop();
            }
            catch
            {
               try
               {
                  sDDLCmd = " DROP FUNCTION \"USER\" CASCADE " ;
                  RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
                  RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKLOCKERR | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
                  RGZ.ExecuteStmt();
                  RGZ.Drop();
               }
               catch
               {
               }
            }
         }
         // The rename needs the old USER to be gone. The primary key and all four indexes that
         // follow refer to the new name.
         sDDLCmd = " RENAME TABLE \"GXA0142\" TO \"USER\" " ;
         RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         sDDLCmd = " ALTER TABLE \"USER\" ADD PRIMARY KEY(\"USERGUID\") " ;
         RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
         try
         {
            // This is a non-unique index on namespace, authentication type name, user name and the
            // USERISDLT column, in that order.
            sDDLCmd = " CREATE INDEX \"UUSERLOGIN\" ON \"USER\" (\"USERNAMESPACE\" ,\"USERAUTTYPENAME\" ,\"USERNAME\" ,\"USERISDLT\" ) " ;
            RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
         catch
         {
            sDDLCmd = " DROP INDEX \"UUSERLOGIN\" " ;
            RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKLOCKERR | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt();
            RGZ.Drop();
            sDDLCmd = " CREATE INDEX \"UUSERLOGIN\" ON \"USER\" (\"USERNAMESPACE\" ,\"USERAUTTYPENAME\" ,\"USERNAME\" ,\"USERISDLT\" ) " ;
            RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
         // This is a single-column index on COUNTRYID. It is created with the same drop-and-retry
         // fallback as the others.
         try
         {
            sDDLCmd = " CREATE INDEX \"IUSERCOUNTRY\" ON \"USER\" (\"COUNTRYID\" ) " ;
            RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
         catch
         {
            sDDLCmd = " DROP INDEX \"IUSERCOUNTRY\" " ;
            RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKLOCKERR | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt();
            RGZ.Drop();
            sDDLCmd = " CREATE INDEX \"IUSERCOUNTRY\" ON \"USER\" (\"COUNTRYID\" ) " ;
            RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
         // This has the same shape as UUSERLOGIN, with USEREMAIL in place of USERNAME.
         try
         {
            sDDLCmd = " CREATE INDEX \"UUSEREMAIL\" ON \"USER\" (\"USERNAMESPACE\" ,\"USERAUTTYPENAME\" ,\"USEREMAIL\" ,\"USERISDLT\" ) " ;
            RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
         catch
         {
            sDDLCmd = " DROP INDEX \"UUSEREMAIL\" " ;
            RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKLOCKERR | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt();
            RGZ.Drop();
            sDDLCmd = " CREATE INDEX \"UUSEREMAIL\" ON \"USER\" (\"USERNAMESPACE\" ,\"USERAUTTYPENAME\" ,\"USEREMAIL\" ,\"USERISDLT\" ) " ;
            RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
         // This has the same shape again, with USEREXTID as the third column.
         try
         {
            sDDLCmd = " CREATE INDEX \"UUSEREXTID\" ON \"USER\" (\"USERNAMESPACE\" ,\"USERAUTTYPENAME\" ,\"USEREXTID\" ,\"USERISDLT\" ) " ;
            RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
         catch
         {
            sDDLCmd = " DROP INDEX \"UUSEREXTID\" " ;
            RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKLOCKERR | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt();
            RGZ.Drop();
            sDDLCmd = " CREATE INDEX \"UUSEREXTID\" ON \"USER\" (\"USERNAMESPACE\" ,\"USERAUTTYPENAME\" ,\"USEREXTID\" ,\"USERISDLT\" ) " ;
            RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
      }

      /// <summary>
      /// This is a single ALTER that makes APPAUTHREQREDIRURL a NOT NULL NVARCHAR(2048), with no
      /// fallback.
      /// </summary>
      public void ReorganizeAppAuthReq( )
      {
         string sDDLCmd = "";
         sDDLCmd = " ALTER TABLE \"APPAUTHREQ\" ALTER (\"APPAUTHREQREDIRURL\" NVARCHAR(2048) NOT NULL ) " ;
         RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
         RGZ.ExecuteStmt();
         RGZ.Drop();
      }

      /// <summary>
      /// Creates REPOSITORYEVENTS with its four-column primary key written inline, since no data is
      /// moved into it. When MustRunCheck is false, PreviousCheck does not check for the table, so
      /// it may already exist. The catch then drops any table, view or function with that name and
      /// creates the table again, empty.
      /// </summary>
      public void CreateRepositoryEvents( )
      {
         string sDDLCmd = "";
         try
         {
            // This literal and the retry create in the catch must match.
            sDDLCmd = " CREATE TABLE \"REPOSITORYEVENTS\" (\"REPID\" INTEGER NOT NULL , \"REPEVEENTITY\" NVARCHAR(60) NOT NULL , \"REPEVEACTION\" NVARCHAR(20) NOT NULL , \"REPEVECLASSNAME\" NVARCHAR(60) NOT NULL , \"REPEVEFILENAME\" NVARCHAR(254) NOT NULL , \"REPEVEMETHODNAME\" NVARCHAR(60) NOT NULL , PRIMARY KEY(\"REPID\", \"REPEVEENTITY\", \"REPEVEACTION\", \"REPEVECLASSNAME\"))  " ;
            RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
         catch
         {
            try
            {
               sDDLCmd = " DROP TABLE \"REPOSITORYEVENTS\" " ;
               RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
               RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
               RGZ.ExecuteStmt();
               RGZ.Drop();
            }
            catch
            {
               try
               {
                  sDDLCmd = " DROP VIEW \"REPOSITORYEVENTS\" CASCADE " ;
                  RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
                  RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
                  RGZ.ExecuteStmt();
                  RGZ.Drop();
               }
               catch
               {
                  try
                  {
                     sDDLCmd = " DROP FUNCTION \"REPOSITORYEVENTS\" CASCADE " ;
                     RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
                     RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKLOCKERR | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
                     RGZ.ExecuteStmt();
                     RGZ.Drop();
                  }
                  catch
                  {
                  }
               }
            }
            sDDLCmd = " CREATE TABLE \"REPOSITORYEVENTS\" (\"REPID\" INTEGER NOT NULL , \"REPEVEENTITY\" NVARCHAR(60) NOT NULL , \"REPEVEACTION\" NVARCHAR(20) NOT NULL , \"REPEVECLASSNAME\" NVARCHAR(60) NOT NULL , \"REPEVEFILENAME\" NVARCHAR(254) NOT NULL , \"REPEVEMETHODNAME\" NVARCHAR(60) NOT NULL , PRIMARY KEY(\"REPID\", \"REPEVEENTITY\", \"REPEVEACTION\", \"REPEVECLASSNAME\"))  " ;
            RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
      }

      /// <summary>
      /// Creates the UAPPMENUOPTION index over REPID, APPID, APPMNUID and APPMNUOPTORDER. If the
      /// create throws, the code drops the index and creates it again.
      /// </summary>
      public void ReorganizeAppMenuOption( )
      {
         string sDDLCmd = "";
         try
         {
            sDDLCmd = " CREATE INDEX \"UAPPMENUOPTION\" ON \"APPMENUOPTION\" (\"REPID\" ,\"APPID\" ,\"APPMNUID\" ,\"APPMNUOPTORDER\" ) " ;
            RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
         catch
         {
            sDDLCmd = " DROP INDEX \"UAPPMENUOPTION\" " ;
            RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKLOCKERR | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt();
            RGZ.Drop();
            sDDLCmd = " CREATE INDEX \"UAPPMENUOPTION\" ON \"APPMENUOPTION\" (\"REPID\" ,\"APPID\" ,\"APPMNUID\" ,\"APPMNUOPTORDER\" ) " ;
            RGZ = new GeneXus.Data.ADO.GxCommand(dsDefault.Db, sDDLCmd, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GeneXus.Data.GxErrorMask.GX_MASKNOTFOUND | GeneXus.Data.GxErrorMask.GX_MASKLOOPLOCK;
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
      }

      /// <summary>
      /// Runs cursors 0 to 6 one at a time. Each count is read from buffer [0] after execute and
      /// before close, then printed. For example, a SESSION table with 42 rows gives
      /// PrintRecordCount("Session", 42). ExecuteReorganization calls this before any block is
      /// submitted, so the counts reflect the schema as it was before the run. In resume mode
      /// nothing is counted.
      /// </summary>
      private void TablesCount( )
      {
         if ( ! IsResumeMode( ) )
         {
            pr_default.execute(0);
            SessionCount = P00012_ASessionCount[0];
            pr_default.close(0);
            PrintRecordCount( "Session", SessionCount);
            pr_default.execute(1);
            SessionHistoryCount = P00023_ASessionHistoryCount[0];
            pr_default.close(1);
            PrintRecordCount( "SessionHistory", SessionHistoryCount);
            pr_default.execute(2);
            AuditoryCount = P00034_AAuditoryCount[0];
            pr_default.close(2);
            PrintRecordCount( "Auditory", AuditoryCount);
            pr_default.execute(3);
            ApplicationCount = P00045_AApplicationCount[0];
            pr_default.close(3);
            PrintRecordCount( "Application", ApplicationCount);
            pr_default.execute(4);
            UserCount = P00056_AUserCount[0];
            pr_default.close(4);
            PrintRecordCount( "User", UserCount);
            pr_default.execute(5);
            AppAuthReqCount = P00067_AAppAuthReqCount[0];
            pr_default.close(5);
            PrintRecordCount( "AppAuthReq", AppAuthReqCount);
            pr_default.execute(6);
            AppMenuOptionCount = P00078_AAppMenuOptionCount[0];
            pr_default.close(6);
            PrintRecordCount( "AppMenuOption", AppMenuOptionCount);
         }
      }

      /// <summary>
      /// When MustRunCheck is false, this returns true without checking anything. Otherwise
      /// AUDITORY and USER must exist in the user's schema and REPOSITORYEVENTS must not. The first
      /// check that fails records its message and returns false, so later checks are skipped. For
      /// example, a missing AUDITORY reports "Auditory", and USER is not looked up.
      /// </summary>
      private bool PreviousCheck( )
      {
         if ( ! MustRunCheck( ) )
         {
            return true ;
         }
         // The schema to search is the connected user's name for the "Server" data store, not a
         // fixed name.
         sSchemaVar = GeneXus.Utils.GXUtil.UserId( "Server", context, pr_default) ;
         if ( ! tableexist("AUDITORY", sSchemaVar) )
         {
            GXReorganization.SetCheckError( GeneXus.Resources.GXResourceManager.GetMessage("GXM_table_not_exist", new   object[]  {"Auditory"}));
            return false ;
         }
         if ( ! tableexist("USER", sSchemaVar) )
         {
            GXReorganization.SetCheckError( GeneXus.Resources.GXResourceManager.GetMessage("GXM_table_not_exist", new   object[]  {"User"}));
            return false ;
         }
         if ( tableexist("REPOSITORYEVENTS", sSchemaVar) )
         {
            GXReorganization.SetCheckError( GeneXus.Resources.GXResourceManager.GetMessage("GXM_table_exist", new   object[]  {"RepositoryEvents"}));
            return false ;
         }
         return true ;
      }

      /// <summary>
      /// Runs cursor 7 with the name and schema as parameters, and returns true when at least one
      /// catalog row matches. Names are compared as given, so callers pass the upper-case names
      /// that the DDL creates. The parameters hide the fields of the same name.
      /// </summary>
      private bool tableexist( string sTableName ,
                               string sMySchemaName )
      {
         bool tableExists = false;
         pr_default.execute(7, new Object[] {sTableName, sMySchemaName});
         // Status 101 ends the loop. Every other status counts as a row, so any match at all sets
         // tableExists.
         while ( (pr_default.getStatus(7) != 101) )
         {
            tablename = P00089_Atablename[0] ;
            ntablename = P00089_ntablename[0] ;
            schemaname = P00089_Aschemaname[0] ;
            nschemaname = P00089_nschemaname[0] ;
            tableExists = true ;
            pr_default.readNext(7);
         }
         // The cursor is closed even when no row was found, so the next call to execute(7) starts
         // fresh.
         pr_default.close(7);
         return tableExists ;
      }

      /// <summary>
      /// Works like tableexist but runs cursor 8 on the column catalog. It matches on table, schema
      /// and column name together, and returns true if any row comes back.
      /// </summary>
      private bool ColumnExist( string sTableName ,
                                string sMySchemaName ,
                                string sMyColumnName )
      {
         bool columnExists = false;
         pr_default.execute(8, new Object[] {sTableName, sMySchemaName, sMyColumnName});
         while ( (pr_default.getStatus(8) != 101) )
         {
            tablename = P000910_Atablename[0] ;
            ntablename = P000910_ntablename[0] ;
            schemaname = P000910_Aschemaname[0] ;
            nschemaname = P000910_nschemaname[0] ;
            columnname = P000910_Acolumnname[0] ;
            ncolumnname = P000910_ncolumnname[0] ;
            columnExists = true ;
            pr_default.readNext(8);
         }
         pr_default.close(8);
         return columnExists ;
      }

      /// <summary>
      /// The numbers 1 to 8 tie each block to its message in SetPrecedencetables, and each string
      /// must equal a public method name of this class. If you rename a Reorganize method, update
      /// its string here too.
      /// </summary>
      private void ExecuteOnlyTablesReorganization( )
      {
         GeneXus.Reorg.ReorgExecute.RegisterBlockForSubmit( 1 , "ReorganizeSession" );
         GeneXus.Reorg.ReorgExecute.RegisterBlockForSubmit( 2 , "ReorganizeSessionHistory" );
         GeneXus.Reorg.ReorgExecute.RegisterBlockForSubmit( 3 , "ReorganizeAuditory" );
         GeneXus.Reorg.ReorgExecute.RegisterBlockForSubmit( 4 , "ReorganizeApplication" );
         GeneXus.Reorg.ReorgExecute.RegisterBlockForSubmit( 5 , "ReorganizeUser" );
         GeneXus.Reorg.ReorgExecute.RegisterBlockForSubmit( 6 , "ReorganizeAppAuthReq" );
         GeneXus.Reorg.ReorgExecute.RegisterBlockForSubmit( 7 , "CreateRepositoryEvents" );
         GeneXus.Reorg.ReorgExecute.RegisterBlockForSubmit( 8 , "ReorganizeAppMenuOption" );
      }

      private void ExecuteOnlyRisReorganization( )
      {
      }

      /// <summary>
      /// Registers all blocks first and only then calls SubmitAll. ExecuteOnlyRisReorganization
      /// adds no blocks.
      /// </summary>
      private void ExecuteTablesReorganization( )
      {
         ExecuteOnlyTablesReorganization( ) ;
         ExecuteOnlyRisReorganization( ) ;
         GeneXus.Reorg.ReorgExecute.SubmitAll();
      }

      private void SetPrecedence( )
      {
         SetPrecedencetables( ) ;
         SetPrecedenceris( ) ;
      }

      /// <summary>
      /// Sets the progress message for each block number. Block 7 uses GXM_filecrea because it
      /// creates RepositoryEvents; every other block uses GXM_fileupdate.
      /// </summary>
      private void SetPrecedencetables( )
      {
         GXReorganization.SetMsg( 1 , GeneXus.Resources.GXResourceManager.GetMessage("GXM_fileupdate", new   object[]  {"Session", ""}));
         GXReorganization.SetMsg( 2 , GeneXus.Resources.GXResourceManager.GetMessage("GXM_fileupdate", new   object[]  {"SessionHistory", ""}));
         GXReorganization.SetMsg( 3 , GeneXus.Resources.GXResourceManager.GetMessage("GXM_fileupdate", new   object[]  {"Auditory", ""}));
         GXReorganization.SetMsg( 4 , GeneXus.Resources.GXResourceManager.GetMessage("GXM_fileupdate", new   object[]  {"Application", ""}));
         GXReorganization.SetMsg( 5 , GeneXus.Resources.GXResourceManager.GetMessage("GXM_fileupdate", new   object[]  {"User", ""}));
         GXReorganization.SetMsg( 6 , GeneXus.Resources.GXResourceManager.GetMessage("GXM_fileupdate", new   object[]  {"AppAuthReq", ""}));
         GXReorganization.SetMsg( 7 , GeneXus.Resources.GXResourceManager.GetMessage("GXM_filecrea", new   object[]  {"RepositoryEvents", ""}));
         GXReorganization.SetMsg( 8 , GeneXus.Resources.GXResourceManager.GetMessage("GXM_fileupdate", new   object[]  {"AppMenuOption", ""}));
      }

      private void SetPrecedenceris( )
      {
      }

      /// <summary>
      /// Row counts are always printed while ErrCode is 0. If PrintOnlyRecordCount is set, the run
      /// stops after the counts without registering or submitting any block.
      /// </summary>
      private void ExecuteReorganization( )
      {
         if ( ErrCode == 0 )
         {
            TablesCount( ) ;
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

      /// <summary>
      /// The cleanup call ends in CloseOpenCursors, which has an empty body here, so no cursor is
      /// closed at this point. Each cursor used above is closed right after use.
      /// </summary>
      public override void cleanup( )
      {
         CloseOpenCursors();
      }

      protected void CloseOpenCursors( )
      {
      }

   }

   /// <summary>
   /// Cursors 0 to 6 count the rows of the seven tables, 7 looks a table up in HANA's catalog and 8
   /// a column; each is named after the buffers that reorg.initialize registers for it.
   /// </summary>
   public class reorg__default : DataStoreHelperBase, IDataStoreHelper
   {
      /// <summary>
      /// Returns one ForEachCursor per entry of def, in the same order. Index i here must match
      /// buffer list i in reorg.initialize and case i in getResults.
      /// </summary>
      public Cursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         ,new ForEachCursor(def[1])
         ,new ForEachCursor(def[2])
         ,new ForEachCursor(def[3])
         ,new ForEachCursor(def[4])
         ,new ForEachCursor(def[5])
         ,new ForEachCursor(def[6])
         ,new ForEachCursor(def[7])
         ,new ForEachCursor(def[8])
       };
      }

      /// <summary>
      /// This is static, so it is built once per process and shared by every reorg__default
      /// instance.
      /// </summary>
      private static CursorDef[] def ;

      /// <summary>
      /// Builds def only when it is still null. Later calls reuse the first set of definitions
      /// unchanged.
      /// </summary>
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] ImplDefParms ;
            ImplDefParms = new Object[] {};
            Object[] prmP00089 ;
            // Cursor 7 binds table and schema name as Char parameters of length 256, in the order
            // of the two placeholders in its WHERE clause.
            prmP00089 = new Object[] {new ParDef("?sTableName", GXType.Char, 256, 0) ,new ParDef("?sMySchemaName", GXType.Char, 256, 0) };
            Object[] prmP000910 ;
            // Cursor 8 adds the column name as a third Char(256) parameter, matching the third
            // placeholder.
            prmP000910 = new Object[] {new ParDef("?sTableName", GXType.Char, 256, 0) ,new ParDef("?sMySchemaName", GXType.Char, 256, 0) ,new ParDef("?sMyColumnName", GXType.Char, 256, 0) };
            // The seven count queries take no parameters, so they share the empty ImplDefParms.
            // The two catalog lookups filter on the bound names.
            def= new CursorDef[] {
                new CursorDef("P00012", "SELECT COUNT(*) FROM \"SESSION\" ", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,ImplDefParms, 1,GxCacheFrequency.OFF ,true,false )
               ,new CursorDef("P00023", "SELECT COUNT(*) FROM \"SESSIONHISTORY\" ", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,ImplDefParms, 1,GxCacheFrequency.OFF ,true,false )
               ,new CursorDef("P00034", "SELECT COUNT(*) FROM \"AUDITORY\" ", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,ImplDefParms, 1,GxCacheFrequency.OFF ,true,false )
               ,new CursorDef("P00045", "SELECT COUNT(*) FROM \"APPLICATION\" ", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,ImplDefParms, 1,GxCacheFrequency.OFF ,true,false )
               ,new CursorDef("P00056", "SELECT COUNT(*) FROM \"USER\" ", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,ImplDefParms, 1,GxCacheFrequency.OFF ,true,false )
               ,new CursorDef("P00067", "SELECT COUNT(*) FROM \"APPAUTHREQ\" ", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,ImplDefParms, 1,GxCacheFrequency.OFF ,true,false )
               ,new CursorDef("P00078", "SELECT COUNT(*) FROM \"APPMENUOPTION\" ", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,ImplDefParms, 1,GxCacheFrequency.OFF ,true,false )
               ,new CursorDef("P00089", "SELECT TABLE_NAME, SCHEMA_NAME FROM SYS.TABLES WHERE TABLE_NAME = ? AND SCHEMA_NAME = ? ", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00089, 100,GxCacheFrequency.OFF ,true,false )
               ,new CursorDef("P000910", "SELECT TABLE_NAME, SCHEMA_NAME, COLUMN_NAME FROM SYS.TABLE_COLUMNS WHERE TABLE_NAME = ? AND SCHEMA_NAME = ? AND COLUMN_NAME = ? ", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP000910, 100,GxCacheFrequency.OFF ,true,false )
            };
         }
      }

      /// <summary>
      /// Fills exactly the slots that reorg.initialize registers: one count for each of cursors 0
      /// to 6, the names for 7 and 8, and no wasNull flags.
      /// </summary>
      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         // Cursors 0 to 6 share one case because each returns a single integer column. A cursor
         // number outside 0 to 8 leaves buf untouched.
         switch ( cursor )
         {
               case 0 :
               case 1 :
               case 2 :
               case 3 :
               case 4 :
               case 5 :
               case 6 :
                  ((int[]) buf[0])[0] = rslt.getInt(1);
                  return;
               // Columns 1 and 2 go to the table-name and schema-name buffers, in the order the
               // SELECT lists them.
               case 7 :
                  ((string[]) buf[0])[0] = rslt.getString(1, 256);
                  ((string[]) buf[1])[0] = rslt.getString(2, 256);
                  return;
               // Works like case 7, with column 3, the column name, written to the third buffer.
               case 8 :
                  ((string[]) buf[0])[0] = rslt.getString(1, 256);
                  ((string[]) buf[1])[0] = rslt.getString(2, 256);
                  ((string[]) buf[2])[0] = rslt.getString(3, 256);
                  return;
         }
      }

   }

}

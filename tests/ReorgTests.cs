/*
 * Each test builds its own sample database, runs the reorganization launcher in this process
 * through SampleDatabase.Reorganize, and checks the exit code and the exact console output. It
 * then queries the catalog and the rows to see what the run changed. The tests run one at a time,
 * because the runtime keeps its flags, block list and failure state in statics and a resume file
 * can outlive one run.
 */
using System.IO;
using Xunit;

namespace Tests
{
   public class ReorgTests
   {
      /// <summary>
      /// The record count lines, one per table. A normal run prints them before the block messages,
      /// and -recordcount prints only these and the closing message.
      /// </summary>
      const string Counts = "Session: 2 records\nSessionHistory: 1 records\nAuditory: 2 records\nApplication: 1 records\nUser: 2 records\nAppAuthReq: 1 records\nAppMenuOption: 2 records\n";
      /// <summary>
      /// Only the AUDITORY columns that exist before the run, in a fixed order, so snapshots taken
      /// before and after can be compared row for row.
      /// </summary>
      const string AuditoryKept = "SELECT \"REPID\", \"AUDID\", \"AUDSESREPID\", \"AUDSESTOKEN\", \"AUDDATE\", \"AUDACTID\", \"AUDPGMNAME\" FROM \"AUDITORY\" ORDER BY 1, 2";

      [Fact]
      public void Reorganize_counts_checks_and_runs_the_eight_blocks_in_order()
      {
         using var db = new SampleDatabase();
         // Snapshot taken before the run changes the schema.
         var auditory = db.Lines(AuditoryKept);

         var (code, output) = db.Reorganize();

         Assert.Equal(0, code);
         // SubmitAll prints each block's message in id order, so these eight lines also prove the
         // order of blocks 1 to 8.
         Assert.Equal(Counts + "Reorganizing table Session\nReorganizing table SessionHistory\nReorganizing table Auditory\nReorganizing table Application\n"
            + "Reorganizing table User\nReorganizing table AppAuthReq\nCreating table RepositoryEvents\nReorganizing table AppMenuOption\nReorganization ended well\n", output);
         // The "SESSION" prefix also matches SESSIONHISTORY, so three tables' URL columns are
         // checked for length 2048 and for their nullability.
         Assert.Equal(new[] {
            "APPAUTHREQ APPAUTHREQREDIRURL character varying 2048 NO",
            "APPLICATION APPCLIIMAGEURL character varying 2048 YES", "APPLICATION APPCLILOCALLOGINURL character varying 2048 YES",
            "APPLICATION APPCLISITEDOMAIN character varying 2048 YES", "APPLICATION APPCLISITEURL character varying 2048 YES",
            "SESSION SESLASTURL character varying 2048 NO", "SESSION SESOAUTHSCOPE character varying 2048 YES", "SESSION SESURL character varying 2048 NO",
            "SESSIONHISTORY SESHISLASTURL character varying 2048 NO", "SESSIONHISTORY SESHISOAUTHSCOPE character varying 2048 YES",
            "SESSIONHISTORY SESHISURL character varying 2048 NO" },
            db.Schema().FindAll(column => column.StartsWith("APPAUTHREQ ") || column.StartsWith("APPLICATION ") || column.StartsWith("SESSION")));
         // Column count per table after the run; REPOSITORYEVENTS is new.
         Assert.Equal(new[] { "APPAUTHREQ 1", "APPLICATION 4", "APPMENUOPTION 4", "AUDITORY 16", "REPOSITORYEVENTS 6", "SESSION 3", "SESSIONHISTORY 3", "USER 46" },
            db.Lines("SELECT table_name, count(*) FROM information_schema.columns WHERE table_schema = current_user GROUP BY 1 ORDER BY 1"));
         Assert.Equal(new[] { "APPMENUOPTION UAPPMENUOPTION", "AUDITORY AUDITORY_pkey", "AUDITORY IAUDITORY1", "REPOSITORYEVENTS REPOSITORYEVENTS_pkey",
            "USER IUSERCOUNTRY", "USER USER_pkey", "USER UUSEREMAIL", "USER UUSEREXTID", "USER UUSERLOGIN" },
            db.Lines("SELECT tablename, indexname FROM pg_indexes WHERE schemaname = current_user ORDER BY 1, 2"));
         // The rows keep their values in the columns that were already there.
         Assert.Equal(auditory, db.Lines(AuditoryKept));
         // Both rows (2, as in the Auditory count) get '*' in the new char column and NULL in both
         // new GUID columns.
         Assert.Equal(new[] { "2" }, db.Lines("SELECT count(*) FROM \"AUDITORY\" WHERE \"AUDACTIONKEYCHAR1\" = '*' AND \"AUDACTIONKEYGUID1\" IS NULL AND \"AUDACTIONKEYGUID2\" IS NULL"));
      }

      [Fact]
      public void User_rebuild_keeps_every_user_with_its_nulls_and_photo()
      {
         using var db = new SampleDatabase();
         // The two new columns are taken out of each row's JSON, so the before and after snapshots
         // can be compared.
         const string users = "SELECT to_jsonb(u) - 'USERPHOTO_GXI' - 'USERPWDENCRYPTION' FROM \"USER\" u ORDER BY \"USERGUID\"";
         var before = db.Lines(users);
         // The sample has one user with a photo and one with a NULL first name, so the comparison
         // covers both cases.
         Assert.Equal(new[] { "1 1" }, db.Lines("SELECT count(\"USERPHOTO\"), count(*) - count(\"USERFIRSTNAME\") FROM \"USER\""));

         Assert.Equal(0, db.Reorganize().Item1);

         Assert.Equal(before, db.Lines(users));
         // Both users get NULL in the two added columns.
         Assert.Equal(new[] { "2" }, db.Lines("SELECT count(*) FROM \"USER\" WHERE \"USERPHOTO_GXI\" IS NULL AND \"USERPWDENCRYPTION\" IS NULL"));
      }

      [Fact]
      public void A_submitted_conversion_copies_the_rows_and_leaves_its_caller_running()
      {
         using var db = new SampleDatabase();
         // Gives the conversion a target table: AUDITORY's columns plus the three it adds.
         db.Execute("CREATE TABLE \"GXA0110\" (LIKE \"AUDITORY\"); ALTER TABLE \"GXA0110\" ADD \"AUDACTIONKEYGUID1\" VARCHAR(40), ADD \"AUDACTIONKEYGUID2\" VARCHAR(40), ADD \"AUDACTIONKEYCHAR1\" VARCHAR(254)");
         // LoadDataStores reads the file that Config.FileName names, so the context gets this
         // database as Default and GAM.
         GeneXus.Config.FileName = db.Settings;
         var context = new GeneXus.Application.GxContext();
         GeneXus.Data.NTier.DataStoreUtil.LoadDataStores(context);

         new Jalnora.Security.API.auditoryconversion(context).executeSubmit();

         // The copy ends its run right after its last insert; were that to end this process, no test would pass.
         for ( int wait = 0; wait < 100 && db.Lines("SELECT count(*) FROM \"GXA0110\"")[0] != "2"; wait++ )
            System.Threading.Thread.Sleep(100);
         // A further second lets the copy finish its run while this process still runs, and the
         // recount shows no extra rows.
         System.Threading.Thread.Sleep(1000);
         Assert.Equal(new[] { "2" }, db.Lines("SELECT count(*) FROM \"GXA0110\""));
      }

      [Fact]
      public void Record_counts_only_prints_the_counts_and_changes_nothing()
      {
         using var db = new SampleDatabase();
         var schema = db.Schema();

         // Exit code 0, the counts, then the closing message. Nothing is reorganized.
         Assert.Equal((0, Counts + "Reorganization ended well\n"), db.Reorganize("-recordcount"));
         Assert.Equal(schema, db.Schema());
      }

      [Theory]
      [InlineData("DROP TABLE \"AUDITORY\"", "Table Auditory does not exist")]
      [InlineData("DROP TABLE \"USER\"", "Table User does not exist")]
      [InlineData("CREATE TABLE \"REPOSITORYEVENTS\" (\"REPID\" INTEGER)", "Table RepositoryEvents already exists")]
      public void Check_refuses_a_schema_it_cannot_reorganize_and_changes_nothing( string change, string error )
      {
         using var db = new SampleDatabase();
         db.Execute(change);
         var schema = db.Schema();

         // The check fails through SetCheckError, which makes EndedWell false. The exit code is 1,
         // and the output holds only the check's message and the closing line.
         Assert.Equal((1, error + "\nReorganization failed\n"), db.Reorganize());
         Assert.Equal(schema, db.Schema());
      }

      [Fact]
      public void Noverifydatabaseschema_skips_the_check()
      {
         using var db = new SampleDatabase();
         // This table would make the check report "already exists", as the theory above shows.
         db.Execute("CREATE TABLE \"REPOSITORYEVENTS\" (\"REPID\" INTEGER)");

         var (code, output) = db.Reorganize("-noverifydatabaseschema");

         Assert.Equal(0, code);
         Assert.DoesNotContain("already exists", output);
         // The run ends with the six columns a normal run gives REPOSITORYEVENTS.
         Assert.Contains("REPOSITORYEVENTS 6", db.Lines("SELECT table_name, count(*) FROM information_schema.columns WHERE table_schema = current_user GROUP BY 1"));
      }

      [Fact]
      public void A_failed_block_stops_the_run_and_the_next_run_resumes_after_the_finished_blocks()
      {
         using var db = new SampleDatabase();
         // Without this column, block 8 fails after blocks 1 to 7 have finished and been written
         // to the resume file.
         db.Execute("ALTER TABLE \"APPMENUOPTION\" DROP COLUMN \"APPMNUOPTORDER\"");

         var (code, output) = db.Reorganize();
         Assert.Equal(1, code);
         Assert.EndsWith("Creating table RepositoryEvents\nReorganizing table AppMenuOption\nBlock 8 failed: 42704: index \"UAPPMENUOPTION\" does not exist\nReorganization failed\n", output);
         // The failed run leaves its resume file beside the settings file.
         Assert.True(File.Exists(db.ResumeFile));

         // -ignoreresume starts afresh, so the check now finds the REPOSITORYEVENTS that block 7 made.
         Assert.Equal((1, "Table RepositoryEvents already exists\nReorganization failed\n"), db.Reorganize("-ignoreresume"));

         db.Execute("ALTER TABLE \"APPMENUOPTION\" ADD COLUMN \"APPMNUOPTORDER\" SMALLINT");
         // In resume mode the check is skipped and the finished blocks print nothing, so only
         // block 8 runs.
         Assert.Equal((0, "Reorganizing table AppMenuOption\nReorganization ended well\n"), db.Reorganize());
         // A run that ends well deletes the resume file.
         Assert.False(File.Exists(db.ResumeFile));
         Assert.Contains("APPMENUOPTION UAPPMENUOPTION", db.Lines("SELECT tablename, indexname FROM pg_indexes WHERE schemaname = current_user"));
      }
   }
}

// Stand-in for the runtime's program bases (GeneXus.Procedure, GeneXus.Reorg): the procedure and
// the reorganization that the generated classes derive from, and the runner of the reorganization's
// blocks with its resume file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using GeneXus.Application;
using GeneXus.Resources;

namespace GeneXus.Procedure
{
   public class GXProcedure
   {
      public IGxContext context;
      protected bool IsMain;

      public virtual void initialize( ) { }
      public virtual void cleanup( ) { }

      /// <summary>A program run on its own ends here; a nested or submitted call goes back to its caller.</summary>
      public void ExitApp( )
      {
         if ( IsMain && ! ((GxContext)context).Submitted )
            Environment.Exit(context.Gx_err);
      }

      /// <summary>Runs the callback under the culture of the thread that asks for it.</summary>
      public static WaitCallback PropagateCulture( WaitCallback callback )
      {
         CultureInfo culture = CultureInfo.CurrentCulture, uiCulture = CultureInfo.CurrentUICulture;
         return state => {
            CultureInfo.CurrentCulture = culture;
            CultureInfo.CurrentUICulture = uiCulture;
            callback(state);
         };
      }
   }
}

namespace GeneXus.Reorg
{
   public class GXReorganization
   {
      public IGxContext context;
      protected bool IsMain;

      // Set by the launcher from -recordcount, -noverifydatabaseschema and -ignoreresume.
      public static bool RecordCountOnly, NoVerifyDatabaseSchema, IgnoreResume;

      internal static GXReorganization Running;
      internal static readonly Dictionary<int, string> Messages = new Dictionary<int, string>();
      static bool failed;

      public GXReorganization( )
      {
         Running = this;
         failed = false;
      }

      /// <summary>False once a check or a block has failed.</summary>
      public static bool EndedWell => !failed;

      /// <summary>Beside the settings file, as it belongs to the database that file names.</summary>
      internal static string ResumeFile => Path.Combine(Path.GetDirectoryName(Path.GetFullPath(Config.FileName)), "reorg.resume");

      public virtual void initialize( ) { }
      public virtual void cleanup( ) { }

      public void PrintRecordCount( string table, int count ) => Console.WriteLine(GXResourceManager.GetMessage("GXM_recordcount", table, count));

      public bool PrintOnlyRecordCount( ) => RecordCountOnly;

      /// <summary>An earlier run stopped on a failed block and left its resume file.</summary>
      public bool IsResumeMode( ) => !IgnoreResume && File.Exists(ResumeFile);

      public bool MustRunCheck( ) => !NoVerifyDatabaseSchema && !IsResumeMode();

      public static void SetCheckError( string message )
      {
         Console.WriteLine(message);
         failed = true;
      }

      /// <summary>Block id's description.</summary>
      public static void SetMsg( int id, string message ) => Messages[id] = message;

      internal static void Fail( ) => failed = true;
   }

   public static class ReorgExecute
   {
      static readonly SortedDictionary<int, string> blocks = new SortedDictionary<int, string>();

      public static void RegisterBlockForSubmit( int id, string methodName ) => blocks[id] = methodName;

      /// <summary>
      /// Runs the registered blocks in id order, each through the public method of its name. The
      /// resume file lists the blocks that finished: a block that throws stops the run, and the next
      /// run skips what the file lists. A run that ends well deletes it.
      /// </summary>
      public static void SubmitAll( )
      {
         GXReorganization reorg = GXReorganization.Running;
         string resumeFile = GXReorganization.ResumeFile;
         if ( ! reorg.IsResumeMode() )
            File.WriteAllText(resumeFile, "");
         HashSet<string> finished = new HashSet<string>(File.ReadAllLines(resumeFile));
         foreach ( KeyValuePair<int, string> block in blocks )
         {
            if ( finished.Contains(block.Key.ToString()) )
               continue;
            Console.WriteLine(GXReorganization.Messages[block.Key]);
            try
            {
               reorg.GetType().GetMethod(block.Value).Invoke(reorg, null);
            }
            catch ( TargetInvocationException e )
            {
               Console.WriteLine(GXResourceManager.GetMessage("GXM_blockfailed", block.Key, e.InnerException.Message));
               GXReorganization.Fail();
               break;
            }
            File.AppendAllLines(resumeFile, new[] { block.Key.ToString() });
         }
         if ( GXReorganization.EndedWell )
            File.Delete(resumeFile);
         blocks.Clear();
      }
   }
}

// Stand-in for the runtime's reorganization launcher: takes its arguments, runs reorg and tells
// how the reorganization ended (exit code 0 when it ended well, 1 when a check or a block failed).
using System.Linq;
using GeneXus;
using GeneXus.Reorg;
using GeneXus.Resources;
using Jalnora.Security.API;

namespace Reor
{
   public static class Program
   {
      public static int Main( string[] args )
      {
         string config = args.FirstOrDefault(arg => arg.StartsWith("-config:"));
         if ( config != null )
            Config.FileName = config.Substring("-config:".Length);
         GXReorganization.RecordCountOnly = args.Contains("-recordcount");
         GXReorganization.NoVerifyDatabaseSchema = args.Contains("-noverifydatabaseschema");
         GXReorganization.IgnoreResume = args.Contains("-ignoreresume");
         reorg program = new reorg();
         program.execute();
         program.UtilsCleanup();
         program.context.CloseConnections();
         System.Console.WriteLine(GXResourceManager.GetMessage(GXReorganization.EndedWell ? "GXM_reorg_ok" : "GXM_reorg_failed"));
         return GXReorganization.EndedWell ? 0 : 1;
      }
   }
}

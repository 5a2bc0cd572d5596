// Stand-in for the runtime's application layer (GeneXus, GeneXus.Application, GeneXus.Resources,
// GeneXus.Utils): the context that holds the data stores, the message texts and the utilities that
// the generated classes call.
using System;
using System.Collections.Generic;
using GeneXus.Data;
using GeneXus.Data.NTier;

namespace GeneXus
{
   /// <summary>
   /// Where the settings file is: one connection string for each data store name. The launcher's
   /// -config:PATH sets it.
   /// </summary>
   public static class Config
   {
      public static string FileName = "settings.json";
   }
}

namespace GeneXus.Application
{
   public interface IGxContext
   {
      short Gx_err { get; set; }
      IGxDataStore GetDataStore( string name );
      void SetDefaultTheme( string theme );
      void SetSubmitInitialConfig( IGxContext caller );
      void CloseConnections( );
   }

   public class GxContext : IGxContext
   {
      internal readonly Dictionary<string, GxDataStore> DataStores = new Dictionary<string, GxDataStore>();

      public short Gx_err { get; set; }

      public IGxDataStore GetDataStore( string name ) => DataStores[name];

      // Nothing here has a user interface, so there is no theme to apply.
      public void SetDefaultTheme( string theme ) { }

      // The submitted copy has loaded its own data stores from the same settings file; it runs
      // beside its caller, so its end must not end the caller's process.
      internal bool Submitted;

      public void SetSubmitInitialConfig( IGxContext caller ) { Submitted = true; }

      public void CloseConnections( )
      {
         foreach ( GxDataStore dataStore in DataStores.Values )
            dataStore.Db.Close();
      }
   }
}

namespace GeneXus.Resources
{
   public static class GXResourceManager
   {
      static readonly Dictionary<string, string> texts = new Dictionary<string, string> {
         ["GXM_noupdate"] = "The record was not added: its key is already there",
         ["GXM_fileupdate"] = "Reorganizing table {0} {1}",
         ["GXM_filecrea"] = "Creating table {0} {1}",
         ["GXM_table_not_exist"] = "Table {0} does not exist",
         ["GXM_table_exist"] = "Table {0} already exists",
         ["GXM_recordcount"] = "{0}: {1} records",
         ["GXM_blockfailed"] = "Block {0} failed: {1}",
         ["GXM_reorg_ok"] = "Reorganization ended well",
         ["GXM_reorg_failed"] = "Reorganization failed",
      };

      public static string GetMessage( string id, params object[] args ) => string.Format(texts[id], args).TrimEnd();
   }
}

namespace GeneXus.Utils
{
   public static class GXUtil
   {
      /// <summary>
      /// The user of the provider's connection; as on SAP HANA, its name is also the schema that
      /// holds its tables.
      /// </summary>
      public static string UserId( string source, GeneXus.Application.IGxContext context, IDataStoreProvider provider )
      {
         using var command = ((DataStoreProvider)provider).DataStore.Db.Command("SELECT CURRENT_USER");
         return (string)command.ExecuteScalar();
      }

      public static void SaveToEventLog( string source, Exception e ) => Console.Error.WriteLine(source + ": " + e);
   }
}

// Stand-in for the runtime's data layer (GeneXus.Data, GeneXus.Data.ADO, GeneXus.Cache): one
// PostgreSQL connection for each data store, and the translation of the SAP HANA SQL that the
// generated classes speak into PostgreSQL's.
using System.Text.RegularExpressions;
using GeneXus.Cache;
using Npgsql;
using NpgsqlTypes;

namespace GeneXus.Data
{
   public interface IGxDataStore
   {
      GxDb Db { get; }
      SmartCacheProvider SmartCacheProvider { get; }
   }

   public class GxDataStore : IGxDataStore
   {
      public GxDataStore( string connectionString ) { Db = new GxDb(connectionString); }
      public GxDb Db { get; }
      public SmartCacheProvider SmartCacheProvider { get; } = new SmartCacheProvider();
   }

   /// <summary>
   /// The data store's connection, opened on first use. Statements run in autocommit.
   /// </summary>
   public class GxDb
   {
      readonly NpgsqlConnection connection;

      public GxDb( string connectionString ) { connection = new NpgsqlConnection(connectionString); }

      internal NpgsqlCommand Command( string hanaSql, params NpgsqlParameter[] parameters )
      {
         if ( connection.State != System.Data.ConnectionState.Open )
            connection.Open();
         NpgsqlCommand command = new NpgsqlCommand(Translate(hanaSql), connection);
         command.Parameters.AddRange(parameters);
         return command;
      }

      internal void Close( ) => connection.Close();

      // HANA's ALTER (column type) redefines the whole column, so a missing NOT NULL drops it.
      static readonly (Regex, string)[] rules = {
         (new Regex(@"\bNVARCHAR\b"), "VARCHAR"),
         (new Regex(@"\bSECONDDATE\b"), "TIMESTAMP(0)"),
         (new Regex(@"\bTINYINT\b"), "SMALLINT"),
         (new Regex(@"\bBLOB\b"), "BYTEA"),
         (new Regex(@"^\s*ALTER TABLE (\S+) ALTER \((\S+) (.+?) NOT NULL\s*\)\s*$"), "ALTER TABLE $1 ALTER COLUMN $2 TYPE $3, ALTER COLUMN $2 SET NOT NULL"),
         (new Regex(@"^\s*ALTER TABLE (\S+) ALTER \((\S+) (.+?)\s*\)\s*$"), "ALTER TABLE $1 ALTER COLUMN $2 TYPE $3, ALTER COLUMN $2 DROP NOT NULL"),
         (new Regex(@"^\s*RENAME TABLE (\S+) TO "), "ALTER TABLE $1 RENAME TO "),
      };

      static string Translate( string sql )
      {
         foreach ( (Regex rule, string replacement) in rules )
            sql = rule.Replace(sql, replacement);
         int n = 0;
         return Regex.Replace(sql, @"\?", m => "$" + ++n);
      }
   }

   [System.Flags]
   public enum GxErrorMask { GX_NOMASK = 0, GX_MASKNOTFOUND = 1, GX_MASKLOCKERR = 2, GX_MASKLOOPLOCK = 4 }

   /// <summary>Each type stands for the PostgreSQL type that its values are bound as.</summary>
   public enum GXType
   {
      Int32 = (int)NpgsqlDbType.Integer, Int64 = (int)NpgsqlDbType.Bigint, Char = (int)NpgsqlDbType.Varchar,
      VarChar = (int)NpgsqlDbType.Varchar, Date = (int)NpgsqlDbType.Date, DateTime = (int)NpgsqlDbType.Timestamp,
      Byte = (int)NpgsqlDbType.Smallint, Blob = (int)NpgsqlDbType.Bytea
   }
}

namespace GeneXus.Cache
{
   public enum GxCacheFrequency { OFF }

   /// <summary>This stand-in caches no query, so a table marked updated has nothing to refresh.</summary>
   public class SmartCacheProvider
   {
      public void SetUpdated( string table ) { }
   }
}

namespace GeneXus.Data.ADO
{
   /// <summary>
   /// One statement. The timeout and the last three arguments tune the real runtime's command and
   /// change nothing here; so does the error mask: a statement the database refuses throws.
   /// </summary>
   public class GxCommand
   {
      readonly GxDb db;
      readonly string statement;

      public GxCommand( GxDb db, string statement, IGxDataStore dataStore, int timeout, bool ddl, bool prepared, object cache )
      {
         this.db = db;
         this.statement = statement;
      }

      public GxErrorMask ErrorMask { get; set; }

      public void ExecuteStmt( )
      {
         using NpgsqlCommand command = db.Command(statement);
         command.ExecuteNonQuery();
      }

      // ExecuteStmt has already released what it used.
      public void Drop( ) { }
   }
}

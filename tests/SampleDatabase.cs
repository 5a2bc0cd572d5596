/*
 * Gives each test a PostgreSQL database of its own. It is named with a random suffix, built from
 * the sample script, and paired with a settings file in a temporary folder that maps Default and
 * GAM to it. Reorganize runs the launcher in-process and captures what it prints. Lines and Schema
 * read results back as strings, and Dispose drops the database and the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Npgsql;
using Xunit;

// The runtime holds static state: one reorganization at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
   /// <summary>
   /// A fresh database made from stubs/hana/sample.sql, with a settings file of its own, on the
   /// server that the repository's settings.json names.
   /// </summary>
   public sealed class SampleDatabase : IDisposable
   {
      /// <summary>
      /// Found once by walking up from the test binaries to the first folder that holds
      /// settings.json.
      /// </summary>
      static readonly string root = FindRoot(AppContext.BaseDirectory);
      readonly string admin, connection, folder;
      public readonly string Settings;

      public SampleDatabase( )
      {
         var stores = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Path.Combine(root, "settings.json")));
         // "N" gives lowercase hex digits only, so the name needs no quoting in CREATE DATABASE
         // and DROP DATABASE.
         string name = "jalnora_test_" + Guid.NewGuid().ToString("N").Substring(0, 12);
         // Creating and dropping go through the postgres database, since a database cannot be
         // dropped by a session connected to it.
         admin = new NpgsqlConnectionStringBuilder(stores["Default"]) { Database = "postgres" }.ToString();
         connection = new NpgsqlConnectionStringBuilder(stores["Default"]) { Database = name }.ToString();
         Run(admin, "CREATE DATABASE " + name);
         Execute(File.ReadAllText(Path.Combine(root, "stubs/hana/sample.sql")));
         // GXReorganization writes reorg.resume beside the settings file, so each test's resume
         // file lands in this folder.
         folder = Directory.CreateTempSubdirectory("reorg-test").FullName;
         Settings = Path.Combine(folder, "settings.json");
         File.WriteAllText(Settings, JsonSerializer.Serialize(new Dictionary<string, string> { ["Default"] = connection, ["GAM"] = connection }));
      }

      public string ResumeFile => Path.Combine(folder, "reorg.resume");

      /// <summary>Runs the launcher on this database; gives its exit code and what it printed.</summary>
      public (int, string) Reorganize( params string[] args )
      {
         TextWriter console = Console.Out;
         StringWriter output = new StringWriter();
         Console.SetOut(output);
         try
         {
            // The launcher takes the first argument that starts with -config:, and the tests pass
            // none of their own.
            return (Reor.Program.Main(args.Append("-config:" + Settings).ToArray()), output.ToString());
         }
         finally
         {
            // Restored even when Main throws, so a failing test does not leave the console
            // redirected.
            Console.SetOut(console);
         }
      }

      public void Execute( string sql ) => Run(connection, sql);

      /// <summary>Each row's columns joined by spaces.</summary>
      public List<string> Lines( string sql )
      {
         using var db = new NpgsqlConnection(connection);
         db.Open();
         using var reader = new NpgsqlCommand(sql, db).ExecuteReader();
         List<string> lines = new List<string>();
         while ( reader.Read() )
            lines.Add(string.Join(" ", Enumerable.Range(0, reader.FieldCount).Select(reader.GetValue)));
         return lines;
      }

      /// <summary>Every table of the sample's schema with its columns, types, lengths and nullability.</summary>
      public List<string> Schema( ) => Lines("SELECT table_name, column_name, data_type, character_maximum_length, is_nullable FROM information_schema.columns WHERE table_schema = current_user ORDER BY 1, 2");

      public void Dispose( )
      {
         // Closes pooled connections this process still holds; WITH (FORCE) ends any other
         // sessions on the database.
         NpgsqlConnection.ClearAllPools();
         Run(admin, "DROP DATABASE " + new NpgsqlConnectionStringBuilder(connection).Database + " WITH (FORCE)");
         Directory.Delete(folder, true);
      }

      static void Run( string connectionString, string sql )
      {
         using var db = new NpgsqlConnection(connectionString);
         db.Open();
         new NpgsqlCommand(sql, db).ExecuteNonQuery();
      }

      /// <summary>
      /// The trailing separator is trimmed, or GetDirectoryName would give back the same folder.
      /// </summary>
      static string FindRoot( string folder ) => File.Exists(Path.Combine(folder, "settings.json")) ? folder : FindRoot(Path.GetDirectoryName(folder.TrimEnd('/')));
   }
}

// Stand-in for the runtime's cursor layer (GeneXus.Data.NTier, GeneXus.Data.NTier.ADO): the data
// store providers that run the helpers' cursors on PostgreSQL and fill the callers' buffers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using GeneXus.Application;
using GeneXus.Cache;
using Npgsql;
using NpgsqlTypes;

namespace GeneXus.Data.NTier
{
   public static class DataStoreUtil
   {
      /// <summary>Gives the context one data store for each name in the settings file.</summary>
      public static void LoadDataStores( IGxContext context )
      {
         var stores = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Config.FileName));
         foreach ( var store in stores )
            ((GxContext)context).DataStores[store.Key] = new GxDataStore(store.Value);
      }
   }

   public interface IDataStoreHelper
   {
      Cursor[] getCursors( );
      void getResults( int cursor, IFieldGetter rslt, Object[] buf );
   }

   public class DataStoreHelperBase
   {
   }

   /// <summary>Reads the current row; columns count from 1, and NULL reads as "", 0, false or DateTime.MinValue.</summary>
   public interface IFieldGetter
   {
      string getString( int col, int length );
      string getVarchar( int col );
      int getInt( int col );
      long getLong( int col );
      bool getBool( int col );
      DateTime getGXDateTime( int col );
      DateTime getGXDate( int col );
      bool wasNull( int col );
      string getBLOBFile( int col, string extension, string name );
   }

   /// <summary>
   /// A statement parameter. Its name, length and decimals size it on the real runtime; PostgreSQL
   /// needs only the type.
   /// </summary>
   public class ParDef
   {
      public readonly GXType Type;
      public bool Nullable, InDB, AddAtt;
      public int ImgIdx;

      public ParDef( string name, GXType type, int length, int decimals ) { Type = type; }
   }

   public class CursorDef
   {
      internal readonly string Statement;
      readonly Object[] parameters;

      // The select form; the flags, fetch size and cache frequency tune the real runtime only.
      public CursorDef( string name, string statement, bool hold, GxErrorMask mask, bool forUpdate, IDataStoreHelper parent,
                        Object[] parameters, int fetchSize, GxCacheFrequency cache, bool a, bool b ) : this(name, statement, mask, parameters) { }

      // The insert form.
      public CursorDef( string name, string statement, GxErrorMask mask, Object[] parameters )
      {
         Statement = statement;
         this.parameters = parameters;
      }

      /// <summary>
      /// Values come in the order of the ParDefs, a Nullable one taking its null flag (true is NULL)
      /// first. A Byte takes a bool or a number; a Blob takes the path of the file to store.
      /// </summary>
      internal NpgsqlParameter[] Bind( Object[] values )
      {
         List<NpgsqlParameter> bound = new List<NpgsqlParameter>();
         int i = 0;
         foreach ( ParDef parameter in parameters )
         {
            bool isNull = parameter.Nullable && (bool)values[i++];
            object value = values[i++];
            if ( parameter.Type == GXType.Byte )
               value = Convert.ToInt16(value);
            else if ( parameter.Type == GXType.Blob )
               value = (string)value == "" ? null : File.ReadAllBytes((string)value);
            bound.Add(new NpgsqlParameter { NpgsqlDbType = (NpgsqlDbType)parameter.Type, Value = isNull || value == null ? DBNull.Value : value });
         }
         return bound.ToArray();
      }
   }

   public abstract class Cursor
   {
      protected readonly CursorDef Def;
      internal int Status;

      protected Cursor( CursorDef def ) { Def = def; }

      internal abstract void Execute( GxDb db, Object[] parms );
      internal virtual void Close( ) { }
   }

   public interface IDataStoreProvider
   {
      void execute( int cursor );
      void execute( int cursor, Object[] parms );
      void readNext( int cursor );
      void close( int cursor );
      int getStatus( int cursor );
   }

   /// <summary>
   /// Runs the helper's cursors on the "Default" data store. Status 0: done; 101: no (more) row; 1:
   /// an insert refused for a duplicate key. A select puts each row it reaches into its buffers
   /// through the helper's getResults.
   /// </summary>
   public class DataStoreProvider : IDataStoreProvider
   {
      readonly IDataStoreHelper helper;
      readonly Object[][] buffers;
      readonly Cursor[] cursors;
      internal readonly IGxDataStore DataStore;

      public DataStoreProvider( IGxContext context, IDataStoreHelper helper, Object[][] buffers )
      {
         this.helper = helper;
         this.buffers = buffers;
         cursors = helper.getCursors();
         DataStore = context.GetDataStore("Default");
      }

      public void execute( int cursor ) => execute(cursor, new Object[0]);

      public void execute( int cursor, Object[] parms )
      {
         cursors[cursor].Execute(DataStore.Db, parms);
         if ( cursors[cursor] is ADO.ForEachCursor )
            readNext(cursor);
      }

      public void readNext( int cursor )
      {
         ADO.ForEachCursor select = (ADO.ForEachCursor)cursors[cursor];
         select.Status = select.Next() ? 0 : 101;
         if ( select.Status == 0 )
            helper.getResults(cursor, select, buffers[cursor]);
      }

      // The status stays readable after the close.
      public void close( int cursor ) => cursors[cursor].Close();

      public int getStatus( int cursor ) => cursors[cursor].Status;
   }
}

namespace GeneXus.Data.NTier.ADO
{
   /// <summary>
   /// A select. Its rows are read whole when it runs, so it does not hold the connection while the
   /// caller's loop inserts on the same data store.
   /// </summary>
   public class ForEachCursor : Cursor, IFieldGetter
   {
      readonly List<object[]> rows = new List<object[]>();
      int row;

      public ForEachCursor( CursorDef def ) : base(def) { }

      internal override void Execute( GxDb db, Object[] parms )
      {
         rows.Clear();
         row = -1;
         using NpgsqlCommand command = db.Command(Def.Statement, Def.Bind(parms));
         using NpgsqlDataReader reader = command.ExecuteReader();
         while ( reader.Read() )
         {
            object[] values = new object[reader.FieldCount];
            reader.GetValues(values);
            rows.Add(values);
         }
      }

      internal bool Next( ) => ++row < rows.Count;

      internal override void Close( ) => rows.Clear();

      object Value( int col ) => rows[row][col - 1];

      public bool wasNull( int col ) => Value(col) is DBNull;
      public string getString( int col, int length ) => getVarchar(col);
      public string getVarchar( int col ) => wasNull(col) ? "" : (string)Value(col);
      public int getInt( int col ) => wasNull(col) ? 0 : Convert.ToInt32(Value(col));
      public long getLong( int col ) => wasNull(col) ? 0 : Convert.ToInt64(Value(col));
      public bool getBool( int col ) => !wasNull(col) && Convert.ToBoolean(Value(col));
      public DateTime getGXDateTime( int col ) => wasNull(col) ? DateTime.MinValue : (DateTime)Value(col);
      public DateTime getGXDate( int col ) => wasNull(col) ? DateTime.MinValue : ((DateOnly)Value(col)).ToDateTime(TimeOnly.MinValue);

      /// <summary>Writes the bytes to a new temporary file with that extension and gives its path ("" for NULL).</summary>
      public string getBLOBFile( int col, string extension, string name )
      {
         if ( wasNull(col) )
            return "";
         string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + "." + extension);
         File.WriteAllBytes(path, (byte[])Value(col));
         return path;
      }
   }

   /// <summary>An insert: status 1 when a duplicate key refuses it; any other refusal throws.</summary>
   public class UpdateCursor : Cursor
   {
      public UpdateCursor( CursorDef def ) : base(def) { }

      internal override void Execute( GxDb db, Object[] parms )
      {
         using NpgsqlCommand command = db.Command(Def.Statement, Def.Bind(parms));
         try
         {
            command.ExecuteNonQuery();
            Status = 0;
         }
         catch ( PostgresException e ) when ( e.SqlState == PostgresErrorCodes.UniqueViolation )
         {
            Status = 1;
         }
      }
   }
}

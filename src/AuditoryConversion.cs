/*
 * Copies every row of the AUDITORY table, in REPID then AUDID order, into the GXA0110 table, with
 * three new columns filled with fixed values. auditoryconversion__default describes the two
 * cursors: cursor 0 reads the source rows and cursor 1 inserts them. getResults copies each
 * fetched row into single-element arrays that the procedure registered with its DataStoreProvider
 * in initialize. executePrivate walks the read cursor, moves each row into the insert parameters,
 * runs one insert per row and records an error code for that row. initialize must run before
 * executePrivate, because it creates the provider and the row arrays.
 */
using System;
using GeneXus.Application;
using GeneXus.Cache;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Resources;
using GeneXus.Utils;
using System.Threading;
namespace Jalnora.Security.API {
	/// <summary>
	/// Holds the SQL and parameter layout for the procedure's provider; the position of each cursor
	/// in getCursors is the number the procedure passes to execute, readNext, getStatus and close.
	/// </summary>
	public class auditoryconversion__default : DataStoreHelperBase, IDataStoreHelper
	{
		/// <summary>
		/// Static, so the definitions are built once and then shared by every instance and every
		/// later getCursors call.
		/// </summary>
		private static CursorDef[] def ;

		public Cursor[] getCursors( )
		{
			// Fills def before it is indexed; index 0 becomes a row-reading ForEachCursor and
			// index 1 an UpdateCursor that returns no rows.
			cursorDefinitions();
			return new Cursor[] {
				 new ForEachCursor(def[0])
				,new UpdateCursor(def[1])
			};
		}

		private void cursorDefinitions( )
		{
			// Only the first call builds the definitions; after that def is no longer null and is
			// reused as it is.
			if ( def == null )
			{
				Object[] ImplDefParms ;
				ImplDefParms = new Object[] {};
				Object[] cmdBufs ;
				// The parameter order must match the sixteen placeholders of the INSERT; the
				// parameters marked Nullable are the ones the procedure sends with a boolean flag
				// placed before the value.
				cmdBufs = new Object[] {new ParDef("?AV2RepId", GXType.Int32, 9, 0) ,new ParDef("?AV3AudId", GXType.Int32, 9, 0) ,new ParDef("?AV4AudSesRepId", GXType.Int32, 9, 0) ,new ParDef("?AV5AudSesToken", GXType.Char, 120, 0) ,new ParDef("?AV6AudDate", GXType.DateTime, 10, 5) ,new ParDef("?AV7AudActId", GXType.Int64, 12, 0) ,new ParDef("?AV8AudPgmName", GXType.Char, 254, 0) ,new ParDef("?AV9AudActKey1", GXType.Int64, 12, 0){Nullable=true} ,new ParDef("?AV10AudActKey2", GXType.Int64, 12, 0){Nullable=true} ,new ParDef("?AV11AudActKey3", GXType.Int64, 12, 0){Nullable=true} ,new ParDef("?AV12AudActKey4", GXType.Int64, 12, 0){Nullable=true} ,new ParDef("?AV13AudActPreDet", GXType.VarChar, 2048, 500){Nullable=true} ,new ParDef("?AV14AudActCurDet", GXType.VarChar, 2048, 500){Nullable=true} ,new ParDef("?AV15AudActionKeyGUID1", GXType.Char, 40, 0){Nullable=true} ,new ParDef("?AV16AudActionKeyGUID2", GXType.Char, 40, 0){Nullable=true} ,new ParDef("?AV17AudActionKeyChar1", GXType.Char, 254, 0){Nullable=true} };
				// The SELECT lists the columns roughly in reverse of the INSERT order, so
				// getResults and the buffers in initialize must follow this SELECT order, not the
				// INSERT order.
				def= new CursorDef[] {
					new CursorDef("AUDITORYCO2", "SELECT \"AUDACTCURDET\", \"AUDACTPREDET\", \"AUDACTKEY4\", \"AUDACTKEY3\", \"AUDACTKEY2\", \"AUDACTKEY1\", \"AUDPGMNAME\", \"AUDACTID\", \"AUDDATE\", \"AUDSESTOKEN\", \"AUDSESREPID\", \"AUDID\", \"REPID\" FROM \"AUDITORY\" ORDER BY \"REPID\", \"AUDID\" ", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,ImplDefParms, 100,GxCacheFrequency.OFF ,true,false )
					,new CursorDef("AUDITORYCO3", "INSERT INTO \"GXA0110\"(\"REPID\", \"AUDID\", \"AUDSESREPID\", \"AUDSESTOKEN\", \"AUDDATE\", \"AUDACTID\", \"AUDPGMNAME\", \"AUDACTKEY1\", \"AUDACTKEY2\", \"AUDACTKEY3\", \"AUDACTKEY4\", \"AUDACTPREDET\", \"AUDACTCURDET\", \"AUDACTIONKEYGUID1\", \"AUDACTIONKEYGUID2\", \"AUDACTIONKEYCHAR1\") VALUES(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", GxErrorMask.GX_NOMASK,cmdBufs)
				};
			}
		}

		public void getResults( int cursor ,
                                IFieldGetter rslt ,
                                Object[] buf )
		{
			// Only cursor 0 returns rows; for cursor 1 the switch has no case and nothing is
			// written.
			switch ( cursor )
			{
				// Column n of the SELECT goes into buf[n-1]. For example, column 1 (AUDACTCURDET)
				// goes into buf[0] and column 13 (REPID) into buf[12]. No null flags are read
				// here, so a NULL key or detail arrives as whatever value the getter returns.
				case 0 :
					((string[]) buf[0])[0] = rslt.getVarchar(1);
					((string[]) buf[1])[0] = rslt.getVarchar(2);
					((long[]) buf[2])[0] = rslt.getLong(3);
					((long[]) buf[3])[0] = rslt.getLong(4);
					((long[]) buf[4])[0] = rslt.getLong(5);
					((long[]) buf[5])[0] = rslt.getLong(6);
					((string[]) buf[6])[0] = rslt.getString(7, 254);
					((long[]) buf[7])[0] = rslt.getLong(8);
					((DateTime[]) buf[8])[0] = rslt.getGXDateTime(9);
					((string[]) buf[9])[0] = rslt.getString(10, 120);
					((int[]) buf[10])[0] = rslt.getInt(11);
					((int[]) buf[11])[0] = rslt.getInt(12);
					((int[]) buf[12])[0] = rslt.getInt(13);
					return;
			}
		}

	}

	public class auditoryconversion : GXProcedure
	{
		/// <summary>
		/// Standalone entry: it builds and loads its own context, and IsMain = true makes cleanup
		/// close that context's connections.
		/// </summary>
		public auditoryconversion( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			dsGAM = context.GetDataStore("GAM");
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Modern");
		}
		/// <summary>
		/// Runs inside a caller's context; IsMain stays false, so cleanup leaves the shared
		/// connections open.
		/// </summary>
		public auditoryconversion( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsGAM = context.GetDataStore("GAM");
			dsDefault = context.GetDataStore("Default");
		}
		public void release( )
		{
		}
		/// <summary>
		/// initialize must come first, because executePrivate uses the provider and the arrays that
		/// it creates.
		/// </summary>
		public new void execute( )
		{
			initialize();
			executePrivate();
		}
		/// <summary>
		/// Runs on a thread-pool thread in a fresh instance that takes the submit configuration
		/// from this context; this call returns before the conversion finishes.
		/// </summary>
		public void executeSubmit( )
		{
			auditoryconversion objauditoryconversion;
			objauditoryconversion = new auditoryconversion();
			objauditoryconversion.context.SetSubmitInitialConfig(context);
			objauditoryconversion.initialize();
			ThreadPool.QueueUserWorkItem( GXProcedure.PropagateCulture( new WaitCallback( executePrivateCatch) ), objauditoryconversion);
		}
		/// <summary>
		/// Logs any failure of the background run to the event log and then rethrows it on the pool
		/// thread.
		/// </summary>
		private void executePrivateCatch( object stateInfo)
		{
			try
			{
				((auditoryconversion)stateInfo).executePrivate();
			}
			catch (Exception e)
			{
				GXUtil.SaveToEventLog("GeneXus X Evolution 2 U5 HF", e);
				throw;
			}
		}
		/// <summary>
		/// Streams the source rows through cursor 0 and issues one insert on cursor 1 per row; the
		/// method closes the read cursor and runs cleanup itself.
		/// </summary>
		private void executePrivate( )
		{
			/* Using cursor AUDITORYCO2 */
			pr_default.execute(0);
			// The loop ends when cursor 0's status becomes 101. If the table is empty the body
			// never runs, and only the close and cleanup take place.
			while ( (pr_default.getStatus(0) != 101) )
			{
				A657AudActCurDet = AUDITORYCO2_A657AudActCurDet[0];
				A656AudActPreDet = AUDITORYCO2_A656AudActPreDet[0];
				A655AudActKey4 = AUDITORYCO2_A655AudActKey4[0];
				A654AudActKey3 = AUDITORYCO2_A654AudActKey3[0];
				A653AudActKey2 = AUDITORYCO2_A653AudActKey2[0];
				A652AudActKey1 = AUDITORYCO2_A652AudActKey1[0];
				A651AudPgmName = AUDITORYCO2_A651AudPgmName[0];
				A645AudActId = AUDITORYCO2_A645AudActId[0];
				A650AudDate = AUDITORYCO2_A650AudDate[0];
				A649AudSesToken = AUDITORYCO2_A649AudSesToken[0];
				A648AudSesRepId = AUDITORYCO2_A648AudSesRepId[0];
				A647AudId = AUDITORYCO2_A647AudId[0];
				A1RepId = AUDITORYCO2_A1RepId[0];
				// The read values (A fields) are copied into separate parameter fields (AV
				// fields), which are the ones passed to the INSERT.
				AV2RepId = A1RepId;
				AV3AudId = A647AudId;
				AV4AudSesRepId = A648AudSesRepId;
				AV5AudSesToken = A649AudSesToken;
				AV6AudDate = A650AudDate;
				AV7AudActId = A645AudActId;
				AV8AudPgmName = A651AudPgmName;
				AV9AudActKey1 = A652AudActKey1;
				// For these nullable columns the flag is false, so each read value is passed on as
				// it is, including zeros or empty strings read from NULL columns.
				nV9AudActKey1 = false;
				AV10AudActKey2 = A653AudActKey2;
				nV10AudActKey2 = false;
				AV11AudActKey3 = A654AudActKey3;
				nV11AudActKey3 = false;
				AV12AudActKey4 = A655AudActKey4;
				nV12AudActKey4 = false;
				AV13AudActPreDet = A656AudActPreDet;
				nV13AudActPreDet = false;
				AV14AudActCurDet = A657AudActCurDet;
				nV14AudActCurDet = false;
				// Both GUID keys are sent with the flag set and an empty string alongside it.
				AV15AudActionKeyGUID1 = "";
				nV15AudActionKeyGUID1 = true;
				AV16AudActionKeyGUID2 = "";
				nV16AudActionKeyGUID2 = true;
				// Every converted row gets "*" in AUDACTIONKEYCHAR1, with its flag false.
				AV17AudActionKeyChar1 = "*";
				nV17AudActionKeyChar1 = false;
				/* Using cursor AUDITORYCO3 */
				pr_default.execute(1, new Object[] {AV2RepId, AV3AudId, AV4AudSesRepId, AV5AudSesToken, AV6AudDate, AV7AudActId, AV8AudPgmName, nV9AudActKey1, AV9AudActKey1, nV10AudActKey2, AV10AudActKey2, nV11AudActKey3, AV11AudActKey3, nV12AudActKey4, AV12AudActKey4, nV13AudActPreDet, AV13AudActPreDet, nV14AudActCurDet, AV14AudActCurDet, nV15AudActionKeyGUID1, AV15AudActionKeyGUID1, nV16AudActionKeyGUID2, AV16AudActionKeyGUID2, nV17AudActionKeyChar1, AV17AudActionKeyChar1});
				// Cursor 1 is closed right after each insert, and its status is read after the
				// close.
				pr_default.close(1);
				// Marks GXA0110 as changed in the Default store's smart cache after each insert
				// attempt, whatever its outcome.
				dsDefault.SmartCacheProvider.SetUpdated("GXA0110") ;
				// When the insert status is 1, the row's outcome is stored as Gx_err 1 with the
				// GXM_noupdate message, and the loop goes on with the next row. Each pass
				// overwrites Gx_err, so after the loop it reflects only the last row.
				if ( (pr_default.getStatus(1) == 1) )
				{
					context.Gx_err = 1;
					Gx_emsg = GXResourceManager.GetMessage("GXM_noupdate");
				}
				else
				{
					context.Gx_err = 0;
					Gx_emsg = "";
				}
				// Loads the next row into the arrays and updates the status that the while
				// condition tests.
				pr_default.readNext(0);
			}
			// Closes the read cursor before cleanup, so the provider's cursors are released first.
			pr_default.close(0);
			cleanup();
		}
		/// <summary>
		/// CloseOpenCursors is empty here; closing connections depends on IsMain, and ExitApp runs
		/// in every case.
		/// </summary>
		public override void cleanup( )
		{
			CloseOpenCursors();
			if ( IsMain )
			{
				context.CloseConnections();
			}
			ExitApp();
		}

		protected void CloseOpenCursors( )
		{
		}

		/// <summary>
		/// Creates one-element buffers and gives the scalar fields non-null defaults, then builds
		/// the provider over them.
		/// </summary>
		public override void initialize( )
		{
			AUDITORYCO2_A657AudActCurDet = new string[] {""} ;
			AUDITORYCO2_A656AudActPreDet = new string[] {""} ;
			AUDITORYCO2_A655AudActKey4 = new long[1] ;
			AUDITORYCO2_A654AudActKey3 = new long[1] ;
			AUDITORYCO2_A653AudActKey2 = new long[1] ;
			AUDITORYCO2_A652AudActKey1 = new long[1] ;
			AUDITORYCO2_A651AudPgmName = new string[] {""} ;
			AUDITORYCO2_A645AudActId = new long[1] ;
			AUDITORYCO2_A650AudDate = new DateTime[] {DateTime.MinValue} ;
			AUDITORYCO2_A649AudSesToken = new string[] {""} ;
			AUDITORYCO2_A648AudSesRepId = new int[1] ;
			AUDITORYCO2_A647AudId = new int[1] ;
			AUDITORYCO2_A1RepId = new int[1] ;
			A657AudActCurDet = "";
			A656AudActPreDet = "";
			A651AudPgmName = "";
			A650AudDate = DateTime.MinValue;
			A649AudSesToken = "";
			AV5AudSesToken = "";
			AV6AudDate = DateTime.MinValue;
			AV8AudPgmName = "";
			AV13AudActPreDet = "";
			AV14AudActCurDet = "";
			AV15AudActionKeyGUID1 = "";
			AV16AudActionKeyGUID2 = "";
			AV17AudActionKeyChar1 = "";
			Gx_emsg = "";
			// The first inner array must list the buffers in the same order as the buf indexes
			// used by getResults for cursor 0. The second one is empty because the insert cursor
			// fetches nothing.
			pr_default = new DataStoreProvider(context, new auditoryconversion__default(),
				new Object[][] {
					new Object[] {
					AUDITORYCO2_A657AudActCurDet, AUDITORYCO2_A656AudActPreDet, AUDITORYCO2_A655AudActKey4, AUDITORYCO2_A654AudActKey3, AUDITORYCO2_A653AudActKey2, AUDITORYCO2_A652AudActKey1, AUDITORYCO2_A651AudPgmName, AUDITORYCO2_A645AudActId, AUDITORYCO2_A650AudDate, AUDITORYCO2_A649AudSesToken,
					AUDITORYCO2_A648AudSesRepId, AUDITORYCO2_A647AudId, AUDITORYCO2_A1RepId
					}
					, new Object[] {
					}
				}
			);
			context.Gx_err = 0;
		}

		/// <summary>
		/// A-prefixed fields hold the current source row, and AV-prefixed fields hold the values
		/// sent to the INSERT.
		/// </summary>
		private long A655AudActKey4 ;
		private long A654AudActKey3 ;
		private long A653AudActKey2 ;
		private long A652AudActKey1 ;
		private long A645AudActId ;
		private long AV7AudActId ;
		private long AV9AudActKey1 ;
		private long AV10AudActKey2 ;
		private long AV11AudActKey3 ;
		private long AV12AudActKey4 ;
		private int A648AudSesRepId ;
		private int A647AudId ;
		private int A1RepId ;
		private int AV2RepId ;
		private int AV3AudId ;
		private int AV4AudSesRepId ;
		private string A651AudPgmName ;
		private string A649AudSesToken ;
		private string AV5AudSesToken ;
		private string AV8AudPgmName ;
		private string AV15AudActionKeyGUID1 ;
		private string AV16AudActionKeyGUID2 ;
		private string AV17AudActionKeyChar1 ;
		private string Gx_emsg ;
		private DateTime A650AudDate ;
		private DateTime AV6AudDate ;
		/// <summary>
		/// Flags passed right before each nullable INSERT parameter, in the same order as the
		/// nullable ParDefs.
		/// </summary>
		private bool nV9AudActKey1 ;
		private bool nV10AudActKey2 ;
		private bool nV11AudActKey3 ;
		private bool nV12AudActKey4 ;
		private bool nV13AudActPreDet ;
		private bool nV14AudActCurDet ;
		private bool nV15AudActionKeyGUID1 ;
		private bool nV16AudActionKeyGUID2 ;
		private bool nV17AudActionKeyChar1 ;
		private string A657AudActCurDet ;
		private string A656AudActPreDet ;
		private string AV13AudActPreDet ;
		private string AV14AudActCurDet ;
		private IGxDataStore dsGAM ;
		private IGxDataStore dsDefault ;
		/// <summary>
		/// Single-slot arrays that the provider fills on every fetch; executePrivate reads element
		/// 0 after each execute or readNext.
		/// </summary>
		private string[] AUDITORYCO2_A657AudActCurDet ;
		private string[] AUDITORYCO2_A656AudActPreDet ;
		private long[] AUDITORYCO2_A655AudActKey4 ;
		private long[] AUDITORYCO2_A654AudActKey3 ;
		private long[] AUDITORYCO2_A653AudActKey2 ;
		private long[] AUDITORYCO2_A652AudActKey1 ;
		private string[] AUDITORYCO2_A651AudPgmName ;
		private long[] AUDITORYCO2_A645AudActId ;
		private DateTime[] AUDITORYCO2_A650AudDate ;
		private string[] AUDITORYCO2_A649AudSesToken ;
		private int[] AUDITORYCO2_A648AudSesRepId ;
		private int[] AUDITORYCO2_A647AudId ;
		private int[] AUDITORYCO2_A1RepId ;
		private GeneXus.Data.NTier.IDataStoreProvider pr_default ;
	}

}

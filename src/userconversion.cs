/*
 * Copies rows from USER to GXA0142 through a DataStoreProvider that initialize builds. Cursor 0
 * reads each row into one-element result arrays, and executePrivate moves the values and null
 * flags into the AV parameter fields. Cursor 1 then inserts those fields. A caller either runs
 * execute on its own thread or calls executeSubmit, which queues a fresh instance with its own
 * context on the thread pool. initialize must run before executePrivate, because it creates
 * pr_default and the arrays the reads fill. executePrivate ends by calling cleanup, and the run's
 * outcome is left in context.Gx_err and Gx_emsg.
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
	/// Upgrade procedure that copies every USER row into GXA0142, the new layout, keeping each NULL;
	/// the two columns the old table lacks, USERPHOTO_GXI and USERPWDENCRYPTION, start as NULL.
	/// </summary>
	public class userconversion : GXProcedure
	{
		/// <summary>
		/// Builds its own GxContext and loads its data stores, so this instance owns the
		/// connections and IsMain lets cleanup close them. GxContext.GetDataStore is a plain
		/// dictionary lookup, so a store name that the loaded settings lack throws
		/// KeyNotFoundException here, before any row is read.
		/// </summary>
		public userconversion( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			dsGAM = context.GetDataStore("GAM");
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			// GxContext.SetDefaultTheme has an empty body, so with that context this call changes
			// nothing.
			context.SetDefaultTheme("Modern");
		}
		/// <summary>
		/// Runs inside a caller's context with IsMain false, so cleanup leaves the caller's
		/// connections open for it to keep using. When the caller's context is a GxContext, a
		/// missing GAM or Default store throws KeyNotFoundException here.
		/// </summary>
		public userconversion( IGxContext context )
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
		/// Runs the whole copy on the calling thread and returns after cleanup. initialize has to
		/// come first: executePrivate reads through pr_default and the result arrays, and before
		/// initialize pr_default is still null.
		/// </summary>
		public new void execute( )
		{
			initialize();
			executePrivate();
		}
		/// <summary>
		/// Returns as soon as the work item is queued, without waiting for it. The queued copy has
		/// its own context, so Gx_err on this instance's context tells nothing about how the queued
		/// copy's copy went. The copy comes from the parameterless constructor, so it loads its own
		/// data stores, has IsMain true and closes its own connections in cleanup.
		/// </summary>
		public void executeSubmit( )
		{
			userconversion objuserconversion;
			objuserconversion = new userconversion();
			// GxContext's SetSubmitInitialConfig ignores the caller argument and only sets
			// Submitted on the copy's context.
			objuserconversion.context.SetSubmitInitialConfig(context);
			objuserconversion.initialize();
			// executePrivateCatch is bound to this instance, but it works only on the state
			// object, which is the copy built above. The callback is wrapped by
			// GXProcedure.PropagateCulture.
			ThreadPool.QueueUserWorkItem( GXProcedure.PropagateCulture( new WaitCallback( executePrivateCatch) ), objuserconversion);
		}
		/// <summary>
		/// Entry point on the pool thread. stateInfo must be a userconversion; otherwise the cast
		/// throws InvalidCastException inside the try, and that exception is logged like any other
		/// failure.
		/// </summary>
		private void executePrivateCatch( object stateInfo)
		{
			try
			{
				((userconversion)stateInfo).executePrivate();
			}
			catch (Exception e)
			{
				// SaveToEventLog writes the source name and the exception to standard error. The
				// bare throw that follows rethrows the same exception with its original stack
				// trace.
				GXUtil.SaveToEventLog("Jalnora.Security.API", e);
				throw;
			}
		}
		/// <summary>
		/// Reads each USER row, copies it with its null flags and inserts it into GXA0142, one row
		/// at a time.
		/// </summary>
		private void executePrivate( )
		{
			/* Using cursor USERCONVER2 */
			pr_default.execute(0);
			// The loop stops when cursor 0 reports status 101. Any other status, after execute(0)
			// or readNext(0), is taken to mean that a row waits in slot 0 of the result arrays.
			while ( (pr_default.getStatus(0) != 101) )
			{
				// Every field is copied out of slot 0 before readNext(0) at the end of the body
				// fetches the next row into the same slots. A column that has an n flag is
				// nullable, and a true flag marks it NULL whatever its value field holds.
				AUserIsDevice = USERCONVER2_AUserIsDevice[0];
				AUserDataReqCompleteKey = USERCONVER2_AUserDataReqCompleteKey[0];
				nUserDataReqCompleteKey = USERCONVER2_nUserDataReqCompleteKey[0];
				AUserDataReqComplete = USERCONVER2_AUserDataReqComplete[0];
				AUserURLProf = USERCONVER2_AUserURLProf[0];
				nUserURLProf = USERCONVER2_nUserURLProf[0];
				AUserURLImage = USERCONVER2_AUserURLImage[0];
				nUserURLImage = USERCONVER2_nUserURLImage[0];
				AUserUpdUser = USERCONVER2_AUserUpdUser[0];
				nUserUpdUser = USERCONVER2_nUserUpdUser[0];
				AUserUpdDate = USERCONVER2_AUserUpdDate[0];
				nUserUpdDate = USERCONVER2_nUserUpdDate[0];
				AUserCreUser = USERCONVER2_AUserCreUser[0];
				nUserCreUser = USERCONVER2_nUserCreUser[0];
				AUserCreDate = USERCONVER2_AUserCreDate[0];
				nUserCreDate = USERCONVER2_nUserCreDate[0];
				AUserDateLastAuth = USERCONVER2_AUserDateLastAuth[0];
				nUserDateLastAuth = USERCONVER2_nUserDateLastAuth[0];
				AUserIsDlt = USERCONVER2_AUserIsDlt[0];
				AUserDateLastChgPwd = USERCONVER2_AUserDateLastChgPwd[0];
				nUserDateLastChgPwd = USERCONVER2_nUserDateLastChgPwd[0];
				AUserRecPwdKeyExp = USERCONVER2_AUserRecPwdKeyExp[0];
				nUserRecPwdKeyExp = USERCONVER2_nUserRecPwdKeyExp[0];
				AUserRecPwdKey = USERCONVER2_AUserRecPwdKey[0];
				nUserRecPwdKey = USERCONVER2_nUserRecPwdKey[0];
				AUserPwdNevExp = USERCONVER2_AUserPwdNevExp[0];
				AUserChgPwdNexLog = USERCONVER2_AUserChgPwdNexLog[0];
				AUserNotChgPwd = USERCONVER2_AUserNotChgPwd[0];
				AUserActDate = USERCONVER2_AUserActDate[0];
				nUserActDate = USERCONVER2_nUserActDate[0];
				AUserActKey = USERCONVER2_AUserActKey[0];
				nUserActKey = USERCONVER2_nUserActKey[0];
				AUserIsAct = USERCONVER2_AUserIsAct[0];
				AUserBlkLastDate = USERCONVER2_AUserBlkLastDate[0];
				nUserBlkLastDate = USERCONVER2_nUserBlkLastDate[0];
				AUserIsBlk = USERCONVER2_AUserIsBlk[0];
				AUserNotRcvInf = USERCONVER2_AUserNotRcvInf[0];
				AUserTimeZone = USERCONVER2_AUserTimeZone[0];
				nUserTimeZone = USERCONVER2_nUserTimeZone[0];
				AUserLng = USERCONVER2_AUserLng[0];
				nUserLng = USERCONVER2_nUserLng[0];
				AUserPostCode = USERCONVER2_AUserPostCode[0];
				nUserPostCode = USERCONVER2_nUserPostCode[0];
				ACountryId = USERCONVER2_ACountryId[0];
				nCountryId = USERCONVER2_nCountryId[0];
				AUserState = USERCONVER2_AUserState[0];
				nUserState = USERCONVER2_nUserState[0];
				AUserCity = USERCONVER2_AUserCity[0];
				nUserCity = USERCONVER2_nUserCity[0];
				AUserAddress2 = USERCONVER2_AUserAddress2[0];
				nUserAddress2 = USERCONVER2_nUserAddress2[0];
				AUserAddress = USERCONVER2_AUserAddress[0];
				nUserAddress = USERCONVER2_nUserAddress[0];
				AUserPhone = USERCONVER2_AUserPhone[0];
				nUserPhone = USERCONVER2_nUserPhone[0];
				AUserGender = USERCONVER2_AUserGender[0];
				AUserBirthday = USERCONVER2_AUserBirthday[0];
				nUserBirthday = USERCONVER2_nUserBirthday[0];
				AUserLastName = USERCONVER2_AUserLastName[0];
				nUserLastName = USERCONVER2_nUserLastName[0];
				AUserFirstName = USERCONVER2_AUserFirstName[0];
				nUserFirstName = USERCONVER2_nUserFirstName[0];
				AUserPwd = USERCONVER2_AUserPwd[0];
				AUserExtId = USERCONVER2_AUserExtId[0];
				nUserExtId = USERCONVER2_nUserExtId[0];
				AUserEMail = USERCONVER2_AUserEMail[0];
				AUserName = USERCONVER2_AUserName[0];
				AUserAutTypeName = USERCONVER2_AUserAutTypeName[0];
				AUserNameSpace = USERCONVER2_AUserNameSpace[0];
				AUserGUID = USERCONVER2_AUserGUID[0];
				AUserPhoto = USERCONVER2_AUserPhoto[0];
				nUserPhoto = USERCONVER2_nUserPhoto[0];
				// Each nullable column goes in with the null flag it came with.
				AV2UserGUID = AUserGUID;
				AV3UserNameSpace = AUserNameSpace;
				AV4UserAutTypeName = AUserAutTypeName;
				AV5UserName = AUserName;
				AV6UserEMail = AUserEMail;
				AV7UserExtId = AUserExtId;
				nV7UserExtId = nUserExtId;
				AV8UserPwd = AUserPwd;
				AV9UserFirstName = AUserFirstName;
				nV9UserFirstName = nUserFirstName;
				AV10UserLastName = AUserLastName;
				nV10UserLastName = nUserLastName;
				AV11UserBirthday = AUserBirthday;
				nV11UserBirthday = nUserBirthday;
				AV12UserGender = AUserGender;
				AV13UserPhone = AUserPhone;
				nV13UserPhone = nUserPhone;
				AV14UserAddress = AUserAddress;
				nV14UserAddress = nUserAddress;
				AV15UserAddress2 = AUserAddress2;
				nV15UserAddress2 = nUserAddress2;
				AV16UserCity = AUserCity;
				nV16UserCity = nUserCity;
				AV17UserState = AUserState;
				nV17UserState = nUserState;
				AV18CountryId = ACountryId;
				nV18CountryId = nCountryId;
				AV19UserPostCode = AUserPostCode;
				nV19UserPostCode = nUserPostCode;
				AV20UserLng = AUserLng;
				nV20UserLng = nUserLng;
				AV21UserTimeZone = AUserTimeZone;
				nV21UserTimeZone = nUserTimeZone;
				AV22UserPhoto = AUserPhoto;
				nV22UserPhoto = nUserPhoto;
				// The old table has no USERPHOTO_GXI: it goes in as NULL.
				AV23UserPhoto_GXI = "";
				// The true flag is what makes the insert write NULL; the empty string beside it is
				// only a placeholder value.
				nV23UserPhoto_GXI = true;
				AV24UserNotRcvInf = AUserNotRcvInf;
				AV25UserIsBlk = AUserIsBlk;
				AV26UserBlkLastDate = AUserBlkLastDate;
				nV26UserBlkLastDate = nUserBlkLastDate;
				AV27UserIsAct = AUserIsAct;
				AV28UserActKey = AUserActKey;
				nV28UserActKey = nUserActKey;
				AV29UserActDate = AUserActDate;
				nV29UserActDate = nUserActDate;
				AV30UserNotChgPwd = AUserNotChgPwd;
				AV31UserChgPwdNexLog = AUserChgPwdNexLog;
				AV32UserPwdNevExp = AUserPwdNevExp;
				AV33UserRecPwdKey = AUserRecPwdKey;
				nV33UserRecPwdKey = nUserRecPwdKey;
				AV34UserRecPwdKeyExp = AUserRecPwdKeyExp;
				nV34UserRecPwdKeyExp = nUserRecPwdKeyExp;
				AV35UserDateLastChgPwd = AUserDateLastChgPwd;
				nV35UserDateLastChgPwd = nUserDateLastChgPwd;
				AV36UserIsDlt = AUserIsDlt;
				AV37UserDateLastAuth = AUserDateLastAuth;
				nV37UserDateLastAuth = nUserDateLastAuth;
				AV38UserCreDate = AUserCreDate;
				nV38UserCreDate = nUserCreDate;
				AV39UserCreUser = AUserCreUser;
				nV39UserCreUser = nUserCreUser;
				AV40UserUpdDate = AUserUpdDate;
				nV40UserUpdDate = nUserUpdDate;
				AV41UserUpdUser = AUserUpdUser;
				nV41UserUpdUser = nUserUpdUser;
				AV42UserURLImage = AUserURLImage;
				nV42UserURLImage = nUserURLImage;
				AV43UserURLProf = AUserURLProf;
				nV43UserURLProf = nUserURLProf;
				AV44UserDataReqComplete = AUserDataReqComplete;
				AV45UserDataReqCompleteKey = AUserDataReqCompleteKey;
				nV45UserDataReqCompleteKey = nUserDataReqCompleteKey;
				AV46UserIsDevice = AUserIsDevice;
				// The old table has no USERPWDENCRYPTION: it goes in as NULL.
				AV47UserPwdEncryption = "";
				// As with USERPHOTO_GXI, it is the true flag, not the empty string, that yields
				// the NULL.
				nV47UserPwdEncryption = true;
				/* Using cursor USERCONVER3 */
				pr_default.execute(1, new Object[] {AV2UserGUID, AV3UserNameSpace, AV4UserAutTypeName, AV5UserName, AV6UserEMail, nV7UserExtId, AV7UserExtId, AV8UserPwd, nV9UserFirstName, AV9UserFirstName, nV10UserLastName, AV10UserLastName, nV11UserBirthday, AV11UserBirthday, AV12UserGender, nV13UserPhone, AV13UserPhone, nV14UserAddress, AV14UserAddress, nV15UserAddress2, AV15UserAddress2, nV16UserCity, AV16UserCity, nV17UserState, AV17UserState, nV18CountryId, AV18CountryId, nV19UserPostCode, AV19UserPostCode, nV20UserLng, AV20UserLng, nV21UserTimeZone, AV21UserTimeZone, nV22UserPhoto, AV22UserPhoto, nV23UserPhoto_GXI, AV23UserPhoto_GXI, AV24UserNotRcvInf, AV25UserIsBlk, nV26UserBlkLastDate, AV26UserBlkLastDate, AV27UserIsAct, nV28UserActKey, AV28UserActKey, nV29UserActDate, AV29UserActDate, AV30UserNotChgPwd, AV31UserChgPwdNexLog, AV32UserPwdNevExp, nV33UserRecPwdKey, AV33UserRecPwdKey, nV34UserRecPwdKeyExp, AV34UserRecPwdKeyExp, nV35UserDateLastChgPwd, AV35UserDateLastChgPwd, AV36UserIsDlt, nV37UserDateLastAuth, AV37UserDateLastAuth, nV38UserCreDate, AV38UserCreDate, nV39UserCreUser, AV39UserCreUser, nV40UserUpdDate, AV40UserUpdDate, nV41UserUpdUser, AV41UserUpdUser, nV42UserURLImage, AV42UserURLImage, nV43UserURLProf, AV43UserURLProf, AV44UserDataReqComplete, nV45UserDataReqCompleteKey, AV45UserDataReqCompleteKey, AV46UserIsDevice, nV47UserPwdEncryption, AV47UserPwdEncryption});
				// The insert just ran with 76 values for 46 columns, each nullable column's flag
				// placed before its value. These positions must match cursor 1's parameters in
				// userconversion__default, so adding or moving a column means changing both
				// together. Cursor 1 is closed after every row and executed again on the next.
				pr_default.close(1);
				// The table is marked updated after every insert attempt, whether it failed or
				// not. SmartCacheProvider.SetUpdated has an empty body, so the call has no effect
				// on the data.
				dsDefault.SmartCacheProvider.SetUpdated("GXA0142") ;
				// Status 1 counts as a failed insert; later rows are still processed, so only the
				// outcome of the last row survives in Gx_err.
				if ( (pr_default.getStatus(1) == 1) )
				{
					// Worked case: suppose three rows are copied and only the second insert
					// reports status 1. Gx_err is 1 after row two and 0 after row three, so the
					// run reports success.
					context.Gx_err = 1;
					// GetMessage looks up the GXM_noupdate text, formats it with no arguments and
					// trims trailing spaces.
					Gx_emsg = GXResourceManager.GetMessage("GXM_noupdate");
				}
				else
				{
					context.Gx_err = 0;
					Gx_emsg = "";
				}
				// Advancing comes last in the body because it overwrites slot 0. Moving it before
				// the copy would insert the next row's values in place of this one's.
				pr_default.readNext(0);
			}
			// Cursor 0 is closed only after the loop ends. An exception thrown inside the loop
			// leaves the method before both this close and cleanup run.
			pr_default.close(0);
			cleanup();
		}
		/// <summary>
		/// Calls CloseOpenCursors, whose body is empty. When IsMain is true, it then closes each
		/// data store connection through CloseConnections; a context handed in by a caller keeps
		/// its connections. ExitApp runs in both cases.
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
		/// Resets every working field to its empty value: "" for strings, DateTime.MinValue for
		/// dates and false for flags. It then creates the provider with the result arrays. Running
		/// it again replaces pr_default and all the arrays, so it belongs before a run and not in
		/// the middle of one.
		/// </summary>
		public override void initialize( )
		{
			// Each result array has exactly one slot, because rows are fetched one at a time and
			// copied out before the next fetch.
			USERCONVER2_AUserIsDevice = new bool[] {false} ;
			USERCONVER2_AUserDataReqCompleteKey = new string[] {""} ;
			USERCONVER2_nUserDataReqCompleteKey = new bool[] {false} ;
			USERCONVER2_AUserDataReqComplete = new bool[] {false} ;
			USERCONVER2_AUserURLProf = new string[] {""} ;
			USERCONVER2_nUserURLProf = new bool[] {false} ;
			USERCONVER2_AUserURLImage = new string[] {""} ;
			USERCONVER2_nUserURLImage = new bool[] {false} ;
			USERCONVER2_AUserUpdUser = new string[] {""} ;
			USERCONVER2_nUserUpdUser = new bool[] {false} ;
			USERCONVER2_AUserUpdDate = new DateTime[] {DateTime.MinValue} ;
			USERCONVER2_nUserUpdDate = new bool[] {false} ;
			USERCONVER2_AUserCreUser = new string[] {""} ;
			USERCONVER2_nUserCreUser = new bool[] {false} ;
			USERCONVER2_AUserCreDate = new DateTime[] {DateTime.MinValue} ;
			USERCONVER2_nUserCreDate = new bool[] {false} ;
			USERCONVER2_AUserDateLastAuth = new DateTime[] {DateTime.MinValue} ;
			USERCONVER2_nUserDateLastAuth = new bool[] {false} ;
			USERCONVER2_AUserIsDlt = new bool[] {false} ;
			USERCONVER2_AUserDateLastChgPwd = new DateTime[] {DateTime.MinValue} ;
			USERCONVER2_nUserDateLastChgPwd = new bool[] {false} ;
			USERCONVER2_AUserRecPwdKeyExp = new DateTime[] {DateTime.MinValue} ;
			USERCONVER2_nUserRecPwdKeyExp = new bool[] {false} ;
			USERCONVER2_AUserRecPwdKey = new string[] {""} ;
			USERCONVER2_nUserRecPwdKey = new bool[] {false} ;
			USERCONVER2_AUserPwdNevExp = new bool[] {false} ;
			USERCONVER2_AUserChgPwdNexLog = new bool[] {false} ;
			USERCONVER2_AUserNotChgPwd = new bool[] {false} ;
			USERCONVER2_AUserActDate = new DateTime[] {DateTime.MinValue} ;
			USERCONVER2_nUserActDate = new bool[] {false} ;
			USERCONVER2_AUserActKey = new string[] {""} ;
			USERCONVER2_nUserActKey = new bool[] {false} ;
			USERCONVER2_AUserIsAct = new bool[] {false} ;
			USERCONVER2_AUserBlkLastDate = new DateTime[] {DateTime.MinValue} ;
			USERCONVER2_nUserBlkLastDate = new bool[] {false} ;
			USERCONVER2_AUserIsBlk = new bool[] {false} ;
			USERCONVER2_AUserNotRcvInf = new bool[] {false} ;
			USERCONVER2_AUserTimeZone = new string[] {""} ;
			USERCONVER2_nUserTimeZone = new bool[] {false} ;
			USERCONVER2_AUserLng = new string[] {""} ;
			USERCONVER2_nUserLng = new bool[] {false} ;
			USERCONVER2_AUserPostCode = new string[] {""} ;
			USERCONVER2_nUserPostCode = new bool[] {false} ;
			USERCONVER2_ACountryId = new string[] {""} ;
			USERCONVER2_nCountryId = new bool[] {false} ;
			USERCONVER2_AUserState = new string[] {""} ;
			USERCONVER2_nUserState = new bool[] {false} ;
			USERCONVER2_AUserCity = new string[] {""} ;
			USERCONVER2_nUserCity = new bool[] {false} ;
			USERCONVER2_AUserAddress2 = new string[] {""} ;
			USERCONVER2_nUserAddress2 = new bool[] {false} ;
			USERCONVER2_AUserAddress = new string[] {""} ;
			USERCONVER2_nUserAddress = new bool[] {false} ;
			USERCONVER2_AUserPhone = new string[] {""} ;
			USERCONVER2_nUserPhone = new bool[] {false} ;
			USERCONVER2_AUserGender = new string[] {""} ;
			USERCONVER2_AUserBirthday = new DateTime[] {DateTime.MinValue} ;
			USERCONVER2_nUserBirthday = new bool[] {false} ;
			USERCONVER2_AUserLastName = new string[] {""} ;
			USERCONVER2_nUserLastName = new bool[] {false} ;
			USERCONVER2_AUserFirstName = new string[] {""} ;
			USERCONVER2_nUserFirstName = new bool[] {false} ;
			USERCONVER2_AUserPwd = new string[] {""} ;
			USERCONVER2_AUserExtId = new string[] {""} ;
			USERCONVER2_nUserExtId = new bool[] {false} ;
			USERCONVER2_AUserEMail = new string[] {""} ;
			USERCONVER2_AUserName = new string[] {""} ;
			USERCONVER2_AUserAutTypeName = new string[] {""} ;
			USERCONVER2_AUserNameSpace = new string[] {""} ;
			USERCONVER2_AUserGUID = new string[] {""} ;
			USERCONVER2_AUserPhoto = new string[] {""} ;
			USERCONVER2_nUserPhoto = new bool[] {false} ;
			// The single-row fields get the same empty values, and they hold these until the first
			// row is copied in.
			AUserDataReqCompleteKey = "";
			AUserURLProf = "";
			AUserURLImage = "";
			AUserUpdUser = "";
			AUserUpdDate = DateTime.MinValue;
			AUserCreUser = "";
			AUserCreDate = DateTime.MinValue;
			AUserDateLastAuth = DateTime.MinValue;
			AUserDateLastChgPwd = DateTime.MinValue;
			AUserRecPwdKeyExp = DateTime.MinValue;
			AUserRecPwdKey = "";
			AUserActDate = DateTime.MinValue;
			AUserActKey = "";
			AUserBlkLastDate = DateTime.MinValue;
			AUserTimeZone = "";
			AUserLng = "";
			AUserPostCode = "";
			ACountryId = "";
			AUserState = "";
			AUserCity = "";
			AUserAddress2 = "";
			AUserAddress = "";
			AUserPhone = "";
			AUserGender = "";
			AUserBirthday = DateTime.MinValue;
			AUserLastName = "";
			AUserFirstName = "";
			AUserPwd = "";
			AUserExtId = "";
			AUserEMail = "";
			AUserName = "";
			AUserAutTypeName = "";
			AUserNameSpace = "";
			AUserGUID = "";
			AUserPhoto = "";
			// Only the values of the insert parameters are reset here. The nV flags, like the
			// nUser flags, are never set in this method and start at the C# default of false.
			AV2UserGUID = "";
			AV3UserNameSpace = "";
			AV4UserAutTypeName = "";
			AV5UserName = "";
			AV6UserEMail = "";
			AV7UserExtId = "";
			AV8UserPwd = "";
			AV9UserFirstName = "";
			AV10UserLastName = "";
			AV11UserBirthday = DateTime.MinValue;
			AV12UserGender = "";
			AV13UserPhone = "";
			AV14UserAddress = "";
			AV15UserAddress2 = "";
			AV16UserCity = "";
			AV17UserState = "";
			AV18CountryId = "";
			AV19UserPostCode = "";
			AV20UserLng = "";
			AV21UserTimeZone = "";
			AV22UserPhoto = "";
			AV23UserPhoto_GXI = "";
			AV26UserBlkLastDate = DateTime.MinValue;
			AV28UserActKey = "";
			AV29UserActDate = DateTime.MinValue;
			AV33UserRecPwdKey = "";
			AV34UserRecPwdKeyExp = DateTime.MinValue;
			AV35UserDateLastChgPwd = DateTime.MinValue;
			AV37UserDateLastAuth = DateTime.MinValue;
			AV38UserCreDate = DateTime.MinValue;
			AV39UserCreUser = "";
			AV40UserUpdDate = DateTime.MinValue;
			AV41UserUpdUser = "";
			AV42UserURLImage = "";
			AV43UserURLProf = "";
			AV45UserDataReqCompleteKey = "";
			AV47UserPwdEncryption = "";
			Gx_emsg = "";
			// The first inner array is the result slots for cursor 0, in the order getResults fills
			// them; the empty second one belongs to the insert cursor, which returns nothing.
			pr_default = new DataStoreProvider(context, new userconversion__default(),
				new Object[][] {
					new Object[] {
					USERCONVER2_AUserIsDevice, USERCONVER2_AUserDataReqCompleteKey, USERCONVER2_nUserDataReqCompleteKey, USERCONVER2_AUserDataReqComplete, USERCONVER2_AUserURLProf, USERCONVER2_nUserURLProf,
					USERCONVER2_AUserURLImage, USERCONVER2_nUserURLImage, USERCONVER2_AUserUpdUser, USERCONVER2_nUserUpdUser, USERCONVER2_AUserUpdDate, USERCONVER2_nUserUpdDate,
					USERCONVER2_AUserCreUser, USERCONVER2_nUserCreUser, USERCONVER2_AUserCreDate, USERCONVER2_nUserCreDate, USERCONVER2_AUserDateLastAuth, USERCONVER2_nUserDateLastAuth,
					USERCONVER2_AUserIsDlt, USERCONVER2_AUserDateLastChgPwd, USERCONVER2_nUserDateLastChgPwd, USERCONVER2_AUserRecPwdKeyExp, USERCONVER2_nUserRecPwdKeyExp, USERCONVER2_AUserRecPwdKey,
					USERCONVER2_nUserRecPwdKey, USERCONVER2_AUserPwdNevExp, USERCONVER2_AUserChgPwdNexLog, USERCONVER2_AUserNotChgPwd, USERCONVER2_AUserActDate, USERCONVER2_nUserActDate,
					USERCONVER2_AUserActKey, USERCONVER2_nUserActKey, USERCONVER2_AUserIsAct, USERCONVER2_AUserBlkLastDate, USERCONVER2_nUserBlkLastDate, USERCONVER2_AUserIsBlk,
					USERCONVER2_AUserNotRcvInf, USERCONVER2_AUserTimeZone, USERCONVER2_nUserTimeZone, USERCONVER2_AUserLng, USERCONVER2_nUserLng, USERCONVER2_AUserPostCode,
					USERCONVER2_nUserPostCode, USERCONVER2_ACountryId, USERCONVER2_nCountryId, USERCONVER2_AUserState, USERCONVER2_nUserState, USERCONVER2_AUserCity,
					USERCONVER2_nUserCity, USERCONVER2_AUserAddress2, USERCONVER2_nUserAddress2, USERCONVER2_AUserAddress, USERCONVER2_nUserAddress, USERCONVER2_AUserPhone,
					USERCONVER2_nUserPhone, USERCONVER2_AUserGender, USERCONVER2_AUserBirthday, USERCONVER2_nUserBirthday, USERCONVER2_AUserLastName, USERCONVER2_nUserLastName,
					USERCONVER2_AUserFirstName, USERCONVER2_nUserFirstName, USERCONVER2_AUserPwd, USERCONVER2_AUserExtId, USERCONVER2_nUserExtId, USERCONVER2_AUserEMail,
					USERCONVER2_AUserName, USERCONVER2_AUserAutTypeName, USERCONVER2_AUserNameSpace, USERCONVER2_AUserGUID, USERCONVER2_AUserPhoto, USERCONVER2_nUserPhoto
					}
					, new Object[] {
					}
				}
			);
			// Gx_err starts at 0, so if the loop body never runs, the run ends with Gx_err 0 and
			// an empty Gx_emsg.
			context.Gx_err = 0;
		}

		/// <summary>
		/// The AUser fields and ACountryId hold the current USER row as executePrivate copied it
		/// from slot 0. Each copy lives only until the next row overwrites it.
		/// </summary>
		private bool AUserIsDevice ;
		private bool AUserDataReqComplete ;
		private bool AUserIsDlt ;
		private bool AUserPwdNevExp ;
		private bool AUserChgPwdNexLog ;
		private bool AUserNotChgPwd ;
		private bool AUserIsAct ;
		private bool AUserIsBlk ;
		private bool AUserNotRcvInf ;
		/// <summary>
		/// The AV fields are the insert's parameters. The number after AV gives their order in the
		/// parameter array, from AV2 up to AV47.
		/// </summary>
		private bool AV24UserNotRcvInf ;
		private bool AV25UserIsBlk ;
		private bool AV27UserIsAct ;
		private bool AV30UserNotChgPwd ;
		private bool AV31UserChgPwdNexLog ;
		private bool AV32UserPwdNevExp ;
		private bool AV36UserIsDlt ;
		private bool AV44UserDataReqComplete ;
		private bool AV46UserIsDevice ;
		private string AUserDataReqCompleteKey ;
		private string AUserURLProf ;
		private string AUserURLImage ;
		private string AUserUpdUser ;
		private string AUserCreUser ;
		private string AUserRecPwdKey ;
		private string AUserActKey ;
		private string AUserTimeZone ;
		private string AUserLng ;
		private string AUserPostCode ;
		private string ACountryId ;
		private string AUserState ;
		private string AUserCity ;
		private string AUserAddress2 ;
		private string AUserAddress ;
		private string AUserPhone ;
		private string AUserGender ;
		private string AUserLastName ;
		private string AUserFirstName ;
		private string AUserPwd ;
		private string AUserExtId ;
		private string AUserEMail ;
		private string AUserName ;
		private string AUserAutTypeName ;
		private string AUserNameSpace ;
		private string AUserGUID ;
		private string AUserPhoto ;
		private string AV2UserGUID ;
		private string AV3UserNameSpace ;
		private string AV4UserAutTypeName ;
		private string AV5UserName ;
		private string AV6UserEMail ;
		private string AV7UserExtId ;
		private string AV8UserPwd ;
		private string AV9UserFirstName ;
		private string AV10UserLastName ;
		private string AV12UserGender ;
		private string AV13UserPhone ;
		private string AV14UserAddress ;
		private string AV15UserAddress2 ;
		private string AV16UserCity ;
		private string AV17UserState ;
		private string AV18CountryId ;
		private string AV19UserPostCode ;
		private string AV20UserLng ;
		private string AV21UserTimeZone ;
		private string AV22UserPhoto ;
		private string AV23UserPhoto_GXI ;
		private string AV28UserActKey ;
		private string AV33UserRecPwdKey ;
		private string AV39UserCreUser ;
		private string AV41UserUpdUser ;
		private string AV42UserURLImage ;
		private string AV43UserURLProf ;
		private string AV45UserDataReqCompleteKey ;
		private string AV47UserPwdEncryption ;
		private DateTime AUserUpdDate ;
		private DateTime AUserCreDate ;
		private DateTime AUserDateLastAuth ;
		private DateTime AUserDateLastChgPwd ;
		private DateTime AUserRecPwdKeyExp ;
		private DateTime AUserActDate ;
		private DateTime AUserBlkLastDate ;
		private DateTime AUserBirthday ;
		private DateTime AV11UserBirthday ;
		private DateTime AV26UserBlkLastDate ;
		private DateTime AV29UserActDate ;
		private DateTime AV34UserRecPwdKeyExp ;
		private DateTime AV35UserDateLastChgPwd ;
		private DateTime AV37UserDateLastAuth ;
		private DateTime AV38UserCreDate ;
		private DateTime AV40UserUpdDate ;
		/// <summary>
		/// Each n flag pairs with the value field of the same name, and true means the column is
		/// NULL. Columns without a flag are sent to the insert as plain values.
		/// </summary>
		private bool nUserDataReqCompleteKey ;
		private bool nUserURLProf ;
		private bool nUserURLImage ;
		private bool nUserUpdUser ;
		private bool nUserUpdDate ;
		private bool nUserCreUser ;
		private bool nUserCreDate ;
		private bool nUserDateLastAuth ;
		private bool nUserDateLastChgPwd ;
		private bool nUserRecPwdKeyExp ;
		private bool nUserRecPwdKey ;
		private bool nUserActDate ;
		private bool nUserActKey ;
		private bool nUserBlkLastDate ;
		private bool nUserTimeZone ;
		private bool nUserLng ;
		private bool nUserPostCode ;
		private bool nCountryId ;
		private bool nUserState ;
		private bool nUserCity ;
		private bool nUserAddress2 ;
		private bool nUserAddress ;
		private bool nUserPhone ;
		private bool nUserBirthday ;
		private bool nUserLastName ;
		private bool nUserFirstName ;
		private bool nUserExtId ;
		private bool nUserPhoto ;
		/// <summary>
		/// Flags for the insert's parameters. Most are copied from the read flags;
		/// nV23UserPhoto_GXI and nV47UserPwdEncryption are set to true on every row.
		/// </summary>
		private bool nV7UserExtId ;
		private bool nV9UserFirstName ;
		private bool nV10UserLastName ;
		private bool nV11UserBirthday ;
		private bool nV13UserPhone ;
		private bool nV14UserAddress ;
		private bool nV15UserAddress2 ;
		private bool nV16UserCity ;
		private bool nV17UserState ;
		private bool nV18CountryId ;
		private bool nV19UserPostCode ;
		private bool nV20UserLng ;
		private bool nV21UserTimeZone ;
		private bool nV22UserPhoto ;
		private bool nV23UserPhoto_GXI ;
		private bool nV26UserBlkLastDate ;
		private bool nV28UserActKey ;
		private bool nV29UserActDate ;
		private bool nV33UserRecPwdKey ;
		private bool nV34UserRecPwdKeyExp ;
		private bool nV35UserDateLastChgPwd ;
		private bool nV37UserDateLastAuth ;
		private bool nV38UserCreDate ;
		private bool nV39UserCreUser ;
		private bool nV40UserUpdDate ;
		private bool nV41UserUpdUser ;
		private bool nV42UserURLImage ;
		private bool nV43UserURLProf ;
		private bool nV45UserDataReqCompleteKey ;
		private bool nV47UserPwdEncryption ;
		/// <summary>
		/// Reflects only the last row's insert: empty after success, the GXM_noupdate text after
		/// status 1.
		/// </summary>
		private string Gx_emsg ;
		/// <summary>
		/// Both stores are looked up in the constructors. dsDefault's SmartCacheProvider is told of
		/// each insert into GXA0142.
		/// </summary>
		private IGxDataStore dsGAM ;
		private IGxDataStore dsDefault ;
		/// <summary>
		/// Result arrays passed to the provider in initialize, in the order listed there.
		/// executePrivate reads only slot 0 of each after every fetch.
		/// </summary>
		private bool[] USERCONVER2_AUserIsDevice ;
		private string[] USERCONVER2_AUserDataReqCompleteKey ;
		private bool[] USERCONVER2_nUserDataReqCompleteKey ;
		private bool[] USERCONVER2_AUserDataReqComplete ;
		private string[] USERCONVER2_AUserURLProf ;
		private bool[] USERCONVER2_nUserURLProf ;
		private string[] USERCONVER2_AUserURLImage ;
		private bool[] USERCONVER2_nUserURLImage ;
		private string[] USERCONVER2_AUserUpdUser ;
		private bool[] USERCONVER2_nUserUpdUser ;
		private DateTime[] USERCONVER2_AUserUpdDate ;
		private bool[] USERCONVER2_nUserUpdDate ;
		private string[] USERCONVER2_AUserCreUser ;
		private bool[] USERCONVER2_nUserCreUser ;
		private DateTime[] USERCONVER2_AUserCreDate ;
		private bool[] USERCONVER2_nUserCreDate ;
		private DateTime[] USERCONVER2_AUserDateLastAuth ;
		private bool[] USERCONVER2_nUserDateLastAuth ;
		private bool[] USERCONVER2_AUserIsDlt ;
		private DateTime[] USERCONVER2_AUserDateLastChgPwd ;
		private bool[] USERCONVER2_nUserDateLastChgPwd ;
		private DateTime[] USERCONVER2_AUserRecPwdKeyExp ;
		private bool[] USERCONVER2_nUserRecPwdKeyExp ;
		private string[] USERCONVER2_AUserRecPwdKey ;
		private bool[] USERCONVER2_nUserRecPwdKey ;
		private bool[] USERCONVER2_AUserPwdNevExp ;
		private bool[] USERCONVER2_AUserChgPwdNexLog ;
		private bool[] USERCONVER2_AUserNotChgPwd ;
		private DateTime[] USERCONVER2_AUserActDate ;
		private bool[] USERCONVER2_nUserActDate ;
		private string[] USERCONVER2_AUserActKey ;
		private bool[] USERCONVER2_nUserActKey ;
		private bool[] USERCONVER2_AUserIsAct ;
		private DateTime[] USERCONVER2_AUserBlkLastDate ;
		private bool[] USERCONVER2_nUserBlkLastDate ;
		private bool[] USERCONVER2_AUserIsBlk ;
		private bool[] USERCONVER2_AUserNotRcvInf ;
		private string[] USERCONVER2_AUserTimeZone ;
		private bool[] USERCONVER2_nUserTimeZone ;
		private string[] USERCONVER2_AUserLng ;
		private bool[] USERCONVER2_nUserLng ;
		private string[] USERCONVER2_AUserPostCode ;
		private bool[] USERCONVER2_nUserPostCode ;
		private string[] USERCONVER2_ACountryId ;
		private bool[] USERCONVER2_nCountryId ;
		private string[] USERCONVER2_AUserState ;
		private bool[] USERCONVER2_nUserState ;
		private string[] USERCONVER2_AUserCity ;
		private bool[] USERCONVER2_nUserCity ;
		private string[] USERCONVER2_AUserAddress2 ;
		private bool[] USERCONVER2_nUserAddress2 ;
		private string[] USERCONVER2_AUserAddress ;
		private bool[] USERCONVER2_nUserAddress ;
		private string[] USERCONVER2_AUserPhone ;
		private bool[] USERCONVER2_nUserPhone ;
		private string[] USERCONVER2_AUserGender ;
		private DateTime[] USERCONVER2_AUserBirthday ;
		private bool[] USERCONVER2_nUserBirthday ;
		private string[] USERCONVER2_AUserLastName ;
		private bool[] USERCONVER2_nUserLastName ;
		private string[] USERCONVER2_AUserFirstName ;
		private bool[] USERCONVER2_nUserFirstName ;
		private string[] USERCONVER2_AUserPwd ;
		private string[] USERCONVER2_AUserExtId ;
		private bool[] USERCONVER2_nUserExtId ;
		private string[] USERCONVER2_AUserEMail ;
		private string[] USERCONVER2_AUserName ;
		private string[] USERCONVER2_AUserAutTypeName ;
		private string[] USERCONVER2_AUserNameSpace ;
		private string[] USERCONVER2_AUserGUID ;
		private string[] USERCONVER2_AUserPhoto ;
		private bool[] USERCONVER2_nUserPhoto ;
		/// <summary>
		/// Created in initialize from userconversion__default and the result arrays. Cursor 0 reads
		/// the USER rows and cursor 1 inserts each one into GXA0142.
		/// </summary>
		private GeneXus.Data.NTier.IDataStoreProvider pr_default ;
	}

}

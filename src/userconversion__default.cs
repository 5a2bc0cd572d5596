/*
 * Describes the data access for copying the USER table into the GXA0142 table. Cursor 0 reads
 * every user row ordered by USERGUID, and cursor 1 inserts one row with 46 parameters. getResults
 * turns each fetched row into values and null flags stored in single-element arrays, which a
 * calling procedure must register in the same layout. The SELECT returns 44 columns; the INSERT
 * also sets USERPHOTO_GXI and USERPWDENCRYPTION, so the caller has to supply those two values
 * itself.
 */
using System;
using GeneXus.Application;
using GeneXus.Cache;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace Jalnora.Security.API {
	public class userconversion__default : DataStoreHelperBase, IDataStoreHelper
	{
		private static CursorDef[] def ;

		/// <summary>
		/// Cursor numbers follow array position: 0 is the reading cursor and 1 the insert.
		/// </summary>
		public Cursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
				 new ForEachCursor(def[0])
				,new UpdateCursor(def[1])
			};
		}

		/// <summary>
		/// def is static and is built on the first call only; every later instance reuses the same
		/// definitions.
		/// </summary>
		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				Object[] ImplDefParms ;
				ImplDefParms = new Object[] {};
				Object[] cmdBufs ;
				// The order must match the INSERT column list. ImgIdx=20 on the USERPHOTO_GXI
				// parameter points at the zero-based position of the USERPHOTO parameter in this
				// array (AV2 is 0, so AV22 is 20). The flag-like columns are declared Byte here
				// but are read with getBool.
				cmdBufs = new Object[] {new ParDef("?AV2UserGUID", GXType.Char, 40, 0) ,new ParDef("?AV3UserNameSpace", GXType.Char, 60, 0) ,new ParDef("?AV4UserAutTypeName", GXType.Char, 60, 0) ,new ParDef("?AV5UserName", GXType.VarChar, 100, 60) ,new ParDef("?AV6UserEMail", GXType.VarChar, 100, 0) ,new ParDef("?AV7UserExtId", GXType.VarChar, 100, 60){Nullable=true} ,new ParDef("?AV8UserPwd", GXType.Char, 254, 0) ,new ParDef("?AV9UserFirstName", GXType.Char, 60, 0){Nullable=true} ,new ParDef("?AV10UserLastName", GXType.Char, 60, 0){Nullable=true} ,new ParDef("?AV11UserBirthday", GXType.Date, 8, 0){Nullable=true} ,new ParDef("?AV12UserGender", GXType.Char, 1, 0) ,new ParDef("?AV13UserPhone", GXType.Char, 254, 0){Nullable=true} ,new ParDef("?AV14UserAddress", GXType.Char, 254, 0){Nullable=true} ,new ParDef("?AV15UserAddress2", GXType.Char, 254, 0){Nullable=true} ,new ParDef("?AV16UserCity", GXType.Char, 254, 0){Nullable=true} ,new ParDef("?AV17UserState", GXType.Char, 254, 0){Nullable=true} ,new ParDef("?AV18CountryId", GXType.Char, 9, 0){Nullable=true} ,new ParDef("?AV19UserPostCode", GXType.Char, 60, 0){Nullable=true} ,new ParDef("?AV20UserLng", GXType.Char, 3, 0){Nullable=true} ,new ParDef("?AV21UserTimeZone", GXType.Char, 60, 0){Nullable=true} ,new ParDef("?AV22UserPhoto", GXType.Blob, 1024, 0){Nullable=true, InDB=true} ,new ParDef("?AV23UserPhoto_GXI", GXType.VarChar, 2048, 0){AddAtt=true, ImgIdx=20, Nullable=true} ,new ParDef("?AV24UserNotRcvInf", GXType.Byte, 1, 0) ,new ParDef("?AV25UserIsBlk", GXType.Byte, 4, 0) ,new ParDef("?AV26UserBlkLastDate", GXType.DateTime, 10, 5){Nullable=true} ,new ParDef("?AV27UserIsAct", GXType.Byte, 4, 0) ,new ParDef("?AV28UserActKey", GXType.Char, 254, 0){Nullable=true} ,new ParDef("?AV29UserActDate", GXType.DateTime, 10, 5){Nullable=true} ,new ParDef("?AV30UserNotChgPwd", GXType.Byte, 4, 0) ,new ParDef("?AV31UserChgPwdNexLog", GXType.Byte, 4, 0) ,new ParDef("?AV32UserPwdNevExp", GXType.Byte, 4, 0) ,new ParDef("?AV33UserRecPwdKey", GXType.Char, 254, 0){Nullable=true} ,new ParDef("?AV34UserRecPwdKeyExp", GXType.DateTime, 10, 5){Nullable=true} ,new ParDef("?AV35UserDateLastChgPwd", GXType.DateTime, 10, 5){Nullable=true} ,new ParDef("?AV36UserIsDlt", GXType.Byte, 4, 0) ,new ParDef("?AV37UserDateLastAuth", GXType.DateTime, 10, 5){Nullable=true} ,new ParDef("?AV38UserCreDate", GXType.DateTime, 8, 5){Nullable=true} ,new ParDef("?AV39UserCreUser", GXType.VarChar, 250, 60){Nullable=true} ,new ParDef("?AV40UserUpdDate", GXType.DateTime, 8, 5){Nullable=true} ,new ParDef("?AV41UserUpdUser", GXType.VarChar, 250, 60){Nullable=true} ,new ParDef("?AV42UserURLImage", GXType.VarChar, 2048, 250){Nullable=true} ,new ParDef("?AV43UserURLProf", GXType.VarChar, 2048, 250){Nullable=true} ,new ParDef("?AV44UserDataReqComplete", GXType.Byte, 4, 0) ,new ParDef("?AV45UserDataReqCompleteKey", GXType.Char, 254, 0){Nullable=true} ,new ParDef("?AV46UserIsDevice", GXType.Byte, 4, 0) ,new ParDef("?AV47UserPwdEncryption", GXType.Char, 3, 0){Nullable=true} };
				// The SELECT column order decides the getResults mapping; it differs from the
				// INSERT order, so changing either list means re-checking both getResults and the
				// caller's buffer layout.
				def= new CursorDef[] {
					new CursorDef("USERCONVER2", "SELECT \"USERISDEVICE\", \"USERDATAREQCOMPLETEKEY\", \"USERDATAREQCOMPLETE\", \"USERURLPROF\", \"USERURLIMAGE\", \"USERUPDUSER\", \"USERUPDDATE\", \"USERCREUSER\", \"USERCREDATE\", \"USERDATELASTAUTH\", \"USERISDLT\", \"USERDATELASTCHGPWD\", \"USERRECPWDKEYEXP\", \"USERRECPWDKEY\", \"USERPWDNEVEXP\", \"USERCHGPWDNEXLOG\", \"USERNOTCHGPWD\", \"USERACTDATE\", \"USERACTKEY\", \"USERISACT\", \"USERBLKLASTDATE\", \"USERISBLK\", \"USERNOTRCVINF\", \"USERTIMEZONE\", \"USERLNG\", \"USERPOSTCODE\", \"COUNTRYID\", \"USERSTATE\", \"USERCITY\", \"USERADDRESS2\", \"USERADDRESS\", \"USERPHONE\", \"USERGENDER\", \"USERBIRTHDAY\", \"USERLASTNAME\", \"USERFIRSTNAME\", \"USERPWD\", \"USEREXTID\", \"USEREMAIL\", \"USERNAME\", \"USERAUTTYPENAME\", \"USERNAMESPACE\", \"USERGUID\", \"USERPHOTO\" FROM \"USER\" ORDER BY \"USERGUID\" ", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,ImplDefParms, 100,GxCacheFrequency.OFF ,true,false )
					,new CursorDef("USERCONVER3", "INSERT INTO \"GXA0142\"(\"USERGUID\", \"USERNAMESPACE\", \"USERAUTTYPENAME\", \"USERNAME\", \"USEREMAIL\", \"USEREXTID\", \"USERPWD\", \"USERFIRSTNAME\", \"USERLASTNAME\", \"USERBIRTHDAY\", \"USERGENDER\", \"USERPHONE\", \"USERADDRESS\", \"USERADDRESS2\", \"USERCITY\", \"USERSTATE\", \"COUNTRYID\", \"USERPOSTCODE\", \"USERLNG\", \"USERTIMEZONE\", \"USERPHOTO\", \"USERPHOTO_GXI\", \"USERNOTRCVINF\", \"USERISBLK\", \"USERBLKLASTDATE\", \"USERISACT\", \"USERACTKEY\", \"USERACTDATE\", \"USERNOTCHGPWD\", \"USERCHGPWDNEXLOG\", \"USERPWDNEVEXP\", \"USERRECPWDKEY\", \"USERRECPWDKEYEXP\", \"USERDATELASTCHGPWD\", \"USERISDLT\", \"USERDATELASTAUTH\", \"USERCREDATE\", \"USERCREUSER\", \"USERUPDDATE\", \"USERUPDUSER\", \"USERURLIMAGE\", \"USERURLPROF\", \"USERDATAREQCOMPLETE\", \"USERDATAREQCOMPLETEKEY\", \"USERISDEVICE\", \"USERPWDENCRYPTION\") VALUES(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", GxErrorMask.GX_NOMASK,cmdBufs)
				};
			}
		}

		/// <summary>
		/// Fills the caller's buffers for the current row of cursor 0; any other cursor number
		/// writes nothing.
		/// </summary>
		public void getResults( int cursor ,
                                IFieldGetter rslt ,
                                Object[] buf )
		{
			switch ( cursor )
			{
				// A column that can be NULL takes two slots: its value, then a wasNull flag for
				// the same column. Columns without a flag take one slot, so buffer indexes drift
				// away from column numbers. For example, column 2 fills buf[1] and buf[2], column
				// 3 fills buf[3], and column 44 (USERPHOTO) ends at buf[70] and buf[71]. Strings
				// are read with the declared widths, such as 254, 60, 9, 3 or 1. USERBIRTHDAY is
				// read with getGXDate, and the photo with getBLOBFile using "tmp".
				case 0 :
					((bool[]) buf[0])[0] = rslt.getBool(1);
					((string[]) buf[1])[0] = rslt.getString(2, 254);
					((bool[]) buf[2])[0] = rslt.wasNull(2);
					((bool[]) buf[3])[0] = rslt.getBool(3);
					((string[]) buf[4])[0] = rslt.getVarchar(4);
					((bool[]) buf[5])[0] = rslt.wasNull(4);
					((string[]) buf[6])[0] = rslt.getVarchar(5);
					((bool[]) buf[7])[0] = rslt.wasNull(5);
					((string[]) buf[8])[0] = rslt.getVarchar(6);
					((bool[]) buf[9])[0] = rslt.wasNull(6);
					((DateTime[]) buf[10])[0] = rslt.getGXDateTime(7);
					((bool[]) buf[11])[0] = rslt.wasNull(7);
					((string[]) buf[12])[0] = rslt.getVarchar(8);
					((bool[]) buf[13])[0] = rslt.wasNull(8);
					((DateTime[]) buf[14])[0] = rslt.getGXDateTime(9);
					((bool[]) buf[15])[0] = rslt.wasNull(9);
					((DateTime[]) buf[16])[0] = rslt.getGXDateTime(10);
					((bool[]) buf[17])[0] = rslt.wasNull(10);
					((bool[]) buf[18])[0] = rslt.getBool(11);
					((DateTime[]) buf[19])[0] = rslt.getGXDateTime(12);
					((bool[]) buf[20])[0] = rslt.wasNull(12);
					((DateTime[]) buf[21])[0] = rslt.getGXDateTime(13);
					((bool[]) buf[22])[0] = rslt.wasNull(13);
					((string[]) buf[23])[0] = rslt.getString(14, 254);
					((bool[]) buf[24])[0] = rslt.wasNull(14);
					((bool[]) buf[25])[0] = rslt.getBool(15);
					((bool[]) buf[26])[0] = rslt.getBool(16);
					((bool[]) buf[27])[0] = rslt.getBool(17);
					((DateTime[]) buf[28])[0] = rslt.getGXDateTime(18);
					((bool[]) buf[29])[0] = rslt.wasNull(18);
					((string[]) buf[30])[0] = rslt.getString(19, 254);
					((bool[]) buf[31])[0] = rslt.wasNull(19);
					((bool[]) buf[32])[0] = rslt.getBool(20);
					((DateTime[]) buf[33])[0] = rslt.getGXDateTime(21);
					((bool[]) buf[34])[0] = rslt.wasNull(21);
					((bool[]) buf[35])[0] = rslt.getBool(22);
					((bool[]) buf[36])[0] = rslt.getBool(23);
					((string[]) buf[37])[0] = rslt.getString(24, 60);
					((bool[]) buf[38])[0] = rslt.wasNull(24);
					((string[]) buf[39])[0] = rslt.getString(25, 3);
					((bool[]) buf[40])[0] = rslt.wasNull(25);
					((string[]) buf[41])[0] = rslt.getString(26, 60);
					((bool[]) buf[42])[0] = rslt.wasNull(26);
					((string[]) buf[43])[0] = rslt.getString(27, 9);
					((bool[]) buf[44])[0] = rslt.wasNull(27);
					((string[]) buf[45])[0] = rslt.getString(28, 254);
					((bool[]) buf[46])[0] = rslt.wasNull(28);
					((string[]) buf[47])[0] = rslt.getString(29, 254);
					((bool[]) buf[48])[0] = rslt.wasNull(29);
					((string[]) buf[49])[0] = rslt.getString(30, 254);
					((bool[]) buf[50])[0] = rslt.wasNull(30);
					((string[]) buf[51])[0] = rslt.getString(31, 254);
					((bool[]) buf[52])[0] = rslt.wasNull(31);
					((string[]) buf[53])[0] = rslt.getString(32, 254);
					((bool[]) buf[54])[0] = rslt.wasNull(32);
					((string[]) buf[55])[0] = rslt.getString(33, 1);
					((DateTime[]) buf[56])[0] = rslt.getGXDate(34);
					((bool[]) buf[57])[0] = rslt.wasNull(34);
					((string[]) buf[58])[0] = rslt.getString(35, 60);
					((bool[]) buf[59])[0] = rslt.wasNull(35);
					((string[]) buf[60])[0] = rslt.getString(36, 60);
					((bool[]) buf[61])[0] = rslt.wasNull(36);
					((string[]) buf[62])[0] = rslt.getString(37, 254);
					((string[]) buf[63])[0] = rslt.getVarchar(38);
					((bool[]) buf[64])[0] = rslt.wasNull(38);
					((string[]) buf[65])[0] = rslt.getVarchar(39);
					((string[]) buf[66])[0] = rslt.getVarchar(40);
					((string[]) buf[67])[0] = rslt.getString(41, 60);
					((string[]) buf[68])[0] = rslt.getString(42, 60);
					((string[]) buf[69])[0] = rslt.getString(43, 40);
					((String[]) buf[70])[0] = rslt.getBLOBFile(44, "tmp", "");
					((bool[]) buf[71])[0] = rslt.wasNull(44);
					// The row has been fully copied into the 72 buffer slots, from buf[0] to
					// buf[71].
					return;
			}
		}

	}
}

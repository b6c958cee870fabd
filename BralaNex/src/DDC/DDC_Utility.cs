/*
 * Helpers for editing and encoding control programs: identifier checks, function lookup, byte
 * joining, float reading and a Modbus CRC. Lookups clone entries of DDC_Const.FunctionList, so
 * callers never change the shared ones.
 */
using System;
using System.Collections.Generic;

namespace BralaNex.DDC
{
	public class DDC_Utility
	{
		/// <summary>
		/// Returns 0–31 for P followed by an integer and -1 otherwise. P7 gives 7; P32 and a bare P
		/// give -1; lowercase p5 gives -1 because StartsWith is case-sensitive.
		/// </summary>
		public static int PulseId(string txt){
			int id = -1;
			bool is_p = txt.Length>1 && txt.StartsWith("P");
			if(is_p && (!Int32.TryParse(txt.Substring(1), out id) || id<0 || id>31))
				id = -1;
			return id;
		}
		
		/// <summary>
		/// Null or empty input returns null, and null entries are skipped: {[1,2], null, [3]} gives
		/// [1,2,3].
		/// </summary>
		public static byte[] listToBytes(List<byte[]> bbs){
			if(bbs==null || bbs.Count==0) return null;
			int sumLen=0;
			for(int i=0; i<bbs.Count; i++){
				if(bbs[i]!=null)
					sumLen+=bbs[i].Length;
			}
			
			byte[] newData = new byte[sumLen];
			int nextOffset = 0;
			for(int i=0; i<bbs.Count; i++){
				if(bbs[i]!=null){
					bbs[i].CopyTo(newData,nextOffset);
					nextOffset+=bbs[i].Length;
				}
			}
			return newData;
		}

		
		#region List of Functions
		public static FunctionBaseClass getFunctionByString(string txt)
		{
			for (int i = 0; i < DDC_Const.FunctionList.Length; i++) {
				if (txt.Equals(DDC_Const.FunctionList[i].Title)) {
					return (FunctionBaseClass)DDC_Const.FunctionList[i].Clone();
				}
			}
			return null;
		}
		
		public static FunctionBaseClass getFunctionByCode(byte code)
		{
			for (int i = 0; i < DDC_Const.FunctionList.Length; i++) {
				if (code.Equals(DDC_Const.FunctionList[i].FunctionCode)) {
					return (FunctionBaseClass)DDC_Const.FunctionList[i].Clone();
				}
			}
			return null;
		}
		#endregion
		
		public static byte[] toByte1(byte data)
		{
			return new byte[]{data};
		}
		
		#region Identify Id function
		public static bool isPulse(string txt)
		{
			return (DDC_Utility.PulseId(txt)>=0);
		}
		
		public static bool isTime(string txt)
		{
			txt=txt.ToUpper();
			return txt=="INIT" || txt=="SEC" || txt=="MIN" || txt=="HOUR" || txt=="DMIN" || txt=="DAY" || txt=="YEAR" ||txt=="MON" ||txt=="DOW";
		}
		#endregion
		
		/// <summary>
		/// Reverses four high-byte-first bytes for BitConverter, so 3F 80 00 00 gives 1.0. Fewer
		/// than four bytes after offset yields NaN.
		/// </summary>
		public static float getDDC_Float(byte[] data, int offset)
		{
			if (data.Length<(offset+4)) {
				return float.NaN;
			}
			byte[] num4 = new byte[]{
				data[offset+3], data[offset+2], data[offset+1], data[offset]
			};
			return BitConverter.ToSingle(num4, 0);
		}
		
		#region Modbus CRC
		/// <summary>
		/// Computes the reflected CRC-16 with polynomial 0xA001, seeded by crcValue. The final byte
		/// swap turns 0x1234 into 0x3412, so the result cannot be used as the seed to continue a
		/// CRC.
		/// </summary>
		public static UInt16 ModCrc(byte[] buf, int start, int dataCrcLen, UInt16 crcValue)
		{
			int i, j;
			for (i = start; i < dataCrcLen+start; i++)
			{
				crcValue = ((UInt16)(crcValue ^ buf[i]));
				for (j = 0; j < 8; j++)
				{
					UInt16 tmp = ((UInt16)(crcValue & 1));
					crcValue = ((UInt16)(crcValue >> 1));
					if (tmp > 0)
					{
						crcValue = ((UInt16)(crcValue ^ 40961));
					}
				}
			}
			UInt16 h = ((UInt16)(crcValue >> 8));
			crcValue= ((UInt16)(crcValue << 8));
			crcValue= ((UInt16)(crcValue | h));
			return crcValue;
		}
		
		#endregion
	}
}

/*
 * Holds one parameter of a DDC function and converts it between three forms: a compact byte
 * stream, the colored words of the text editor, and display text. The byte constructor dispatches
 * on the first code byte to decodeBACnetObject, decodeBranch or decodeOther. The word constructor
 * walks TextWords, resolving $name$ definitions, numeric literals, reverse prefixes and named
 * parameters through getParameterByString. ToByte writes the same byte layouts the decoders read,
 * and Text renders the notation the word parser accepts. Both constructors record in Offset where
 * the next parameter starts, so a caller can read a parameter list by chaining them; parse
 * failures set Error and ErrMessage rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using BralaNex.DDC;
using TalsaVia;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;
using Language;
using System.Drawing;

namespace BralaNex.DDC{
	public class FunctionParameter
	{
		#region static parameter r/w objects
		/// <summary>
		/// True when the parameter is an if or elif keyword rather than a value; set by the word
		/// constructor and by decodeOther.
		/// </summary>
		private bool isIf = false;
		/// <summary>
		/// Integer payload whose meaning depends on type: BACnet instance number, integer constant
		/// (negative for const_SInt), pulse number or branch number.
		/// </summary>
		private long intValue = 0;
		private float floatValue = 0;
		/// <summary>
		/// Reverse modifier; in the byte forms it occupies the top two bits of the code byte, and
		/// in text it is the !, ~ or @ prefix.
		/// </summary>
		private FunctionEnum.RevType reverse = FunctionEnum.RevType.None;
		private bool error = false;
		/// <summary>
		/// Name of a $...$ definition that was not found in the defined list, left for the caller
		/// to report.
		/// </summary>
		private string errDef = null;
		private FunctionEnum.ParameterType type = FunctionEnum.ParameterType.const_Null;
		private BACnetEnums.BACNET_OBJECT_TYPE objType = BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE;
		private BACnetEnums.BACNET_PROPERTY_ID objProperty = BACnetEnums.BACNET_PROPERTY_ID.PROP_PRESENT_VALUE;
		/// <summary>
		/// 0xFFFFFFFF means no priority; only output objects carry one, in the range 1 to 16.
		/// </summary>
		private uint priority = 0xFFFFFFFF;
		/// <summary>
		/// Index just past this parameter in its source; stays -1 when only the type-only
		/// constructor ran.
		/// </summary>
		private int offset = -1;
		public string ErrDef {get{return errDef;}}
		public bool IsIf { get { return isIf;} }
		#endregion
		
		/// <summary>
		/// Sets only the type; values keep their field defaults and Offset stays -1.
		/// </summary>
		public FunctionParameter(FunctionEnum.ParameterType fpType)
		{
			type = fpType;
		}

		private string errMessage = null;
		public string ErrMessage {get{return errMessage;}}
		
		/// <summary>
		/// The top two bits of a code byte hold the reverse modifier, matching makeNTypeCode and
		/// makeBACnetCode, which shift it left by six.
		/// </summary>
		private FunctionEnum.RevType getReverse(byte data)
		{
			return (FunctionEnum.RevType)(data >> 6);
		}
		
		/// <summary>
		/// Reads len bytes little-endian from offset_, e.g. {0x34, 0x12} gives 0x1234 = 4660. A
		/// length outside 1 to 4, or a range running past the end of data, yields 0, so a
		/// zero-length field decodes as 0.
		/// </summary>
		private long ByteToUInt(byte []data, int offset_, int len) {
			long rtn = 0;
			if (len < 1 || len > 4) return 0;
			if (data.Length < offset_ + len) return 0;
			for (int i = 0; i < len; i++) {
				rtn += (long)data[offset_ + i] << (i*8);
			}
			return rtn;
		}
		
		/// <summary>
		/// Decodes an object reference: a code byte (reverse in bits 7-6, object type in bits 5-0),
		/// a format byte giving field lengths, the instance number, then an optional index.
		/// Example: format byte 0x50 gives instLen 1 and indexLen 1, so instance and index take one
		/// byte each and the method returns offset_ + 4.
		/// </summary>
		private int decodeBACnetObject(byte[] data, int offset_) {
			intValue = 0;
			objType = (BACnetEnums.BACNET_OBJECT_TYPE)(data[offset_] & 0x3F);
			reverse = getReverse(data[offset_]);
			// The comparisons and pbjABIOVString both treat the first six object types as AI, AO,
			// AV, BI, BO, BV in that order; anything past binary value becomes BACnetOther.
			if (objType <= BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE) {
				type = FunctionEnum.ParameterType.BACnetAnalog;
			} else if (objType <= BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_VALUE) {
				type = FunctionEnum.ParameterType.BACnetBinary;
			} else {
				type = FunctionEnum.ParameterType.BACnetOther;
			}
			offset_ ++;
			// Only the instance and index lengths are read here, and the offset advances by those
			// two alone.
			int instLen = bacnetDecodeInstLen(data[offset_]);
			int indexLen = bacnetDecodeIndexLen(data[offset_]);
			offset_ ++;
			intValue = ByteToUInt(data, offset_, instLen);	offset_ += instLen;
			long iValue = ByteToUInt(data, offset_, indexLen);
			// The index field carries a write priority only for output objects; values outside 1
			// to 16, such as the 0xFF that makeBACnetCode writes for a binary output without
			// priority, map back to no priority.
			if (objType == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT ||
			    objType == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_OUTPUT) 
			{
				if (iValue >=1 && iValue <= 16) priority = (uint)iValue;
				else priority = 0xFFFFFFFF;
			} else {
				priority = 0xFFFFFFFF;
			}
			offset_ += indexLen;
			return offset_;
		}
		
		/// <summary>
		/// Two bytes: a code byte whose top bits give the reverse modifier, then the branch number.
		/// </summary>
		private int decodeBranch(byte[] data, int offset_) {
			type = FunctionEnum.ParameterType.Branch;
			reverse = getReverse(data[offset_++]) ;
			intValue = (int)data[offset_++];
			return offset_;
		}
		
		/// <summary>
		/// Same layout otherType writes: a marker byte (skipped here), then a header whose top five
		/// bits are the type and low three bits the payload length, then the payload. Returns the
		/// offset past the payload, so types that ignore their payload still skip it.
		/// </summary>
		private int decodeOther(byte[] data, int offset_) {
			offset_ ++;
			int pType = data[offset_] >> 3;
			int len = data[offset_] & 0x07;
			offset_ ++;
			if (pType <= 0x1F) {
				try {
					type = (FunctionEnum.ParameterType)pType;
				} catch {
					type = FunctionEnum.ParameterType.const_Null;
					error = true;
				}
			}
			isIf = (type == FunctionEnum.ParameterType.If) || (type == FunctionEnum.ParameterType.Elif);
			// An integer constant carries its magnitude; const_SInt negates it, so header type
			// const_SInt with payload {0x05} decodes to -5.
			if (type == FunctionEnum.ParameterType.const_UInt || type == FunctionEnum.ParameterType.const_SInt) {
				intValue = ByteToUInt(data, offset_, len);
				if (type == FunctionEnum.ParameterType.const_SInt) {
					intValue *= -1;
				}
			} else if ( type == FunctionEnum.ParameterType.const_Float) {
				floatValue = (float)DDC_Utility.getDDC_Float(data, offset_);
			} else if (type == FunctionEnum.ParameterType.Pulse) {
				intValue = data[offset_];
			}
			return offset_ + len;
		}
		
		/// <summary>
		/// Decodes one parameter starting at data[offset_] and stores in Offset where the next one
		/// begins. Null and end markers are single bytes; a code matching none of the classes is
		/// skipped as one byte, leaving type at its default const_Null.
		/// </summary>
		public FunctionParameter(byte[] data, int offset_) {
			intValue = 0;
			floatValue = 0;
			reverse = FunctionEnum.RevType.None;
			byte code = data[offset_];
			if (FunctionEnum.isNull(code)) {
				type = FunctionEnum.ParameterType.const_Null;
				offset = offset_ + 1;
				return;
			} else if (FunctionEnum.isEnd(code)) {
				type = FunctionEnum.ParameterType.const_End;
				offset = offset_ + 1;
				return;
			} else if (FunctionEnum.isBacnetObject(code)) {
				offset = decodeBACnetObject(data, offset_);
				return;
			} else if (FunctionEnum.isOther(code)) {
				offset = decodeOther(data, offset_);
				return;
			} else if ((code & 0x3F) == (int)FunctionEnum.ParameterType.Branch) {
				offset = decodeBranch(data, offset_);
				return;
			}
			offset = offset_ + 1;
		}
		
		/// <summary>
		/// Maps a name and its optional suffix (the word after a dot) to type, objType, intValue
		/// and priority, setting error for unknown names or for suffixes a name does not accept.
		/// Inputs, values and pulses take no suffix, outputs take an optional priority, and time
		/// names take nothing or p. Each object check returns the instance number in id.
		/// </summary>
		private void getParameterByString(string sParameter1, string sParameter2) {
			int id;
			if (DDC_Const.isAI(sParameter1, out id)) {
				intValue = id; objType = BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT; type = FunctionEnum.ParameterType.BACnetAnalog;
				if (sParameter2 != "") error = true;
			} else if (DDC_Const.isAV(sParameter1, out id)) {
				intValue = id; objType = BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE; type = FunctionEnum.ParameterType.BACnetAnalog;
				if (sParameter2 != "") error = true;
			} else if (DDC_Const.isBI(sParameter1, out id)) {
				intValue = id; objType = BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT; type = FunctionEnum.ParameterType.BACnetBinary;
				if (sParameter2 != "") error = true;
			} else if (DDC_Const.isBV(sParameter1, out id)) {
				intValue = id; objType = BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_VALUE; type = FunctionEnum.ParameterType.BACnetBinary;
				if (sParameter2 != "") error = true;
			} else {
				// Outputs reset priority first, so one written without a suffix has none.
				int pvalue;
				if (DDC_Const.isBO(sParameter1, out id)) {
					intValue = id; priority = 0xFFFFFFFF; objType = BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT; type = FunctionEnum.ParameterType.BACnetBinary;
					if (sParameter2 != "") {
						if (DDC_Const.isPriority(sParameter2, out pvalue)) {
							priority = (uint)pvalue;
						} else {
							error = true;
						}
					}
				} else if (DDC_Const.isAO(sParameter1, out id)) {
					intValue = id; priority = 0xFFFFFFFF; objType = BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_OUTPUT; type = FunctionEnum.ParameterType.BACnetAnalog;
					if (sParameter2 != "") {
						if (DDC_Const.isPriority(sParameter2, out pvalue)) {
							priority = (uint)pvalue;
						} else {
							error = true;
						}
					}
				} else if (DDC_Utility.isPulse(sParameter1)) {
					intValue = DDC_Utility.PulseId(sParameter1); type = FunctionEnum.ParameterType.Pulse;
					if (!sParameter2.Equals("") ) {
						error = true;
						errMessage = LangTools.GetString("sUnknownType") + sParameter1;
						if (sParameter2 != "") {
							errMessage += "." + sParameter2;
						}
					}
				} else if (DDC_Utility.isTime(sParameter1)) {
					if ((sParameter2.Equals("p") || sParameter2.Equals(""))) {
						switch(sParameter1) {
							case "INIT":
								if (sParameter2.Equals("p") ) {
									type = FunctionEnum.ParameterType.Init;
								} else {
									error = true;
								}
								break;
							case "SEC": 
								if (sParameter2.Equals("p") ) 
									type = FunctionEnum.ParameterType.SecP; 
								else                  
									type = FunctionEnum.ParameterType.Sec; 
								break;
							case "MIN": 
								if (sParameter2.Equals("p") ) 
									type = FunctionEnum.ParameterType.MinP; 
								else                  
									type = FunctionEnum.ParameterType.Min; 
								break;
							case "HOUR":
								if (sParameter2.Equals("p") ) 
									type = FunctionEnum.ParameterType.HourP; 
								else                  
									type = FunctionEnum.ParameterType.Hour; 
								break;
							case "DAY": 
								if (sParameter2.Equals("p") ) 
									type = FunctionEnum.ParameterType.DayP; 
								else                  
									type = FunctionEnum.ParameterType.Dom; 
								break;
							case "MON": 
								if (sParameter2.Equals("p") ) {
									error = true;                
								} else {
									type = FunctionEnum.ParameterType.Mon; 
								}
								break;
							case "YEAR":
								if (sParameter2.Equals("p") ) {
									error = true;
								} else {
									type = FunctionEnum.ParameterType.Year; 
								}
								break;
							case "DOW": 
								if (sParameter2.Equals("p") ) {
									error = true;                
								}	else {
									type = FunctionEnum.ParameterType.Dow; 
								}
								break;
							case "DMIN":
								if (sParameter2.Equals("p") ) {
									error = true;                
								}	else {
									type = FunctionEnum.ParameterType.DayMins; 
								}
								break;
						}
					} else {
						error = true;
					}
				} else {
					error = true;
				}
			}
		}
		
		/// <summary>
		/// Parses one parameter from editor words starting at offset_, classifying words mostly by
		/// their syntax color. Only whitespace makes the loop continue; every other path breaks or
		/// returns once a parameter or an error is found. Offset ends at the first word after the
		/// parameter, and defined supplies the values of $name$ definitions.
		/// </summary>
		public FunctionParameter(List<TextWord> TextWords, int offset_, SortedList<string, FunctionParameter> defined) {
			int i;
			errDef = null;
			offset = offset_ + 1;
			for (i = offset_; i >= 0 && i < TextWords.Count; i++) {
				// Reset on every pass, so a reverse modifier survives only within the pass that
				// reads the word it applies to.
				reverse = FunctionEnum.RevType.None;
				string parameter1 = "";
				string parameter2 = "";
				if (TextWords[i].IsWhiteSpace ) continue;
				string sDefName = "";
				if (TextWords[i].Word.Equals("if") || TextWords[i].Word.Equals("elif")) {
					isIf = true;
					if (TextWords[i].Word.Equals("if") )
						type = FunctionEnum.ParameterType.If;
					else
						type = FunctionEnum.ParameterType.Elif;
					break;
				}
				// A definition may arrive as three words ($, name, $) or as one word $name$; both
				// build the same lookup key.
				if (TextWords[i].Word.Equals("$") && i < TextWords.Count - 2 && TextWords[i+2].Word.Equals("$")) {
					sDefName = TextWords[i].Word + TextWords[i+1].Word + TextWords[i+2].Word;
					offset = i + 3;
				} else if (TextWords[i].Word.StartsWith("$") && TextWords[i].Word.EndsWith("$")) {
					sDefName = TextWords[i].Word;
					offset = i + 1;
				}
				if (!sDefName.Equals("")) {
					// A definition copies type, object, priority and values, but not its reverse
					// modifier or isIf.
					if (defined.ContainsKey(sDefName)) {
						FunctionParameter fp = defined.Values[defined.IndexOfKey(sDefName)];
						type = fp.type;
						objType = fp.objType;
						priority = fp.priority;
						intValue = fp.intValue;
						floatValue = fp.floatValue;
						break;
					} else {
						errDef = sDefName;
						error = true;
						break;
					}
				}
				bool bnegative = false;
				// A minus counts as a sign only when the next word is not whitespace, so "- 5" is
				// not read as -5.
				if (i < TextWords.Count - 1 && !TextWords[i + 1].IsWhiteSpace && TextWords[i].Word.Equals("-")) {
					bnegative = true;
					i ++;
				}
				Color sColor = TextWords[i].Color;
				// Numbers are recognised by the digit color, so the editor's highlighting decides
				// what is numeric.
				if (sColor.Equals(DDC_Const.ColorDigits)) 
				{
					if (TextWords[i].Word.Equals("null")) {
						type = FunctionEnum.ParameterType.const_Null;
						offset = i + 1;
						return;
					}
					long l;
					bool tmpBoo; 
					// Hex literals use a 0x prefix, e.g. 0x1F parses to 31.
					if (TextWords[i].Word.ToLower().StartsWith("0x")) {
						tmpBoo = long.TryParse(TextWords[i].Word.Substring(2), System.Globalization.NumberStyles.HexNumber, null, out l);
					} else {
						tmpBoo = long.TryParse(TextWords[i].Word, out l);
					}
					if (tmpBoo) {
						intValue = l;
						if (bnegative)
							intValue *= -1;
						// Zero, even -0, becomes const_UInt; an unsigned 1 becomes const_True,
						// which Text shows as 1; other positives are const_UInt and negatives
						// const_SInt holding the negative value.
						if (l == 0) {
							type = FunctionEnum.ParameterType.const_UInt;
						} else if (bnegative == false && l == 1) {
							type = FunctionEnum.ParameterType.const_True;
						} else if (bnegative == false) {
							type = FunctionEnum.ParameterType.const_UInt;
						} else {
							type = FunctionEnum.ParameterType.const_SInt;
						}
					} else {
						float ft;
						string stmpFloat = TextWords[i].Word;
						// A trailing f is stripped, so 2.5f parses as 2.5; a word that is neither
						// integer nor float sets error.
						if (TextWords[i].Word.ToLower().EndsWith("f")) {
							stmpFloat = stmpFloat.Substring(0, stmpFloat.Length - 1);
						}
						if (float.TryParse(stmpFloat, out ft)) {
							type = FunctionEnum.ParameterType.const_Float;
							floatValue = ft;
							if (bnegative) floatValue *= -1;
						} else {
							error = true;
						}
					}
					offset = i + 1;
					if (reverse != FunctionEnum.RevType.None) {
						error = true;
						errMessage = LangTools.GetString("sCantBeRev");
					}
					break;
				}
				// After a prefix, i moves to the next non-whitespace word, which must be a
				// parameter-colored name; a number or any other word there ends in the sCantBeRev
				// error below. A prefix as the final word is an error.
				if (TextWords[i].Word.Equals("!") || TextWords[i].Word.Equals("~") || TextWords[i].Word.Equals("@")) {
					if (TextWords[i].Word.Equals("!") )
						reverse = FunctionEnum.RevType.Not;
					else if (TextWords[i].Word.Equals("~") )
						reverse = FunctionEnum.RevType.Reverse;
					else
						reverse = FunctionEnum.RevType.Complement;
					if (i < TextWords.Count - 1) {
						i ++;
						while(i < TextWords.Count - 1) {
							if (!TextWords[i].IsWhiteSpace)
								break;
							i ++;
						}
					} else {
						offset = i + 1;
						error = true;
						break;
					}
				}
				// A suffix is taken only when the dot and the suffix word follow with no
				// whitespace between; otherwise only the name is consumed.
				if (!TextWords[i].IsWhiteSpace) {
					sColor = TextWords[i].Color;
					if (sColor.Equals(DDC_Const.ColorParameter)) {
						parameter1 = TextWords[i].Word;
						if (i < TextWords.Count - 2 
						    && !TextWords[i+1].IsWhiteSpace 
						    && !TextWords[i+2].IsWhiteSpace
						    && TextWords[i+1].Word.Equals(".")) 
						{
							sColor = TextWords[i+2].Color;
							if (sColor.Equals(DDC_Const.ColorParameter)) {
								parameter2 = TextWords[i+2].Word;
								offset = i + 3;
							} else {
								offset = i + 1;
							}
						} else {
							offset = i + 1;
						}
						getParameterByString(parameter1, parameter2);
						// For every error from getParameterByString the message is rebuilt here,
						// replacing any it set.
						if (error) {
							errMessage = LangTools.GetString("sUnknownType") + parameter1;
							if (parameter2 != "") {
								errMessage += "." + parameter2;
							}
						}
						// ~ and @ apply only to analog objects or branches, ! only to binary
						// objects or branches.
						if (reverse != FunctionEnum.RevType.None) {
							if (reverse == FunctionEnum.RevType.Reverse) {
								if ( !(type == FunctionEnum.ParameterType.BACnetAnalog || type == FunctionEnum.ParameterType.Branch)) 
									error = true;
							} else if (reverse == FunctionEnum.RevType.Complement) {
								if ( !(type == FunctionEnum.ParameterType.BACnetAnalog || type == FunctionEnum.ParameterType.Branch)) 
									error = true;
							} else if (reverse == FunctionEnum.RevType.Not) {
								if ( !(type == FunctionEnum.ParameterType.BACnetBinary || type == FunctionEnum.ParameterType.Branch)) 
									error = true;
							}
							if (error) {
								errMessage = LangTools.GetString("sCantBeRev");
							}
						}
						break;
					}
				}
				// Reached for any word that is not whitespace, if or elif, a definition, a number
				// or a parameter name.
				if (reverse != FunctionEnum.RevType.None) {
					error = true;
					errMessage = LangTools.GetString("sCantBeRev");
				}
				error = true;
				break;
			}
			// i falls outside the list only when the loop ran out of words, e.g. only whitespace
			// after offset_, or when offset_ itself was out of range.
			if (i < 0 || i >= TextWords.Count) {
				error = true;
			}
		}
		
		private byte[] toByte2(byte data0, byte data1) {
			byte []data = {data0, data1};
			return data;
		}
		
		private byte[] toByte3(byte data0, byte data1, byte data2) {
			byte []data = {data0, data1, data2};
			return data;
		}
		
		private byte[] toByte4(byte data0, byte data1, byte data2, byte data3) {
			byte []data = {data0, data1, data2, data3};
			return data;
		}
		
		private byte[] toByte5(byte data0, byte data1, byte data2, byte data3, byte data4) {
			byte []data = {data0, data1, data2, data3, data4};
			return data;
		}
		/// <summary>
		/// A code byte followed by the float bytes in reverse of BitConverter order, the same order
		/// ToByte uses for const_Float.
		/// </summary>
		private byte[] toByte5(byte code, float value) {
			byte[] rtn = new byte[5];
			byte[] val = BitConverter.GetBytes(value);
			rtn[0] = code;
			rtn[1] = val[3];
			rtn[2] = val[2];
			rtn[3] = val[1];
			rtn[4] = val[0];
			return rtn;
		}
		
		#region r/w opration for this item

		#region readOnly
		/// <summary>
		/// Constants give their own value, booleans and time flags 1, time counters their calendar
		/// limit (DMIN 24 * 60 - 1 = 1439), pulses 255, and analog objects and branches about
		/// 4.29e9, i.e. 2^32 as a float.
		/// </summary>
		public float MaxValue {
			get {
				switch(type) {
					case FunctionEnum.ParameterType.const_False:
					case FunctionEnum.ParameterType.const_Null:
					case FunctionEnum.ParameterType.const_End:
						return (float)(0);
					case FunctionEnum.ParameterType.const_True:
					case FunctionEnum.ParameterType.BACnetBinary:
						return (float)(1);
					case FunctionEnum.ParameterType.const_UInt:
					case FunctionEnum.ParameterType.const_SInt:
						return (float)(intValue);
					case FunctionEnum.ParameterType.const_Float:
						return (float)(floatValue);
					case FunctionEnum.ParameterType.Init:
					case FunctionEnum.ParameterType.SecP:
					case FunctionEnum.ParameterType.MinP:
					case FunctionEnum.ParameterType.HourP:
					case FunctionEnum.ParameterType.DayP:
						return (float)(1);
					case FunctionEnum.ParameterType.Sec:
					case FunctionEnum.ParameterType.Min:
						return (float)(59);
					case FunctionEnum.ParameterType.Hour:
						return (float)(23);
					case FunctionEnum.ParameterType.Dom:
						return (float)(31);
					case FunctionEnum.ParameterType.Mon:
						return (float)(12);
					case FunctionEnum.ParameterType.Year:
						return (float)(2055);
					case FunctionEnum.ParameterType.Dow:
						return (float)(7);
					case FunctionEnum.ParameterType.DayMins:
						return (float)(24 * 60 - 1);
					case FunctionEnum.ParameterType.BACnetAnalog:
					{
						return (float)(4.2949673E9);
					}
					case FunctionEnum.ParameterType.Branch:
						return (float)(4.2949673E9);
					case FunctionEnum.ParameterType.Pulse:
						return 255;
					default:
						return 0;
				}
			}
		}
		/// <summary>
		/// Mirrors MaxValue: analog objects and branches give -2147483648 (-2^31), YEAR starts at
		/// 2000, DAY, MON and DOW at 1, and anything not listed at 0.
		/// </summary>
		public float MinValue {
			get {
				switch(type) {
					case FunctionEnum.ParameterType.const_True:
						return (float)(1);
					case FunctionEnum.ParameterType.const_False:
					case FunctionEnum.ParameterType.const_Null:
					case FunctionEnum.ParameterType.const_End:
						return (float)(0);
					case FunctionEnum.ParameterType.const_UInt:
					case FunctionEnum.ParameterType.const_SInt:
						return (float)(intValue);
					case FunctionEnum.ParameterType.const_Float:
						return (float)(floatValue);
					case FunctionEnum.ParameterType.Dom:
					case FunctionEnum.ParameterType.Mon:
					case FunctionEnum.ParameterType.Dow:
						return (float)(1);
					case FunctionEnum.ParameterType.Year:
						return (float)(2000);
					case FunctionEnum.ParameterType.BACnetAnalog:
					case FunctionEnum.ParameterType.Branch:
						return (float)(-2147483647 - 1);
					default:
						return 0;
				}
			}
		}
		
		/// <summary>
		/// Header for a type without payload: marker 0x3C, then the type in the top five bits with
		/// length 0, as decodeOther reads it.
		/// </summary>
		private byte[] otherType(FunctionEnum.ParameterType type) {
			return toByte2(0x3C , (byte)((int)type << 3));
		}
		
		/// <summary>
		/// With a payload the low three bits of the header carry its length, e.g. a two-byte
		/// payload after type t gives header (t &lt;&lt; 3) | 2; a null payload falls back to the
		/// bare header.
		/// </summary>
		private byte[] otherType(FunctionEnum.ParameterType type, byte[] value) {
			if (value == null) {
				return otherType(type);
			} else {
				byte[] data = new byte[value.Length + 2];
				data[0] = 0x3c;
				data[1] = (byte)(((int)type << 3) | value.Length);
				value.CopyTo(data, 2);
				return data;
			}
		}

		/// <summary>
		/// Packs the reverse modifier into bits 7-6 above the type, the layout decodeBranch reads
		/// back.
		/// </summary>
		private byte makeNTypeCode(FunctionEnum.ParameterType type, FunctionEnum.RevType rvs) {
			return (byte)((int)rvs << 6| (int)type);
		}
		
		/// <summary>
		/// Little-endian in the fewest of 1 to 4 bytes, e.g. 300 = 0x12C gives {0x2C, 0x01}.
		/// </summary>
		private byte[] UIntByte(long Value) {
			if (Value <= 0xFF) {
				byte[] data = {(byte)(Value)};
				return data;
			} else if (Value <= 0xFFFF) {
				byte[] data = {(byte)(Value & 0xFF), (byte)((Value>>8) & 0xFF)};
				return data;
			} else if (Value <= 0xFFFFFF) {
				byte[] data = {(byte)(Value & 0xFF), (byte)((Value>>8) & 0xFF), (byte)((Value>>16) & 0xFF)};
				return data;
			} else {
				byte[] data = {(byte)(Value & 0xFF), (byte)((Value>>8) & 0xFF), 
					(byte)((Value>>16) & 0xFF), (byte)((Value>>24) & 0xFF)};
				return data;
			}
		}
		
		/// <summary>
		/// Sign goes into the type and magnitude into the payload: -300 becomes const_SInt with
		/// {0x2C, 0x01}. Zero is written without payload and decodes back to 0 because ByteToUInt
		/// returns 0 for length 0.
		/// </summary>
		private byte[] makeInt(long Value) {
			FunctionEnum.ParameterType tempType = FunctionEnum.ParameterType.const_UInt;
			if (Value < 0)  { Value *= -1; tempType = FunctionEnum.ParameterType.const_SInt;}
			if (Value == 0) {
				return otherType(tempType);
			} else {
				return otherType(tempType, UIntByte(Value));
			}
		}
		
		/// <summary>
		/// The format byte packs four two-bit lengths: instance in bits 7-6, index in 5-4, property
		/// in 3-2 and device in 1-0, matching bacnetCodeFormat.
		/// </summary>
		private int bacnetDecodeInstLen(byte code) {
			return (int)((code >> 6) & 0x03);
		}
		
		private int bacnetDecodeIndexLen(byte code) {
			return (int)((code >> 4) & 0x03);
		}
		
		private int bacnetDecodePropertyLen(byte code) {
			return (int)((code >> 2) & 0x03);
		}
		
		private int bacnetDecodeDeviceLen(byte code) {
			return (int)((code) & 0x03);
		}
		
		/// <summary>
		/// A length above 3 cannot fit its two bits, and the whole format byte then becomes 0.
		/// </summary>
		private byte bacnetCodeFormat(int instLen, int indexLen, int propertyLen, int devLen) {
			if (instLen <= 3 && indexLen <= 3 && propertyLen <= 3 && devLen <= 3) {
				return (byte)(((byte)instLen << 6) | ((byte)indexLen << 4) | ((byte)propertyLen << 2) | ((byte)devLen));
			}
			return 0;
		}
		
		/// <summary>
		/// Encodes an analog or binary object in the layout decodeBACnetObject reads; object types
		/// past binary value return null.
		/// </summary>
		private byte[] makeBACnetCode() {
			if (objType > BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_VALUE) return null;
			byte bCode = (byte)(((byte)reverse << 6) | ((byte)objType));
			byte[] instBytes = UIntByte(IntValue);
			byte indexBytes = 0;
			byte codeFormat;
			// A binary output always writes one index byte, and with no priority the cast of
			// 0xFFFFFFFF gives 0xFF, which decodes back to no priority; an analog output writes an
			// index only when it has a priority of 1 to 16.
			if (objType == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT ||
			    (objType == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_OUTPUT && priority >=1 && priority <=16)) 
			{
				indexBytes = (byte)priority;
				codeFormat = bacnetCodeFormat(instBytes.Length, 1, 0, 0);
			} else {
				codeFormat = bacnetCodeFormat(instBytes.Length, 0, 0, 0);
			}
			// Pieces go in order code, format, instance, optional index, and are passed to
			// bacutility.tobyteArray.
			List<byte[]> result = new List<byte[]>();
			result.Add(new byte[1]{bCode});
			result.Add(new byte[1]{codeFormat});
			result.Add(instBytes);
			if (indexBytes != 0) {
				result.Add(new byte[1]{indexBytes});
			}
			return bacutility.tobyteArray(result);
		}
		
		/// <summary>
		/// encoder
		/// </summary>
		public byte[] ToByte() {
			// Picks the encoder for the type's layout, producing the bytes the byte constructor
			// reads back.
			switch(type) {
				// otherTypes
				case FunctionEnum.ParameterType.const_False:
				case FunctionEnum.ParameterType.const_True:
					return otherType(type);
				case FunctionEnum.ParameterType.const_Float: 
					{
						// Reversed from BitConverter order, which puts the most significant byte
						// first on little-endian hosts.
						byte []Buf = BitConverter.GetBytes(floatValue);
						byte []sb = new byte[4];
						sb[0] = Buf[3];
						sb[1] = Buf[2];
						sb[2] = Buf[1];
						sb[3] = Buf[0];
						return otherType(type, sb);
					}
				case FunctionEnum.ParameterType.const_UInt:
				case FunctionEnum.ParameterType.const_SInt:
					return makeInt(intValue);
				case FunctionEnum.ParameterType.Pulse:
					return otherType(type, new byte[1]{((byte)intValue)});
				// End is the single byte 0xFF, and null the single byte of its own type value.
				case FunctionEnum.ParameterType.const_End:
					return DDC_Utility.toByte1((byte)0xFF);
				case FunctionEnum.ParameterType.const_Null:
					return DDC_Utility.toByte1((byte)type);
				case FunctionEnum.ParameterType.Branch:
					return toByte2(makeNTypeCode(type, reverse), (byte)(intValue & 0xFF));
				case FunctionEnum.ParameterType.BACnetAnalog:
				case FunctionEnum.ParameterType.BACnetBinary:
					return makeBACnetCode();
				default:
					// Any other type from 5 to 63, such as the time and if types, is written as a
					// bare header; remaining values give null.
					if ((int)type >= 5 &&
					    (int)type <= 63) {
						return otherType(type);
					} else 
						return null;
			}
		}
		
		/// <summary>
		/// Prefixes the symbol of the reverse modifier, the inverse of the prefix handling in the
		/// word constructor.
		/// </summary>
		private string addReverse(string data) {
			switch(reverse) {
				case FunctionEnum.RevType.None:
					return data;
				case FunctionEnum.RevType.Not:
					return "!" + data;
				case FunctionEnum.RevType.Reverse:
					return "~" + data;
				case FunctionEnum.RevType.Complement:
					return "@" + data;
				default:
					return data;
			}
		}
		
		/// <summary>
		/// Indexed by objType, so the names must stay in the enum's AI, AO, AV, BI, BO, BV order.
		/// </summary>
		private string[] pbjABIOVString = {
			DDC_Const.AI_Name, 
			DDC_Const.AO_Name, 
			DDC_Const.AV_Name, 
			DDC_Const.BI_Name, 
			DDC_Const.BO_Name, 
			DDC_Const.BV_Name
		};
		/// <summary>
		/// Object name plus instance, adding .p and the priority only for outputs with a priority
		/// of 1 to 16; object types past binary value give a placeholder text.
		/// </summary>
		private string bacentObjString() {
			if (objType > BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_VALUE) return "Not supported!";
			string result = pbjABIOVString[(int)objType];
			result += intValue.ToString();
			if (priority > 0 && priority <= 16) {
				if (objType == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT
				    || objType == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_OUTPUT)
					result += ".p" + priority.ToString();
			}
			return result;
		}
		
		/// <summary>
		/// Renders the parameter in the notation the word constructor parses; only the BACnet cases
		/// reach addReverse, so other types never show a reverse prefix.
		/// </summary>
		public string Text {
			get {
				string rtn = "";
				switch (type) {
					case FunctionEnum.ParameterType.const_True:
						return "1";
					case FunctionEnum.ParameterType.const_False:
						return "0";
					case FunctionEnum.ParameterType.const_UInt:
					case FunctionEnum.ParameterType.const_SInt:
						return intValue.ToString();
					case FunctionEnum.ParameterType.const_End:
						return "";
					case FunctionEnum.ParameterType.const_Null:
						return "null";
					case FunctionEnum.ParameterType.const_Float:
						return floatValue.ToString();
					case FunctionEnum.ParameterType.Init:
						return "INIT.p";
					case FunctionEnum.ParameterType.SecP:
						return "SEC.p";
					case FunctionEnum.ParameterType.MinP:
						return "MIN.p";
					case FunctionEnum.ParameterType.HourP:
						return "HOUR.p";
					case FunctionEnum.ParameterType.DayP:
						return "DAY.p";
					case FunctionEnum.ParameterType.Sec:
						return "SEC";
					case FunctionEnum.ParameterType.Min:
						return "MIN";
					case FunctionEnum.ParameterType.Hour:
						return "HOUR";
					case FunctionEnum.ParameterType.Dom:
						return "DAY";
					case FunctionEnum.ParameterType.Mon:
						return "MON";
					case FunctionEnum.ParameterType.Year:
						return "YEAR";
					case FunctionEnum.ParameterType.Dow:
						return "DOW";
					case FunctionEnum.ParameterType.DayMins:
						return "DMIN";
					case FunctionEnum.ParameterType.If:
						return "if";
					case FunctionEnum.ParameterType.Elif:
						return "elif";
					case FunctionEnum.ParameterType.Pulse:
						return "P" + intValue.ToString();
					case FunctionEnum.ParameterType.BACnetAnalog:
					case FunctionEnum.ParameterType.BACnetBinary:
					case FunctionEnum.ParameterType.BACnetOther:
						rtn = bacentObjString();
						break;
					default:
						return "";
				}
				return addReverse(rtn);
			}
		}
		
		#endregion
		#region read_only
		
		public FunctionEnum.RevType Reverse { get { return reverse; } }
		public bool Error { get { return error; } }
		/// <summary>
		/// Read-only covers time and pulse parameters unless flagged as if, all constants, and
		/// BACnet input objects.
		/// </summary>
		public bool IsReadonly {
			get {
				return (isSystemParameter && !isIf) || isConstant || 
					((type == FunctionEnum.ParameterType.BACnetAnalog || type== FunctionEnum.ParameterType.BACnetBinary) && isBACnetReadOnly);
			}
		}
		public bool IsNull {
			get { return (type == FunctionEnum.ParameterType.const_Null); }
		}
		/// <summary>
		/// The boolean forms of the time names, written with the p suffix in text.
		/// </summary>
		public bool isSystemBoolean {
			get {
				return (type == FunctionEnum.ParameterType.Init || 
						type == FunctionEnum.ParameterType.SecP || 
						type == FunctionEnum.ParameterType.MinP || 
						type == FunctionEnum.ParameterType.HourP || 
						type == FunctionEnum.ParameterType.DayP);
			}
		}
		/// <summary>
		/// Every time name, with or without p, plus pulses.
		/// </summary>
		public bool isSystemParameter {
			get {
				return (type == FunctionEnum.ParameterType.Init || 
						type == FunctionEnum.ParameterType.SecP || 
						type == FunctionEnum.ParameterType.MinP || 
						type == FunctionEnum.ParameterType.HourP || 
						type == FunctionEnum.ParameterType.DayP ||
						type == FunctionEnum.ParameterType.Sec || 
						type == FunctionEnum.ParameterType.Min || 
						type == FunctionEnum.ParameterType.Hour || 
						type == FunctionEnum.ParameterType.Dom || 
						type == FunctionEnum.ParameterType.Mon || 
						type == FunctionEnum.ParameterType.Year || 
						type == FunctionEnum.ParameterType.Dow || 
						type == FunctionEnum.ParameterType.DayMins  ||
						type == FunctionEnum.ParameterType.Pulse);
			}
		}
		public bool isConstant {
			get {
				return (type == FunctionEnum.ParameterType.const_True ||
						type == FunctionEnum.ParameterType.const_False ||
						type == FunctionEnum.ParameterType.const_End ||
						type == FunctionEnum.ParameterType.const_Float ||
						type == FunctionEnum.ParameterType.const_Null ||
						type == FunctionEnum.ParameterType.const_UInt ||
						type == FunctionEnum.ParameterType.const_SInt);
			}
		}
		/// <summary>
		/// Input objects, analog or binary, are treated as read-only.
		/// </summary>
		public bool isBACnetReadOnly {
			get {
				return ((type == FunctionEnum.ParameterType.BACnetAnalog || type == FunctionEnum.ParameterType.BACnetBinary)
				        &&((objType == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT
						   || objType == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT)));
			}
		}
		public bool isBACnetAnalog {
			get {
				return (type == FunctionEnum.ParameterType.BACnetAnalog);
			}
		}
		public bool isBranch {
			get {
				return (type == FunctionEnum.ParameterType.Branch);
			}
		}
		/// <summary>
		/// Null counts as boolean, alongside binary objects, the p-suffixed time flags and true or
		/// false.
		/// </summary>
		public bool isBoolean {
			get {
				return (isBACnetBinary || isSystemBoolean || type == FunctionEnum.ParameterType.const_False
					|| type == FunctionEnum.ParameterType.const_True || type == FunctionEnum.ParameterType.const_Null);
			}
		}
		public bool isBACnetBinary {
			get { return type == FunctionEnum.ParameterType.BACnetBinary; }
		}
		/// <summary>
		/// Index just past this parameter, counted in bytes or in words depending on the
		/// constructor used.
		/// </summary>
		public int Offset { get { return offset; } }
		public FunctionEnum.ParameterType Type {get{return type;}}
		public long IntValue { get { return intValue; } }
		public float FloatValue { get {return floatValue; } }
		
		#endregion read_only
		#endregion
	}
}

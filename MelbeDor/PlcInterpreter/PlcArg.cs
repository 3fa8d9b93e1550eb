/*
 * Represents one operand of a PLC instruction. It parses typed address text, classifies it into a
 * type bitmask and an access modifier, and turns it back into display text, numeric addresses, bit
 * masks and stored bytes. Input goes through SetAddress to SetAddressPrivate, which resolves
 * symbols through the physical-name handler. Indexed forms then go to CheckOffset; other text
 * passes the constant, jump, bit and register checks and ends in Classify. Most readers call the
 * physical-name or comment handlers, so those must be attached first, and symbolic offsets also
 * need an evIoport handler. Save and Open move the same four fields in the same order.
 */
using System;
using System.Windows.Forms;
using System.IO;
using MelbeDor.PlcInterpreter;

namespace MelbeDor.PlcInterpreter
{
	public class PlcArg
	{
		/// <summary>
		/// One signature serves both lookups: symbol text to physical address, and symbol text to
		/// its comment.
		/// </summary>
		public delegate string FindPhysicalNameDelegate(string inp);
		/// <summary>
		/// Adds to the private findPhysicalName field; with several handlers attached, an
		/// invocation returns the last handler's result.
		/// </summary>
		public event FindPhysicalNameDelegate FindPhysicalName
		{
			add { findPhysicalName += value; }
			remove { findPhysicalName -= value; }
		}
		public event FindPhysicalNameDelegate FindSymbolComment
		{
			add { findSymbolComment += value; }
			remove { findSymbolComment -= value; }
		}
		
		/// <summary>
		/// Address as the user typed it, possibly a symbol; its physical form comes from passing it
		/// through findPhysicalName. The default equals the reset value SetAddressPrivate uses for
		/// null or empty input.
		/// </summary>
		string sArg = "0000.00";
		/// <summary>
		/// Stays -1 unless the Auto constructor ran; read only by Equals for Auto arguments and by
		/// SymbolicName.
		/// </summary>
		int argAuto = -1;
		public int AutoArg { get { return argAuto; } }

		private PlcArgModifierEnum plcArgModifier;
		private PlcArgTypeEnum plcArgType;
		public delegate int IoportDelegate(int o);
		private event IoportDelegate findLadderIO;
		/// <summary>
		/// Offset text after the comma, kept as typed; resolved in Offset and appended again by
		/// SymbolicName.
		/// </summary>
		string strOffsetSimbolic = "";
		CTypeEnable typeEnable = new CTypeEnable();
		CModifierEnable modifierEnable = new CModifierEnable();

		/// <summary>
		/// '.' separates register and bit number, ':' separates a register from a bit taken from
		/// another register, ',' starts an offset.
		/// </summary>
		public const char ConstantTypeBitSeparator = '.';
		public const char RegisterTypeBitSeparator = ':';
		public const char IndexTypeBitSeparator = ',';
		public static char[] BitSeparators = new char[3] {ConstantTypeBitSeparator,
			RegisterTypeBitSeparator, IndexTypeBitSeparator,};


		/// <summary>
		/// alocador de temporarios.
		/// </summary>
		/// <param name="iAutoArg"></param>
		public PlcArg(int iAutoArg)
		{
			// Temporary operand; SymbolicName shows it as "TEMP" plus the number, e.g. 3 gives
			// "TEMP3".
			argAuto = iAutoArg;
			plcArgType = PlcArgTypeEnum.Auto;
		}
		public PlcArg()
		{

		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		public override bool Equals(object obj)
		{
			if (!(obj is PlcArg))
				return false;
			return Equals((PlcArg) obj);
		}

		/// <summary>
		/// Compares modifier, type, address text and offset text; the auto number counts only for
		/// Auto arguments. Handlers and enable flags are ignored. The operators filter out null
		/// before calling this.
		/// </summary>
		public bool Equals(PlcArg other)
		{
			if (this.plcArgModifier != other.PlcArgModifier)
				return false;

			if (this.plcArgType != other.PlcArgType)
				return false;

			if (this.plcArgType == PlcArgTypeEnum.Auto && this.argAuto != other.argAuto)
				return false;

			if (this.strOffsetSimbolic != other.strOffsetSimbolic)
				return false;

			if (this.sArg != other.sArg)
				return false;

			return true;
		}
		public static bool operator ==(PlcArg a, PlcArg b)
		{
			// ReferenceEquals makes two nulls equal; the object casts keep the null checks from
			// calling this operator again.
			if (ReferenceEquals(a, b))
				return true;
			if ((object)a == null || (object)b == null)
				return false;
			return a.Equals(b);
		}
		public static bool operator !=(PlcArg a, PlcArg b)
		{
			return !(a == b);
		}

		/// <summary>
		/// True only if every bit of mask is set. For BitAndOffsetConst (0x34), both
		/// IsType(OffsetConst) and IsType(Offset) are true, so code that must tell them apart tests
		/// OffsetConst first.
		/// </summary>
		public bool IsType(PlcArgTypeEnum mask)
		{
			return (plcArgType & mask) == mask;
		}
		/// <summary>
		/// argumentos adentro de um argumento de uma instrucao.
		/// </summary>
		public string Arg
		{
			get { return sArg; }
		}
		/// <summary>
		/// The clone gets the same lookup handlers and enable objects, but only iop as its ioport
		/// handler. argAuto is not copied, so it stays -1.
		/// </summary>
		public PlcArg Clone(IoportDelegate iop)
		{
			// usado por addsymbolform
			PlcArg r = new PlcArg();
			r.sArg = sArg;
			r.plcArgModifier = plcArgModifier;
			r.plcArgType = plcArgType;
			r.ModifierEnable = ModifierEnable;
			r.TypeEnable = TypeEnable;

			r.findPhysicalName = findPhysicalName;
			r.findSymbolComment = findSymbolComment;
			r.strOffsetSimbolic = strOffsetSimbolic;

			r.findLadderIO += iop;
			return r;
		}

		/// <summary>
		/// These enable flags decide which address forms SetAddressPrivate, CheckOffset and
		/// Classify accept.
		/// </summary>
		public CModifierEnable ModifierEnable
		{
			get { return modifierEnable; }
			set { modifierEnable = value; }
		}
		
		public CTypeEnable TypeEnable
		{
			get { return typeEnable;}
			set { typeEnable = value;}
		}

		/// <summary>
		/// Assumes a physical name of the form "RRRR?XX..." and reads from index 5, after the four
		/// register digits and the separator. A plain bit gives a one-bit mask: "0012.03" gives
		/// 1&lt;&lt;3 = 8. A FromRegister bit returns the number after ':' itself: "0012:0040"
		/// gives 40. Non-bit types give all ones. Any parse failure becomes an ApplicationException
		/// that names the address.
		/// </summary>
		public uint Mask
		{
			get
			{
				if (IsType(PlcArgTypeEnum.Bit))
				{
					try
					{
						if (IsType(PlcArgTypeEnum.FromRegister))
							return Convert.ToUInt32(PhysicalName.Substring(5));
						else
							// BIT socket
							return (uint)(1 << Convert.ToInt32(PhysicalName.Substring(5)));
					}
					catch
					{
						throw new ApplicationException( PLC_Language.Err_Address_Mask +": " + PhysicalName);
					}
				}
				else
					return UInt32.MaxValue;
			}
		}

		/// <summary>
		/// Maps one hex digit in either case, e.g. 'b' or 'B' gives 11.
		/// </summary>
		public static int ConvertHexaCharToNumber(char c)
		{
			if ('0' <= c && c <= '9')
				return c - '0';
			else if ('a' <= c && c <= 'f')
				return c - 'a' + 10;
			else if ('A' <= c && c <= 'F')
				return c - 'A' + 10;
			else
				throw new ApplicationException( PLC_Language.Err_Address_Invalid_hexa_digit+" \"" + c + "\"");

		}


		/// <summary>
		/// A leading '$' means hex, accumulated digit by digit: "$1F" gives 1*16+15 = 31. "$" alone
		/// throws. Anything else is parsed as decimal by Convert.ToInt32.
		/// </summary>
		public static int ConvertHexaToInt(string s)
		{
			if (s[0] == '$')
			{
				s = s.Substring(1);
				int res = 0;
				if (s.Length == 0)
					throw new ApplicationException( PLC_Language.Err_Address_Invalid_hex_numb);
				foreach (char c in s)
				{
					res = 16 * res + ConvertHexaCharToNumber(c);
				}
				return res;
			}
			else
				return Convert.ToInt32(s);
		}

		/// <summary>
		/// Skips the first character of the physical name, the '*' marker that SetAddressPrivate
		/// requires. It parses the rest with a new NumberFormatInfo, which is culture-independent,
		/// so '.' is the decimal point. Any failure yields 0.0.
		/// </summary>
		public double DoubleConstant
		{
			get
			{
				try
				{
					System.Globalization.NumberFormatInfo[] a = {new System.Globalization.NumberFormatInfo()};
					return Convert.ToDouble(PhysicalName.Substring(1), a[0]);
				}
				catch
				{
					return 0.0;
				}
			}
		}

		/// <summary>
		/// The handler maps a symbolic offset value to the amount AddOffset adds for non-constant
		/// offsets.
		/// </summary>
		public event IoportDelegate evIoport
		{
			add { findLadderIO += value; }
			remove { findLadderIO -= value; }

		}

		/// <summary>
		/// Register number, or -1 on failure, plus the offset. For "0010.02,#5" typed as
		/// BitAndOffsetConst this gives 10+5 = 15.
		/// </summary>
		public int BinaryCodedAddressPlusOffset
		{
			get
			{
				int low = GetBinaryCodedAddress(false);
				AddOffset(ref low);
				return low;
			}
		}

		/// <summary>
		/// OffsetConst is tested first because those types also carry the Offset bit. A constant
		/// offset is added as is; a symbolic one goes through the ioport handler and that result is
		/// added. With no handler this throws. Other types leave bca unchanged.
		/// </summary>
		private void AddOffset(ref int bca)
		{
			if (IsType(PlcArgTypeEnum.OffsetConst))
				bca += Offset;
			else if (IsType(PlcArgTypeEnum.Offset))
			{
				if (findLadderIO != null)
					bca += findLadderIO(Offset);
				else
					throw new ApplicationException(PLC_Language.Err_Address_No_evIoport);
			}
		}


		/// <summary>
		/// Splits on '.', falls back to ':', adds the offset to the register part and rejoins with
		/// the same separator. Numbers lose their leading zeros: "0010.02" with offset 5 gives
		/// "15.2". Any parse failure returns the name without the offset.
		/// </summary>
		public string PhysicalNamePlusOffset
		{
			get
			{
				string pn = PhysicalName;

				try
				{
					char c = '.';
					string[] spl = pn.Split(c);
					if (spl.Length < 2)
					{
						c = ':';
						spl = pn.Split(c);
					}
					int top = Convert.ToInt32(spl[0]);
					AddOffset(ref top);
					if (spl.Length < 2)
						return top.ToString();
					else
					{
						int low = Convert.ToInt32(spl[1]);
						return top.ToString() + c + low.ToString();
					}
				}
				catch
				{
					return pn;
				}
			}
		}

		/// <summary>
		/// true para digitos e espaco.
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		private static bool IsNum(char c)
		{
			// Space counts as a digit here, so AllNum accepts blanks; Convert.ToInt32 later
			// decides whether such text really parses.
			return (('0' <= c) && (c <= '9') || (c == ' '));
		}

		/// <summary>
		/// true para "" e somente para numeros inteiros.
		/// </summary>
		/// <param name="txt"></param>
		/// <returns></returns>
		public static bool AllNum(string txt)
		{
			// An empty string passes, so callers that need a number check for "" themselves, as
			// Offset does.
			foreach (char c in txt)
			{
				if (!IsNum(c))
					return false;
			}
			return true;
		}

		/// <summary>
		/// If messages is true, the exception is thrown inside GetBinaryCodedAddress's try and
		/// rethrown there with the same text.
		/// </summary>
		private int ConvertToIntOrError(string input, bool messages)
		{
			if (AllNum(input))
				return Convert.ToInt32(input);
			else
			{
				if (messages)
					throw new ApplicationException( PLC_Language.Err_Address_something_wrong+": \"" + PhysicalName + "\"");
				else
					return -1;
			}
		}


		/// <summary>
		/// Checks run in this order. An exact DoubleConstant type gives 0. An exact Constant type
		/// strips '#' and parses hex or decimal, so "#$10" gives 16. A jump number uses the whole
		/// name. Otherwise the register part before '.' or ':' is parsed: "0012.03" gives 12.
		/// Failures throw when messages is true and return -1 otherwise.
		/// </summary>
		public int GetBinaryCodedAddress(bool messages)
		{
			try
			{
                    
					if (plcArgType == PlcArgTypeEnum.DoubleConstant)
						return 0;

					if (plcArgType == PlcArgTypeEnum.Constant)
					{
						if (PhysicalName[0] == '#')
							return ConvertHexaToInt(PhysicalName.Substring(1));
						else
							return ConvertHexaToInt(PhysicalName);
					}

					if (TypeEnable.JumpNumber)
						return ConvertToIntOrError(PhysicalName, messages);

					string physicalName = PhysicalName;
					if (physicalName.Length >= 4)
					{
						// Only one separator is expected, and the missing one yields -1, so Max
						// picks the position of whichever is present.
						int pos = Math.Max(physicalName.IndexOf(PlcArg.ConstantTypeBitSeparator),
							physicalName.IndexOf(PlcArg.RegisterTypeBitSeparator));
						if (pos == -1)
							return ConvertToIntOrError(physicalName, messages);
						else
							return ConvertToIntOrError(physicalName.Substring(0, pos), messages);
					}
					
			}
			catch
			{
				
				if (messages)
					throw new ApplicationException( PLC_Language.Err_Address_something_wrong+": \"" + PhysicalName + "\"");
				else
					return -1;
			}
			// Reached only when the physical name is shorter than four characters.
			if (messages)
				throw new ApplicationException(PLC_Language.Err_Address_BCA_error);
			return -1;
		}

		public int BinaryCodedAddress
		{
			get
			{
				return GetBinaryCodedAddress(true);
			}
		}

		private FindPhysicalNameDelegate findPhysicalName;
		private FindPhysicalNameDelegate findSymbolComment;

		/// <summary>
		/// Resolves the stored offset text through findPhysicalName. Constant offsets need a '#'
		/// and then digits, so "#12" gives 12; other offsets need plain digits. A bad offset throws
		/// only when the Offset bit is set; otherwise the result is 0.
		/// </summary>
		public int Offset
		{
			get
			{
				int i = 0;

				try
				{
					string sOffsetSimbolicCooked = findPhysicalName(strOffsetSimbolic);

					if (IsType(PlcArgTypeEnum.OffsetConst))
					{
						// tem que ter o prefixo '#'
						if (sOffsetSimbolicCooked[0] != '#')
							throw new ApplicationException( PLC_Language.Err_Address_Invalid_offset);
						// eh vazio ou numero
						if (sOffsetSimbolicCooked.Substring(1) != "" && PlcArg.AllNum(sOffsetSimbolicCooked.Substring(1)))
							i = Convert.ToInt32(sOffsetSimbolicCooked.Substring(1));
						else if (IsType(PlcArgTypeEnum.Offset))
							throw new ApplicationException( PLC_Language.Err_Address_Invalid_offset);

					}
					else
					{
						if (sOffsetSimbolicCooked != "" && PlcArg.AllNum(sOffsetSimbolicCooked))
							i = Convert.ToInt32(sOffsetSimbolicCooked);
						else if (IsType(PlcArgTypeEnum.Offset))
							throw new ApplicationException( PLC_Language.Err_Address_Invalid_offset);
					}
				}
				catch
				{
					if (IsType(PlcArgTypeEnum.Offset))
						throw new ApplicationException( PLC_Language.Err_Address_Invalid_offset);

				}
				return i;
			}
		}

		public PlcArgTypeEnum PlcArgType {
			get { return plcArgType; }
		}
		public PlcArgModifierEnum PlcArgModifier {
			get { return plcArgModifier; }
		}



		public static bool IsNumber(char c)
		{
			if (c >= '0' && c <= '9')
				return true;
			return false;
		}
		public static bool IsNumberHexa(char c)
		{
			return (c >= '0' && c <= '9') || (c >= 'a' && c <= 'f') || (c >= 'A' && c <= 'F');
		}

		/// <summary>
		/// The four prefix characters: '#' marks a constant, and the others select a modifier in
		/// Classify.
		/// </summary>
		public static bool IsSign(char c)
		{
			return (c == '%') || (c == '@') || (c == '!') || (c == '#');
		}

		public static bool IsBit(string newAddr)
		{
			try
			{
				if (IsSign(newAddr[0]))
                    newAddr = newAddr.Substring(1);
                if (newAddr[4] == '.')
                {
                    if (newAddr.Length != 7)
                        return false;
                    if (IsNumber(newAddr[0]) && IsNumber(newAddr[1])
                        && IsNumber(newAddr[2]) && IsNumber(newAddr[3]) 
                        && IsNumber(newAddr[5]) && IsNumber(newAddr[6]))
                        return true;
                    else
                        return false;
                }
                else
                {
                    if (newAddr.Length != 9)
                        return false;
                    if (IsNumber(newAddr[0]) && IsNumber(newAddr[1])
                        && IsNumber(newAddr[2]) && IsNumber(newAddr[3]) 
                        && IsNumber(newAddr[5]) && IsNumber(newAddr[6])
                        && IsNumber(newAddr[7]) && IsNumber(newAddr[8]))
                        return true;
                    else
                        return false;
                }
					
			}
			catch
			{
				return false;
			}
		}
		/// <summary>
		/// Exactly four digits, e.g. "0012"; null throws inside the try, which gives false.
		/// </summary>
		public static bool IsRegister(string newAddr)
		{
			try
			{
				if (newAddr.Length != 4)
					return false;
				if (IsNumber(newAddr[0]) && IsNumber(newAddr[1])
					&& IsNumber(newAddr[2]) && IsNumber(newAddr[3]))
					return true;
				else
					return false;
			}
			catch
			{
				return false;
			}
		}

		public static bool IsFloatConst(string newAddr)
		{
			try
			{
				System.Globalization.NumberFormatInfo[] a = {new System.Globalization.NumberFormatInfo()};
				Convert.ToDouble(newAddr, a[0]);
			}
			catch
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// '$' followed by at most eight hex digits is accepted, and "$" alone passes because the
		/// loop runs zero times. Otherwise an optional '-' and digits that fit an Int32 are needed.
		/// An empty string throws at index 0.
		/// </summary>
		public static bool IsConst(string newAddr)
		{
			if (newAddr[0] == '$')	// constante em hexa
			{
				newAddr = newAddr.Substring(1);	// joga fora $

				// confere o numero de digitos
				if (newAddr.Length > 8)
					return false;
				foreach (char c in newAddr)
				{
					if (!IsNumberHexa(c))
						return false;
				}
				return true;
			}

			if (newAddr[0] == '-')
				newAddr = newAddr.Substring(1);
			
			bool i = true;
			foreach (char c in newAddr)
			{
				i = i && IsNumber(c);
			}

			try
			{
				Convert.ToInt32(newAddr);
			}
			catch
			{
				i = false;
			}
			return i;
		}

		/// <summary>
		/// usado pelo add symbol form para fins de controle do campo address
		/// </summary>
		/// <param name="newAddr"></param>
		/// <returns></returns>
		public bool IsNewAddressOk(string newAddr)
		{
			string oldpArg = sArg;
			PlcArgTypeEnum oldType = plcArgType;
			PlcArgModifierEnum oldModifier = plcArgModifier;
			string oldOffset = strOffsetSimbolic;
			bool a = SetAddress(ref newAddr);
			if (a)
				return true;
			else
			{
				sArg = oldpArg;
				plcArgType = oldType;
				plcArgModifier = oldModifier;
				strOffsetSimbolic = oldOffset;
				return false;
			}
		}

		private bool IsOffsetConst(string what)
		{
			return what[0] == '#' && IsConst(what.Substring(1));
		}

		/// <summary>
		/// Needs exactly one ',' in the resolved text. The offset part must be a four-digit
		/// register or '#' plus a constant. A prefix on the register part is passed to Classify
		/// first. The register part is then tried as a bit, then as a register. The typed texts are
		/// stored, so symbols are kept. "0010.02,#5" becomes BitAndOffsetConst, and a ':' in the
		/// bit part adds FromRegister.
		/// </summary>
		private bool CheckOffset(string preprocessed, string newAddr)
		{
			string[] RegAndOffset = preprocessed.Split(IndexTypeBitSeparator);
			string[] OriginalRAO = newAddr.Split(IndexTypeBitSeparator);

			if (RegAndOffset.Length != 2)
				return false;
			if (IsRegister(RegAndOffset[1])
				|| (RegAndOffset[1].Length > 1 && RegAndOffset[1][0] == '#' && IsConst(RegAndOffset[1].Substring(1))))
			{
				plcArgModifier = PlcArgModifierEnum.None;
				if (IsSign(RegAndOffset[0][0]))
				{
					char p = RegAndOffset[0][0];
					RegAndOffset[0] = RegAndOffset[0].Substring(1);
					OriginalRAO[0] = OriginalRAO[0].Substring(1);

					if (!Classify(RegAndOffset[0], OriginalRAO[0], p))
						return false;
				}

				if (TypeEnable.BitAndOffset && IsBit(RegAndOffset[0]))
				{
					sArg = OriginalRAO[0];
					strOffsetSimbolic = OriginalRAO[1];
					if (IsOffsetConst(RegAndOffset[1]))
						plcArgType = PlcArgTypeEnum.BitAndOffsetConst;
					else
						plcArgType = PlcArgTypeEnum.BitAndOffset;
					if (RegAndOffset[0].IndexOf(':') > -1)
						plcArgType |= PlcArgTypeEnum.FromRegister;
					return true;
				}
				if (TypeEnable.RegisterAndOffset && IsRegister(RegAndOffset[0]))
				{
					sArg = OriginalRAO[0];
					strOffsetSimbolic = OriginalRAO[1];
					if (IsOffsetConst(RegAndOffset[1]))
						plcArgType = PlcArgTypeEnum.RegisterAndOffsetConst;
					else
						plcArgType = PlcArgTypeEnum.RegisterAndOffset;
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Accepts only "RRRR:BBBB": exactly one ':', four characters on each side, and both sides
		/// accepted by AddSymbolForm.AllNum.
		/// </summary>
		private bool CheckRegisterTypeBitSeparator(string inp)
		{
			string[] spl = inp.Split(RegisterTypeBitSeparator);
			if (spl.Length != 2)
				return false;
			if (spl[0].Length != 4)
				return false;
			if (spl[1].Length != 4)
				return false;
			if (!AddSymbolForm.AllNum(spl[0]))
				return false;
			if (!AddSymbolForm.AllNum(spl[1]))
				return false;
			return true;
		}


		/// <summary>
		/// Tries the forms in order: indexed offset, '*' real constant, '#' constant, jump number,
		/// null or empty reset, then signed bit or register. It returns false rather than throwing,
		/// because every parse failure inside the try ends in the catch. Fields may already be
		/// changed when it fails, which IsNewAddressOk undoes.
		/// </summary>
		private bool SetAddressPrivate(ref string newAddr)
		{
			// Checks run on the resolved text, but the typed text is what gets stored, so a symbol
			// is re-resolved on every read of PhysicalName.
			string preprocessed = findPhysicalName(newAddr);
			// null (the undo of a first edit) goes on to the reset to "0000.00" below
			if ((TypeEnable.RegisterAndOffset || TypeEnable.BitAndOffset) && newAddr != null &&
				(newAddr.IndexOf(PlcArg.IndexTypeBitSeparator) >= 0))
				return CheckOffset(preprocessed, newAddr);

			try
			{
					// check for double constant
				if (TypeEnable.DoubleConstant && preprocessed != null && preprocessed.Length > 0
					&& preprocessed[0] == '*')
				{
					// real number
					Convert.ToDouble(preprocessed.Substring(1), new System.Globalization.NumberFormatInfo());
					sArg = newAddr;
					plcArgType = PlcArgTypeEnum.DoubleConstant;
					return true;
				}

				// check for constant ... preprocessed é conteúdo de newAddr.
				if (TypeEnable.Constant && preprocessed != null &&	preprocessed.Length > 0 && preprocessed[0] == '#')
				{
					// constante por simbolo existe. se nao existisse seria assumido ser um numero.
					if (preprocessed[1] == '$')
						ConvertHexaToInt(preprocessed.Substring(1));
					else
						Convert.ToInt32(preprocessed.Substring(1));
					// The conversions above only validate: "#$1F" passes, while "#1x" throws and
					// the catch turns it into false.
					sArg = newAddr;
					plcArgType = PlcArgTypeEnum.Constant;
					return true;
				}

				// For jump targets, null and "" become "0"; other text must parse to a value from
				// 0 to MAX_JMP_NUM.
				if (TypeEnable.JumpNumber)
				{
					if (newAddr == null)
					{
						sArg = "0";
						return true;
					}
					if (newAddr == "")
					{
						sArg = "0";
						return true;
					}
					int num = Convert.ToInt32(preprocessed);
					if (0 <= num && num <= ConvertMnemonicToBin.MAX_JMP_NUM)
					{
						sArg = newAddr;
						return true;
					}
					else
						return false;
				}
				// null pode acontecer de fora
				if (newAddr == null)
				{
					sArg = "0000.00";
					plcArgModifier = PlcArgModifierEnum.None;
					return true;
				}

				// "" pode acontecer de fora
				if (newAddr == "")
				{
					sArg = "0000.00";
					plcArgModifier = PlcArgModifierEnum.None;
					return true;
				}

				// The prefix is taken from the resolved text and removed from both resolved and
				// typed text; Classify later receives it to choose the modifier.
				char oldsign = preprocessed[0];
				string NoSigPrep = preprocessed;
				string newSigPrep = newAddr;

				// separar o sinal do endereco
				if (oldsign == '@' || oldsign == '%' || oldsign == '!' || oldsign == '#')
				{
					NoSigPrep = preprocessed.Substring(1);
					newSigPrep = newAddr.Substring(1);
				}
				if (oldsign == '#')
				{
					if (IsConst(NoSigPrep) && TypeEnable.Constant)
					{
						plcArgType = PlcArgTypeEnum.Constant;
						plcArgModifier = PlcArgModifierEnum.None;
						sArg = newSigPrep;
						return true;
					}
					else
						return false;
				}
				// inner register access (registername:bitnumber)
				if (NoSigPrep.IndexOf(RegisterTypeBitSeparator) > -1)
				{
					// A ':' address must be exactly register:register; any other text goes to
					// AddSymbolForm.CheckNewTextStatic.
					if (!CheckRegisterTypeBitSeparator(NoSigPrep))
						return false;
				}
				else if (!AddSymbolForm.CheckNewTextStatic(NoSigPrep))
					return false;	// caracteres nao aceitos


				int pos = Math.Max(NoSigPrep.IndexOf(ConstantTypeBitSeparator),
					NoSigPrep.IndexOf(RegisterTypeBitSeparator));

				string RegAndBit = NoSigPrep;
				// Cleared here so Classify's |= starts from None, keeping only FromRegister when
				// it is set just below.
				plcArgType = PlcArgTypeEnum.None;
				if (pos > 0)
				{
					if (RegAndBit[pos] == RegisterTypeBitSeparator) // "S:DATA0:mask"
					{
						if (TypeEnable.BitFromRegister)
							plcArgType = PlcArgTypeEnum.FromRegister;
						else
							return false;
						// Needs four characters after ':', otherwise Substring throws and the
						// result is false. The value must be below NumberPlcMemSize: "0012:0040"
						// checks 40.
						string BitNumber = NoSigPrep.Substring(pos+1, 4);
						int num = Convert.ToInt32(BitNumber);
						if (num < 0 || num > NCTlib.Config.NumberPlcMemSize-1)
							return false;
					}
					else
					{
						// Two-digit bit number in 0..31: "0012.31" passes, "0012.32" is rejected.
						string bit = NoSigPrep.Substring(pos+1, 2);	// bits sao numeros
						int num = Convert.ToInt32(bit);
						if (num < 0 || num > 31)
							return false;
					}
					RegAndBit = NoSigPrep.Substring(0, pos);
				}

				// The register part must also be below NumberPlcMemSize.
				int uiRegNumber = Convert.ToInt32(RegAndBit);
				if (uiRegNumber < 0 || uiRegNumber >= NCTlib.Config.NumberPlcMemSize)
					return false;

				char sign = oldsign;
				return Classify(NoSigPrep, newSigPrep, sign);
			}

			catch
			{
				return false;
			}
		}

		/// <summary>
		/// '!' and '%' accept only bits, with DirectQuery or Difd. '@' takes a bit as Difu or else
		/// a register as IndirectAddress. Any other leading character sets modifier None and tries
		/// bit, register, then constant. Each form also needs its enable flags. sArg gets the text
		/// without the prefix, e.g. "%0012.03" stores "0012.03" with Difd.
		/// </summary>
		private bool Classify(string RegAndBit, string OriginalRAB, char pp0)
		{
			switch (pp0)
			{
				case '!':	// direct query for terminals
					if (IsBit(RegAndBit) && modifierEnable.Direct &&  TypeEnable.Bit)
					{
						plcArgType |= PlcArgTypeEnum.Bit;
						plcArgModifier = PlcArgModifierEnum.DirectQuery;
						sArg = OriginalRAB;
						return true;
					}
					return false;
				case '%':
					if (IsBit(RegAndBit) && modifierEnable.Difd && TypeEnable.Bit)
					{
						plcArgType |= PlcArgTypeEnum.Bit;
						plcArgModifier = PlcArgModifierEnum.Difd;
						sArg = OriginalRAB;
						return true;
					}
					return false;
				case '@':
					if (IsBit(RegAndBit) && modifierEnable.Difu && TypeEnable.Bit)
					{
						plcArgType |= PlcArgTypeEnum.Bit;
						plcArgModifier = PlcArgModifierEnum.Difu;
						sArg = OriginalRAB;
						return true;
					}
					else if (IsRegister(RegAndBit) &&
						modifierEnable.Indirect && TypeEnable.Register)
					{
						plcArgType |= PlcArgTypeEnum.Register;
						plcArgModifier = PlcArgModifierEnum.IndirectAddress;
						sArg = OriginalRAB;
						return true;
					}
					else
						return false;
				default:
					plcArgModifier = PlcArgModifierEnum.None;
					if (TypeEnable.Bit && IsBit(RegAndBit))
					{
						plcArgType |= PlcArgTypeEnum.Bit;
						sArg = OriginalRAB;
						return true;
					}
					else if (TypeEnable.Register && IsRegister(RegAndBit))
					{
						plcArgType |= PlcArgTypeEnum.Register;
						sArg = OriginalRAB;
						return true;
					}
					else if (TypeEnable.Constant && IsConst(RegAndBit))
					{
						plcArgType |= PlcArgTypeEnum.Constant;
						sArg = OriginalRAB;
						return true;
					}
					else
						return false;
			}
		}
		/// <summary>
		/// The ref argument is passed through to SetAddressPrivate.
		/// </summary>
		public bool SetAddress(ref string newAddr)
		{
			bool ok = SetAddressPrivate(ref newAddr);
			return ok;
		}


		/// <summary>
		/// Resolved again on every read, so a changed symbol table shows up immediately.
		/// </summary>
		public string PhysicalName
		{
			get { return findPhysicalName(sArg); }
		}
		public string ArgComment
		{
			get { return findSymbolComment(sArg); }
		}
		/// <summary>
		/// Entry 0 is the symbolic name. Entries 1/2 hold the physical name and comment of the
		/// operand part, 3/4 the part after ':' or ',', and 5/6 the index after ',' when a ':'
		/// exists. For "0010:0020,0003" these parts are "0010", "0020" and "0003". A result equal
		/// to entry 0 is blanked, and a failed lookup leaves the entry empty.
		/// </summary>
		public BubbleTextStruct[] BubbleText
		{
			get
			{
				BubbleTextStruct A = new BubbleTextStruct();
				A.BubbleText = String.Empty;
				A.FloatPossible = false;
				// BubbleTextStruct is a struct, so each array element is a separate copy of A and
				// can be set on its own.
				BubbleTextStruct[] bts = {A, A, A, A, A, A, A};
				if (this.SymbolicName != null)
				{
					bts[0].BubbleText = this.SymbolicName;
					string opIO = this.SymbolicName;
					string sOffsetVSymbol = "";
					string iilChars = "";

					// HANDLING INDIRECT SOCKET ADDRESSING: new PLC language amendments, like T0,D0:D1.

					// indirect register ( indirect file register is not possible )
					//		@sssss:nnnnn
					// indireto.		!sss.nn,#
					char[] sep = new char[] {PlcArg.RegisterTypeBitSeparator};
					string[] spl = this.SymbolicName.Split(sep);
					if (spl.Length > 1)
					{
						// o que tem pra tras de : e da : em diante saem pra processar
						opIO = spl[0];
						sOffsetVSymbol = PlcArg.RegisterTypeBitSeparator + spl[1];
						sep[0] = PlcArg.IndexTypeBitSeparator;
						spl = sOffsetVSymbol.Split(sep);
						if (spl.Length > 1)
						{
							sOffsetVSymbol = spl[0];
							iilChars += PlcArg.IndexTypeBitSeparator + spl[1];
						}
					}
					else
					{
						sep[0] = PlcArg.IndexTypeBitSeparator;
						spl = opIO.Split(sep);
						if (spl.Length > 1)
						{
							opIO = spl[0];
							sOffsetVSymbol = PlcArg.IndexTypeBitSeparator + spl[1];
						}
					}
					if (opIO != "")
					{
						try
						{
							bts[1].BubbleText = findPhysicalName(opIO);
							if (bts[1].BubbleText == bts[0].BubbleText)
								bts[1].BubbleText = String.Empty;
							bts[1].FloatPossible = true;
						}
						catch
						{
						}
						try
						{
							bts[2].BubbleText = findSymbolComment(opIO);
							if (bts[2].BubbleText == bts[0].BubbleText)
								bts[2].BubbleText = String.Empty;
							bts[2].FloatPossible = false;
						}
						catch
						{
						}
					}
					if (sOffsetVSymbol != "")
					{
						try
						{
							bts[3].BubbleText = findPhysicalName(sOffsetVSymbol.Substring(1));
							if (bts[3].BubbleText == bts[0].BubbleText)
								bts[3].BubbleText = String.Empty;
							bts[3].FloatPossible = false;

						}
						catch
						{
						}
						try
						{
							bts[4].BubbleText = findSymbolComment(sOffsetVSymbol.Substring(1));
							if (bts[4].BubbleText == bts[0].BubbleText)
								bts[4].BubbleText = String.Empty;
							bts[4].FloatPossible = false;

						}
						catch
						{
						}
					}
					if (iilChars != "")
					{
						try
						{
							bts[5].BubbleText = findPhysicalName(iilChars.Substring(1));
							if (bts[5].BubbleText == bts[0].BubbleText)
								bts[5].BubbleText = String.Empty;
							bts[5].FloatPossible = false;
						}
						catch
						{
						}
						try
						{
							bts[6].BubbleText = findSymbolComment(iilChars.Substring(1));
							if (bts[6].BubbleText == bts[0].BubbleText)
								bts[6].BubbleText = String.Empty;
							bts[6].FloatPossible = false;

						}
						catch
						{
						}
					}

				}

				return bts;
			}
		}

		public struct BubbleTextStruct
		{
			public string BubbleText;
			public bool FloatPossible;
		}

		/// <summary>
		/// Rebuilds display text from sArg and the modifier. A digit-only constant gains '#': "12"
		/// becomes "#12". An indirect register returns "@" plus sArg at once, with no offset
		/// appended. Bits get '!', '%' or '@' by modifier. Offset types append ',' and the offset
		/// text, e.g. "%0012.03" or "0010.02,#5".
		/// </summary>
		public string SymbolicName
		{
			get
			{
				if (PlcArgType == PlcArgTypeEnum.Auto)
					return "TEMP" + AutoArg.ToString();
				string formatted = sArg;
				if (IsType(PlcArgTypeEnum.Constant))
				{
					try
					{
						if (PlcArg.AllNum(sArg))
						{
							Convert.ToInt32(sArg);
							formatted = "#" + sArg;
						}
						else
							formatted = sArg;
					}
					catch
					{
						formatted = sArg;
					}
				}
				if (IsType(PlcArgTypeEnum.Register))
				{
					if (PlcArgModifier == PlcArg.PlcArgModifierEnum.IndirectAddress)
						return "@" + sArg;
					else
						formatted = sArg;
				}
				if (IsType(PlcArgTypeEnum.Bit))
				{
					switch (PlcArgModifier)
					{
						case PlcArg.PlcArgModifierEnum.DirectQuery:
							formatted = "!" + sArg;
							break;
						case PlcArg.PlcArgModifierEnum.Difd:
							formatted = "%" + sArg;
							break;
						case PlcArg.PlcArgModifierEnum.Difu:
							formatted = "@" + sArg;
							break;
						default:
							formatted = sArg;
							break;
					}
				}
				if (IsType(PlcArgTypeEnum.Offset) || IsType(PlcArgTypeEnum.OffsetConst))
				{
					formatted += "," + strOffsetSimbolic;
				}
				return formatted;
			}
		}

		/// <summary>
		/// Writes type and modifier as one byte each, then two length-prefixed strings; Open reads
		/// them back in this same order.
		/// </summary>
		public void Save(BinaryWriter bw)
		{
			bw.Write((byte)plcArgType);
			bw.Write((byte)plcArgModifier);
			bw.Write(sArg);
			bw.Write(strOffsetSimbolic);
		}

		/// <summary>
		/// Files below version 16 store a code from 0 to 7 that is mapped to a type, and any other
		/// code leaves the type unchanged. Newer files store the bitmask directly. Files below
		/// version 4 have no offset string, so strOffsetSimbolic keeps its current value.
		/// </summary>
		public void Open(BinaryReader br, int fileVersion)
		{
			if (fileVersion < 16)
			{
				byte ty = br.ReadByte();			// file version < 16

				switch (ty)
				{
					case 0:
						plcArgType = PlcArgTypeEnum.Constant; break;
					case 1:
						plcArgType = PlcArgTypeEnum.Bit; break;
					case 2:
						plcArgType = PlcArgTypeEnum.Register; break;
					case 3:
						plcArgType = PlcArgTypeEnum.BitAndOffset; break;
					case 4:
						plcArgType = PlcArgTypeEnum.RegisterAndOffset; break;
					case 5:
						plcArgType = PlcArgTypeEnum.DoubleConstant; break;
					case 6:
						plcArgType = PlcArgTypeEnum.BitAndOffsetConst; break;
					case 7:
						plcArgType = PlcArgTypeEnum.RegisterAndOffsetConst; break;
					default:
						break;
				}
			}
			else
				plcArgType = (PlcArgTypeEnum)br.ReadByte();
			// A Constant flag stored beside DoubleConstant, Bit or Register is dropped: a stored
			// 0x05 (Constant|Bit) becomes 0x04 (Bit).
			bool IsRedundant = IsType(PlcArgTypeEnum.DoubleConstant) || IsType(PlcArgTypeEnum.Bit) || IsType(PlcArgTypeEnum.Register);
			if (IsType(PlcArgTypeEnum.Constant))	// constant 
			{
				if (IsRedundant)
					plcArgType &= ~PlcArgTypeEnum.Constant;	// constant
			}
			plcArgModifier = (PlcArgModifierEnum)br.ReadByte();
			sArg = br.ReadString();
			if (fileVersion >= 4)
				strOffsetSimbolic = br.ReadString();

		}


		public enum PlcArgModifierEnum
		{
			None = 0,
			Difu = 1,
			Difd = 2,
			DirectQuery = 3,
			IndirectAddress = 4,
		}

		/// <summary>
		/// Single bits combine into the named types. Const marks a '#' offset, FromRegister a ':'
		/// bit, and Auto a temporary. Every value fits the single byte that Save writes.
		/// </summary>
		public enum PlcArgTypeEnum
		{
			None = 0x00,
			Constant = 0x01,
			DoubleConstant = 0x02,
			Bit = 0x04,
			Register = 0x08,
			Offset = 0x10,
			Const = 0x20,
			FromRegister = 0x40,
			Auto = 0x80,
			OffsetConst = Offset | Const,
			BitAndOffset = Bit | Offset,
			RegisterAndOffset = Register | Offset,
			BitAndOffsetConst = BitAndOffset | Const,
			RegisterAndOffsetConst = RegisterAndOffset | Const,
			BitFromRegister = Bit | FromRegister,
			BitAndOffSetFromRegister = BitFromRegister | Offset,
			BitAndOffsetConstFromRegister = BitFromRegister | OffsetConst
		}

		/// <summary>
		/// Works only when the physical name is a plain integer in short range, e.g. "0012" gives
		/// 12; "0012.03" makes Convert.ToInt16 throw.
		/// </summary>
		public static explicit operator short(PlcArg pa)
		{
			return Convert.ToInt16(pa.PhysicalName);
		}
	}
}

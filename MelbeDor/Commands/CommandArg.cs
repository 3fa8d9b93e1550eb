/*
 * Writes the compiled PLC program (.pl0 for Main, .pl1 for Interrupt0): one fixed-size record per
 * command, in the order of Save's parameters, little-endian, no header and no padding. The last
 * record of a program has code 0 (End). Counter counts the records, also when there is no writer
 * (the PC version compiles without writing), so a command's CommandNumber (Counter - 1 right after
 * it wrote) is the index of its record in the file.
 *
 * Record layout, 170 bytes (int/uint/enum = 4 bytes, double = 8 bytes, bool = 1 byte 0/1):
 *   offset  size  field
 *        0     4  int     code       opcode (PlcCommand constants or the commands' literal codes)
 *        4     4  int     address0   operand 0 (the element's name): binary coded address
 *        8     4  uint    mask0      bit mask of operand 0
 *       12     4  int     constant0  (always 0)
 *       16     4  int     type0      PlcArg.PlcArgTypeEnum
 *       20     4  int     modifier0  PlcArg.PlcArgModifierEnum
 *       24    20          operand 1 (address1, mask1, constant1, type1, modifier1), as operand 0
 *       44    20          operand 2 (address2, mask2, constant2, type2, modifier2), as operand 0
 *       64     4  int     pairIndex  record index of the paired label (SBS), else 0
 *       68     1  bool    differentiated
 *       69     4  int     offset0    offset of operand 0
 *       73     4  int     offset1
 *       77     4  int     offset2
 *       81     8  double  double0    double constant of operand 0
 *       89     8  double  double1
 *       97     8  double  double2
 *      105    20          operand 3 (address3, mask3, constant3, type3, modifier3), as operand 0
 *      125     4  int     offset3
 *      129     8  double  double3
 *      137    20          operand 4 (address4, mask4, constant4, type4, modifier4), as operand 0
 *      157     4  int     offset4
 *      161     8  double  double4
 *      169     1  bool    tail
 */
using System.IO;
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
	public class CommandArg
	{
		/// <summary>Size in bytes of one record.</summary>
		public const int RecordSize = 170;

		private BinaryWriter fWriter;
		private int fCounter = 0;

		/// <param name="bw">The program file, or null to count the records without writing.</param>
		public CommandArg(BinaryWriter bw)
		{
			fWriter = bw;
		}

		/// <summary>Number of records saved so far.</summary>
		public int Counter
		{
			get { return fCounter; }
		}

		public void Save(
			int code,
			int address0, uint mask0, int constant0, PlcArg.PlcArgTypeEnum type0, PlcArg.PlcArgModifierEnum modifier0,
			int address1, uint mask1, int constant1, PlcArg.PlcArgTypeEnum type1, PlcArg.PlcArgModifierEnum modifier1,
			int address2, uint mask2, int constant2, PlcArg.PlcArgTypeEnum type2, PlcArg.PlcArgModifierEnum modifier2,
			int pairIndex, bool differentiated,
			int offset0, int offset1, int offset2,
			double double0, double double1, double double2,
			int address3, uint mask3, int constant3, PlcArg.PlcArgTypeEnum type3, PlcArg.PlcArgModifierEnum modifier3,
			int offset3, double double3,
			int address4, uint mask4, int constant4, PlcArg.PlcArgTypeEnum type4, PlcArg.PlcArgModifierEnum modifier4,
			int offset4, double double4,
			bool tail)
		{
			fCounter++;
			if (fWriter == null)
				return;
			BinaryWriter bw = fWriter;
			bw.Write(code);
			WriteOperand(bw, address0, mask0, constant0, type0, modifier0);
			WriteOperand(bw, address1, mask1, constant1, type1, modifier1);
			WriteOperand(bw, address2, mask2, constant2, type2, modifier2);
			bw.Write(pairIndex);
			bw.Write(differentiated);
			bw.Write(offset0);
			bw.Write(offset1);
			bw.Write(offset2);
			bw.Write(double0);
			bw.Write(double1);
			bw.Write(double2);
			WriteOperand(bw, address3, mask3, constant3, type3, modifier3);
			bw.Write(offset3);
			bw.Write(double3);
			WriteOperand(bw, address4, mask4, constant4, type4, modifier4);
			bw.Write(offset4);
			bw.Write(double4);
			bw.Write(tail);
		}

		private static void WriteOperand(BinaryWriter bw, int address, uint mask, int constant,
			PlcArg.PlcArgTypeEnum type, PlcArg.PlcArgModifierEnum modifier)
		{
			bw.Write(address);
			bw.Write(mask);
			bw.Write(constant);
			bw.Write((int)type);
			bw.Write((int)modifier);
		}
	}
}

/*
 * Turns one channel's ordered command list into its binary program file. A first pass records the
 * list index of each JME and SBN label, and a second pass checks every JMP and SBS against those
 * indexes. Each command then writes its interpreter code through one shared CommandArg, an End
 * record closes the program, and the progress bar advances at each stage. With PCVersion set,
 * everything runs except opening and writing the file.
 */
namespace MelbeDor.PlcInterpreter
{
	using System;
	using System.IO;
	
	using Commands;
	
	public class ConvertMnemonicToBin
	{	
		private const int maxPlcSize = 10000;
		public const int MAX_JMP_NUM = 999;
		public const int MAX_SUBROUTINE_NUM = 999;

		public enum PlcChannel {Main=0, Interrupt0};

		static char [] numbers = new char[]
			{'1', '2', '3', '4',
			 '5', '6', '7', '8', '9', '0'};

		/// <summary>
		/// Converts the PLC commands to binary.
		/// </summary>
		/// <param name="mnemonics">The commands of the ladder.</param>
		/// <param name="ch">Main or interrupt file name.</param>
		/// <param name="PlcFileName">The file name without extension.</param>
		/// <param name="PCVersion">If true do the conversion but do not write the file.</param>
		public static void DoConvertation(System.Collections.Generic.List<PlcCommand> mnemonics,
			PlcChannel ch, string PlcFileName, bool PCVersion, ErrorBox eBx)
		{
			// PLC0.pl0 or PLC.pl0
			string filepath = "";
			// The channel picks the extension: Main writes .pl0 and Interrupt0 writes .pl1, so
			// "PLC" on Interrupt0 becomes PLC.pl1.
			switch(ch)
			{
				case PlcChannel.Interrupt0: filepath = PlcFileName + ".pl1"; break;
				case PlcChannel.Main:       filepath = PlcFileName + ".pl0"; break;
			}

			// The table is indexed by label number, so labels 0 to 999 fit; -1 means no JME or SBN
			// with that number was seen.
			int [] jumpnums = new int[MAX_JMP_NUM + 1]; // There are 999 numbers for jump command
			for(int i=0; i<jumpnums.Length; i++)
				jumpnums[i] = -1; // Not used label
			eBx.progressBar1.Value += 1;

			for(int i=0; i < mnemonics.Count; i++)
			{
				PlcCommand plcm = mnemonics[i];
				// If a label number appears twice, the later command's index overwrites the
				// earlier one.
				if(plcm is JmeCmd || plcm is SBNCmd)
					jumpnums[plcm.JumpNumber] = i; // the current indicates the value of the indexOf.
			}

			eBx.progressBar1.Value += 1;
			for(int i=0; i < mnemonics.Count; i++)
			{
				PlcCommand plcm = mnemonics[i];
				if(plcm is JmpCmd || plcm is SBSCmd)
				{
					// Only JMP is checked for direction: a jump at index 12 to a label at index 5
					// is rejected, while an SBS call may target its label anywhere.
					if(jumpnums[plcm.JumpNumber] != -1 && i > jumpnums[plcm.JumpNumber] && plcm is JmpCmd)
					{
						throw new ApplicationException(
							PLC_Language.Err_Compile_Jumpback + plcm.JumpNumber
							+ ". " + PLC_Language.Err_line + " [" + plcm.LineNumber + "]"); // Jump back compare
					}
					if(jumpnums[plcm.JumpNumber] == -1)
						throw new ApplicationException(
							PLC_Language.Err_Compile_JMP_JME + plcm.JumpNumber + ". " 
							+ PLC_Language.Err_line + " ["+ plcm.LineNumber +"]"); // Not JME label error!
					// The command is paired with the list index of its label, so JMP 3 with JME 3
					// stored at index 40 receives 40.
					plcm.SetPairIndex(jumpnums[plcm.JumpNumber]);
				}
			}
			eBx.progressBar1.Value += 1;
			CommandArg ca = new CommandArg(null);

			BinaryWriter bwriter = null;
			try
			{
			
			bool event_file_existed = false;
			if(!PCVersion)
			{
                FileInfo fInfo = new FileInfo(filepath);
                // Whether the file existed is read before FileMode.Create overwrites it, and is
                // reported with the modified event at the end.
                event_file_existed = fInfo.Exists;

                bwriter = new BinaryWriter(File.Open(filepath, FileMode.Create));
				ca = new CommandArg(bwriter);
			}
			eBx.progressBar1.Value += 1;

			int skip = mnemonics.Count;
			bool isSmaller = false;
            
			// The steps spread the bar over about 88 units. With 20 commands, each one adds 88/20
			// = 4 while the bar stays below 100. With 200 commands, skip is 200/88+1 = 3 and every
			// third command adds 1.
			if(mnemonics.Count > 0 && mnemonics.Count < 88)
			{
				skip = 88 / skip;
				isSmaller = true;
			}
			else
				skip = skip / 88 + 1;

			for(int i=0; i < mnemonics.Count; i++)
			{
			    try
			    {
			        mnemonics[i].InterpreterCode(ca);
			        // The counter minus one, read right after this command wrote its code, becomes
			        // its CommandNumber.
			        mnemonics[i].CommandNumber = ca.Counter - 1;
                    if (isSmaller)
                    {
						if (eBx.progressBar1.Value + skip < 100)
							eBx.progressBar1.Value += skip;
                    }
                    else if (i % skip == 0 && eBx.progressBar1.Value < 100)
                    {
                        eBx.progressBar1.Value += 1;
                    }
				}
			    catch (ApplicationException ex)
			    {
				    // Errors from code generation are rethrown with the command's diagram line
				    // appended.
				    throw new ApplicationException(ex.Message + "\r\n"
                        + PLC_Language.Err_line + " ["
                        + mnemonics[i].LineNumber + "]");
			    }
			}
			// The End record carries no arguments: every type and modifier is None and every
			// number is zero.
			ca.Save   // Write End command
				(0, 0, 0, 0,
				 PlcArg.PlcArgTypeEnum.None,
				 PlcArg.PlcArgModifierEnum.None,
				 0, 0, 0,
				 PlcArg.PlcArgTypeEnum.None,
				 PlcArg.PlcArgModifierEnum.None,
				 0, 0, 0,
				 PlcArg.PlcArgTypeEnum.None,
				 PlcArg.PlcArgModifierEnum.None,
					 0, false, 0, 0, 0, // name, counter
					 0.0, 0.0, 0.0, // fXXData
					 0,
					 0, 0,
					 PlcArg.PlcArgTypeEnum.None,
					 PlcArg.PlcArgModifierEnum.None,
					 0,
					 0.0,
					 0,
					 0, 0,
					 PlcArg.PlcArgTypeEnum.None,
					 PlcArg.PlcArgModifierEnum.None,
					 0,
					 0.0,
					 false         // No indirect address
				 );
			eBx.progressBar1.Value += 1;
			if(!PCVersion)
			{
				bwriter.Close();
			    NCTlib.VELRETOREventClass.EventFileModifiedFire(filepath, event_file_existed);
			}
			}
			finally
			{
				if(bwriter != null)
					bwriter.Close();
			}
        }
	}
}

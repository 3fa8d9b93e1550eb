/*
 * Keeps a per-channel, per-mode mirror of the program call stack running on the controller and
 * turns changes in it into static events. Init seeds the mirror from the native library.
 * SetProgramNameToRT checks a file and loads it through SetProgramName. RefreshProg is polled
 * repeatedly: for each used channel it updates ChProgLevelMdiAut and fires the level, subprogram,
 * line and run-state events. SetNewBlock separately sends an operator-chosen block after checking
 * machine and channel state. Init must run before RefreshProg, because RefreshProg indexes PrgList
 * without creating it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using AlnoTo.Direct;
using AlnoTo.Direct.Channel;
using AlnoTo.Parameters;
using RunPrgProp = AlnoTo.Direct.Channel.Programs.RunPrgProp;
using RunPrgChAutMDI = AlnoTo.Direct.Channel.Programs.RunPrgChAutMDI;

namespace AlnoTo.Channel
{
    public class Programs
    {


        #region Events

        /// <summary>
        /// Signature of the new-line event: channel index, mode index (0 or 1, the second index of
        /// ChProgLevelMdiAut) and the ProgramCharNumber value read from the controller.
        /// </summary>
        public delegate void EventNewLineDelegate(int chIndex, int chModes, int charnumber, System.EventArgs e);

        /// <summary>
        /// Carries the program name at the current level, converted from the native pointer with
        /// Marshal.PtrToStringUni.
        /// </summary>
        public delegate void EventSubProgramDelegate(int chIndex, int chModes, string ProgName, System.EventArgs e);

        /// <summary>
        /// Carries the new stack level; SetProgramName passes -1 after loading a program, so
        /// handlers must accept a negative level.
        /// </summary>
        public delegate void EventSubLevelDelegate(int chIndex, int chModes, int chLevel, System.EventArgs e);

        /// <summary>
        /// Carries the run flag computed in RefreshProg: 1 when Start, Stop or INTD is set and the
        /// channel's active mode matches the mode index, otherwise 0.
        /// </summary>
        public delegate void EventProgramRunDelegate(int chIndex, int chModes, int chRun, System.EventArgs e);


        /// <summary>
        /// Backing multicast delegates for the four events; being static, subscriptions are shared
        /// by every caller and last until removed.
        /// </summary>
        static EventNewLineDelegate _rNewLine;
        static EventSubProgramDelegate _rSubPrg;
        static EventSubLevelDelegate _rSubLevel;
        static EventProgramRunDelegate _rProgramRun;

        public static event EventNewLineDelegate EventNewLine {
            add {
                _rNewLine += value;
            }

            remove {
                _rNewLine -= value;
            }
        }

        /// <summary>
        /// When AutoRefresh.MainControl exists, Control.Invoke runs the handlers on that control's
        /// thread and blocks the polling caller until they finish; otherwise they run synchronously
        /// on the caller's thread. Nothing happens when no handler is attached.
        /// </summary>
        static void EventNewLineFire(int chIndex, int chModes, int number) {
            if ((_rNewLine != null)) {
                if ((AutoRefresh.MainControl != null)) {
                   AutoRefresh.MainControl.Invoke(_rNewLine, chIndex, chModes, number, new System.EventArgs());
                } else {
                   _rNewLine((chIndex), (chModes), (number), new System.EventArgs());
                }
            }
        }

        public static event EventSubProgramDelegate EventSubProgram {
            add {
                _rSubPrg += value;
            }

            remove {
                _rSubPrg -= value;
            }
        }

        /// <summary>
        /// Same dispatch rule as EventNewLineFire.
        /// </summary>
        static void EventSubProgramFire(int chIndex, int chModes, string ProgName) {
            if ((_rSubPrg != null)) {
                if ((AutoRefresh.MainControl != null)) {
                   AutoRefresh.MainControl.Invoke(_rSubPrg, chIndex, chModes, ProgName, new System.EventArgs());
                } else {
                   _rSubPrg((chIndex), (chModes), (ProgName), new System.EventArgs());
                }
            }
        }

        public static event EventSubLevelDelegate EventSubLevel {
            add {
                _rSubLevel += value;
            }

            remove {
                _rSubLevel -= value;
            }
        }

        /// <summary>
        /// Public, unlike the other fire methods, so code outside this class can raise the level
        /// event; same dispatch rule as EventNewLineFire.
        /// </summary>
        public static void EventSubLevelFire(int chIndex, int chModes, int chLevel) {
            if ((_rSubLevel != null)) {
                if ((AutoRefresh.MainControl != null)) {
                   AutoRefresh.MainControl.Invoke(_rSubLevel, chIndex, chModes, chLevel, new System.EventArgs());
                } else {
                   _rSubLevel((chIndex), (chModes), (chLevel), new System.EventArgs());
                }
            }
        }

        public static event EventProgramRunDelegate EventProgramRun {
            add {
                _rProgramRun += value;
            }

            remove {
                _rProgramRun -= value;
            }
        }

        /// <summary>
        /// Same dispatch rule as EventNewLineFire.
        /// </summary>
        static void EventProgramRunFire(int chIndex, int chModes, int chRun) {
            if ((_rProgramRun != null)) {
                if ((AutoRefresh.MainControl != null)) {
                   AutoRefresh.MainControl.Invoke(_rProgramRun, chIndex, chModes, chRun, new System.EventArgs());
                } else {
                   _rProgramRun((chIndex), (chModes), (chRun), new System.EventArgs());
                }
            }
        }
        #endregion Events

        /// <summary>
        /// Mirror of each channel's program stack. The first index is the channel; the second is
        /// the mode, 1 for the aut path and 0 for the other, matching Convert.ToInt16(aut) in
        /// SetProgramName and the Aut/Mdi pairing in RefreshProg. PrgList holds one RunPrgProp per
        /// nesting level, with index 0 the main program.
        /// </summary>
        public static RunPrgChAutMDI[,] ChProgLevelMdiAut = new RunPrgChAutMDI[AlnoTo.Direct.Config.NumberOfChannels, 2];

        /// <summary>
        /// Last block accepted by SetNewBlock for each channel; entries stay null until a send
        /// succeeds and are not cleared elsewhere in this class.
        /// </summary>
        public static string[] ActiveSingleBlock = new string[AlnoTo.Direct.Config.NumberOfChannels];


        /// <summary>
        ///     Prepara il blocco scelto dall'operatore per la ricerca dello stesso.
        /// </summary>
        /// <param name="sblock">Blocco scelto</param>
        /// <param name="iChannel">Canale da modificare (0..n)</param>
        /// <param name="oErrMsg">stringa di Errore</param>
        /// <returns> 1=OK; -1=Errore; -2=Macchina non in Emergency; -3=Param iChannel errato; -4= Canale non in JOG</returns>
        public static int SetNewBlock(string sblock, int iChannel, ref string oErrMsg){
            // Checks run outermost first, and the first failing one sets oErrMsg and returns. The
            // order is: machine on, channel in range, a jog-type state, Sbex at 0, no block
            // search, then the native send. oErrMsg is left untouched on success. Messages name
            // the channel 1-based, so iChannel 0 appears as CH1.
            if (AlnoTo.Common.State.MchOn)
            {
                if (iChannel >= 0 && iChannel < AlnoTo.Direct.Config.NumberOfChannels)
                {
                    // Jog, Incr and Hndl are summed, so any one being nonzero passes; e.g. Jog 0,
                    // Incr 0, Hndl 1 gives 1 and continues.
                    if ((State.ChMemState[iChannel].Jog + State.ChMemState[iChannel].Incr + State.ChMemState[iChannel].Hndl) > 0) // uno degli stati JOG
                    {
                        if (State.ChMemState[iChannel].Sbex == 0) // si č nel singolo blocco
                        {
                            // A block is only set while no block search is active on that channel.
                            if (BlockSearch.ChProgSearchState[iChannel].SearchState == AlnoTo.Direct.Channel.BlockSearch.BlockSearchState.NoSearch)
                            {
                                // The native SetBlock result is read as a boolean: any nonzero
                                // value counts as success, and only then is the block remembered
                                // in ActiveSingleBlock.
                                if (System.Convert.ToBoolean(AlnoTo.Direct.Channel.Programs.SetBlock(iChannel, sblock)))
                                {
                                    ActiveSingleBlock[iChannel] = sblock;
                                    return 1;
                                }
                                else
                                {
                                    oErrMsg = Language.SBL_SendingError + " (CH" + (iChannel + 1) + ")";
                                    return -1;
                                }
                            }
                            else
                            {
                                // Returns -6 while a block search is running on the channel.
                                oErrMsg = Language.SBL_NoSearchState + " (CH" + (iChannel + 1) + ")";
                                return -6;
                            }
                            
                        }
                        else {
                            // Returns -5 when Sbex is nonzero.
                            oErrMsg = Language.SBL_LastBlock + " (CH" + (iChannel + 1) + ")";
                            return -5;
                        }
                    }
                    else {
                        oErrMsg = Language.SBL_NoJog + " (CH" + (iChannel + 1) + ")";
                        return -4;
                    }
                }
                else {
                    // The message shows the 1-based number against the valid span; e.g. iChannel 5
                    // with 4 channels gives "(CH6) <> CH1..CH4".
                    oErrMsg = "(CH" + (iChannel + 1) + ") <> CH1..CH" + AlnoTo.Direct.Config.NumberOfChannels + "";
                    return -3;
                }
            }
            else {
                oErrMsg = Language.SBL_EStop;
                return -2;
            }
        }

        /// <summary>
        ///     Inizializza le variabili public della libreria.
        /// </summary>
        public static int Init(){
            // Each used channel's name is read once, from mode 1 at level 0. That name is seeded
            // into both the mode 1 and mode 0 lists with a character number of 0.
            RunPrgProp myRunPrgProp = new RunPrgProp();
            int mylevel;
            mylevel = 0;
            int numlines = 0;
            bool enlist = false;
            System.IntPtr ptrname = new System.IntPtr();
            string bufProgName = "";
            for (int chIndex  = 0; chIndex  < AlnoTo.Direct.Config.NumberOfChannels; chIndex ++)
            {
                if (Params.ArrayChannelsUsed[chIndex ]==true)
                {
                    // Only a result of 1 is taken as success, and ptrname is then read as a UTF-16
                    // string; any other result seeds an empty name.
                    if (AlnoTo.Direct.Channel.Programs.GetPrgName(chIndex , 1, 0, ref ptrname, ref mylevel, ref numlines, ref enlist) == 1)
                    {
                        bufProgName = System.Runtime.InteropServices.Marshal.PtrToStringUni(ptrname);
                    }
                    else {
                        bufProgName = "";
                    }

                    myRunPrgProp.ProgramCharNumber = 0;
                    myRunPrgProp.ProgramName = bufProgName;

                    ChProgLevelMdiAut[chIndex , 1].PrgList = new List<RunPrgProp>();
                    ChProgLevelMdiAut[chIndex , 1].PrgList.Add(myRunPrgProp);

                    myRunPrgProp.ProgramCharNumber = 0;
                    myRunPrgProp.ProgramName = bufProgName;
                    ChProgLevelMdiAut[chIndex , 0].PrgList = new List<RunPrgProp>();
                    ChProgLevelMdiAut[chIndex , 0].PrgList.Add(myRunPrgProp);
                }
                else
                {
                    // Unused channels still get empty lists, so later code indexing PrgList does
                    // not meet null; ProgramLevel and the other fields are not reset here.
                    ChProgLevelMdiAut[chIndex, 0].PrgList = new List<RunPrgProp>();
                    ChProgLevelMdiAut[chIndex, 1].PrgList = new List<RunPrgProp>();
                }
            }
            // Always returns 0, even when a name could not be read.
            return 0;
        }


        /// <summary>
        /// Loads a program file for a channel, aut true selecting mode 1. Returns 1 on success and
        /// -2 or -3 when the matching NCAccessProtect flag blocks it. Returns -4 for a missing file
        /// or an unaccepted extension, -1 when the native load fails and -5 if anything throws.
        /// errortext is set on every negative result.
        /// </summary>
        public static int SetProgramNameToRT(bool aut,int chIndex, string filename, ref string errortext)
        {
            try { 
                int retvalue=1;
                if (aut)
                {
                    // Protect flag 8 guards the aut path and flag 9 the other. When the flag is
                    // set, retvalue goes negative, so the file check and load below are skipped.
                    if (AlnoTo.Common.State.NCAccessProtect[8])
                    {
                        errortext = Language.AccessPlc + "\r\n" + Language.AccessPlc08_RUNAUT;
                        retvalue = -2;
                    }
                }
                else {
                    if (AlnoTo.Common.State.NCAccessProtect[9])
                    {
                        errortext = Language.AccessPlc + "\r\n" + Language.AccessPlc09_RUNMDI;
                        retvalue = -3;
                    }
                }
                if (retvalue >= 0) {
                    // An empty name still calls the native loader, with empty path, name and
                    // extension, instead of being rejected. A null filename throws here and ends
                    // as -5.
                    if (filename.Length==0)
                    {
                        retvalue = SetProgramName(aut,chIndex , "", "", "");                    
                    }
                    else
                    {
                        System.IO.FileInfo chprogrty;
                        bool isvalidfile = false;
                        chprogrty = new System.IO.FileInfo(filename);
                        if (chprogrty.Exists == true)
                        {
                            String bufStr;
                            // The extension is compared in lower case, so "PART.NC" is accepted;
                            // only .prg, .velretor, .nc and .txt pass.
                            bufStr = chprogrty.Extension.ToLower();
                            if (bufStr == ".prg") isvalidfile = true;
                            if (bufStr == ".velretor") isvalidfile = true;
                            if (bufStr == ".nc") isvalidfile = true;
                            if (bufStr == ".txt") isvalidfile = true;
                            if (isvalidfile)
                            {
                                // Directory.FullName normally lacks a trailing separator, which
                                // SetProgramName adds. Name already includes the extension, which
                                // is also passed separately.
                                retvalue = SetProgramName(aut,chIndex , chprogrty.Directory.FullName, chprogrty.Name, chprogrty.Extension);
                            }
                            else
                            {
                                retvalue = -4;
                            }
                        }
                        else
                        {
                            retvalue = -4;
                        }
                    }
                    // Any negative result from the file checks or the loader gets one generic
                    // message. The -2 and -3 texts are kept because this block is skipped for
                    // them.
                    if (retvalue < 0) {
                        errortext = Language.ErrorNoChangeProgRunText;
                    }
                }
                return retvalue;
            } catch (System.Exception ee) {
                // Any exception, such as FileInfo rejecting a malformed path, ends here and yields
                // -5 with the exception message.
                errortext = ee.Message;
            }
            return -5;
        }

        /// <summary>
        /// Maps aut to the mode index (true gives 1, false gives 0) and loads the file through the
        /// native SetProgram. On a native result of 1 it resets that mode's stack mirror to a
        /// single level-0 entry for the new file. Any other native result returns -1 and leaves the
        /// mirror unchanged.
        /// </summary>
        static int SetProgramName(bool aut, int iCh, string pathName, string filename, string extension)
        {
            int ichmode;
            ichmode = Convert.ToInt16(aut);
            // Ensures the path ends in a backslash so path + filename forms a full name:
            // "C:\Parts" becomes "C:\Parts\", while "C:\" and an empty path stay as they are.
            if (pathName.Length > 0)
            {
                if (pathName[pathName.Length - 1] != '\\')
                {
                    pathName = pathName + "\\";
                }
            }
            int retval;
            retval = AlnoTo.Direct.Channel.Programs.SetProgram(iCh, ichmode , pathName, filename, extension);
            if (retval == 1)
            {
                RunPrgProp myPrgProp;
                // Creates the list if Init never filled this slot; otherwise empties it, so stale
                // deeper levels disappear.
                if (ChProgLevelMdiAut[iCh , ichmode].PrgList == null)
                {
                    ChProgLevelMdiAut[iCh , ichmode].PrgList = new List<RunPrgProp>();
                }
                else {
                    ChProgLevelMdiAut[iCh , ichmode].PrgList.Clear();
                }
                myPrgProp = new RunPrgProp();
                // ProgramName stores the path plus the file name with its extension, e.g.
                // "C:\Parts\" + "a.nc". ProgramLevel is not touched, so RefreshProg compares the
                // next polled level against the previous stored value.
                myPrgProp.ProgramName = pathName + filename;
                myPrgProp.ProgramCharNumber = 0;
                myPrgProp.ProgramEnList = true;
                myPrgProp.ProgramRepeatNumber = 1;
                ChProgLevelMdiAut[iCh , ichmode].PrgList.Add(myPrgProp);
                // Subscribers receive level -1 after a load instead of a real stack depth.
                EventSubLevelFire(iCh , Convert.ToInt32( aut), -1);
                return 1;
            }
            return -1;
        }


        /// <summary>
        ///     Controlla i cambiamenti delle variabili di stato del canale memorizzati in ProgLevelMdiAut[Chn, Aut\Mdi]
        /// </summary>
        /// <remarks></remarks>
        public static void RefreshProg()
        {
            // myPrg is one working value reused across channels, modes and steps; each step sets
            // the fields it needs before storing it into PrgList.
            RunPrgProp myPrg;
            myPrg = new RunPrgProp();
            // macrolevel is shared across iterations but only read after GetMacroLevelValue
            // reports 1.
            int macrolevel=0;

            for (int chIndex  = 0; chIndex  < AlnoTo.Direct.Config.NumberOfChannels; chIndex ++)
            {
                  if (Params.ArrayChannelsUsed[chIndex ]==true)
                {
                    // Mode 0 pairs with the Mdi flag and mode 1 with Aut, matching the second
                    // index of ChProgLevelMdiAut.
                    for (int chModes = 0; chModes < 2; chModes ++)
                    {
                        int numlines = 0;
                        int mylevel = 0;
                        int myrepeat = 0;
                        bool enlist = true;
                        string bufProgName;
                        System.IntPtr ptrname = new System.IntPtr();
                        int num;
                        int firetoggle=0;
                        num = 0;

                        // firetoggle ends as 1 only when Start, Stop or INTD is 1 and this loop's
                        // mode flag is set. E.g. Start 1, Aut 1, Mdi 0 gives 0 for mode 0 and 1
                        // for mode 1; with neither Aut nor Mdi set it is 0 for both.
                        if (State.ChMemState[chIndex ].Start==1 || State.ChMemState[chIndex ].Stop ==1 || State.ChMemState[chIndex ].INTD ==1 )
                        {
                            firetoggle = 1;
                        }
                        if (firetoggle == 1) {
                            if (State.ChMemState[chIndex ].Aut ==1 || State.ChMemState[chIndex ].Mdi == 1) {
                                firetoggle = 0;
                                if (chModes ==0 && State.ChMemState[chIndex ].Mdi==1)
                                {
                                    firetoggle = 1;
                                }
                                if (chModes ==1 && State.ChMemState[chIndex ].Aut ==1)
                                {
                                    firetoggle = 1;
                                }
                            }else {
                                firetoggle = 0;
                            }
                        }
                            

                        // GetPrgAndLevel reports the current level, name pointer, character
                        // number, repeat count and list flag for this mode. Any result other than
                        // 1 skips all stack, run-state and alarm handling for this mode, though
                        // the macro level is still read.
                        num = AlnoTo.Direct.Channel.Programs.GetPrgAndLevel(chIndex , chModes, ref mylevel, ref ptrname, ref numlines, ref myrepeat, ref enlist);               
                        if (num == 1)
                        {
                            // fireever records whether any change was seen while NcReady is false;
                            // it raises one PROG5Error alarm at the end of this mode's pass.
                            bool fireever = false;
                            bufProgName = System.Runtime.InteropServices.Marshal.PtrToStringUni(ptrname);

                            // Level changes are handled first. mylevel indexes PrgList below, so
                            // both branches leave the list with at least mylevel + 1 entries.
                            if (mylevel != ChProgLevelMdiAut[chIndex , chModes].ProgramLevel)
                            {
                                if (!AlnoTo.Common.State.NcReady) {
                                    fireever = true;
                                }
                                // Going shallower trims the mirror to mylevel + 1 entries: with 4
                                // entries (levels 0..3) and a new level of 1, the last two are
                                // removed. The kept top entry is updated by the comparisons
                                // further down.
                                if (mylevel < ChProgLevelMdiAut[chIndex , chModes].ProgramLevel)
                                {
                                    while (ChProgLevelMdiAut[chIndex , chModes].PrgList.Count > (mylevel + 1))
                                    {
                                        ChProgLevelMdiAut[chIndex , chModes].PrgList.RemoveAt((ChProgLevelMdiAut[chIndex , chModes].PrgList.Count - 1));
                                    }
                                }
                                else
                                {
                                    //Recupero Nome Programma aggiornato; aggiorno 
                                    //  PrgList solo se cambia il nome del programma
                                    //  in posizione ProgramLevelNew
                                    int lastnumlines = 0;
                                    // Going deeper, the entry at the old level is re-read first.
                                    // It is replaced, with a line event carrying its character
                                    // number, only if its name, character number or repeat count
                                    // differ from the mirror.
                                    int lastmyrepeat = 0;
                                    string bufLastProgName;
                                    bool lastenlist = true;
                                    bool newprog = false;
                                    int num1;
                                    int Level = ChProgLevelMdiAut[chIndex, chModes].ProgramLevel;
                                    num1 = AlnoTo.Direct.Channel.Programs.GetPrgName(chIndex, chModes, Level, ref ptrname, ref lastnumlines, ref lastmyrepeat, ref lastenlist);
                                    if (num1 == 1) {
                                        bufLastProgName = System.Runtime.InteropServices.Marshal.PtrToStringUni(ptrname);
                                        myPrg.ProgramName = bufLastProgName;
                                        myPrg.ProgramCharNumber = lastnumlines;
                                        myPrg.ProgramRepeatNumber = lastmyrepeat;
                                        myPrg.ProgramEnList = lastenlist;
                                        if (bufLastProgName != ChProgLevelMdiAut[chIndex, chModes].PrgList[Level].ProgramName)
                                        {
                                            newprog = true;
                                        }
                                        if (newprog || lastnumlines != ChProgLevelMdiAut[chIndex, chModes].PrgList[Level].ProgramCharNumber || lastmyrepeat != ChProgLevelMdiAut[chIndex, chModes].PrgList[Level].ProgramRepeatNumber)
                                        {
                                            ChProgLevelMdiAut[chIndex, chModes].PrgList[Level] = myPrg;
                                            EventNewLineFire(chIndex, chModes, lastnumlines);
                                        }
                                    }

                                    // Grows the list to mylevel + 1 entries, filling each
                                    // intermediate level from GetPrgName. The new top slot is
                                    // skipped because GetPrgAndLevel's values are written there
                                    // just after. E.g. growing from 1 entry to level 2: level 1 is
                                    // queried, level 2 is added blank and then set below. A failed
                                    // query leaves a blank RunPrgProp at that level.
                                    while (ChProgLevelMdiAut[chIndex , chModes].PrgList.Count < (mylevel + 1))
                                    {
                                        ChProgLevelMdiAut[chIndex , chModes].PrgList.Add(new RunPrgProp());
                                        if ((mylevel + 1) != ChProgLevelMdiAut[chIndex , chModes].PrgList.Count)
                                        {
                                            num = AlnoTo.Direct.Channel.Programs.GetPrgName(chIndex , chModes, ChProgLevelMdiAut[chIndex , chModes].PrgList.Count - 1, ref ptrname, ref lastnumlines, ref lastmyrepeat, ref lastenlist);
                                            if ((num == 1))
                                            {
                                                myPrg.ProgramName = System.Runtime.InteropServices.Marshal.PtrToStringUni(ptrname);
                                                myPrg.ProgramCharNumber = lastnumlines;
                                                myPrg.ProgramRepeatNumber = lastmyrepeat;
                                                myPrg.ProgramEnList = lastenlist;
                                                ChProgLevelMdiAut[chIndex , chModes].PrgList[ChProgLevelMdiAut[chIndex , chModes].PrgList.Count - 1] = myPrg;
                                            }
                                        }
                                    }
                                    myPrg.ProgramName = bufProgName;
                                    myPrg.ProgramCharNumber = numlines;
                                    myPrg.ProgramRepeatNumber = myrepeat;
                                    myPrg.ProgramEnList = enlist;
                                    ChProgLevelMdiAut[chIndex , chModes].PrgList[mylevel] = myPrg;
                                }
                                // After any level change, the new level is stored and the level,
                                // subprogram and line events fire in that order, before the finer
                                // checks below.
                                ChProgLevelMdiAut[chIndex , chModes].ProgramLevel = mylevel;
                                EventSubLevelFire(chIndex , chModes, mylevel);
                                EventSubProgramFire(chIndex , chModes, ChProgLevelMdiAut[chIndex , chModes].PrgList[mylevel].ProgramName);
                                EventNewLineFire(chIndex , chModes, numlines);
                            }
                            // The working value starts from the mirror's entry at the current
                            // level, with the list flag taken from the controller, so the checks
                            // below compare live values against stored ones.
                            myPrg.ProgramName = ChProgLevelMdiAut[chIndex , chModes].PrgList[mylevel].ProgramName;
                            myPrg.ProgramCharNumber = ChProgLevelMdiAut[chIndex , chModes].PrgList[mylevel].ProgramCharNumber;
                            myPrg.ProgramRepeatNumber = ChProgLevelMdiAut[chIndex , chModes].PrgList[mylevel].ProgramRepeatNumber;
                            myPrg.ProgramEnList = enlist;
                            // A repeat count higher than the stored one also re-reads the calling
                            // level mylevel - 1; e.g. stored 1 and live 2 at level 2 re-reads
                            // level 1. A lower count only updates this level. Either way the level
                            // event fires.
                            if (myrepeat != ChProgLevelMdiAut[chIndex , chModes].PrgList[mylevel].ProgramRepeatNumber)
                            {
                                if (!AlnoTo.Common.State.NcReady) {
                                    fireever = true;
                                }
                                bool refreshPrec = false;
                                if (myPrg.ProgramRepeatNumber < myrepeat)
                                {
                                    refreshPrec = true;
                                }
                                myPrg.ProgramRepeatNumber = myrepeat;
                                ChProgLevelMdiAut[chIndex , chModes].PrgList[mylevel] = myPrg;
                                if (mylevel > 0)
                                {
                                    if (refreshPrec) {
                                        int num1;
                                        int lastnumlines = 0;
                                        int lastmyrepeat = 0;
                                        string bufLastProgName;
                                        bool lastenlist = true;
                                        RunPrgProp myPrgInt = new RunPrgProp();
                                        num1 = AlnoTo.Direct.Channel.Programs.GetPrgName(chIndex, chModes, mylevel - 1, ref ptrname, ref lastnumlines, ref lastmyrepeat, ref lastenlist);
                                        if (num1 == 1) {
                                            bufLastProgName = System.Runtime.InteropServices.Marshal.PtrToStringUni(ptrname);
                                            myPrgInt.ProgramName = bufLastProgName;
                                            myPrgInt.ProgramCharNumber = lastnumlines;
                                            myPrgInt.ProgramRepeatNumber = lastmyrepeat;
                                            myPrgInt.ProgramEnList = lastenlist;
                                            ChProgLevelMdiAut[chIndex, chModes].PrgList[mylevel - 1] = myPrgInt;
                                        }
                                    }
                                }
                                EventSubLevelFire(chIndex , chModes, mylevel);
                            }
                            // A name change at an unchanged level updates the entry and fires only
                            // the subprogram event. myPrg keeps the new name for the
                            // character-number step that follows.
                            if (bufProgName !=  ChProgLevelMdiAut[chIndex , chModes].PrgList[mylevel].ProgramName)
                            {
                                if (!AlnoTo.Common.State.NcReady) {
                                    fireever = true;
                                }
                                myPrg.ProgramName = bufProgName;
                                ChProgLevelMdiAut[chIndex , chModes].PrgList[mylevel] = myPrg;
                                EventSubProgramFire(chIndex , chModes, bufProgName);

                            }
                            // When the character number moves backwards (stored greater than
                            // live), every level from mylevel - 1 down to 0 is re-read and
                            // replaced where its character number differs. A forward move only
                            // updates this level. E.g. stored 120 and live 40 at level 2 re-reads
                            // levels 1 and 0.
                            if (numlines != ChProgLevelMdiAut[chIndex , chModes].PrgList[mylevel].ProgramCharNumber)
                            {
                                if (!AlnoTo.Common.State.NcReady) {
                                    fireever = true;
                                }
                                bool refreshPrec = false;
                                if (myPrg.ProgramCharNumber > numlines)
                                {
                                    refreshPrec = true;
                                }
                                myPrg.ProgramCharNumber = numlines;
                                ChProgLevelMdiAut[chIndex , chModes].PrgList[mylevel] = myPrg;
                                EventNewLineFire(chIndex , chModes, numlines);
                                if (mylevel > 0)
                                {
                                    if (refreshPrec) {
                                        for (int iSub = mylevel - 1; iSub > -1; iSub += -1) {
                                            int num1;
                                            int lastnumlines = 0;
                                            int lastmyrepeat = 0;
                                            string bufLastProgName;
                                            bool lastenlist = true;
                                            RunPrgProp myPrgInt = new RunPrgProp();
                                            num1 = AlnoTo.Direct.Channel.Programs.GetPrgName(chIndex, chModes, iSub, ref ptrname, ref lastnumlines, ref lastmyrepeat, ref lastenlist);
                                            if (num1 == 1) {
                                                bufLastProgName = System.Runtime.InteropServices.Marshal.PtrToStringUni(ptrname);
                                                myPrgInt.ProgramName = bufLastProgName;
                                                myPrgInt.ProgramCharNumber = lastnumlines;
                                                myPrgInt.ProgramRepeatNumber = lastmyrepeat;
                                                myPrgInt.ProgramEnList = lastenlist;
                                                if (ChProgLevelMdiAut[chIndex, chModes].PrgList[iSub].ProgramCharNumber != lastnumlines)
                                                {
                                                    ChProgLevelMdiAut[chIndex, chModes].PrgList[iSub] = myPrgInt;
                                                }
                                            }
                                        }
                                    }
                                }


                            }
                            // Run state is kept per channel and mode, so the event fires only on a
                            // 0/1 transition, not on every poll.
                            if (firetoggle != ChProgLevelMdiAut[chIndex , chModes].ProgramRun)
                            {
                                ChProgLevelMdiAut[chIndex , chModes].ProgramRun = firetoggle;
                                EventProgramRunFire(chIndex , chModes, firetoggle);
                            }
                            
                            // The alarm is raised after all events for this mode, once per pass,
                            // however many changes were seen.
                            if (fireever) {
                                AlnoTo.Common.State.EventEmgFire(AlnoTo.Common.State.EStopCode.PROG5Error);
                            }
                        }

                       
                        // The macro level is read independently of the program query and stored
                        // without firing any event.
                        num = AlnoTo.Direct.Channel.Programs.GetMacroLevelValue(chIndex , chModes, ref macrolevel);
                        if (num==1)
                        {
                            if ((macrolevel != ChProgLevelMdiAut[chIndex , chModes].MacroLevel))
                            {
                                ChProgLevelMdiAut[chIndex , chModes].MacroLevel = macrolevel;
                            }
                        }

                    }
                }
            }
        }

    }
}

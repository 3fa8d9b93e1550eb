using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NCTlib;
using CalraDor;
using RaldeRex;
using MelbeDor.Icons;

namespace MelbeDor
{
    /// <summary>
    /// One PLC program: its ladders, symbol table, summary, scope symbols and the add-in sections
    /// (messages, buttons, M codes, keyboard), with the .plc file layout:
    ///   Int32 file version, bool ladder-only,
    ///   Int32 custom box count, per box: name, Int32 wire count, wires,
    ///   Int32 ladder count, each ladder (LadderDiagramCtrl.Save),
    ///   and unless ladder-only: symbols (SymbolicListView.Save), summary text,
    ///   Int32 scope symbol count, per symbol: Int32 id, text,
    ///   then the sections of PlcMessageView, PlcButtons, MCodesView and VELRETORKeyboard.
    /// </summary>
    public class PlcProgram
    {
        public const int CurrentFileVersion = 33;

        List<LadderDiagramCtrl> fLadders;
        TextBox fSummaryBox;
        SymbolicListView fSymbolicView;
        PlcMessageView fMessageView;
        PlcButtons fButtons;
        MCodesView fMCodes;
        VELRETORKeyboard fKeyboard;
        VELRETORForm fParentForm;
        int fFileVersion = CurrentFileVersion;
        List<ScopeListItem> fScopeList = new List<ScopeListItem>();

        public CustomBuilder theCustomBuilder = new CustomBuilder();

        public PlcProgram(List<LadderDiagramCtrl> ladders, TextBox summaryBox, SymbolicListView symbolicView,
            PlcMessageView messageView, PlcButtons buttons, MCodesView mCodes, VELRETORKeyboard keyboard, VELRETORForm parentForm)
        {
            fLadders = ladders;
            fSummaryBox = summaryBox;
            fSymbolicView = symbolicView;
            fMessageView = messageView;
            fButtons = buttons;
            fMCodes = mCodes;
            fKeyboard = keyboard;
            fParentForm = parentForm;
        }

        public VELRETORForm ParentForm
        {
            get { return fParentForm; }
        }

        public SymbolicListView SymbolicView
        {
            get { return fSymbolicView; }
        }

        public List<ScopeListItem> ScopeList
        {
            get { return fScopeList; }
        }

        /// <summary>Version of the file being read; the elements read their data by it.</summary>
        public int FileVersion
        {
            get { return fFileVersion; }
            set { fFileVersion = value; }
        }

        #region Open / Save

        public bool OpenAllLadder(BinaryReader br, bool ladderOnly)
        {
            int version = br.ReadInt32();
            if (version < 1 || version > CurrentFileVersion)
                return false;
            FileVersion = version;
            bool fileLadderOnly = br.ReadBoolean();

            // the custom box types must exist before the ladder rows name them
            int customCount = br.ReadInt32();
            for (int i = 0; i < customCount; i++)
            {
                string name = br.ReadString();
                int wireCount = br.ReadInt32();
                List<string> wires = new List<string>();
                for (int j = 0; j < wireCount; j++)
                    wires.Add(br.ReadString());
                CreateCustomType(name, wires);
            }

            int ladderCount = br.ReadInt32();
            if (ladderCount != fLadders.Count)
                return false;
            foreach (LadderDiagramCtrl ldc in fLadders)
                if (!ldc.Open(br))
                    return false;

            if (ladderOnly || fileLadderOnly)
                return true;

            fSymbolicView.PlcSymbTable.Open(br, FileVersion);
            fSymbolicView.Open();

            fSummaryBox.Text = br.ReadString();

            fScopeList.Clear();
            int scopeCount = br.ReadInt32();
            for (int i = 0; i < scopeCount; i++)
            {
                ScopeListItem sli = new ScopeListItem();
                sli.id = br.ReadInt32();
                sli.text = br.ReadString();
                fScopeList.Add(sli);
            }

            fMessageView.Open(br, FileVersion);
            fButtons.Open(br, FileVersion);
            fMCodes.Open(br, FileVersion);
            fKeyboard.Open(br, FileVersion);
            return true;
        }

        public void SaveAllLadder(bool ladderOnly, BinaryWriter bw, string fileName)
        {
            FileVersion = CurrentFileVersion;
            bw.Write(FileVersion);
            bw.Write(ladderOnly);

            bw.Write(theCustomBuilder.Definitions.Count);
            foreach (CustomBuilder.CustomDefinition def in theCustomBuilder.Definitions)
            {
                bw.Write(def.Name);
                bw.Write(def.Wires.Count);
                foreach (string wire in def.Wires)
                    bw.Write(wire);
            }

            bw.Write(fLadders.Count);
            foreach (LadderDiagramCtrl ldc in fLadders)
                ldc.Save(bw);

            if (ladderOnly)
                return;

            fSymbolicView.Save(bw);

            bw.Write(fSummaryBox.Text);

            bw.Write(fScopeList.Count);
            foreach (ScopeListItem sli in fScopeList)
            {
                bw.Write(sli.id);
                bw.Write(sli.text);
            }

            fMessageView.Save(bw, fileName);
            fButtons.Save(bw, fileName);
            fMCodes.Save(bw, fileName);
            fKeyboard.Save(bw, fileName);
        }

        void CreateCustomType(string name, List<string> wires)
        {
            bool known = false;
            foreach (CustomBuilder.CustomDefinition def in theCustomBuilder.Definitions)
                if (def.Name == name) known = true;
            Type newType = theCustomBuilder.CreateNewType(name, wires);
            if (!known && fParentForm is PlcForm)
            {
                CustomIcon icon = new CustomIcon(this);
                icon.Name = name;
                icon.Elem = newType;
            }
        }

        #endregion

        #region Compile

        /// <summary>Writes the add-ins' files beside the program: messages, buttons, M codes, keyboard pictures.</summary>
        public void Compile(string fileName, ErrorBox eBx)
        {
            CompileStep(eBx, fMessageView);
            fMessageView.Compile(fileName);
            CompileStepDone(eBx);

            CompileStep(eBx, fButtons);
            fButtons.Compile(fileName);
            CompileStepDone(eBx);

            CompileStep(eBx, fMCodes);
            fMCodes.Compile(fileName);
            CompileStepDone(eBx);

            CompileStep(eBx, fKeyboard);
            fKeyboard.Compile(fileName, eBx.progressBar1);
            CompileStepDone(eBx);
        }

        void CompileStep(ErrorBox eBx, Control addin)
        {
            string name = addin.Parent != null ? addin.Parent.Text : addin.Name;
            eBx.textBox1.Text += PLC_Language.State_Compiling + " " + name + "...\r\n";
            eBx.textBox1.ScrollToCaret();
            eBx.RefreshStepNumb();
            eBx.progressBar1.Value = 0;
            eBx.Refresh();
        }

        void CompileStepDone(ErrorBox eBx)
        {
            eBx.progressBar1.Value = 100;
            eBx.textBox1.Text = eBx.textBox1.Text.Remove(eBx.textBox1.Text.Length - 2, 2);
            eBx.textBox1.Text += PLC_Language.State_OK + "\r\n";
            eBx.textBox1.ScrollToCaret();
            eBx.textBox1.Refresh();
        }

        #endregion

        public void Compare(PlcProgram other)
        {
            for (int i = 0; i < fLadders.Count && i < other.fLadders.Count; i++)
                fLadders[i].Compare(other.fLadders[i]);
            fSymbolicView.Compare(other.fSymbolicView);
            fMessageView.Compare(other.fMessageView);
            fMCodes.Compare(other.fMCodes);
        }

        #region Scope symbols

        /// <summary>Reads the scope symbols from a text file, one "id TAB name" a line.</summary>
        public void importScopeSymbols_Click()
        {
            PlcForm pf = fParentForm as PlcForm;
            if (pf != null && pf.EditDisabled)
                return;
            using (FileDialogOpenNew dlg = new FileDialogOpenNew(fParentForm))
            {
                dlg.Filter = CommonText.TextFilesFilterTxt + "|" + CommonText.TextFilesFilterAll;
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;
                try
                {
                    List<ScopeListItem> list = new List<ScopeListItem>();
                    using (StreamReader sr = new StreamReader(dlg.FileName))
                    {
                        string line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            if (line.Trim().Length == 0)
                                continue;
                            string[] s = line.Split('\t');
                            if (s.Length < 2)
                                throw new ApplicationException("Invalid line: \"" + line + "\"");
                            ScopeListItem sli = new ScopeListItem();
                            sli.id = Convert.ToInt32(s[0]);
                            sli.text = s[1];
                            list.Add(sli);
                        }
                    }
                    fScopeList.Clear();
                    fScopeList.AddRange(list);
                    if (fLadders.Count > 0)
                        fLadders[0].Modified = true;
                }
                catch (Exception ex)
                {
                    VELRETORMessageBox.Show(fParentForm, ex.Message);
                }
            }
        }

        /// <summary>Writes the scope symbols to a text file, one "id TAB name" a line.</summary>
        public void exportScopeSymbols_Click()
        {
            using (FileDialogSaveNew dlg = new FileDialogSaveNew(fParentForm))
            {
                dlg.Filter = CommonText.TextFilesFilterTxt;
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;
                try
                {
                    bool wasExist = new FileInfo(dlg.FileName).Exists;
                    if (!PlcForm.PCVersion && wasExist && AlnoTo.Common.State.NCAccessProtect[0])
                    {
                        VELRETORMessageBox.Show(fParentForm, AlnoTo.Language.AccessPlc + "\r\n" + AlnoTo.Language.AccessPlc00_DIR);
                        return;
                    }
                    using (StreamWriter sw = new StreamWriter(dlg.FileName))
                    {
                        foreach (ScopeListItem sli in fScopeList)
                            sw.WriteLine(sli.id.ToString() + "\t" + sli.text);
                    }
                    VELRETOREventClass.EventFileModifiedFire(dlg.FileName, wasExist);
                }
                catch (Exception ex)
                {
                    VELRETORMessageBox.Show(fParentForm, ex.Message);
                }
            }
        }

        #endregion
    }
}

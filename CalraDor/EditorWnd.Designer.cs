namespace CalraDor
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Threading;
    using System.Windows.Forms;
    using NCTlib;
    using NCTlib.Properties;

    public class EditorWnd : TouchForm
    {
        public delegate void SearchReadyDelegate();
        public delegate void SetSelectPropDelegate(int start, int length);
        public delegate string GetSelectedTextDelegate();
        public delegate void SetSelectedTextDelegate(string text);
        public delegate int GetIndexofDelegate(string text, int start);
        public delegate int GetIndexofLastDelegate(string text, int start);
        public delegate void SetMessageDelegate(string text);
        public delegate char GetCharDelegate(int index);
        protected delegate void EventSaveChangeDelegate(int identifier, string saveFilename);

        private bool bLoad;
        private int iChannelNr;
        private List<VelretorMenuItem> miListAut;
        private RenumberForm fRenumber;
        private Thread tSearch;
        private SearchEditorClass searchClass;
        private EventSaveChangeDelegate _save;
        private bool bEditorForMDI;
        private bool searchPrev;
        private bool bEnableMI;
        private bool bNoSaved;
        private int oldwidth;
        private int oldheight;
        private FileAttributes secFileAttrib;

        // ReSharper disable once InconsistentNaming
        public SearchReadyDelegate SearchReady;
        public SetSelectedTextDelegate SetSelectedText;
        public GetSelectedTextDelegate GetSelectedText;
        public GetIndexofDelegate GetIndexOfPrev;
        public GetIndexofLastDelegate GetLastIndexOf;
        public SetSelectPropDelegate SetSelectProp;
        public SetMessageDelegate SetMessage;
        public GetCharDelegate GetChar;

        private VELRETORFontDialog velretorFontDialog;
        private FileDialogOpenNew velretorOpenFileDialog;
        private FileDialogSaveNew velretorSaveFileDialog;
        private VELRETOREditor velretorEditor;
        protected VelretorMenuItem miFile;
        protected VelretorMenuItem miFileNew;
        protected VelretorMenuItem miFileOpen;
        protected VelretorMenuItem miFileSave;
        protected VelretorMenuItem miFileSaveas;
        protected VelretorMenuItem miEdit;
        protected VelretorMenuItem miEditUndo;
        protected VelretorMenuItem miEditCut;
        protected VelretorMenuItem miEditCopy;
        protected VelretorMenuItem miEditPaste;
        protected VelretorMenuItem miEditSelAll;
        protected VelretorMenuItem miEditSearch;
        protected VelretorMenuItem miSearchNext;
        protected VelretorMenuItem miSearchLast;
        protected VelretorMenuItem miSearchRepl;
        protected VelretorMenuItem miSearchReplAll;
        protected VelretorMenuItem miSearchCancel;
        protected VelretorMenuItem miInsert;
        protected VelretorMenuItem miInsMix;
        protected VelretorMenuItem miInsNumber;
        protected VelretorMenuItem miInsDate;
        protected VelretorMenuItem miInsWhile;
        protected VelretorMenuItem miInsDO;
        protected VelretorMenuItem miInsEND;
        protected VelretorMenuItem miInsBprnt;
        protected VelretorMenuItem miInsDprnt;
        protected VelretorMenuItem miInsPopen;
        protected VelretorMenuItem miInsPclos;
        protected VelretorMenuItem miInsSetvn;
        protected VelretorMenuItem miInsCond;
        protected VelretorMenuItem miInsIF;
        protected VelretorMenuItem miInsLT;
        protected VelretorMenuItem miInsLE;
        protected VelretorMenuItem miInsEQ;
        protected VelretorMenuItem miInsNE;
        protected VelretorMenuItem miInsGE;
        protected VelretorMenuItem miInsGT;
        protected VelretorMenuItem miInsGOTO;
        protected VelretorMenuItem miInsTHEN;
        protected VelretorMenuItem miIns10;
        protected VelretorMenuItem miInsOpr;
        protected VelretorMenuItem miInsABS;
        protected VelretorMenuItem miInsBIN;
        protected VelretorMenuItem miInsBCD;
        protected VelretorMenuItem miInsFIX;
        protected VelretorMenuItem miInsFUP;
        protected VelretorMenuItem miInsNOT;
        protected VelretorMenuItem miInsOR;
        protected VelretorMenuItem miInsXOR;
        protected VelretorMenuItem miInsAND;
        protected VelretorMenuItem miInsMOD;
        protected VelretorMenuItem miInsFnc;
        protected VelretorMenuItem miInsSIN;
        protected VelretorMenuItem miInsCOS;
        protected VelretorMenuItem miInsTAN;
        protected VelretorMenuItem miInsEXP;
        protected VelretorMenuItem miInsASIN;
        protected VelretorMenuItem miInsACOS;
        protected VelretorMenuItem miInsATAN;
        protected VelretorMenuItem miInsLN;
        protected VelretorMenuItem miInsSQRT;
        protected VelretorMenuItem miInsCoord;
        protected VelretorMenuItem miNr;
        protected VelretorMenuItem miNrRenum;
        protected VelretorMenuItem miNrCancel;
        protected VelretorMenuItem miNr2;
        protected VelretorMenuItem miNr3;
        protected VelretorMenuItem miNrAuto;
        protected VelretorMenuItem miRunAut;
        protected VelretorMenuItem miEdit7;
        protected VelretorMenuItem miEdit8;
        protected VelretorMenuItem miEdit9;
        protected VelretorMenuItem miProp;
        protected VelretorMenuItem miEditOp2;
        protected VelretorMenuItem miEditOp3;
        protected VelretorMenuItem miEditOp4;
        protected VelretorMenuItem miEditOp5;
        protected VelretorMenuItem miEditOp6;
        protected VelretorMenuItem miEditOp7;
        protected VelretorMenuItem miEditOp8;
        protected VelretorMenuItem miEditOpFont;
        protected VelretorMenuItem miEditOpHelp;
        protected VelretorMenuItem miSetSmall;
        protected VelretorMenuItem miSetMiddle;
        protected VelretorMenuItem miSetBlock;
        protected VelretorMenuItem miSetCustom;
        protected VelretorMenuItem miSetBlockBreak;
        private IContainer components;
        protected VelretorMenuItem miPropArchive;
        protected VelretorMenuItem miPropRead;
        protected VelretorMenuItem miPropHidden;
        protected VelretorMenuItem miPropSystem;
        protected VelretorMenuItem miEdit6;

        protected event EventSaveChangeDelegate EventSaveChange
        {
            add { _save += value; }
            remove { _save -= value; }
        }

        /// <summary>
        /// Event auslösen und ggf. Dateinamen der Event-Instanz mitgeben
        /// </summary>
        /// <param name="identifier">Eindeutiger Bezeichner zur Unterscheidung von verschiedenen Eventvariationen</param>
        /// <param name="saveFilename">Dateiname</param>
        private void EventSaveChangeFire(int identifier, string saveFilename)
        {
            if (_save != null)
                _save(identifier, saveFilename);
        }

        private bool bFirstPaint = true; //beim ersten Malen Dateinamen aktualisieren
        private string strOldName = ""; //alter Menuname
        private string strMDI = ""; //Text "MDI "
        private Label labelWhat = new Label(); //Text: Zu Ersetzendes
        private Label labelWhereto = new Label(); //Text: Ersetzung
        private NumericTextBox textBoxWhat = new NumericTextBox(); //Textfeld für Zu ersetzendes
        private NumericTextBox textBoxWhereto = new NumericTextBox(); //Textfeld für Ersetzung
        private string fileName = ""; //vollständiger Dateiname
        private int securityMax = 5; //höchste Stufe
        private int securityValue = 5; //aktuelle Sicherheitsstufe
        private bool enableSave = true; //Speichern freigegeben?
        private string strWritePath = Config.PathProgramPrimaryName; //S:\\ schreibbares Verzeichnis (intern für Security)
        protected List<List<AxisNameSelect>> chAxisNameSelectList = new List<List<AxisNameSelect>>();
        protected List<string> chNameList = new List<string>(); //Kanal-Namensliste

        /// <summary>
        /// Konstruktor
        /// </summary>
        public EditorWnd()
        {
            InitializeComponent();
            SetMultiChannel = false;
            AutoDrawCaption = false;
            FormClass = FormClassEnum.Editor;
            captionBar.MoveBtnVisible = true;
            strOldName = ((MenuItem)miFile).Text;

            SearchReady = PerformSearchReady;
            GetSelectedText = PerformGetSelectedText;
            SetSelectedText = PerformSetSelectedText;
            GetIndexOfPrev = PerformGetIndexof;
            GetLastIndexOf = PerformGetLastIndexOf;
            SetSelectProp = PerformSetSelectProp;
            SetMessage = PerformSetMessage;
            GetChar = PerformGetChar;

            //Suchobjekte anordnen
            labelWhat.Font = new Font("Arial", 10, FontStyle.Bold);
            labelWhereto.Font = new Font("Arial", 10, FontStyle.Bold);
            textBoxWhat.Font = new Font("Arial", 10, FontStyle.Bold);
            textBoxWhereto.Font = new Font("Arial", 10, FontStyle.Bold);
            labelWhat.Bounds = new Rectangle(2, ClientSizeMain.Height - textBoxWhat.Height, 100, textBoxWhat.Height);
            labelWhereto.Bounds = new Rectangle(textBoxWhereto.Location.X - labelWhereto.Width, ClientSizeMain.Height - textBoxWhat.Height,
                                                100, textBoxWhat.Height);
            labelWhat.Text = ResourceMain.EditorReplaceWhat;
            labelWhereto.Text = ResourceMain.EditorReplaceWhereto;
            textBoxWhat.Bounds = new Rectangle(labelWhat.Location.X + labelWhat.Width, ClientSizeMain.Height - textBoxWhat.Height - 2,
                                               80, 23);
            textBoxWhereto.Bounds = new Rectangle(ClientSizeMain.Width - 80 - 2, ClientSizeMain.Height - textBoxWhat.Height - 2,
                                                  80, 23);
            textBoxWhat.AllEnabled = true;
            textBoxWhereto.AllEnabled = true;
            textBoxWhat.Name = "textBoxWhat";
            textBoxWhereto.Name = "textBoxWhereto";
            textBoxWhat.KeyPress += textBoxWhat_KeyPress;
            textBoxWhat.KeyDown += textBoxWhat_KeyDown;
            textBoxWhat.KeyUp += textBoxWhat_KeyUp;
            textBoxWhereto.KeyDown += textBoxWhereto_KeyDown;
            textBoxWhereto.KeyUp += textBoxWhereto_KeyUp;

            // Schriftauswahl für den editor
            velretorFontDialog = new VELRETORFontDialog(this);

            velretorOpenFileDialog.SetParentForm(this);
            velretorSaveFileDialog.SetParentForm(this);

            //Editor-Objekt Eventhandler binden
            velretorEditor.EventTextChanged += velretorEditor_EventTextChanged;
            velretorEditor.KeyDown += velretorEditor_KeyDown;
            EventFirstActivated += EditorWnd_EventFirstActivated;

            //Dialog-Namen setzen
            Text = strMDI + ResourceMain.EditorCaption + ResourceMain.EditorNoname;
            fileName = ""; //vollständiger Dateiname

            miListAut = new List<VelretorMenuItem>();
            for (int i = 0; i < Config.NumberOfChannels; i++)
                miListAut.Add(null);

            //Blockumbruch-Schalter
            ((MenuItem)miSetBlockBreak).Checked = velretorEditor.WordWrap;

            //Tastatur
            ServiceWindow = true;
            SendShowKeyboardVisible = true;

            velretorOpenFileDialog.FileName = "";
            velretorOpenFileDialog.Filter = CommonText.TextFilesFilterPrg + "|" + CommonText.TextFilesFilterVelretor + "|" + CommonText.TextFilesFilterTxt + "|" + CommonText.TextFilesFilterAll;

            velretorSaveFileDialog.FileName = "";
            velretorSaveFileDialog.Filter = CommonText.TextFilesFilterPrg + "|" + CommonText.TextFilesFilterVelretor + "|" + CommonText.TextFilesFilterTxt;

            //Stile anwenden
            SetMyFormStyle();
        }

        /// <summary>
        /// Grössenanpassung von Controls
        /// </summary>
        public override void DoResizeControls(){}

        /// <summary>
        /// Originalgrössen der Controls sichern
        /// </summary>
        public override void StoreOriginalSizes(){}

        /// <summary>
        /// Formatierung allgemein ändern
        /// </summary>
        public override void SetFormStyle()
        {
            base.SetFormStyle();
            SetMyFormStyle();
        }

        /// <summary>
        /// Formatierung Fenster ändern
        /// </summary>
        private void SetMyFormStyle()
        {
            SuspendLayout();
            velretorEditor.ColorTextBack = Display.ColorEditBack;
            velretorEditor.ColorTextFore = Display.ColorEditText;
            velretorEditor.BackColor = BackColor; //Frabsoftkey-Control
            velretorEditor.ForeColor = ForeColor; //Frabsoftkey-Control
            textBoxWhat.BackColor = Display.ColorEditBack;
            textBoxWhat.ForeColor = Display.ColorEditText;
            textBoxWhereto.BackColor = Display.ColorEditBack;
            textBoxWhereto.ForeColor = Display.ColorEditText;
            labelWhat.BackColor = BackColor;
            labelWhat.ForeColor = ForeColor;
            labelWhereto.BackColor = BackColor;
            labelWhereto.ForeColor = ForeColor;
            ResumeLayout();
        }

        /// <summary>
        /// [get,set] Editor wird im MDI-Modus benutzt
        /// </summary>
        public bool EditorForMDI
        {
            get { return bEditorForMDI; }
            set
            {
                if (bEditorForMDI != value)
                {
                    bEditorForMDI = value;
                    if (value)
                    {
                        strMDI = "MDI ";

                        miFile.Type = VelretorMenuItem.tItemMode.Button;
                        ((MenuItem)miFile).Text = ((MenuItem)miFileSave).Text;
                    }
                    else
                    {
                        strMDI = "";

                        miFile.Type = VelretorMenuItem.tItemMode.Folder;
                        ((MenuItem)miFile).Text = strOldName;
                    }
                }
            }
        }

        /// <summary>
        /// [get,set] Startposition nach Zeilennummer
        /// </summary>
        public int InitStartPos
        {
            get { return velretorEditor.InitStartPos; }
            set { velretorEditor.InitStartPos = value; }
        }

        // ReSharper disable once RedundantParameterNameIdentifier
        private void EditorWnd_EventFirstActivated(VELRETORFormBase sender)
        {
            try
            {
                velretorEditor.ScrollToCaret();
            }
            catch
            {
            }
        }

        private void textBoxWhereto_KeyUp(object sender, KeyEventArgs e)
        {
            if (softkeyForm != null)
                softkeyForm.OnKeyUp(sender, e);
        }

        private void textBoxWhereto_KeyDown(object sender, KeyEventArgs e)
        {
            if (softkeyForm != null)
                softkeyForm.OnKeyDown(sender, e);
        }

        private void textBoxWhat_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && !e.Alt)
            {
                SearchNext(textBoxWhat.Text);
            }
            if (softkeyForm != null)
                softkeyForm.OnKeyDown(sender, e);
        }

        private void textBoxWhat_KeyUp(object sender, KeyEventArgs e)
        {
            if (textBoxWhat.Text == "")
                EnableButton(false);
            else
                EnableButton(true);

            if (softkeyForm != null)
                softkeyForm.OnKeyUp(sender, e);
        }

        private void textBoxWhat_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (textBoxWhat.Text == "")
            {
                EnableButton(false);
            }
            else
                EnableButton(true);
        }

        private void velretorEditor_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Menu-Buttons freigeben je nachdem ob Text vorhanden ist
        /// </summary>
        /// <param name="enable">freigeben?</param>
        private void EnableButton(bool enable)
        {
            if (bEnableMI != enable)
            {
                miSearchReplAll.Enabled = enable;
                miSearchRepl.Enabled = enable;
                miSearchLast.Enabled = enable;
                miSearchNext.Enabled = enable;
                bEnableMI = enable;
                if (softkeyForm != null)
                    softkeyForm.softkey.ChangeText();
            }
        }

        /// <summary>
        /// Suche ein bzw. ausschalten
        /// </summary>
        /// <param name="enable">ein</param>
        public void SearchEnable(bool enable)
        {
            if (enable)
                velretorEditor.Size = new Size(ClientSizeMain.Width,
                                          ClientSizeMain.Height - textBoxWhat.Height - 2);
            else
                velretorEditor.Size = new Size(ClientSizeMain.Width, ClientSizeMain.Height);
            if (ClientPanel.Controls.Contains(labelWhat) != enable)
            {
                if (enable)
                    ClientPanel.Controls.Add(labelWhat);
                else
                    ClientPanel.Controls.Remove(labelWhat);
            }
            if (ClientPanel.Controls.Contains(labelWhereto) != enable)
            {
                if (enable)
                    ClientPanel.Controls.Add(labelWhereto);
                else
                    ClientPanel.Controls.Remove(labelWhereto);
            }
            if (ClientPanel.Controls.Contains(textBoxWhat) != enable)
            {
                if (enable)
                    ClientPanel.Controls.Add(textBoxWhat);
                else
                    ClientPanel.Controls.Remove(textBoxWhat);
            }
            if (ClientPanel.Controls.Contains(textBoxWhereto) != enable)
            {
                if (enable)
                    ClientPanel.Controls.Add(textBoxWhereto);
                else
                    ClientPanel.Controls.Remove(textBoxWhereto);
            }
            if (enable)
                textBoxWhat.Focus();
            else
                velretorEditor.Focus();
        }

        private void velretorEditor_EventTextChanged(object sender, EventArgs e)
        {
            if (fileName != "")
                Text = strMDI + ResourceMain.EditorCaption + fileName + "*";
            else
                Text = strMDI + ResourceMain.EditorCaption + ResourceMain.EditorNoname + "*";
            if (bEditorForMDI && bNoSaved) //MDI autosave
            {
                if (!velretorEditor.SaveFile(false, fileName))
                    VELRETORMessageBox.Show(this, velretorEditor.TextError);
            }
            bNoSaved = false;
        }

        /// <summary>
        /// Sicherheitsstufe ändern
        /// </summary>
        /// <param name="securityLevel">Stufe</param>
        public void SetSecurity(int securityLevel)
        {
            securityValue = securityLevel;
            if (securityLevel >= securityMax)
                enableSave = false;
            else
                enableSave = true;
            secFileAttrib = FileAttributes.ReadOnly | FileAttributes.Hidden | FileAttributes.System |
                            FileAttributes.Archive | FileAttributes.Normal | FileAttributes.Compressed;
            if (securityValue > 0)
            {
                secFileAttrib = secFileAttrib ^ FileAttributes.System;
                if (securityValue > 1)
                {
                    secFileAttrib = secFileAttrib ^ FileAttributes.Hidden;
                    if (securityValue > 3)
                    {
                        secFileAttrib = secFileAttrib ^ FileAttributes.Archive;
                        secFileAttrib = secFileAttrib ^ FileAttributes.ReadOnly;
                    }
                }
            }
        }

        /// <summary>
        /// Attribut im File status ändern
        /// </summary>
        /// <param name="attr">Attribut</param>
        /// <returns>true wenn erfolgreich</returns>
        public bool SetAttributes(FileAttributes attr)
        {
            if (Comment != "")
            {
                try
                {
                    if (SaveVerify(Comment))
                    {
                        FileInfo fi = new FileInfo(Comment);
                        if (fi.Exists)
                        {
                            if ((fi.Attributes & attr) == attr)
                                fi.Attributes = fi.Attributes & ~attr;
                            else
                                fi.Attributes = fi.Attributes | attr;
                            VELRETOREventClass.EventFileModifiedFire(Comment, true);
                        }
                        return true;
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    string errMsg = ex.Message;
                    if (ex.InnerException != null)
                    {
                        errMsg += " - " + ex.InnerException.Message;
                    }
                    VELRETOREventClass.EventSetMsgFromCSharpFire(0, 9, 902, errMsg);
                    VELRETORMessageBox.Show(this, errMsg);
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// testet ob gespeichert werden darf
        /// </summary>
        /// <param name="strFullFileName">Dateiname</param>
        /// <returns>true wenn gespeichert und die Bedingungen erfüllt sind</returns>
        private bool SaveVerify(string strFullFileName)
        {
            bool bExtern = false;
            string strWrite;
            if (strFullFileName.Length >= strWritePath.Length)
            {
                //kopiere gleichviel Zeichen wie im schreibbaren Verzeichnisnamen enthalten sind
                strWrite = strFullFileName.Remove(strWritePath.Length, strFullFileName.Length - strWritePath.Length);
                if (strWrite == strWritePath)
                    bExtern = true;
            }
            if (!bExtern && securityValue > 1)
            {
                //Softwarelaufwerk muss immer freigegeben werden
                bool bSoft = false;
                DirectoryInfo di = new DirectoryInfo(strFullFileName);
                if (strFullFileName.IndexOf(@"\Network\") == 0)
                {
                    if (di.Parent != null && di.Parent.Name != @"\")
                        bSoft = true;
                }

                if (strFullFileName.IndexOf(@"\Hard Disk") == 0) // Dateien in \Hard Disk\ freigeben
                {
                    bSoft = true;
                }

                if (!bSoft)
                {
                    VELRETORMessageBox.Show(this, ResourceMain.CopyNoAuthorization + "\r\n" + string.Format(ResourceMain.EditorOnlyThisDir ,strWritePath));
                    return false;
                }
            }

            int PosCfg = -1;
            if (strFullFileName != "")
            {
                PosCfg = strFullFileName.IndexOf(@"\Storage Card\Config\");
            }
            if (PosCfg == 0 && securityValue > 0)
            {
                VELRETORMessageBox.Show(this, ResourceMain.CopyNoAuthorization);                
                return false;
            }

            FileInfo filInfo = new FileInfo(strFullFileName);
            if (!filInfo.Exists)
                return true;
            if ((filInfo.Attributes & secFileAttrib) == filInfo.Attributes)
                return true;

            EventSaveChangeFire(125, ResourceMain.SaveFailed  + ": " + ResourceMain.CopyNoAuthorization + " (" + securityValue + ") '" + filInfo.FullName + "'");
            VELRETORMessageBox.Show(this, ResourceMain.CopyNoAuthorization);
            return false;
        }

        /// <summary>
        /// [get,set] Kommentar laden bzw öffnen
        /// </summary>
        public override string Comment
        {
            get { return base.Comment; }
            set
            {
                if (Comment != value)
                {
                    base.Comment = value;
                    if (bLoad && !bFirstPaint)
                        SetOpenFile();
                }
            }
        }

        /// <summary>
        /// öffne Dateiname in Editor
        /// </summary>
        private void SetOpenFile()
        {
            if (OpenFile(Comment))
            {
                if (Comment != "")
                {
                    bNoSaved = true;
                    FileAttributes secFileAttrib = new FileInfo(Comment).Attributes;
                    miPropArchive.Checked = (secFileAttrib & FileAttributes.Archive) == FileAttributes.Archive;
                    miPropSystem.Checked = (secFileAttrib & FileAttributes.System) == FileAttributes.System;
                    miPropRead.Checked = (secFileAttrib & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
                    miPropHidden.Checked = (secFileAttrib & FileAttributes.Hidden) == FileAttributes.Hidden;

                    try
                    {
                        velretorEditor.ScrollToCaret();
                    }
                    catch
                    {
                    }
                }
                else
                {
                    bNoSaved = false;
                    miPropArchive.Checked = false;
                    miPropSystem.Checked = false;
                    miPropRead.Checked = false;
                    miPropHidden.Checked = false;
                }
            }
            else
                VELRETORMessageBox.Show(this, velretorEditor.TextError);
            base.Comment = fileName; //nach Fehler beim Öffnen wieder die Datei des gezeigten Textes
            if (fileName.Length > 0)
                Text = strMDI + ResourceMain.EditorCaption + fileName;
            else
                Text = strMDI + ResourceMain.EditorCaption + ResourceMain.EditorNoname;
        }

        /// <summary>
        /// [get,set] Umschaltung der Schriftart
        /// </summary>
        public override Font Font
        {
            get { return base.Font; }
            set
            {
                base.Font = value;
                velretorEditor.Font = value;
            }
        }

        /// <summary>
        /// öffnen der Datei filename
        /// </summary>
        /// <param name="filename">öffne Dateiname</param>
        /// <returns>true wenn Erfolgreich</returns>
        private bool OpenFile(string filename)
        {
            if (velretorEditor.OpenFile(filename))
            {
                if (filename != "")
                    Text = strMDI + ResourceMain.EditorCaption + filename;
                else
                    Text = strMDI + ResourceMain.EditorCaption + ResourceMain.EditorNoname;
                fileName = filename;
                return true;
            }
            return false;
        }

        //#### Search-Replace Eventfunctions #####

        /// <summary>
        /// Suche fertig, Menu wieder freigeben
        /// </summary>
        private void PerformSearchReady()
        {
            VisibleSearchEnd();
        }

        /// <summary>
        /// setze Cursor und Markiere Selektion
        /// </summary>
        /// <param name="start"></param>
        /// <param name="length"></param>
        public void PerformSetSelectProp(int start, int length)
        {
            velretorEditor.Select(start, length);
        }

        /// <summary>
        /// zeige Zeichen auf Position index
        /// </summary>
        /// <param name="index">Position</param>
        /// <returns>Zeichen in Position</returns>
        public char PerformGetChar(int index)
        {
            return velretorEditor.GetCharText(index);
        }

        /// <summary>
        /// suche nach text beginnend mit start
        /// </summary>
        /// <param name="text">Text</param>
        /// <param name="start">Beginn Startposition, unter -1 ab dem Cursor</param>
        /// <returns>Position des Textes oder -1 wenn nicht vorhanden</returns>
        public int PerformGetIndexof(string text, int start)
        {
            if (start < -1)
                start = velretorEditor.SelectionStart;
            return velretorEditor.IndexOf(text, start);
        }

        /// <summary>
        /// suche nach text beginnend mit start aus Richtung hinten nach vorne
        /// </summary>
        /// <param name="text">Text</param>
        /// <param name="start">Beginn Startposition</param>
        /// <returns>Position des Textes oder -1 wenn nicht vorhanden</returns>
        public int PerformGetLastIndexOf(string text, int start)
        {
            if (start < -1)
                start = velretorEditor.SelectionStart - 1;
            return velretorEditor.IndexOfLast(text, start);
        }

        /// <summary>
        /// Gebe selectierten Text weiter
        /// </summary>
        /// <returns>SelectedText</returns>
        public string PerformGetSelectedText()
        {
            return velretorEditor.SelectedText;
        }

        /// <summary>
        /// Selektierten Text ersetzen
        /// </summary>
        /// <param name="text">SelectedText = text</param>
        public void PerformSetSelectedText(string text)
        {
            velretorEditor.SelectedText = text;
        }

        /// <summary>
        /// Zeige Meldung an
        /// </summary>
        /// <param name="mess">Messagetext</param>
        public void PerformSetMessage(string mess)
        {
            VELRETORMessageBox.Show(this, mess);
        }

        /// <summary>
        /// Ersetze text durch newtext
        /// </summary>
        /// <param name="text">Text</param>
        /// <param name="newtext">durch diesen Text</param>
        /// <returns>true wenn ersetzt</returns>
        private bool SearchReplace(string text, string newtext)
        {
            if (newtext == @"\r\n")
                newtext = "\r\n";
            bool Found = true;
            if (velretorEditor.SelectedText != text)
                Found = SearchNextPrev(text, searchPrev);
            if (Found)
            {
                if (velretorEditor.SelectedText != text)
                {
                    return false;
                }
                velretorEditor.SelectedText = newtext;
                return SearchNextPrev(text, searchPrev);
            }
            return false;
        }

        /// <summary>
        /// suche nächsten Text je nach Suchrichtung
        /// </summary>
        /// <param name="text">Text</param>
        /// <param name="directionBack">Suchrichtung</param>
        /// <returns>true wenn gefunden</returns>
        private bool SearchNextPrev(string text, bool directionBack)
        {
            searchPrev = directionBack;
            int pos = 0;
            if (directionBack)
                pos = velretorEditor.IndexOfLast(text, velretorEditor.SelectionStart - 1);
            else
                pos = velretorEditor.IndexOf(text, velretorEditor.SelectionStart + 1);
            if (pos != -1) //Wenn gefunden, selektiere und springe auf pos
            {
                velretorEditor.Select(pos, text.Length);
                return true;
            }
            return false;
        }

        /// <summary>
        /// suche nach Text
        /// </summary>
        /// <param name="text">Text</param>
        /// <returns>true wenn gefunden</returns>
        private bool SearchNext(string text)
        {
            searchPrev = false;
            if (text != "")
            {
                int pos = velretorEditor.IndexOf(text, velretorEditor.SelectionStart + 1);
                if (pos != -1) //Wenn gefunden, selektiere und springe auf pos
                {
                    velretorEditor.Select(pos, text.Length);
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// suche nach Text in rückwärtiger Richtung
        /// </summary>
        /// <param name="text">Text</param>
        /// <returns>true wenn gefunden</returns>
        private bool SearchPrev(string text)
        {
            searchPrev = true;
            if (text != "")
            {
                int pos = velretorEditor.IndexOfLast(text, velretorEditor.SelectionStart - 1);
                if (pos != -1) //Wenn gefunden, selektiere und springe auf pos
                {
                    velretorEditor.Select(pos, text.Length);
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// zeige MessageBox an ob gespeichert werden soll.
        /// </summary>
        /// <returns>Button 'Ja'-Gespeichert, 'Nein'-Ignorieren, 'Abbruch'-ZurückesVerhalten</returns>
        private VELRETORDialogResult WantToSave()
        {
            VELRETORDialogResult MBRslt = VELRETORDialogResult.No;
            if (velretorEditor.Modified)
            {
                MBRslt = VELRETORMessageBox.Show(this, ResourceMain.EditorModifiedMessage,
                                                "Editor",
                                                VELRETORMessageBoxButtons.YesNoCancel, VELRETORMessageBoxIcon.Question,
                                                VELRETORMessageBoxDefaultButton.Button1);
                return MBRslt;
            }
            return MBRslt;
        }

        public override void DisposeAll()
        {
            if (miFile != null)
                miFile.Dispose();
            miFile = null;
            if (miFileNew != null)
                miFileNew.Dispose();
            miFileNew = null;
            if (miFileOpen != null)
                miFileOpen.Dispose();
            miFileOpen = null;
            if (miFileSave != null)
                miFileSave.Dispose();
            miFileSave = null;
            if (miFileSaveas != null)
                miFileSaveas.Dispose();
            miFileSaveas = null;

            if (miEdit != null)
                miEdit.Dispose();
            miEdit = null;
            if (miEditUndo != null)
                miEditUndo.Dispose();
            miEditUndo = null;
            if (miEditCut != null)
                miEditCut.Dispose();
            miEditCut = null;
            if (miEditCopy != null)
                miEditCopy.Dispose();
            miEditCopy = null;
            if (miEditPaste != null)
                miEditPaste.Dispose();
            miEditPaste = null;
            if (miEditSelAll != null)
                miEditSelAll.Dispose();
            miEditSelAll = null;

            if (miEditSearch != null)
                miEditSearch.Dispose();
            miEditSearch = null;
            if (miSearchNext != null)
                miSearchNext.Dispose();
            miSearchNext = null;
            if (miSearchLast != null)
                miSearchLast.Dispose();
            miSearchLast = null;
            if (miSearchRepl != null)
                miSearchRepl.Dispose();
            miSearchRepl = null;
            if (miSearchReplAll != null)
                miSearchReplAll.Dispose();
            miSearchReplAll = null;
            if (miSearchCancel != null)
                miSearchCancel.Dispose();
            miSearchCancel = null;

            if (miInsert != null)
                miInsert.Dispose();
            miInsert = null;

            if (miInsMix != null)
                miInsMix.Dispose();
            miInsMix = null;

            if (miInsNumber != null)
                miInsNumber.Dispose();
            miInsNumber = null;
            if (miInsDate != null)
                miInsDate.Dispose();
            miInsDate = null;
            if (miInsWhile != null)
                miInsWhile.Dispose();
            miInsWhile = null;
            if (miInsDO != null)
                miInsDO.Dispose();
            miInsDO = null;
            if (miInsEND != null)
                miInsEND.Dispose();
            miInsEND = null;
            if (miInsBprnt != null)
                miInsBprnt.Dispose();
            miInsBprnt = null;
            if (miInsDprnt != null)
                miInsDprnt.Dispose();
            miInsDprnt = null;
            if (miInsPopen != null)
                miInsPopen.Dispose();
            miInsPopen = null;
            if (miInsPclos != null)
                miInsPclos.Dispose();
            miInsPclos = null;
            if (miInsSetvn != null)
                miInsSetvn.Dispose();
            miInsSetvn = null;

            if (miInsCond != null)
                miInsCond.Dispose();
            miInsCond = null;

            base.DisposeAll();
        }

        /// <summary>
        /// Eintritt in das Fenster
        /// </summary>
        /// <param name="e">Standartparameter</param>
        protected override void OnActivated(EventArgs e)
        {
            if (miFileNew != null)
                if (miFileNew.Enabled)
                    miEditPaste.Enabled = GetIsPasteText();
            base.OnActivated(e);
        }

        /// <summary>
        /// Beim Fenster schliessen prüfen ob gepeichert werden soll
        /// </summary>
        /// <param name="e">Standartparameter</param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (searchClass != null && searchClass.WorkRun)
                searchClass.WorkBreak = true;
            VELRETORDialogResult MBRslt = WantToSave();
            if (MBRslt == VELRETORDialogResult.Yes)
            {
                miFileSave_Command();
                if (velretorEditor.Modified) //Programm wurde nicht gespeichert
                    e.Cancel = true; //Abbruch
                else
                {
                    Comment = "";
                    base.OnClosing(e);
                }
            }
            else
            {
                if (MBRslt == VELRETORDialogResult.No)
                {
                    velretorEditor.CloseFile(); //Schliessen ohne Programm zu sichern
                    Comment = "";
                    base.OnClosing(e);
                }
                else
                {
                    e.Cancel = true; //Abbruch
                    ShowWindow(); //Fenster vorholen
                }
            }
        }

        /// <summary>
        /// Abarbeitung bei Schließen
        /// </summary>
        /// <param name="e">Standartparameter</param>
        protected override void OnClosed(EventArgs e)
        {
            if (textBoxWhat != null)
            {
                textBoxWhat.KeyPress -= textBoxWhat_KeyPress;
                textBoxWhat.KeyDown -= textBoxWhat_KeyDown;
                textBoxWhat.KeyUp -= textBoxWhat_KeyUp;
            }
            if (textBoxWhereto != null)
            {
                textBoxWhereto.KeyDown -= textBoxWhereto_KeyDown;
                textBoxWhereto.KeyUp -= textBoxWhereto_KeyUp;
            }
            if (velretorEditor != null)
            {
                velretorEditor.EventTextChanged -= velretorEditor_EventTextChanged;
                velretorEditor.KeyDown -= velretorEditor_KeyDown;
            }
            EventFirstActivated -= EditorWnd_EventFirstActivated;
            SearchReady = null;
            GetSelectedText = null;
            SetSelectedText = null;
            GetIndexOfPrev = null;
            GetLastIndexOf = null;
            SetSelectProp = null;
            SetMessage = null;
            GetChar = null;
            if (fRenumber != null)
                fRenumber.Dispose();
            fRenumber = null;
            if (labelWhat != null)
                labelWhat.Dispose();
            labelWhat = null;
            if (labelWhereto != null)
                labelWhereto.Dispose();
            labelWhereto = null;
            if (textBoxWhat != null)
                textBoxWhat.Dispose();
            textBoxWhat = null;
            if (textBoxWhereto != null)
                textBoxWhereto.Dispose();
            textBoxWhereto = null;

            if (miListAut != null)
                miListAut.Clear();
            miListAut = null;

            if (velretorEditor != null)
                velretorEditor.Dispose();
            velretorEditor = null;
            if (velretorFontDialog != null)
                velretorFontDialog.Dispose();
            velretorFontDialog = null;
            if (velretorOpenFileDialog != null)
                velretorOpenFileDialog.Dispose();
            velretorOpenFileDialog = null;
            if (velretorSaveFileDialog != null)
                velretorSaveFileDialog.Dispose();
            velretorSaveFileDialog = null;

            base.OnClosed(e);
        }

        /// <summary>
        /// freigeben
        /// </summary>
        /// <param name="e">Standartparameter</param>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            bLoad = false;
            bFirstPaint = true;
            if (searchClass != null)
                searchClass.WorkBreak = true;
            if (chNameList != null)
                chNameList.Clear();
            chNameList = null;
            if (chAxisNameSelectList != null)
                chAxisNameSelectList.Clear();
            chAxisNameSelectList = null;

            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Größenveränderung
        /// </summary>
        /// <param name="e">Standartparameter</param>
        protected override void OnResize(EventArgs e)
        {
            if (oldwidth != (Int32)Width || oldheight != (Int32)Height)
            {
                oldwidth = (Int32)Width;
                oldheight = (Int32)Height;
                if (velretorEditor != null)
                {
                    if (ClientPanel.Controls.Contains(labelWhat))
                        velretorEditor.Size = new Size(ClientSizeMain.Width,
                                                  ClientSizeMain.Height - textBoxWhat.Height - 2);
                    else
                        velretorEditor.Size = new Size(ClientSizeMain.Width, ClientSizeMain.Height);
                }
                labelWhat.Location = new Point(2, ClientSizeMain.Height - textBoxWhat.Height);
                textBoxWhat.Location = new Point(labelWhat.Location.X + labelWhat.Width,
                                                 ClientSizeMain.Height - textBoxWhat.Height - 2);
                textBoxWhereto.Location = new Point(ClientSizeMain.Width - textBoxWhereto.Width - 2,
                                                    ClientSizeMain.Height - textBoxWhat.Height - 2);
                labelWhereto.Location = new Point(textBoxWhereto.Location.X - labelWhereto.Width,
                                                  ClientSizeMain.Height - textBoxWhat.Height);
                base.OnResize(e);
            }
        }

        /// <summary>
        /// Laden
        /// </summary>
        /// <param name="e">Standartparameter</param>
        protected override void OnLoad(EventArgs e)
        {
            if (softkeyForm != null)
            {
                iChannelNr = 0;
                if (Config.NumberOfRealChannels > 1)
                {
                    miRunAut.Type = VelretorMenuItem.tItemMode.Folder;
                    miRunAut.Command -= miRunAut_Command;
                    for (int i = 0; i < Config.NumberOfChannels; i++)
                    {
                        // check if channel is used
                        if (AlnoTo.Parameters.Params.Channel[i].Used)
                        {
                            miListAut[i] = new VelretorMenuItem();
                            miListAut[i].ItemIndex = i;
                            miListAut[i].Command += miListAut_Command;
                            miListAut[i].Click += miListAut_Click;
                            miListAut[i].Text = ((MenuItem)miRunAut).Text + "\r\nCH" + (i+1);
                            ((Menu)miRunAut).MenuItems.Add(miListAut[i]);
                        }
                    }
                }
            }

            if (chNameList == null)
                chNameList = new List<string>();

            if (bEditorForMDI)
                miRunAut.Enabled = false;
            else
                miRunAut.Enabled = true;
            base.OnLoad(e);
            bLoad = true;
        }

        /// <summary>
        /// Zeichnen und bei Erstdurchlauf Datei laden
        /// </summary>
        /// <param name="e">Zeichenparameter</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (bFirstPaint)
            {
                bFirstPaint = false;
                SetOpenFile();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Control && !e.Alt)
            {
                if (e.KeyCode == Keys.S) //import strg-s
                    miFileSave_Command();
            }
            base.OnKeyDown(e);
        }

        private void miRunAut_Command()
        {
            // check if program is loaded
            if (!bEditorForMDI && fileName != "")
                SetProgramName(true, fileName, iChannelNr);
        }

        private void miListAut_Click(object sender, EventArgs e)
        {
            int index = ((VelretorMenuItem)sender).ItemIndex;
            iChannelNr = index;
            miRunAut_Command();
        }

        private void miListAut_Command()
        {
        }

        protected virtual void SetProgramName(bool aut, string filename, int iCh)
        {
        }

        //ab hier Menufunktionen

        /// <summary>
        /// File-Menu
        /// </summary>
        private void miFile_Command()
        {
            if (bEditorForMDI)
                miFileSave_Command();
        }

        /// <summary>
        /// Neue Datei
        /// </summary>
        private void miFileNew_Command()
        {
            VELRETORDialogResult MBRslt = WantToSave();
            if (MBRslt == VELRETORDialogResult.Cancel)
                return;
            if (MBRslt == VELRETORDialogResult.Yes)
                miFileSave_Command();
            if (fileName != "")
            {
                InitStartPos = 0;
                if (Comment != "")
                    Comment = "";
                else
                    SetOpenFile();
                Text = ResourceMain.EditorCaption + ResourceMain.EditorNoname;
            }
            else
            {
                InitStartPos = 0;
                SetOpenFile();
                Text = ResourceMain.EditorCaption + ResourceMain.EditorNoname;
            }
        }

        /// <summary>
        /// Öffne Datei
        /// </summary>
        private void miFileOpen_Command()
        {
            try
            {
                VELRETORDialogResult MBRslt = WantToSave();
                if (MBRslt == VELRETORDialogResult.Cancel)
                    return;
                if (MBRslt == VELRETORDialogResult.Yes)
                    miFileSave_Command();
                if (this.velretorOpenFileDialog.ShowDialog() == DialogResult.OK)
                {
                    VELRETOREventClass.EventSetMsgFromCSharpFire(Index, 9, 125,
                        ResourceMain.FileDialogOpen + ": '" + velretorOpenFileDialog.FileName + "'");
                    InitStartPos = 0;
                    string newfilename = velretorOpenFileDialog.FileName; //fileName erst nach erfolgreichem Öffnen
                    if (Comment != newfilename)
                    {
                        Comment = newfilename;
                    }
                    else
                        SetOpenFile();
                    bNoSaved = true;
                }
            }
            catch (Exception ex)
            {
                //CrashReport
                string errMsg = Config.GetMemoryException(ex);
                errMsg = errMsg + " - " + ex.StackTrace; // StackTrace for Loggerfile
                VELRETOREventClass.EventSetMsgFromCSharpFire(0, 9, 902, errMsg);
                try { VELRETORMessageBox.Show((VELRETORFormBase)null, errMsg); }
                catch { }
            }
        }

        /// <summary>
        /// Speichern ohne Dialog
        /// </summary>
        private void miFileSave_Command()
        {
            try
            {
                if (bNoSaved)
                    return;
                if (!enableSave)
                {
                    EventSaveChangeFire(125, ResourceMain.SaveFailed + ": " + ResourceMain.CopyNoAuthorization + " (" + securityValue + ") '" + fileName + "'");
                    VELRETORMessageBox.Show(this, ResourceMain.CopyNoAuthorization);
                    if (softkeyForm != null)
                        softkeyForm.GetPermissionsForForm(this, securityValue - 1);
                    return;
                }
 
                if (AlnoTo.Common.State.NCAccessProtect[1])
                {
                    VELRETORMessageBox.Show(this, CommonText.TextAccessPlc + "\r\n" + CommonText.TextAccessPlcPRGE);
                    return;
                }

                string filenameref = fileName;
                FileInfo fi = null;

                if (fileName == "")
                {
                    //---neue Datei anlegen---
                    if (this.velretorSaveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        string tmp = "";
                        if (velretorSaveFileDialog.FilterIndex == 1)
                            tmp = ".prg";
                        if (velretorSaveFileDialog.FilterIndex == 2)
                            tmp = ".velretor";
                        if (velretorSaveFileDialog.FilterIndex == 3)
                            tmp = ".txt"; //.txt vorher .nc
                        fileName = velretorSaveFileDialog.FileName;
                        if (fileName.Length < tmp.Length || fileName.Substring(fileName.Length - tmp.Length).ToLower() != tmp.ToLower())
                            fileName = fileName + tmp; //Dateiendung anhängen falls neues Programm und keine Erweiterung angegeben
                    }
                    //----------------------------------
                }
                else
                {
                    //---prüfen beim Editor im MDI-Modus ob er gespeichert werden darf ---
                    fi = new FileInfo(fileName);
                    if (fi.Exists)
                    {
                        //Endung sollte 'prg','velretor' oder 'txt' sein
                        string strExt = fi.Extension.ToLower();
                        if (!(strExt == ".prg" || strExt == ".velretor" || strExt == ".nc" || strExt == ".txt" ||
                            strExt == ".ini" || strExt == ".btn" || strExt == ".mcd" || strExt == ".mes"))
                        {
                            VELRETORMessageBox.Show(this, fileName + "\r\n" + ResourceMain.EditorCannotSave);
                            return;
                        }
                    }
                }

                if (fileName != "")
                {
                    //Security vorbei?
                    fi = new FileInfo(fileName);
                    if (fi.Exists)
                    {
                        if ((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            VELRETORMessageBox.Show(this, ResourceMain.EditorOnlyRead);
                            return;
                        }

                        if (AlnoTo.Common.State.NCAccessProtect[0])
                        {
                            VELRETORMessageBox.Show(this, CommonText.TextAccessPlc + "\r\n" + CommonText.TextAccessPlcDIR);
                            return;
                        }
                    }

                    if (!SaveVerify(fileName))
                    {
                        fileName = filenameref;
                        return;
                    }

                    //Speichern des Programmes und setzen der Bezeichnung der neuen Datei
                    if (velretorEditor.SaveFile(true, fileName))
                    {
                        bNoSaved = true;
                        if (fileName != "")
                            Text = strMDI + ResourceMain.EditorCaption + fileName;
                        else
                            Text = strMDI + ResourceMain.EditorCaption + ResourceMain.EditorNoname;
                        VELRETOREventClass.EventFileModifiedFire(fileName, true);
                        EventSaveChangeFire(125, ResourceMain.Security_sSaving + " '" + fileName + "'");
                    }
                    else
                    {
                        EventSaveChangeFire(125, ResourceMain.SaveFailed + " '" + fileName + "'");
                        fileName = filenameref;
                        VELRETORMessageBox.Show(this, ResourceMain.EditorNoSave + "\r\n" + velretorEditor.TextError);
                    }
                }
            }
            catch (Exception ex)
            {
                //CrashReport
                string errMsg = Config.GetMemoryException(ex);
                errMsg = errMsg + " - " + ex.StackTrace; // StackTrace for Loggerfile
                VELRETOREventClass.EventSetMsgFromCSharpFire(0, 9, 902, errMsg);
                try { VELRETORMessageBox.Show((VELRETORFormBase)null, errMsg); }
                catch { }
            }
        }

        /// <summary>
        /// Speichern mit Dialog
        /// </summary>
        private void miFileSaveas_Command()
        {
            try
            {
                if (!enableSave)
                {
                    EventSaveChangeFire(125, ResourceMain.SaveFailed + ": " + ResourceMain.CopyNoAuthorization + " (" + securityValue + ") '" + fileName + "'");
                    VELRETORMessageBox.Show(this, ResourceMain.CopyNoAuthorization);
                    return;
                }

                if (AlnoTo.Common.State.NCAccessProtect[1])
                {
                    VELRETORMessageBox.Show(this, CommonText.TextAccessPlc + "\r\n" + CommonText.TextAccessPlcPRGE);
                    return;
                }
                string filenameref = fileName;
                velretorSaveFileDialog.InitialDirectory = Comment; //Verzeichnis aufsuchen einstellen im Dialog
                if (Comment != "") // properties of actual filename
                {
                    DirectoryInfo di = new DirectoryInfo(Comment);
                    velretorSaveFileDialog.InitialDirectory = di.Parent.FullName;
                    if (di.Extension.ToLower() == ".prg")
                        velretorSaveFileDialog.FilterIndex = 1;
                    else if (di.Extension.ToLower() == ".velretor")
                        velretorSaveFileDialog.FilterIndex = 2;
                    else 
                        velretorSaveFileDialog.FilterIndex = 3;

                    velretorSaveFileDialog.FileName = di.Name;
                }
                if (this.velretorSaveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string strExt = "";
                    FileInfo fi = null;
                    if (velretorSaveFileDialog.FilterIndex == 1)
                        strExt = ".prg";
                    if (velretorSaveFileDialog.FilterIndex == 2)
                        strExt = ".velretor";
                    if (velretorSaveFileDialog.FilterIndex == 3)
                        strExt = ".txt"; //.txt, vorher .nc
                    fileName = velretorSaveFileDialog.FileName;
                    if (fileName.Length < strExt.Length || fileName.Substring(fileName.Length - strExt.Length).ToLower() != strExt.ToLower())
                        fileName = fileName + strExt; //Dateiendung anhängen falls neues Programm und keine Erweiterung angegeben

                    //Prüfen beim Editor im MDI-Modus ob er gespeichert werden darf
                    fi = new FileInfo(fileName);
                    if (fi.Exists)
                    {
                        if ((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            VELRETORMessageBox.Show(this, ResourceMain.EditorOnlyRead);
                            return;
                        }

                        if (AlnoTo.Common.State.NCAccessProtect[0])
                        {
                            VELRETORMessageBox.Show(this, CommonText.TextAccessPlc + "\r\n" + CommonText.TextAccessPlcDIR);
                            return;
                        }
                    }

                    //Security vorbei?
                    if (!SaveVerify(fileName))
                    {
                        fileName = filenameref;
                        return;
                    }

                    //Speichern des Programmes und setzen der Bezeichnung der neuen Datei
                    if (velretorEditor.SaveFile(true, fileName))
                    {
                        bNoSaved = true;
                        if (fileName != "")
                            Text = strMDI + ResourceMain.EditorCaption + fileName;
                        else
                            Text = strMDI + ResourceMain.EditorCaption + ResourceMain.EditorNoname;
                        base.Comment = fileName;
                        VELRETOREventClass.EventFileModifiedFire(fileName, fi.Exists);
                        EventSaveChangeFire(125, ResourceMain.Security_sSaving + " '" + fileName + "'");
                    }
                    else
                    {
                        EventSaveChangeFire(125, ResourceMain.SaveFailed + " '" + fileName + "'");
                        fileName = filenameref;
                        VELRETORMessageBox.Show(this, ResourceMain.EditorNoSave + "\r\n" + velretorEditor.TextError);
                    }
                }
            }
            catch (Exception ex)
            {
                //CrashReport
                string errMsg = Config.GetMemoryException(ex);
                errMsg = errMsg + " - " + ex.StackTrace; // StackTrace for Loggerfile
                VELRETOREventClass.EventSetMsgFromCSharpFire(0, 9, 902, errMsg);
                try { VELRETORMessageBox.Show((VELRETORFormBase)null, errMsg); }
                catch { }
            }
        }

        /// <summary>
        /// Edit-Auswahl bzw. Einfüge-Auswahl anzeigen
        /// </summary>
        private void miEdit_Command()
        {
            if (miFileNew.Enabled)
                miEditPaste.Enabled = GetIsPasteText();
        }

        /// <summary>
        /// Undo
        /// </summary>
        private void miEditUndo_Command()
        {
            velretorEditor.Undo();
        }

        /// <summary>
        /// Cut
        /// </summary>
        private void miEditCut_Command()
        {
            if (velretorEditor.SelectedText != "")
            {
                System.Windows.Forms.Clipboard.SetDataObject(velretorEditor.SelectedText);
                miEditPaste.Enabled = true;
                velretorEditor.TextInsert("");
            }
        }

        /// <summary>
        /// Copy
        /// </summary>
        private void miEditCopy_Command()
        {
            if (velretorEditor.SelectedText != "")
            {
                System.Windows.Forms.Clipboard.SetDataObject(velretorEditor.SelectedText);
                miEditPaste.Enabled = true;
            }
        }

        /// <summary>
        /// Paste
        /// </summary>
        private void miEditPaste_Command()
        {
            System.Windows.Forms.IDataObject iData = System.Windows.Forms.Clipboard.GetDataObject();
            if (iData.GetDataPresent(System.Windows.Forms.DataFormats.Text))
            {
                velretorEditor.TextInsert((String)(iData.GetData(System.Windows.Forms.DataFormats.Text)));
            }
        }

        /// <summary>
        /// Select
        /// </summary>
        private void miEditSelAll_Command()
        {
            velretorEditor.SelectAll();
        }

        /// <summary>
        /// Suchfeld anzeigen
        /// </summary>
        private void miEditSearch_Command()
        {
            SearchEnable(true);
        }

        /// <summary>
        /// Suchfeld ausschalten
        /// </summary>
        private void miEditSearch_EscapePressed()
        {
            SearchEnable(false);
        }

        /// <summary>
        /// Suche nächstes Auftreten
        /// </summary>
        private void miSearchNext_Command()
        {
            VisibleSearchStart();
            if (!velretorEditor.Focused)
                velretorEditor.Focus();
            if (!SearchNext(textBoxWhat.Text))
                VELRETORMessageBox.Show(this, ResourceMain.EditorTextNotFound);
            VisibleSearchEnd();
        }

        /// <summary>
        /// Suche rückwärts das erste Auftreten
        /// </summary>
        private void miSearchLast_Command()
        {
            VisibleSearchStart();
            if (!velretorEditor.Focused)
                velretorEditor.Focus();
            if (!SearchPrev(textBoxWhat.Text))
                VELRETORMessageBox.Show(this, ResourceMain.EditorTextNotFound);
            VisibleSearchEnd();
        }

        /// <summary>
        /// Ersetze einmal text
        /// </summary>
        private void miSearchRepl_Command()
        {
            VisibleSearchStart();
            searchClass = new SearchEditorClass(this, textBoxWhat.Text, textBoxWhereto.Text);
            searchClass.SearchPrev = searchPrev;
            if (tSearch != null)
            {
                tSearch.Abort();
                tSearch = new Thread(searchClass.DoWork);
            }
            else
                tSearch = new Thread(searchClass.DoWork);
            tSearch.Priority = ThreadPriority.BelowNormal;
            tSearch.Name = "EditorSearchThread" + Index;
            tSearch.Start();
        }

        /// <summary>
        /// Ersetze alle text
        /// </summary>
        private void miSearchReplAll_Command()
        {
            VisibleSearchStart();
            if (searchClass != null && searchClass.WorkRun)
            {
                searchClass.WorkBreak = true;
            }
            this.searchClass = new SearchEditorClass(this, textBoxWhat.Text, textBoxWhereto.Text);
            this.searchClass.SearchPrev = searchPrev;
            this.searchClass.SearchAll = true;
            if (tSearch != null)
            {
                tSearch.Abort();
                this.tSearch = new Thread(searchClass.DoWork);
            }
            else
                this.tSearch = new Thread(searchClass.DoWork);
            tSearch.Priority = ThreadPriority.BelowNormal;
            tSearch.Name = "EditorSearchAThread" + Index;
            tSearch.Start();
        }

        /// <summary>
        /// Suche abbrechen
        /// </summary>
        private void miSearchCancel_Command()
        {
            if (searchClass != null && searchClass.WorkRun)
            {
                searchClass.WorkBreak = true;
            }
            VisibleSearchEnd();
            SearchEnable(false);
            skeyAllMenu.ActiveMenu = skeyAllMenu.MenuValue.MenuItems[1];
            if (softkeyForm != null)
                softkeyForm.softkey.ChangeText();
        }

        /// <summary>
        /// Einfügen Menu
        /// </summary>
        private void miInsert_Command()
        {
        }

        /// <summary>
        /// Einfügen Mix
        /// </summary>
        private void miInsMix_Command()
        {
        }

        /// <summary>
        /// Nr in Text einfügen
        /// </summary>
        private void miInsNumber_Command()
        {
            velretorEditor.TextForefrontInsert("N" + velretorEditor.GetRowNumber);
        }

        /// <summary>
        /// Date in Text einfügen
        /// </summary>
        private void miInsDate_Command()
        {
            velretorEditor.TextInsert(System.DateTime.Now.ToString(Language.GetDateTimeFormat));
        }

        /// <summary>
        /// While in Text einfügen
        /// </summary>
        private void miInsWhile_Command()
        {
            velretorEditor.TextInsert("WHILE");
        }

        /// <summary>
        /// Do in Text einfügen
        /// </summary>
        private void miInsDO_Command()
        {
            velretorEditor.TextInsert("DO");
        }

        /// <summary>
        /// End in Text einfügen
        /// </summary>
        private void miInsEND_Command()
        {
            velretorEditor.TextInsert("END");
        }

        /// <summary>
        /// Bprnt in Text einfügen
        /// </summary>
        private void miInsBprnt_Command()
        {
            velretorEditor.TextInsert("BPRNT");
        }

        /// <summary>
        /// Dprnt in Text einfügen
        /// </summary>
        private void miInsDprnt_Command()
        {
            velretorEditor.TextInsert("DPRNT");
        }

        /// <summary>
        /// Popen in Text einfügen
        /// </summary>
        private void miInsPopen_Command()
        {
            velretorEditor.TextInsert("POPEN");
        }

        /// <summary>
        /// Pclos in Text einfügen
        /// </summary>
        private void miInsPclos_Command()
        {
            velretorEditor.TextInsert("PCLOS");
        }

        /// <summary>
        /// Setvn in Text einfügen
        /// </summary>
        private void miInsSetvn_Command()
        {
            velretorEditor.TextInsert("SETVN");
        }

        private void miInsCond_Command()
        {
        }

        /// <summary>
        /// IF in Text einfügen
        /// </summary>
        private void miInsIF_Command()
        {
            velretorEditor.TextInsert("IF");
        }

        /// <summary>
        /// LT in Text einfügen
        /// </summary>
        private void miInsLT_Command()
        {
            velretorEditor.TextInsert("LT");
        }

        /// <summary>
        /// LE in Text einfügen
        /// </summary>
        private void miInsLE_Command()
        {
            velretorEditor.TextInsert("LE");
        }

        /// <summary>
        /// EQ in Text einfügen
        /// </summary>
        private void miInsEQ_Command()
        {
            velretorEditor.TextInsert("EQ");
        }

        /// <summary>
        /// NE in Text einfügen
        /// </summary>
        private void miInsNE_Command()
        {
            velretorEditor.TextInsert("NE");
        }

        /// <summary>
        /// GE in Text einfügen
        /// </summary>
        private void miInsGE_Command()
        {
            velretorEditor.TextInsert("GE");
        }

        /// <summary>
        /// GT in Text einfügen
        /// </summary>
        private void miInsGT_Command()
        {
            velretorEditor.TextInsert("GT");
        }

        /// <summary>
        /// GOTO in Text einfügen
        /// </summary>
        private void miInsGOTO_Command()
        {
            velretorEditor.TextInsert("GOTO");
        }

        /// <summary>
        /// THEN in Text einfügen
        /// </summary>
        private void miInsTHEN_Command()
        {
            velretorEditor.TextInsert("THEN");
        }

        /// <summary>
        /// #10 in Text einfügen
        /// </summary>
        private void miIns10_Command()
        {
        }

        private void miInsOpr_Command()
        {
        }

        /// <summary>
        /// ABS in Text einfügen
        /// </summary>
        private void miInsABS_Command()
        {
            velretorEditor.TextInsert("ABS");
        }

        /// <summary>
        /// BIN in Text einfügen
        /// </summary>
        private void miInsBIN_Command()
        {
            velretorEditor.TextInsert("BIN");
        }

        /// <summary>
        /// BCD in Text einfügen
        /// </summary>
        private void miInsBCD_Command()
        {
            velretorEditor.TextInsert("BCD");
        }

        /// <summary>
        /// FIX in Text einfügen
        /// </summary>
        private void miInsFIX_Command()
        {
            velretorEditor.TextInsert("FIX");
        }

        /// <summary>
        /// FUP in Text einfügen
        /// </summary>
        private void miInsFUP_Command()
        {
            velretorEditor.TextInsert("FUP");
        }

        /// <summary>
        /// NOT in Text einfügen
        /// </summary>
        private void miInsNOT_Command()
        {
            velretorEditor.TextInsert("NOT");
        }

        /// <summary>
        /// OR in Text einfügen
        /// </summary>
        private void miInsOR_Command()
        {
            velretorEditor.TextInsert("OR");
        }

        /// <summary>
        /// XOR in Text einfügen
        /// </summary>
        private void miInsXOR_Command()
        {
            velretorEditor.TextInsert("XOR");
        }

        /// <summary>
        /// AND in Text einfügen
        /// </summary>
        private void miInsAND_Command()
        {
            velretorEditor.TextInsert("AND");
        }

        /// <summary>
        /// MOD in Text einfügen
        /// </summary>
        private void miInsMOD_Command()
        {
            velretorEditor.TextInsert("MOD");
        }

        private void miInsFnc_Command()
        {
        }

        /// <summary>
        /// SIN in Text einfügen
        /// </summary>
        private void miInsSIN_Command()
        {
            velretorEditor.TextInsert("SIN");
        }

        /// <summary>
        /// COS in Text einfügen
        /// </summary>
        private void miInsCOS_Command()
        {
            velretorEditor.TextInsert("COS");
        }

        /// <summary>
        /// TAN in Text einfügen
        /// </summary>
        private void miInsTAN_Command()
        {
            velretorEditor.TextInsert("TAN");
        }

        /// <summary>
        /// EXP in Text einfügen
        /// </summary>
        private void miInsEXP_Command()
        {
            velretorEditor.TextInsert("EXP");
        }

        /// <summary>
        /// ASIN in Text einfügen
        /// </summary>
        private void miInsASIN_Command()
        {
            velretorEditor.TextInsert("ASIN");
        }

        /// <summary>
        /// ACOS in Text einfügen
        /// </summary>
        private void miInsACOS_Command()
        {
            velretorEditor.TextInsert("ACOS");
        }

        /// <summary>
        /// ATAN in Text einfügen
        /// </summary>
        private void miInsATAN_Command()
        {
            velretorEditor.TextInsert("ATAN");
        }

        /// <summary>
        /// LN in Text einfügen
        /// </summary>
        private void miInsLN_Command()
        {
            velretorEditor.TextInsert("LN");
        }

        /// <summary>
        /// SQRT in Text einfügen
        /// </summary>
        private void miInsSQRT_Command()
        {
            velretorEditor.TextInsert("SQRT");
        }

        /// <summary>
        /// Koordinaten-Select-Schimate in Text einfügen
        /// </summary>
        private void miInsCoord_Command()
        {
            // Kanalachsen in Liste laden
            if (chNameList == null)
                chNameList = new List<string>();
            if (chAxisNameSelectList == null)
                chAxisNameSelectList = new List<List<AxisNameSelect>>();
            GetFullAxisName();

            VELRETORCoordSelectForm dlg = new VELRETORCoordSelectForm(this, chAxisNameSelectList, chNameList);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                List<bool> bAxisList =  new List<bool>();
                int iCount = dlg.GetFormPropCount() ;
                for (int i = 0; i < iCount; i++)
                {
                    if (dlg.GetFormProperties(i) == "True")
                        bAxisList.Add(true);
                    else
                        bAxisList.Add(false);
                }
                string sSchimate = SetAxisCoordPaste(dlg.ChannelIndex, bAxisList);
                velretorEditor.TextInsert(sSchimate);
                bAxisList.Clear();
                bAxisList = null;
            }
        }

        /// <summary>
        /// Nummerierung in Text einfügen
        /// </summary>
        private void miNr_Command()
        {
        }

        /// <summary>
        /// Ausführung Dialog Renummerierung
        /// </summary>
        private void miNrRenum_Command()
        {
            if (fRenumber == null || fRenumber.DisposedForm)
                fRenumber = new RenumberForm(this);
            fRenumber.ShowWindow();
        }

        /// <summary>
        /// Abbruch der Nummerierung
        /// </summary>
        private void miNrCancel_Command()
        {
            if (searchClass != null && searchClass.WorkRun)
            {
                searchClass.WorkBreak = true;
            }
            VisibleSearchEnd();
            SearchEnable(false);
            if (softkeyForm != null)
                softkeyForm.softkey.ChangeText();
        }

        /// <summary>
        /// automatisches einfügen der Nr nach RETURN
        /// </summary>
        private void miNrAuto_Command()
        {
            velretorEditor.TextAutoNumber = miNrAuto.Checked;
        }

        /// <summary>
        /// Umbruch nach Blockende automatisch
        /// </summary>
        private void miSetBlockBreak_Command()
        {
            velretorEditor.WordWrap = miSetBlockBreak.Checked;
        }

        /// <summary>
        /// Schriftart
        /// </summary>
        private void miEditOpFont_Command()
        {
        }

        /// <summary>
        /// kleine Schrift
        /// </summary>
        private void miSetSmall_Command()
        {
            Font = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Regular);
        }

        /// <summary>
        /// mittlere Schrift
        /// </summary>
        private void miSetMiddle_Command()
        {
            Font = new Font(FontFamily.GenericSansSerif, 13, FontStyle.Regular);
        }

        /// <summary>
        /// große Schrift
        /// </summary>
        private void miSetBlock_Command()
        {
            Font = new Font(FontFamily.GenericSansSerif, 16, FontStyle.Regular);
        }

        /// <summary>
        /// Schriftart auswählen
        /// </summary>
        private void miSetCustom_Command()
        {
            velretorFontDialog.ShowDialog();
        }

        private void miEditOpHelp_Command()
        {
        }

        /// <summary>
        /// auf Archive einstellen
        /// </summary>
        private void miPropArchive_Command()
        {
            if (securityValue <= 3)
            {
                if (!SetAttributes(FileAttributes.Archive))
                    miPropArchive.Checked = !miPropArchive.Checked;
            }
            else
                miPropArchive.Checked = !miPropArchive.Checked;
        }

        /// <summary>
        /// auf Read einstellen
        /// </summary>
        private void miPropRead_Command()
        {
            if (securityValue <= 3)
            {
                if (!SetAttributes(FileAttributes.ReadOnly))
                    miPropRead.Checked = !miPropRead.Checked;
            }
            else
                miPropRead.Checked = !miPropRead.Checked;
        }

        /// <summary>
        /// Hidden attribut einstellen
        /// </summary>
        private void miPropHidden_Command()
        {
            if (securityValue <= 1)
            {
                if (!SetAttributes(FileAttributes.Hidden))
                    miPropHidden.Checked = !miPropHidden.Checked;
            }
            else
                miPropHidden.Checked = !miPropHidden.Checked;
        }

        /// <summary>
        /// system attribut einstellen
        /// </summary>
        private void miPropSystem_Command()
        {
            if (securityValue == 0)
            {
                if (!SetAttributes(FileAttributes.System))
                    miPropSystem.Checked = !miPropSystem.Checked;
            }
            else
                miPropSystem.Checked = !miPropSystem.Checked;
        }

        /// <summary>
        /// Rückgabe einer Schematechnik in einen string für eine Kooordinatenangabe
        /// </summary>
        /// <param name="bAxisList">List für Achsen</param>
        /// <returns>String für den Editor</returns>
        protected virtual string SetAxisCoordPaste(int iCh, List<bool> bAxisList)
        {
            return "";
        }

        /// <summary>
        /// Namens der aller Achsen ermitteln für Edit-> Insert
        /// </summary>
        protected virtual void GetFullAxisName()
        { }

        /// <summary>
        /// Start des Suchthreads zum Nummerieren
        /// </summary>
        /// <param name="chStart">Sartzeichen (zu suchendes Zeichen)</param>
        /// <param name="nextString">zu ersetztes Zeichen</param>
        /// <param name="iNrStart">Startnummer</param>
        /// <param name="iNrStep">Schrittweite für Nummeriervorgang</param>
        public void TextRenumbering(char chStart, string nextString, Int32 iNrStart, Int32 iNrStep)
        {
            VisibleSearchStart();
            if (searchClass != null && searchClass.WorkRun)
            {
                searchClass.WorkBreak = true;
            }
            searchClass = new SearchEditorClass(this, chStart.ToString(), nextString);
            searchClass.SetSelectPos(velretorEditor.SelectionStart, velretorEditor.SelectionLength, velretorEditor.TextLength);
            searchClass.NumberSearch = true;
            searchClass.NumberStart = iNrStart;
            searchClass.NumberStep = iNrStep;
            if (tSearch != null)
            {
                tSearch.Abort();
                tSearch = new Thread(searchClass.DoWork);
            }
            else
                tSearch = new Thread(searchClass.DoWork);
            tSearch.Priority = ThreadPriority.BelowNormal;
            tSearch.Name = "EditorSearchNThread" + Index;
            tSearch.Start();
        }

        /// <summary>
        /// Menu sperren für Suche.
        /// </summary>
        private void VisibleSearchStart()
        {
            EnabledMenu(false);
            velretorEditor.TextMessage = ResourceMain.ViewSearchRun;
        }

        /// <summary>
        /// Menu freigeben nach Suche
        /// </summary>
        private void VisibleSearchEnd()
        {
            //Menu wieder sichtbar
            EnabledMenu(true);
            velretorEditor.ScrollToCaret();
            velretorEditor.TextMessage = "";
            if (softkeyForm != null)
                softkeyForm.softkey.ChangeText();
        }

        /// <summary>
        /// Untermenus aktivieren/deaktivieren
        /// </summary>
        /// <param name="enabled">true-Sichtbar/false-nicht Sichtbar</param>
        private void EnabledMenu(bool enabled)
        {
            miEditCopy.Enabled = enabled;
            miEditCut.Enabled = enabled;
            if (enabled)
                miEditPaste.Enabled = GetIsPasteText();
            else
                miEditPaste.Enabled = enabled;
            miEditUndo.Enabled = enabled;
            miEditSelAll.Enabled = enabled;

            miSearchLast.Enabled = enabled;
            miSearchNext.Enabled = enabled;
            miSearchRepl.Enabled = enabled;
            miSearchReplAll.Enabled = enabled;
            miNrRenum.Enabled = enabled;

            miFileNew.Enabled = enabled;
            miFileOpen.Enabled = enabled;
            miFileSave.Enabled = enabled;
            miFileSaveas.Enabled = enabled;
            miInsABS.Enabled = enabled;
            miInsACOS.Enabled = enabled;
            miInsAND.Enabled = enabled;
            miInsASIN.Enabled = enabled;
            miInsATAN.Enabled = enabled;
            miInsBCD.Enabled = enabled;
            miInsBIN.Enabled = enabled;
            miInsBprnt.Enabled = enabled;
            miInsCond.Enabled = enabled;
            miInsCoord.Enabled = enabled;
            miInsCOS.Enabled = enabled;
            miInsDate.Enabled = enabled;
            miInsDO.Enabled = enabled;
            miInsDprnt.Enabled = enabled;
            miInsEND.Enabled = enabled;
            miInsEQ.Enabled = enabled;
            miInsEXP.Enabled = enabled;
            miInsFIX.Enabled = enabled;
            miInsFnc.Enabled = enabled;
            miInsFUP.Enabled = enabled;
            miInsGE.Enabled = enabled;
            miInsGOTO.Enabled = enabled;
            miInsGT.Enabled = enabled;
            miInsIF.Enabled = enabled;
            miInsLE.Enabled = enabled;
            miInsLN.Enabled = enabled;
            miInsLT.Enabled = enabled;
            miInsMix.Enabled = enabled;
            miInsMOD.Enabled = enabled;
            miInsNE.Enabled = enabled;
            miInsNOT.Enabled = enabled;
            miInsNumber.Enabled = enabled;
            miInsOpr.Enabled = enabled;
            miInsOR.Enabled = enabled;
            miInsPclos.Enabled = enabled;
            miInsPopen.Enabled = enabled;
            miInsSetvn.Enabled = enabled;
            miInsSIN.Enabled = enabled;
            miInsSQRT.Enabled = enabled;
            miInsTAN.Enabled = enabled;
            miInsTHEN.Enabled = enabled;
            miInsWhile.Enabled = enabled;
            miInsXOR.Enabled = enabled;
            miSetBlock.Enabled = enabled;
        }

        /// <summary>
        /// Stellt fest ob der ClipboardInhalt einfügbar ist.
        /// </summary>
        /// <returns>true wenn Objekt im ClipboardInhalt einfügbar ist.</returns>
        private bool GetIsPasteText()
        {
            System.Windows.Forms.IDataObject iData = System.Windows.Forms.Clipboard.GetDataObject();
            return iData != null && iData.GetDataPresent(System.Windows.Forms.DataFormats.Text);
        }

        /// <summary>
        /// IStuff entsorgen
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            if (disposing)
                GC.SuppressFinalize(this);
            base.Dispose(disposing);
        }

        protected void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditorWnd));
            this.velretorFontDialog = new NCTlib.VELRETORFontDialog(this.components);
            this.velretorOpenFileDialog = new CalraDor.FileDialogOpenNew(this.components);
            this.velretorSaveFileDialog = new CalraDor.FileDialogSaveNew(this.components);
            this.velretorEditor = new NCTlib.VELRETOREditor();
            this.miFile = new NCTlib.VelretorMenuItem();
            this.miFileNew = new NCTlib.VelretorMenuItem();
            this.miFileOpen = new NCTlib.VelretorMenuItem();
            this.miFileSave = new NCTlib.VelretorMenuItem();
            this.miFileSaveas = new NCTlib.VelretorMenuItem();
            this.miEdit = new NCTlib.VelretorMenuItem();
            this.miEditUndo = new NCTlib.VelretorMenuItem();
            this.miEditCut = new NCTlib.VelretorMenuItem();
            this.miEditCopy = new NCTlib.VelretorMenuItem();
            this.miEditPaste = new NCTlib.VelretorMenuItem();
            this.miEditSelAll = new NCTlib.VelretorMenuItem();
            this.miEditSearch = new NCTlib.VelretorMenuItem();
            this.miSearchNext = new NCTlib.VelretorMenuItem();
            this.miSearchLast = new NCTlib.VelretorMenuItem();
            this.miSearchRepl = new NCTlib.VelretorMenuItem();
            this.miSearchReplAll = new NCTlib.VelretorMenuItem();
            this.miSearchCancel = new NCTlib.VelretorMenuItem();
            this.miInsert = new NCTlib.VelretorMenuItem();
            this.miInsMix = new NCTlib.VelretorMenuItem();
            this.miInsNumber = new NCTlib.VelretorMenuItem();
            this.miInsDate = new NCTlib.VelretorMenuItem();
            this.miInsWhile = new NCTlib.VelretorMenuItem();
            this.miInsDO = new NCTlib.VelretorMenuItem();
            this.miInsEND = new NCTlib.VelretorMenuItem();
            this.miInsBprnt = new NCTlib.VelretorMenuItem();
            this.miInsDprnt = new NCTlib.VelretorMenuItem();
            this.miInsPopen = new NCTlib.VelretorMenuItem();
            this.miInsPclos = new NCTlib.VelretorMenuItem();
            this.miInsSetvn = new NCTlib.VelretorMenuItem();
            this.miInsCond = new NCTlib.VelretorMenuItem();
            this.miInsIF = new NCTlib.VelretorMenuItem();
            this.miInsLT = new NCTlib.VelretorMenuItem();
            this.miInsLE = new NCTlib.VelretorMenuItem();
            this.miInsEQ = new NCTlib.VelretorMenuItem();
            this.miInsNE = new NCTlib.VelretorMenuItem();
            this.miInsGE = new NCTlib.VelretorMenuItem();
            this.miInsGT = new NCTlib.VelretorMenuItem();
            this.miInsGOTO = new NCTlib.VelretorMenuItem();
            this.miInsTHEN = new NCTlib.VelretorMenuItem();
            this.miIns10 = new NCTlib.VelretorMenuItem();
            this.miInsOpr = new NCTlib.VelretorMenuItem();
            this.miInsABS = new NCTlib.VelretorMenuItem();
            this.miInsBIN = new NCTlib.VelretorMenuItem();
            this.miInsBCD = new NCTlib.VelretorMenuItem();
            this.miInsFIX = new NCTlib.VelretorMenuItem();
            this.miInsFUP = new NCTlib.VelretorMenuItem();
            this.miInsNOT = new NCTlib.VelretorMenuItem();
            this.miInsOR = new NCTlib.VelretorMenuItem();
            this.miInsXOR = new NCTlib.VelretorMenuItem();
            this.miInsAND = new NCTlib.VelretorMenuItem();
            this.miInsMOD = new NCTlib.VelretorMenuItem();
            this.miInsFnc = new NCTlib.VelretorMenuItem();
            this.miInsSIN = new NCTlib.VelretorMenuItem();
            this.miInsCOS = new NCTlib.VelretorMenuItem();
            this.miInsTAN = new NCTlib.VelretorMenuItem();
            this.miInsEXP = new NCTlib.VelretorMenuItem();
            this.miInsASIN = new NCTlib.VelretorMenuItem();
            this.miInsACOS = new NCTlib.VelretorMenuItem();
            this.miInsATAN = new NCTlib.VelretorMenuItem();
            this.miInsLN = new NCTlib.VelretorMenuItem();
            this.miInsSQRT = new NCTlib.VelretorMenuItem();
            this.miInsCoord = new NCTlib.VelretorMenuItem();
            this.miNr = new NCTlib.VelretorMenuItem();
            this.miNrRenum = new NCTlib.VelretorMenuItem();
            this.miNrCancel = new NCTlib.VelretorMenuItem();
            this.miNr2 = new NCTlib.VelretorMenuItem();
            this.miNr3 = new NCTlib.VelretorMenuItem();
            this.miNrAuto = new NCTlib.VelretorMenuItem();
            this.miRunAut = new NCTlib.VelretorMenuItem();
            this.miEdit7 = new NCTlib.VelretorMenuItem();
            this.miEdit8 = new NCTlib.VelretorMenuItem();
            this.miEdit9 = new NCTlib.VelretorMenuItem();
            this.miProp = new NCTlib.VelretorMenuItem();
            this.miPropArchive = new NCTlib.VelretorMenuItem();
            this.miPropRead = new NCTlib.VelretorMenuItem();
            this.miPropHidden = new NCTlib.VelretorMenuItem();
            this.miPropSystem = new NCTlib.VelretorMenuItem();
            this.miEditOp2 = new NCTlib.VelretorMenuItem();
            this.miEditOp3 = new NCTlib.VelretorMenuItem();
            this.miEditOp4 = new NCTlib.VelretorMenuItem();
            this.miEditOp5 = new NCTlib.VelretorMenuItem();
            this.miEditOp6 = new NCTlib.VelretorMenuItem();
            this.miEditOp7 = new NCTlib.VelretorMenuItem();
            this.miEditOp8 = new NCTlib.VelretorMenuItem();
            this.miEditOpFont = new NCTlib.VelretorMenuItem();
            this.miSetSmall = new NCTlib.VelretorMenuItem();
            this.miSetMiddle = new NCTlib.VelretorMenuItem();
            this.miSetBlock = new NCTlib.VelretorMenuItem();
            this.miSetCustom = new NCTlib.VelretorMenuItem();
            this.miEditOpHelp = new NCTlib.VelretorMenuItem();
            this.miSetBlockBreak = new NCTlib.VelretorMenuItem();
            this.miEdit6 = new NCTlib.VelretorMenuItem();
            this.ClientPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // captionBar
            // 
            resources.ApplyResources(this.captionBar, "captionBar");
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.velretorEditor);
            resources.ApplyResources(this.ClientPanel, "ClientPanel");
            // 
            // mainMenuVELRETOR
            // 
            this.mainMenuVELRETOR.MenuItems.Add(this.miRunAut);
            this.mainMenuVELRETOR.MenuItems.Add(this.miFile);
            this.mainMenuVELRETOR.MenuItems.Add(this.miEdit);
            this.mainMenuVELRETOR.MenuItems.Add(this.miInsert);
            this.mainMenuVELRETOR.MenuItems.Add(this.miNr);
            this.mainMenuVELRETOR.MenuItems.Add(this.miSetBlockBreak);
            this.mainMenuVELRETOR.MenuItems.Add(this.miEdit7);
            this.mainMenuVELRETOR.MenuItems.Add(this.miEdit8);
            this.mainMenuVELRETOR.MenuItems.Add(this.miEdit9);
            // 
            // mainMenuOperation
            // 
            this.mainMenuOperation.MenuItems.Add(this.miProp);
            this.mainMenuOperation.MenuItems.Add(this.miEditOp2);
            this.mainMenuOperation.MenuItems.Add(this.miEditOp3);
            this.mainMenuOperation.MenuItems.Add(this.miEditOp4);
            this.mainMenuOperation.MenuItems.Add(this.miEditOp5);
            this.mainMenuOperation.MenuItems.Add(this.miEditOp6);
            this.mainMenuOperation.MenuItems.Add(this.miEditOp7);
            this.mainMenuOperation.MenuItems.Add(this.miEditOp8);
            this.mainMenuOperation.MenuItems.Add(this.miEditOpFont);
            this.mainMenuOperation.MenuItems.Add(this.miEditOpHelp);
            // 
            // velretorOpenFileDialog
            // 
            this.velretorOpenFileDialog.FileName = "";
            this.velretorOpenFileDialog.Filter = "";
            this.velretorOpenFileDialog.FilterIndex = 1;
            this.velretorOpenFileDialog.InitialDirectory = "";
            // 
            // velretorSaveFileDialog
            // 
            this.velretorSaveFileDialog.FileName = "";
            this.velretorSaveFileDialog.Filter = "";
            this.velretorSaveFileDialog.FilterIndex = 1;
            this.velretorSaveFileDialog.InitialDirectory = "";
            // 
            // velretorEditor
            // 
            this.velretorEditor.SelectedText = "";
            resources.ApplyResources(this.velretorEditor, "velretorEditor");
            this.velretorEditor.Name = "velretorEditor";
            this.velretorEditor.WordWrap = false;
            // 
            // miFile
            // 
            this.miFile.MenuItems.Add(this.miFileNew);
            this.miFile.MenuItems.Add(this.miFileOpen);
            this.miFile.MenuItems.Add(this.miFileSave);
            this.miFile.MenuItems.Add(this.miFileSaveas);
            resources.ApplyResources(this.miFile, "miFile");
            this.miFile.Type = NCTlib.VelretorMenuItem.tItemMode.Folder;
            this.miFile.Command += new NCTlib.VelretorMenuItem.tCommand(this.miFile_Command);
            // 
            // miFileNew
            // 
            resources.ApplyResources(this.miFileNew, "miFileNew");
            this.miFileNew.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miFileNew.Command += new NCTlib.VelretorMenuItem.tCommand(this.miFileNew_Command);
            // 
            // miFileOpen
            // 
            resources.ApplyResources(this.miFileOpen, "miFileOpen");
            this.miFileOpen.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miFileOpen.Command += new NCTlib.VelretorMenuItem.tCommand(this.miFileOpen_Command);
            // 
            // miFileSave
            // 
            resources.ApplyResources(this.miFileSave, "miFileSave");
            this.miFileSave.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miFileSave.Command += new NCTlib.VelretorMenuItem.tCommand(this.miFileSave_Command);
            // 
            // miFileSaveas
            // 
            resources.ApplyResources(this.miFileSaveas, "miFileSaveas");
            this.miFileSaveas.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miFileSaveas.Command += new NCTlib.VelretorMenuItem.tCommand(this.miFileSaveas_Command);
            // 
            // miEdit
            // 
            this.miEdit.MenuItems.Add(this.miEditUndo);
            this.miEdit.MenuItems.Add(this.miEditCut);
            this.miEdit.MenuItems.Add(this.miEditCopy);
            this.miEdit.MenuItems.Add(this.miEditPaste);
            this.miEdit.MenuItems.Add(this.miEditSelAll);
            this.miEdit.MenuItems.Add(this.miEditSearch);
            resources.ApplyResources(this.miEdit, "miEdit");
            this.miEdit.Type = NCTlib.VelretorMenuItem.tItemMode.Folder;
            this.miEdit.Command += new NCTlib.VelretorMenuItem.tCommand(this.miEdit_Command);
            // 
            // miEditUndo
            // 
            resources.ApplyResources(this.miEditUndo, "miEditUndo");
            this.miEditUndo.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miEditUndo.Command += new NCTlib.VelretorMenuItem.tCommand(this.miEditUndo_Command);
            // 
            // miEditCut
            // 
            resources.ApplyResources(this.miEditCut, "miEditCut");
            this.miEditCut.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miEditCut.Command += new NCTlib.VelretorMenuItem.tCommand(this.miEditCut_Command);
            // 
            // miEditCopy
            // 
            resources.ApplyResources(this.miEditCopy, "miEditCopy");
            this.miEditCopy.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miEditCopy.Command += new NCTlib.VelretorMenuItem.tCommand(this.miEditCopy_Command);
            // 
            // miEditPaste
            // 
            resources.ApplyResources(this.miEditPaste, "miEditPaste");
            this.miEditPaste.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miEditPaste.Command += new NCTlib.VelretorMenuItem.tCommand(this.miEditPaste_Command);
            // 
            // miEditSelAll
            // 
            resources.ApplyResources(this.miEditSelAll, "miEditSelAll");
            this.miEditSelAll.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miEditSelAll.Command += new NCTlib.VelretorMenuItem.tCommand(this.miEditSelAll_Command);
            // 
            // miEditSearch
            // 
            this.miEditSearch.MenuItems.Add(this.miSearchNext);
            this.miEditSearch.MenuItems.Add(this.miSearchLast);
            this.miEditSearch.MenuItems.Add(this.miSearchRepl);
            this.miEditSearch.MenuItems.Add(this.miSearchReplAll);
            this.miEditSearch.MenuItems.Add(this.miSearchCancel);
            resources.ApplyResources(this.miEditSearch, "miEditSearch");
            this.miEditSearch.Type = NCTlib.VelretorMenuItem.tItemMode.Folder;
            this.miEditSearch.Command += new NCTlib.VelretorMenuItem.tCommand(this.miEditSearch_Command);
            this.miEditSearch.EscapePressed += new NCTlib.VelretorMenuItem.tCommand(this.miEditSearch_EscapePressed);
            // 
            // miSearchNext
            // 
            resources.ApplyResources(this.miSearchNext, "miSearchNext");
            this.miSearchNext.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miSearchNext.Command += new NCTlib.VelretorMenuItem.tCommand(this.miSearchNext_Command);
            // 
            // miSearchLast
            // 
            resources.ApplyResources(this.miSearchLast, "miSearchLast");
            this.miSearchLast.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miSearchLast.Command += new NCTlib.VelretorMenuItem.tCommand(this.miSearchLast_Command);
            // 
            // miSearchRepl
            // 
            resources.ApplyResources(this.miSearchRepl, "miSearchRepl");
            this.miSearchRepl.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miSearchRepl.Command += new NCTlib.VelretorMenuItem.tCommand(this.miSearchRepl_Command);
            // 
            // miSearchReplAll
            // 
            resources.ApplyResources(this.miSearchReplAll, "miSearchReplAll");
            this.miSearchReplAll.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miSearchReplAll.Command += new NCTlib.VelretorMenuItem.tCommand(this.miSearchReplAll_Command);
            // 
            // miSearchCancel
            // 
            resources.ApplyResources(this.miSearchCancel, "miSearchCancel");
            this.miSearchCancel.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miSearchCancel.Command += new NCTlib.VelretorMenuItem.tCommand(this.miSearchCancel_Command);
            // 
            // miInsert
            // 
            this.miInsert.MenuItems.Add(this.miInsMix);
            this.miInsert.MenuItems.Add(this.miInsCond);
            this.miInsert.MenuItems.Add(this.miInsOpr);
            this.miInsert.MenuItems.Add(this.miInsFnc);
            this.miInsert.MenuItems.Add(this.miInsCoord);
            resources.ApplyResources(this.miInsert, "miInsert");
            this.miInsert.Type = NCTlib.VelretorMenuItem.tItemMode.Folder;
            this.miInsert.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsert_Command);
            // 
            // miInsMix
            // 
            this.miInsMix.MenuItems.Add(this.miInsNumber);
            this.miInsMix.MenuItems.Add(this.miInsDate);
            this.miInsMix.MenuItems.Add(this.miInsWhile);
            this.miInsMix.MenuItems.Add(this.miInsDO);
            this.miInsMix.MenuItems.Add(this.miInsEND);
            this.miInsMix.MenuItems.Add(this.miInsBprnt);
            this.miInsMix.MenuItems.Add(this.miInsDprnt);
            this.miInsMix.MenuItems.Add(this.miInsPopen);
            this.miInsMix.MenuItems.Add(this.miInsPclos);
            this.miInsMix.MenuItems.Add(this.miInsSetvn);
            resources.ApplyResources(this.miInsMix, "miInsMix");
            this.miInsMix.Type = NCTlib.VelretorMenuItem.tItemMode.Folder;
            this.miInsMix.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsMix_Command);
            // 
            // miInsNumber
            // 
            resources.ApplyResources(this.miInsNumber, "miInsNumber");
            this.miInsNumber.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsNumber.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsNumber_Command);
            // 
            // miInsDate
            // 
            resources.ApplyResources(this.miInsDate, "miInsDate");
            this.miInsDate.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsDate.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsDate_Command);
            // 
            // miInsWhile
            // 
            resources.ApplyResources(this.miInsWhile, "miInsWhile");
            this.miInsWhile.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsWhile.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsWhile_Command);
            // 
            // miInsDO
            // 
            resources.ApplyResources(this.miInsDO, "miInsDO");
            this.miInsDO.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsDO.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsDO_Command);
            // 
            // miInsEND
            // 
            resources.ApplyResources(this.miInsEND, "miInsEND");
            this.miInsEND.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsEND.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsEND_Command);
            // 
            // miInsBprnt
            // 
            resources.ApplyResources(this.miInsBprnt, "miInsBprnt");
            this.miInsBprnt.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsBprnt.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsBprnt_Command);
            // 
            // miInsDprnt
            // 
            resources.ApplyResources(this.miInsDprnt, "miInsDprnt");
            this.miInsDprnt.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsDprnt.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsDprnt_Command);
            // 
            // miInsPopen
            // 
            resources.ApplyResources(this.miInsPopen, "miInsPopen");
            this.miInsPopen.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsPopen.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsPopen_Command);
            // 
            // miInsPclos
            // 
            resources.ApplyResources(this.miInsPclos, "miInsPclos");
            this.miInsPclos.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsPclos.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsPclos_Command);
            // 
            // miInsSetvn
            // 
            resources.ApplyResources(this.miInsSetvn, "miInsSetvn");
            this.miInsSetvn.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsSetvn.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsSetvn_Command);
            // 
            // miInsCond
            // 
            this.miInsCond.MenuItems.Add(this.miInsIF);
            this.miInsCond.MenuItems.Add(this.miInsLT);
            this.miInsCond.MenuItems.Add(this.miInsLE);
            this.miInsCond.MenuItems.Add(this.miInsEQ);
            this.miInsCond.MenuItems.Add(this.miInsNE);
            this.miInsCond.MenuItems.Add(this.miInsGE);
            this.miInsCond.MenuItems.Add(this.miInsGT);
            this.miInsCond.MenuItems.Add(this.miInsGOTO);
            this.miInsCond.MenuItems.Add(this.miInsTHEN);
            this.miInsCond.MenuItems.Add(this.miIns10);
            resources.ApplyResources(this.miInsCond, "miInsCond");
            this.miInsCond.Type = NCTlib.VelretorMenuItem.tItemMode.Folder;
            this.miInsCond.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsCond_Command);
            // 
            // miInsIF
            // 
            resources.ApplyResources(this.miInsIF, "miInsIF");
            this.miInsIF.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsIF.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsIF_Command);
            // 
            // miInsLT
            // 
            resources.ApplyResources(this.miInsLT, "miInsLT");
            this.miInsLT.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsLT.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsLT_Command);
            // 
            // miInsLE
            // 
            resources.ApplyResources(this.miInsLE, "miInsLE");
            this.miInsLE.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsLE.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsLE_Command);
            // 
            // miInsEQ
            // 
            resources.ApplyResources(this.miInsEQ, "miInsEQ");
            this.miInsEQ.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsEQ.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsEQ_Command);
            // 
            // miInsNE
            // 
            resources.ApplyResources(this.miInsNE, "miInsNE");
            this.miInsNE.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsNE.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsNE_Command);
            // 
            // miInsGE
            // 
            resources.ApplyResources(this.miInsGE, "miInsGE");
            this.miInsGE.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsGE.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsGE_Command);
            // 
            // miInsGT
            // 
            resources.ApplyResources(this.miInsGT, "miInsGT");
            this.miInsGT.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsGT.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsGT_Command);
            // 
            // miInsGOTO
            // 
            resources.ApplyResources(this.miInsGOTO, "miInsGOTO");
            this.miInsGOTO.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsGOTO.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsGOTO_Command);
            // 
            // miInsTHEN
            // 
            resources.ApplyResources(this.miInsTHEN, "miInsTHEN");
            this.miInsTHEN.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsTHEN.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsTHEN_Command);
            // 
            // miIns10
            // 
            resources.ApplyResources(this.miIns10, "miIns10");
            this.miIns10.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miIns10.Command += new NCTlib.VelretorMenuItem.tCommand(this.miIns10_Command);
            // 
            // miInsOpr
            // 
            this.miInsOpr.MenuItems.Add(this.miInsABS);
            this.miInsOpr.MenuItems.Add(this.miInsBIN);
            this.miInsOpr.MenuItems.Add(this.miInsBCD);
            this.miInsOpr.MenuItems.Add(this.miInsFIX);
            this.miInsOpr.MenuItems.Add(this.miInsFUP);
            this.miInsOpr.MenuItems.Add(this.miInsNOT);
            this.miInsOpr.MenuItems.Add(this.miInsOR);
            this.miInsOpr.MenuItems.Add(this.miInsXOR);
            this.miInsOpr.MenuItems.Add(this.miInsAND);
            this.miInsOpr.MenuItems.Add(this.miInsMOD);
            resources.ApplyResources(this.miInsOpr, "miInsOpr");
            this.miInsOpr.Type = NCTlib.VelretorMenuItem.tItemMode.Folder;
            this.miInsOpr.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsOpr_Command);
            // 
            // miInsABS
            // 
            resources.ApplyResources(this.miInsABS, "miInsABS");
            this.miInsABS.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsABS.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsABS_Command);
            // 
            // miInsBIN
            // 
            resources.ApplyResources(this.miInsBIN, "miInsBIN");
            this.miInsBIN.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsBIN.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsBIN_Command);
            // 
            // miInsBCD
            // 
            resources.ApplyResources(this.miInsBCD, "miInsBCD");
            this.miInsBCD.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsBCD.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsBCD_Command);
            // 
            // miInsFIX
            // 
            resources.ApplyResources(this.miInsFIX, "miInsFIX");
            this.miInsFIX.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsFIX.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsFIX_Command);
            // 
            // miInsFUP
            // 
            resources.ApplyResources(this.miInsFUP, "miInsFUP");
            this.miInsFUP.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsFUP.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsFUP_Command);
            // 
            // miInsNOT
            // 
            resources.ApplyResources(this.miInsNOT, "miInsNOT");
            this.miInsNOT.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsNOT.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsNOT_Command);
            // 
            // miInsOR
            // 
            resources.ApplyResources(this.miInsOR, "miInsOR");
            this.miInsOR.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsOR.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsOR_Command);
            // 
            // miInsXOR
            // 
            resources.ApplyResources(this.miInsXOR, "miInsXOR");
            this.miInsXOR.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsXOR.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsXOR_Command);
            // 
            // miInsAND
            // 
            resources.ApplyResources(this.miInsAND, "miInsAND");
            this.miInsAND.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsAND.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsAND_Command);
            // 
            // miInsMOD
            // 
            resources.ApplyResources(this.miInsMOD, "miInsMOD");
            this.miInsMOD.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsMOD.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsMOD_Command);
            // 
            // miInsFnc
            // 
            this.miInsFnc.MenuItems.Add(this.miInsSIN);
            this.miInsFnc.MenuItems.Add(this.miInsCOS);
            this.miInsFnc.MenuItems.Add(this.miInsTAN);
            this.miInsFnc.MenuItems.Add(this.miInsEXP);
            this.miInsFnc.MenuItems.Add(this.miInsASIN);
            this.miInsFnc.MenuItems.Add(this.miInsACOS);
            this.miInsFnc.MenuItems.Add(this.miInsATAN);
            this.miInsFnc.MenuItems.Add(this.miInsLN);
            this.miInsFnc.MenuItems.Add(this.miInsSQRT);
            resources.ApplyResources(this.miInsFnc, "miInsFnc");
            this.miInsFnc.Type = NCTlib.VelretorMenuItem.tItemMode.Folder;
            this.miInsFnc.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsFnc_Command);
            // 
            // miInsSIN
            // 
            resources.ApplyResources(this.miInsSIN, "miInsSIN");
            this.miInsSIN.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsSIN.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsSIN_Command);
            // 
            // miInsCOS
            // 
            resources.ApplyResources(this.miInsCOS, "miInsCOS");
            this.miInsCOS.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsCOS.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsCOS_Command);
            // 
            // miInsTAN
            // 
            resources.ApplyResources(this.miInsTAN, "miInsTAN");
            this.miInsTAN.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsTAN.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsTAN_Command);
            // 
            // miInsEXP
            // 
            resources.ApplyResources(this.miInsEXP, "miInsEXP");
            this.miInsEXP.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsEXP.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsEXP_Command);
            // 
            // miInsASIN
            // 
            resources.ApplyResources(this.miInsASIN, "miInsASIN");
            this.miInsASIN.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsASIN.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsASIN_Command);
            // 
            // miInsACOS
            // 
            resources.ApplyResources(this.miInsACOS, "miInsACOS");
            this.miInsACOS.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsACOS.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsACOS_Command);
            // 
            // miInsATAN
            // 
            resources.ApplyResources(this.miInsATAN, "miInsATAN");
            this.miInsATAN.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsATAN.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsATAN_Command);
            // 
            // miInsLN
            // 
            resources.ApplyResources(this.miInsLN, "miInsLN");
            this.miInsLN.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsLN.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsLN_Command);
            // 
            // miInsSQRT
            // 
            resources.ApplyResources(this.miInsSQRT, "miInsSQRT");
            this.miInsSQRT.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsSQRT.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsSQRT_Command);
            // 
            // miInsCoord
            // 
            resources.ApplyResources(this.miInsCoord, "miInsCoord");
            this.miInsCoord.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miInsCoord.Command += new NCTlib.VelretorMenuItem.tCommand(this.miInsCoord_Command);
            // 
            // miNr
            // 
            this.miNr.MenuItems.Add(this.miNrRenum);
            this.miNr.MenuItems.Add(this.miNrCancel);
            this.miNr.MenuItems.Add(this.miNr2);
            this.miNr.MenuItems.Add(this.miNr3);
            this.miNr.MenuItems.Add(this.miNrAuto);
            resources.ApplyResources(this.miNr, "miNr");
            this.miNr.Type = NCTlib.VelretorMenuItem.tItemMode.Folder;
            this.miNr.Command += new NCTlib.VelretorMenuItem.tCommand(this.miNr_Command);
            // 
            // miNrRenum
            // 
            resources.ApplyResources(this.miNrRenum, "miNrRenum");
            this.miNrRenum.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miNrRenum.Command += new NCTlib.VelretorMenuItem.tCommand(this.miNrRenum_Command);
            // 
            // miNrCancel
            // 
            resources.ApplyResources(this.miNrCancel, "miNrCancel");
            this.miNrCancel.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miNrCancel.Command += new NCTlib.VelretorMenuItem.tCommand(this.miNrCancel_Command);
            // 
            // miNr2
            // 
            resources.ApplyResources(this.miNr2, "miNr2");
            this.miNr2.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            // 
            // miNr3
            // 
            resources.ApplyResources(this.miNr3, "miNr3");
            this.miNr3.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            // 
            // miNrAuto
            // 
            resources.ApplyResources(this.miNrAuto, "miNrAuto");
            this.miNrAuto.Type = NCTlib.VelretorMenuItem.tItemMode.Switch;
            this.miNrAuto.Command += new NCTlib.VelretorMenuItem.tCommand(this.miNrAuto_Command);
            // 
            // miRunAut
            // 
            resources.ApplyResources(this.miRunAut, "miRunAut");
            this.miRunAut.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miRunAut.Command += new NCTlib.VelretorMenuItem.tCommand(this.miRunAut_Command);
            // 
            // miEdit7
            // 
            resources.ApplyResources(this.miEdit7, "miEdit7");
            this.miEdit7.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            // 
            // miEdit8
            // 
            resources.ApplyResources(this.miEdit8, "miEdit8");
            this.miEdit8.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            // 
            // miEdit9
            // 
            resources.ApplyResources(this.miEdit9, "miEdit9");
            this.miEdit9.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            // 
            // miProp
            // 
            this.miProp.MenuItems.Add(this.miPropArchive);
            this.miProp.MenuItems.Add(this.miPropRead);
            this.miProp.MenuItems.Add(this.miPropHidden);
            this.miProp.MenuItems.Add(this.miPropSystem);
            resources.ApplyResources(this.miProp, "miProp");
            this.miProp.Type = NCTlib.VelretorMenuItem.tItemMode.Folder;
            // 
            // miPropArchive
            // 
            resources.ApplyResources(this.miPropArchive, "miPropArchive");
            this.miPropArchive.Type = NCTlib.VelretorMenuItem.tItemMode.Switch;
            this.miPropArchive.Command += new NCTlib.VelretorMenuItem.tCommand(this.miPropArchive_Command);
            // 
            // miPropRead
            // 
            resources.ApplyResources(this.miPropRead, "miPropRead");
            this.miPropRead.Type = NCTlib.VelretorMenuItem.tItemMode.Switch;
            this.miPropRead.Command += new NCTlib.VelretorMenuItem.tCommand(this.miPropRead_Command);
            // 
            // miPropHidden
            // 
            resources.ApplyResources(this.miPropHidden, "miPropHidden");
            this.miPropHidden.Type = NCTlib.VelretorMenuItem.tItemMode.Switch;
            this.miPropHidden.Command += new NCTlib.VelretorMenuItem.tCommand(this.miPropHidden_Command);
            // 
            // miPropSystem
            // 
            resources.ApplyResources(this.miPropSystem, "miPropSystem");
            this.miPropSystem.Type = NCTlib.VelretorMenuItem.tItemMode.Switch;
            this.miPropSystem.Command += new NCTlib.VelretorMenuItem.tCommand(this.miPropSystem_Command);
            // 
            // miEditOp2
            // 
            resources.ApplyResources(this.miEditOp2, "miEditOp2");
            this.miEditOp2.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            // 
            // miEditOp3
            // 
            resources.ApplyResources(this.miEditOp3, "miEditOp3");
            this.miEditOp3.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            // 
            // miEditOp4
            // 
            resources.ApplyResources(this.miEditOp4, "miEditOp4");
            this.miEditOp4.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            // 
            // miEditOp5
            // 
            resources.ApplyResources(this.miEditOp5, "miEditOp5");
            this.miEditOp5.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            // 
            // miEditOp6
            // 
            resources.ApplyResources(this.miEditOp6, "miEditOp6");
            this.miEditOp6.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            // 
            // miEditOp7
            // 
            resources.ApplyResources(this.miEditOp7, "miEditOp7");
            this.miEditOp7.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            // 
            // miEditOp8
            // 
            resources.ApplyResources(this.miEditOp8, "miEditOp8");
            this.miEditOp8.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            // 
            // miEditOpFont
            // 
            this.miEditOpFont.MenuItems.Add(this.miSetSmall);
            this.miEditOpFont.MenuItems.Add(this.miSetMiddle);
            this.miEditOpFont.MenuItems.Add(this.miSetBlock);
            this.miEditOpFont.MenuItems.Add(this.miSetCustom);
            resources.ApplyResources(this.miEditOpFont, "miEditOpFont");
            this.miEditOpFont.Type = NCTlib.VelretorMenuItem.tItemMode.Folder;
            this.miEditOpFont.Command += new NCTlib.VelretorMenuItem.tCommand(this.miEditOpFont_Command);
            // 
            // miSetSmall
            // 
            this.miSetSmall.Checked = true;
            resources.ApplyResources(this.miSetSmall, "miSetSmall");
            this.miSetSmall.Type = NCTlib.VelretorMenuItem.tItemMode.Radio;
            this.miSetSmall.Command += new NCTlib.VelretorMenuItem.tCommand(this.miSetSmall_Command);
            // 
            // miSetMiddle
            // 
            resources.ApplyResources(this.miSetMiddle, "miSetMiddle");
            this.miSetMiddle.Type = NCTlib.VelretorMenuItem.tItemMode.Radio;
            this.miSetMiddle.Command += new NCTlib.VelretorMenuItem.tCommand(this.miSetMiddle_Command);
            // 
            // miSetBlock
            // 
            resources.ApplyResources(this.miSetBlock, "miSetBlock");
            this.miSetBlock.Type = NCTlib.VelretorMenuItem.tItemMode.Radio;
            this.miSetBlock.Command += new NCTlib.VelretorMenuItem.tCommand(this.miSetBlock_Command);
            // 
            // miSetCustom
            // 
            resources.ApplyResources(this.miSetCustom, "miSetCustom");
            this.miSetCustom.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miSetCustom.Command += new NCTlib.VelretorMenuItem.tCommand(this.miSetCustom_Command);
            // 
            // miEditOpHelp
            // 
            resources.ApplyResources(this.miEditOpHelp, "miEditOpHelp");
            this.miEditOpHelp.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miEditOpHelp.Command += new NCTlib.VelretorMenuItem.tCommand(this.miEditOpHelp_Command);
            // 
            // miSetBlockBreak
            // 
            resources.ApplyResources(this.miSetBlockBreak, "miSetBlockBreak");
            this.miSetBlockBreak.Type = NCTlib.VelretorMenuItem.tItemMode.Switch;
            this.miSetBlockBreak.Command += new NCTlib.VelretorMenuItem.tCommand(this.miSetBlockBreak_Command);
            // 
            // miEdit6
            // 
            resources.ApplyResources(this.miEdit6, "miEdit6");
            this.miEdit6.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            // 
            // EditorWnd
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ClientSizeMain = new Size(394, 239);
            this.Name = "EditorWnd";
            this.ClientPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

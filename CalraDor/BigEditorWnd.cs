/*
 * Full-screen part-program editor form that wraps an VELRETORBigTextBox and drives it from touch menus:
 * open, save, save as, search and replace, keyword and coordinate insertion, renumbering, font
 * choice, file attributes and automatic start per channel. The file path lives in the base Comment
 * property: changing it, or the first paint after the form is shown, goes through SetOpenFile and
 * OpenFile, which fill the editor, caption, fileName and the attribute checkmarks. Every save or
 * attribute change first passes SaveVerify, which applies the security level stored by SetSecurity
 * and the controller write locks. The flags bLoad, bFirstPaint and bNoSaved decide when a file is
 * reloaded and when a save is skipped. Subclasses supply the axis data and the program start
 * through the virtual hooks.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using NCTlib;
using NCTlib.Properties;
using AlnoTo;
using AlnoTo.Parameters;

namespace CalraDor
{
	/// <summary>
	/// Summary description for BigEditorWnd.
	/// </summary>
	public class BigEditorWnd : TouchForm
	{
		/// <summary>
		/// Save outcomes are reported through this signature as a numeric identifier plus a message
		/// text; every call in this form passes 125.
		/// </summary>
		protected delegate void EventSaveChangeDelegate(int identifier, string saveFilename);

		/// <summary>
		/// Set at the end of OnLoad and cleared in OnHandleDestroyed; the Comment setter reopens
		/// the file only while this is true.
		/// </summary>
		private bool bLoad;
		/// <summary>
		/// Channel passed to SetProgramName; it starts at 0 and miListAut_Click sets it from the
		/// chosen channel item.
		/// </summary>
		private int iChannelNr;

		/// <summary>
		/// These public delegate types, and the fields of the same types further down, are bound in
		/// the constructor to the Perform* methods, so search and selection can be driven through
		/// delegate calls.
		/// </summary>
		public delegate void SearchReadyDelegate();
		public delegate void SetSelectedTextDelegate(string text);
		public delegate string GetSelectedTextDelegate();
		public delegate int GetIndexofDelegate(string text, int start);
		public delegate int GetIndexofLastDelegate(string text, int start);
		public delegate void SetSelectPropDelegate(int start, int length);
		public delegate void SetMessageDelegate(string text);
		public delegate char GetCharDelegate(int index);

		/// <summary>
		/// One slot per configured channel, created in the constructor and filled in OnLoad; slots
		/// for unused channels stay null so that the index equals the channel number.
		/// </summary>
		private List<VelretorMenuItem> miListAut;
		/// <summary>
		/// Created on first use and reused until it reports DisposedForm.
		/// </summary>
		private RenumberForm fRenumber;

		private EventSaveChangeDelegate _save;
        /// <summary>
        /// True until the first paint opens the file named in Comment; HideEventTick and
        /// OnHandleDestroyed set it again so the next paint reloads the file.
        /// </summary>
        private bool bFirstPaint = true;
		private bool bEditorForMDI;
		/// <summary>
		/// Direction of the last search; SearchReplace reuses it to step to the next match after a
		/// replacement.
		/// </summary>
		private bool searchPrev;
		/// <summary>
		/// Original text of miFile, captured in the constructor so that EditorForMDI can restore it
		/// after switching back from button mode.
		/// </summary>
		private string strOldName = "";
		/// <summary>
		/// Caption prefix, "MDI " in MDI mode and empty otherwise; every caption assignment starts
		/// with it.
		/// </summary>
		private string strMDI = "";
		/// <summary>
		/// Cached enable state of the four search buttons, so EnableButton refreshes the softkeys
		/// only when the state changes.
		/// </summary>
		private bool bEnableMI;
		/// <summary>
		/// True right after a file is opened or a save has finished, and cleared by the next text
		/// change; miFileSave_Command does nothing while it is true, and in MDI mode the first edit
		/// after it triggers an immediate SaveFile call.
		/// </summary>
		private bool bNoSaved;

		private Label labelWhat = new Label();
		private Label labelWhereto = new Label();
		private NumericTextBox textBoxWhat = new NumericTextBox();
		private NumericTextBox textBoxWhereto = new NumericTextBox();
		/// <summary>
		/// Last size seen by OnResize; the layout is recomputed only when Width or Height differ
		/// from these.
		/// </summary>
		private int oldwidth;
		private int oldheight;
        
        /// <summary>
        /// Path used for saving; empty means unnamed, and plain Save then asks for a name through
        /// the dialog.
        /// </summary>
        private string fileName = "";
        /// <summary>
        /// Security levels at or above this value make SetSecurity turn saving off.
        /// </summary>
        private int securityMax = 5;
        private int securityValue = 5;
        private bool enableSave = true;
        /// <summary>
        /// Allowed attribute mask built by SetSecurity; SaveVerify rejects an existing file that
        /// has any attribute outside this mask.
        /// </summary>
        private System.IO.FileAttributes secFileAttrib;
        /// <summary>
        /// Files whose path starts with exactly this prefix pass SaveVerify's directory rule at
        /// every level.
        /// </summary>
        private string strWritePath = Config.PathProgramPrimaryName;
		/// <summary>
		/// Axis names for each channel, filled by the virtual GetFullAxisName and handed to the
		/// coordinate selection dialog.
		/// </summary>
		protected List<List<AxisNameSelect>> chAxisNameSelectList = new List<List<AxisNameSelect>>();
		protected List<string> chNameList = new List<string>();

		public SearchReadyDelegate SearchReady;
		public SetSelectedTextDelegate SetSelectedText;
		public GetSelectedTextDelegate GetSelectedText;
		public GetIndexofDelegate GetIndexOfPrev;
		public GetIndexofLastDelegate GetLastIndexOf;
		public SetSelectPropDelegate SetSelectProp;
		public SetMessageDelegate SetMessage;
		public GetCharDelegate GetChar;

		/// <summary>
		/// Protected so that only subclasses can subscribe; handlers are kept in the _save
		/// delegate.
		/// </summary>
		protected event EventSaveChangeDelegate EventSaveChange
		{
			add
			{
				_save += value;
			}
			remove
			{
				_save -= value;
			}
		}
		/// <summary>
		/// Raises EventSaveChange only when at least one handler is attached, so firing with no
		/// subscribers does nothing.
		/// </summary>
		private void EventSaveChangeFire(int identifier, string saveFilename)
		{
			if(_save != null)
				_save(identifier, saveFilename);
		}

		

		private VELRETORFontDialog velretorFontDialog;
		
		private FileDialogOpenNew velretorOpenFileDialog;
		private FileDialogSaveNew velretorSaveFileDialog;
		private NCTlib.VELRETORBigTextBox velretorEditor;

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
		private System.ComponentModel.IContainer components;
		protected VelretorMenuItem miPropArchive;
		protected VelretorMenuItem miPropRead;
		protected VelretorMenuItem miPropHidden;
		protected VelretorMenuItem miPropSystem;
		protected VelretorMenuItem miEdit6;

		/// <summary>
		/// Builds the menus, then sets up the search bar, dialogs and editor events; SetMyFormStyle
		/// comes last so the colors apply to controls created here.
		/// </summary>
		public BigEditorWnd()
		{
			InitializeComponent();

			SetMultiChannel		= false;
			AutoDrawCaption		= false;
			FormClass			= FormClassEnum.modal;
			captionBar.MoveBtnVisible = true;

			// Must be read before EditorForMDI can change miFile.Text, otherwise the original
			// label would be lost.
			strOldName = miFile.Text;

			// EditorWnd_Handle
			velretorEditor.EditorWnd_Handle	= Handle;
			velretorEditor.closing_wnd = false;

			// Binds the public delegate fields to the Perform* methods of this form.
			SearchReady			= new SearchReadyDelegate(PerformSearchReady);
			GetSelectedText		= new GetSelectedTextDelegate(PerformGetSelectedText);
			SetSelectedText		= new SetSelectedTextDelegate(PerformSetSelectedText);
			GetIndexOfPrev		= new GetIndexofDelegate(PerformGetIndexof);
			GetLastIndexOf		= new GetIndexofLastDelegate(PerformGetLastIndexOf);
			SetSelectProp		= new SetSelectPropDelegate(PerformSetSelectProp);
			SetMessage			= new SetMessageDelegate(PerformSetMessage);
			GetChar				= new GetCharDelegate(PerformGetChar);

			labelWhat.Font		= new Font("Arial", 10, FontStyle.Bold);
			labelWhereto.Font	= new Font("Arial", 10, FontStyle.Bold);
			textBoxWhat.Font	= new Font("Arial", 10, FontStyle.Bold);
			textBoxWhereto.Font	= new Font("Arial", 10, FontStyle.Bold);

			// Search bar along the bottom edge: labelWhat on the left, textBoxWhat 80 px wide to
			// its right, textBoxWhereto 80 px wide 2 px from the right edge with labelWhereto to
			// its left; OnResize repeats the same layout whenever the size changes.
			labelWhat.Bounds	= new Rectangle(2,ClientSizeMain.Height-textBoxWhat.Height,100,textBoxWhat.Height);
			labelWhereto.Bounds	= new Rectangle(textBoxWhereto.Location.X-labelWhereto.Width,ClientSizeMain.Height-textBoxWhat.Height,100,textBoxWhat.Height);

			labelWhat.Text		= ResourceMain.EditorReplaceWhat;
			labelWhereto.Text	= ResourceMain.EditorReplaceWhereto;

			textBoxWhat.Bounds	= new Rectangle(labelWhat.Location.X+labelWhat.Width, ClientSizeMain.Height-textBoxWhat.Height-2,80, 23);
			textBoxWhereto.Bounds	= new Rectangle(ClientSizeMain.Width-80-2, ClientSizeMain.Height-textBoxWhat.Height-2,80, 23);
			textBoxWhat.AllEnabled	= true;
			textBoxWhereto.AllEnabled	= true;
			textBoxWhat.Name	= "textBoxWhat";
			textBoxWhereto.Name	= "textBoxWhereto";
			
			// Events nonsytemMenu
			textBoxWhat.KeyPress	+= new KeyPressEventHandler(textBoxWhat_KeyPress);
			textBoxWhat.KeyDown		+= new KeyEventHandler(textBoxWhat_KeyDown);
			textBoxWhat.KeyUp		+= new KeyEventHandler(textBoxWhat_KeyUp);
			textBoxWhereto.KeyDown	+= new KeyEventHandler(textBoxWhereto_KeyDown);
			textBoxWhereto.KeyUp	+= new KeyEventHandler(textBoxWhereto_KeyUp);
			

			// VELRETORFontDialog
			velretorFontDialog		= new VELRETORFontDialog(this);

			// dialogs
			velretorOpenFileDialog.SetParentForm(this);
			velretorSaveFileDialog.SetParentForm(this);

			// Events
			velretorEditor.EventTextChanged	+= new EventHandler(velretorEditor_EventTextChanged);
			velretorEditor.KeyDown			+= new KeyEventHandler(velretorEditor_KeyDown);
			velretorEditor.EventShowErrorText+= new EventHandler(velretorEditor_EventShowErrorText);
			velretorEditor.EventSaveFile		+= new EventHandler(velretorEditor_EventSaveFile);
			// EventFirstActivated resets closing_wnd, and HideEventTick makes the next paint
			// reload the file.
			EventFirstActivated			+= new VELRETORForm.EventFirstActivatedDelegate(BigEditorWnd_EventFirstActivated);
			HideEventTick				+= new VELRETORForm.HideEvent(BigEditorWnd_HideEventTick);

			Text = strMDI+ResourceMain.EditorCaption+ResourceMain.EditorNoname;
			fileName = "";

			// Pre-sized with nulls so OnLoad can assign by channel index.
			miListAut			= new List<VelretorMenuItem>();
			for(int i=0; i < Config.NumberOfChannels; i++)
				miListAut.Add(null);

			// Menu
			miSetBlockBreak.Checked = velretorEditor.WordWrap;

			ServiceWindow				= true;
			SendShowKeyboardVisible		= true;

			// VisualFileDialog
			velretorOpenFileDialog.FileName	= "";
			// The open dialog offers four filters including all files, the save dialog only three;
			// the save code relies on FilterIndex 1, 2 and 3 meaning .prg, .velretor and .txt.
			velretorOpenFileDialog.Filter	= CommonText.TextFilesFilterPrg+ 
											"|" +
											CommonText.TextFilesFilterVelretor + 
											"|"+
											CommonText.TextFilesFilterTxt + 
											"|"+
											CommonText.TextFilesFilterAll;
			velretorSaveFileDialog.FileName	= "";
			velretorSaveFileDialog.Filter	= CommonText.TextFilesFilterPrg + 
											"|"+
											CommonText.TextFilesFilterVelretor + 
											"|"+
											CommonText.TextFilesFilterTxt;

			SetMyFormStyle();
		}

		/// <summary>
		/// Left empty; the controls are placed in OnResize instead.
		/// </summary>
		public override void DoResizeControls()
		{
		}

		public override void StoreOriginalSizes()
		{
		}

		/// <summary>
		/// Applies the base style first, then the editor and search bar colors on top of it.
		/// </summary>
		public override void SetFormStyle()
		{
			base.SetFormStyle();
			SetMyFormStyle();
		}
		/// <summary>
		/// Editor text uses the display edit colors, while the surrounding areas and the labels
		/// take the form's own colors.
		/// </summary>
		private void SetMyFormStyle()
		{
			this.SuspendLayout();

			velretorEditor.ColorTextBack = Display.ColorEditBack;
			velretorEditor.ColorTextFore = Display.ColorEditText;
			velretorEditor.BackColor		= this.BackColor;
			velretorEditor.ForeColor		= this.ForeColor;

			textBoxWhat.BackColor		= Display.ColorEditBack;
			textBoxWhat.ForeColor		= Display.ColorEditText;
			textBoxWhereto.BackColor	= Display.ColorEditBack;
			textBoxWhereto.ForeColor	= Display.ColorEditText;
			labelWhat.BackColor			= this.BackColor;
			labelWhat.ForeColor			= this.ForeColor;
			labelWhereto.BackColor		= this.BackColor;
			labelWhereto.ForeColor		= this.ForeColor;

			this.ResumeLayout();
		}

		/// <summary>
		/// Switching only on a real change: in MDI mode miFile becomes a single button labelled
		/// like Save, which miFile_Command turns into a save; leaving MDI restores the pop menu and
		/// its original text.
		/// </summary>
		public bool EditorForMDI
		{
			get
			{
				return bEditorForMDI;
			}
			set
			{
				if(bEditorForMDI != value)
				{
					bEditorForMDI = value;
					if(value)
					{
						strMDI					= "MDI ";
						miFile.Type		= VelretorMenuItem.tItemMode.button;
						miFile.Text				= miFileSave.Text;
					}
					else
					{
						strMDI					= "";
						miFile.Type		= VelretorMenuItem.tItemMode.pop;
						miFile.Text				= strOldName;
					}
				}
			}
		}

		/// <summary>
		/// Passed straight through to the editor; the file commands set it to 0 before opening a
		/// file.
		/// </summary>
		public int InitStartPos
		{
			get { return velretorEditor.InitStartPos; }
			set { velretorEditor.InitStartPos = value; }
		}

		/// <summary>
		/// A form that was closed and is shown again could still have closing_wnd set from the
		/// earlier close, which would skip the save question in OnClosing.
		/// </summary>
		private void BigEditorWnd_EventFirstActivated(VELRETORFormBase sender)
		{
			velretorEditor.closing_wnd = false;
		}

		private void textBoxWhereto_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(softkeyForm != null)
				softkeyForm.OnKeyUp(sender, e);
		}

		private void textBoxWhereto_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(softkeyForm != null)
				softkeyForm.OnKeyDown(sender, e);
		}
		
		/// <summary>
		/// Return without Alt runs a forward search for the box text before the key goes on to the
		/// softkey form.
		/// </summary>
		private void textBoxWhat_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.Return && !e.Alt)
				SearchNext(textBoxWhat.Text);
			if(softkeyForm != null)
				softkeyForm.OnKeyDown(sender, e);
		}
	
		private void textBoxWhat_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Repeated on KeyUp and KeyPress so the search buttons follow the box content; an
			// empty search text disables them.
			if(textBoxWhat.Text == "")
				EnableButton(false);
			else
				EnableButton(true);
			if(softkeyForm != null)
				softkeyForm.OnKeyUp(sender, e);
		}

		private void textBoxWhat_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(textBoxWhat.Text == "")
				EnableButton(false);
			else
				EnableButton(true);
		}

		private void velretorEditor_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		/// <summary>
		/// Works only when the state actually changes, so typing does not refresh the softkey
		/// labels on every key.
		/// </summary>
		private void EnableButton(bool enable)
		{
			if(bEnableMI != enable)
			{
				miSearchReplAll.Enabled = enable;
				miSearchRepl.Enabled = enable;
				miSearchLast.Enabled = enable;
				miSearchNext.Enabled = enable;
				bEnableMI = enable;
				if(softkeyForm != null)
					softkeyForm.softkey.ChangeText();
			}
		}

		/// <summary>
		/// The editor shrinks by the box height plus 2 px to leave room for the search bar; each
		/// control is added or removed only when its presence differs from the request, so repeated
		/// calls never add a control twice.
		/// </summary>
		public void SearchEnable(bool enable)
		{
			if(enable)
				velretorEditor.Size			= new Size(ClientSizeMain.Width,ClientSizeMain.Height-textBoxWhat.Height-2);
			else
				velretorEditor.Size			= new Size(ClientSizeMain.Width,ClientSizeMain.Height);

			if(ClientPanel.Controls.Contains(labelWhat) != enable)
			{
				if(enable)	// visible
					ClientPanel.Controls.Add(labelWhat);
				else		// no visible
					ClientPanel.Controls.Remove(labelWhat);
			}
			if(ClientPanel.Controls.Contains(labelWhereto) != enable)
			{
				if(enable)	// visible
					ClientPanel.Controls.Add(labelWhereto);
				else		// no visible
					ClientPanel.Controls.Remove(labelWhereto);
			}
			if(ClientPanel.Controls.Contains(textBoxWhat) != enable)
			{
				if(enable)	// visible
					ClientPanel.Controls.Add(textBoxWhat);
				else		// no visible
					ClientPanel.Controls.Remove(textBoxWhat);
			}
			if(ClientPanel.Controls.Contains(textBoxWhereto) != enable)
			{
				if(enable)	// visible
					ClientPanel.Controls.Add(textBoxWhereto);
				else		// no visible
					ClientPanel.Controls.Remove(textBoxWhereto);
			}
			// Focus goes to the search box when the bar opens, and back to the editor when it
			// closes.
			if(enable)
				textBoxWhat.Focus();
			else
				velretorEditor.Focus();
		}

		/// <summary>
		/// Only a true argument does anything: it marks the content as just saved, resets the
		/// caption without the asterisk, fires the save event and announces the file as modified.
		/// The save commands pass false, and the finished-save update arrives through
		/// velretorEditor_EventSaveFile.
		/// </summary>
		private void SetSaveFileState(bool saveFinish)
		{
			if(saveFinish)
			{
				bNoSaved = true;
				if(fileName != "")
					Text = strMDI + ResourceMain.EditorCaption + fileName;
				else
					Text = strMDI + ResourceMain.EditorCaption + ResourceMain.EditorNoname;

				EventSaveChangeFire(125, ResourceMain.Security_sSaving+" '"+fileName+"'");
				VELRETOREventClass.EventFileModifiedFire(fileName, true);
			}
		}

		/// <summary>
		/// A save that finishes while closing_wnd is set also completes the close that OnClosing
		/// started.
		/// </summary>
		private void velretorEditor_EventSaveFile(object sender, System.EventArgs e)
		{
			SetSaveFileState(true);
			if(velretorEditor.closing_wnd)
				Close();
		}

		private void velretorEditor_EventShowErrorText(object sender, System.EventArgs e)
		{
			VELRETORMessageBox.Show(this, velretorEditor.TextError);
		}
		
		/// <summary>
		/// Caption gets "*" while the editor reports changes; an unnamed document always shows the
		/// asterisk.
		/// </summary>
		private void velretorEditor_EventTextChanged(object sender, System.EventArgs e)
		{
			if(fileName != "")
			{
				if(velretorEditor.Modified)
					Text = strMDI + ResourceMain.EditorCaption+fileName+"*";
				else
					Text = strMDI + ResourceMain.EditorCaption+fileName;
			}
			else
				Text = strMDI + ResourceMain.EditorCaption+ResourceMain.EditorNoname+"*";
			
			// In MDI mode the first change after an open or a save calls SaveFile(false, fileName)
			// at once; any later edit finds bNoSaved already cleared.
			if(bEditorForMDI && bNoSaved)
			{
				if(!velretorEditor.SaveFile(false, fileName))
					VELRETORMessageBox.Show(this, velretorEditor.TextError);
			}
			bNoSaved = false;
		}

		/// <summary>
		/// Saving is allowed only below securityMax (5), so levels 5 and up cannot save. The mask
		/// starts with all six attributes and XOR removes them by level: above 0 System, above 1
		/// Hidden, above 3 Archive and ReadOnly. Example: level 2 leaves ReadOnly, Archive, Normal
		/// and Compressed, so an existing Hidden file is refused in SaveVerify; level 4 leaves only
		/// Normal and Compressed.
		/// </summary>
		public void SetSecurity(int securityLevel)
		{
			securityValue = securityLevel;
			if(securityLevel >= securityMax)
				enableSave = false;
			else
				enableSave = true;

			secFileAttrib = FileAttributes.ReadOnly |
				FileAttributes.Hidden |
				FileAttributes.System |
				FileAttributes.Archive |
				FileAttributes.Normal |
				FileAttributes.Compressed;

			if(securityValue > 0)
			{
				secFileAttrib ^= FileAttributes.System;
				if(securityValue > 1)
				{
					secFileAttrib ^= FileAttributes.Hidden;
					if(securityValue > 3)
					{
						secFileAttrib ^= FileAttributes.Archive;
						secFileAttrib ^= FileAttributes.ReadOnly;
					}
				}
			}

		}

		/// <summary>
		/// Toggles one attribute on the file named in Comment: if all requested bits are set they
		/// are cleared, otherwise they are set. Returns true when SaveVerify passes, even if the
		/// file does not exist; returns false on refusal, on an exception (logged and shown) or
		/// when there is no file.
		/// </summary>
		public bool SetAttributes(FileAttributes attr)
		{
			if(Comment != "")
			{
				FileInfo info;
				try
				{
					if(SaveVerify(Comment))
					{
						info = new FileInfo(this.Comment);
						if(info.Exists)
						{
							if((info.Attributes & attr) == attr) // выставлено
								info.Attributes &= ~attr;
							else
								info.Attributes |= attr;
							VELRETOREventClass.EventFileModifiedFire(Comment, true);
						}

						return true;
					}
					return false;
				}
				catch(Exception e)
				{
					string str = e.Message;
					if(e.InnerException != null)
						str += " - "+e.InnerException.Message;
					VELRETOREventClass.EventSetMsgFromCSharpFire(0, 9, 902, str);
					VELRETORMessageBox.Show(this, str);
				}
			}
			return false;
		}

		/// <summary>
		/// Checks, in this order, the directory rule, the config folder rule and the existing
		/// file's attributes; it shows its own refusal message and returns false, and returns true
		/// for any file that does not exist yet.
		/// </summary>
		private bool SaveVerify(string strFullFileName)
		{

			bool bAccess = false;
			string strTest;

			// Remove keeps only the first strWritePath.Length characters, so this compares the
			// path prefix with the write path exactly, case included.
			if(strFullFileName.Length >= strWritePath.Length)
			{
				strTest = ( strFullFileName.Remove(strWritePath.Length, (strFullFileName.Length-strWritePath.Length)) );
				if(strTest == strWritePath)
					bAccess = true;
			}

			// проверка доступа
			if(!bAccess && securityValue > 1)
			{
				bool bWrite = false;
				DirectoryInfo info = new DirectoryInfo(strFullFileName);
				if(strFullFileName.IndexOf("\\Network\\") == 0)
				{
					if(info.Parent != null && info.Parent.Name != "\\")
						bWrite = true;
				}
				if(strFullFileName.IndexOf("\\Hard Disk") == 0)
					bWrite = true;
				if(!bWrite)
				{
					VELRETORMessageBox.Show(this, ResourceMain.CopyNoAuthorization+"\r\n"
												+string.Format(ResourceMain.EditorOnlyThisDir, strWritePath) );
					return false;
				}
			}
			// Only level 0 may write under the "\\Storage Card\\Config\\" prefix.
			int fInConfig = -1;
			if(strFullFileName != "")
				fInConfig = strFullFileName.IndexOf("\\Storage Card\\Config\\");
			if(fInConfig == 0 && securityValue > 0)
			{
				// в конфигурационной директории разрешен только для 0 и 1 level
				VELRETORMessageBox.Show(this, ResourceMain.CopyNoAuthorization);
				return false;
			}

			FileInfo info2 = new FileInfo(strFullFileName);
			if(!info2.Exists)
				return true;

			// The file passes only if every attribute it has is inside secFileAttrib; for example
			// ReadOnly|Archive against the level 4 mask Normal|Compressed fails.
			if((info2.Attributes & secFileAttrib) == info2.Attributes)
				return true;

			EventSaveChangeFire(125, ResourceMain.SaveFailed+": "+ResourceMain.CopyNoAuthorization+
				" ("+securityValue+") '"+info2.FullName+"'");
			VELRETORMessageBox.Show(this, ResourceMain.CopyNoAuthorization);
			return false;
		}
		
		/// <summary>
		/// Comment carries the full path of the edited file. A new value opens the file at once
		/// only after loading has finished and the first paint has already happened; before that,
		/// OnPaint opens it.
		/// </summary>
		public override string Comment
		{
			get
			{
				return base.Comment;
			}

			set
			{
				if(Comment != value)
				{
					base.Comment = value;
					if(bLoad && !bFirstPaint)
						SetOpenFile();
				}
			}
		}

		/// <summary>
		/// After a successful open, the four property checkmarks copy the file's attributes; an
		/// empty path clears them and leaves bNoSaved false, so a new document can be saved
		/// straight away. A failed open sets Comment back to fileName, the file of the text shown.
		/// </summary>
		private void SetOpenFile()
		{
			if(OpenFile(Comment))
			{
				if(Comment != "")
				{
					bNoSaved = true;
					FileAttributes attr = new FileInfo(Comment).Attributes;
					miPropArchive.Checked = (attr & FileAttributes.Archive) == FileAttributes.Archive;
					miPropSystem.Checked = (attr & FileAttributes.System) == FileAttributes.System;
					miPropRead.Checked = (attr & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
					miPropHidden.Checked = (attr & FileAttributes.Hidden) == FileAttributes.Hidden;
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
				base.Comment = fileName;
		}

		/// <summary>
		/// A new font goes to both the form and the editor, so the size commands change the editor
		/// text.
		/// </summary>
		public override Font Font
		{
			set
			{
				base.Font = value;
				velretorEditor.Font = value;
			}
			get
			{
				return base.Font;
			}
		}

		/// <summary>
		/// fileName and the caption change only when the editor accepts the file; a failed open
		/// leaves both as they were.
		/// </summary>
		private bool OpenFile(string filename)
		{
			if(velretorEditor.OpenFile(filename))
			{
				if(filename != "")
					Text = strMDI + ResourceMain.EditorCaption+filename;
				else
					Text = strMDI + ResourceMain.EditorCaption+ResourceMain.EditorNoname;
				fileName = filename;
				return true;
			}
			return false;
		}

		private void PerformSearchReady()
		{
			VisibleSearchEnd();
		}

		public void PerformSetSelectProp(int start, int length)
		{
			velretorEditor.Select(start, length);
		}

		public char PerformGetChar(int index)
		{
			return velretorEditor.GetCharText(index);
		}

		/// <summary>
		/// A start below -1 means search from one past the caret; -1 is passed through unchanged,
		/// and a start past the text end returns -1 without searching. Example: start -2 with the
		/// caret at 10 searches from 11.
		/// </summary>
		public int PerformGetIndexof(string text, int start)
		{
			if(start < -1)
				start = velretorEditor.SelectionStart + 1;
			if(start > velretorEditor.TextLength)
				return -1;
			return velretorEditor.IndexOf(text, start);
		}
		
		/// <summary>
		/// Same convention as PerformGetIndexof, but backwards: a start below -1 becomes one before
		/// the caret.
		/// </summary>
		public int PerformGetLastIndexOf(string text, int start)
		{
			if(start < -1)
				start = velretorEditor.SelectionStart - 1;
			return velretorEditor.IndexOfLast(text, start);
		}
		public string PerformGetSelectedText()
		{
			return velretorEditor.SelectedText;
		}
		public void PerformSetSelectedText(string text)
		{
			velretorEditor.SelectedText = text;
		}
		public void PerformSetMessage(string mess)
		{
			VELRETORMessageBox.Show(this, mess);
		}

		/// <summary>
		/// A replacement typed as the four characters \r\n becomes a real line break. If the
		/// selection is not yet the search text, the method first finds it in the last direction
		/// used; it then replaces it and moves to the next match, returning true if it replaced.
		/// </summary>
		private bool SearchReplace(string text, string newtext)
		{
			if(newtext == @"\r\n")
				newtext = "\r\n";
			bool succ = true;
			if(velretorEditor.SelectedText != text)
				succ = SearchNextPrev(text, searchPrev);
			if(succ)
			{
				if(velretorEditor.SelectedText != text)
					return false;
				velretorEditor.SelectedText = newtext;
				SearchNextPrev(text, searchPrev);
				return true;
			}
			return false;
		}
		/// <summary>
		/// Searches forward from the caret, or back from one before it; SearchReplace calls this
		/// only when no match is selected, so a match at the caret is found.
		/// </summary>
		private bool SearchNextPrev(string text, bool directionBack)
		{
			searchPrev = directionBack;
			int index = 0;
			if(directionBack)
				index = velretorEditor.IndexOfLast(text, velretorEditor.SelectionStart - 1);
			else
				index = velretorEditor.IndexOf(text, velretorEditor.SelectionStart);
			if(index != -1 )
			{
				velretorEditor.Select(index, text.Length);
				return true;
			}
			return false;
		}
		/// <summary>
		/// Always searches forward and records that direction for SearchReplace; an empty text
		/// returns false without searching.
		/// </summary>
		private bool SearchNext(string text)
		{
			searchPrev = false;
			if(text != "")
			{
				int index = velretorEditor.IndexOf(text, velretorEditor.SelectionStart + 1);
				if(index != -1 )
				{
					velretorEditor.Select(index, text.Length);
					return true;
				}
				return false;
			}
			return false;
		}

		/// <summary>
		/// Always searches backward and records that direction; an empty text returns false without
		/// searching.
		/// </summary>
		private bool SearchPrev(string text)
		{
            searchPrev = true;
			if(text != "")
			{
				int index = velretorEditor.IndexOfLast(text, velretorEditor.SelectionStart - 1);
				if(index != -1 )
				{
					velretorEditor.Select(index, text.Length);
					return true;
				}
				return false;
			}
			return false;
		}

		/// <summary>
		/// An unchanged document returns No without asking, so callers go ahead without saving.
		/// </summary>
		private VELRETORDialogResult WantToSave()
		{
			VELRETORDialogResult wasWTS = VELRETORDialogResult.No;
			if(velretorEditor.Modified)
			{
				wasWTS = VELRETORMessageBox.Show(this, ResourceMain.EditorModifiedMessage, "Editor", 
									VELRETORMessageBoxButtons.YesNoCancel,
									VELRETORMessageBoxIcon.Question,
									VELRETORMessageBoxDefaultButton.Button1);
				return wasWTS;
			}
			return wasWTS;
		}

        /// <summary>
        /// Wheel steps scroll the editor before the base handles the event.
        /// </summary>
        public override void MouseWheelEvent(System.Windows.Forms.MouseEventArgs e, int Clicks, int Delta)
        {
            velretorEditor.ScrollWheel(Clicks, Delta);

            base.MouseWheelEvent(e, Clicks, Delta);
        }

        /// <summary>
        /// Hiding the form makes the next paint reload the file from Comment.
        /// </summary>
        private void BigEditorWnd_HideEventTick(object sender, System.EventArgs e)
		{
            bFirstPaint = true;
		}


        public override void DisposeAll()
        {
            base.DisposeAll();
        }

		/// <summary>
		/// miFileNew is enabled except while a search runs (EnabledMenu disables it), so paste is
		/// refreshed from the clipboard only when the menus are active.
		/// </summary>
		protected override void OnActivated(EventArgs e)
		{
			if(miFileNew != null && miFileNew.Enabled)
			{
				miEditPaste.Enabled = GetIsPasteText();
			}

			base.OnActivated (e);
		}
		
		/// <summary>
		/// Without an editor the form disposes itself and closes. While the editor is saving, the
		/// method returns without cancelling and without calling the base. The save question is
		/// asked only when closing_wnd is clear and n1 is 0 or above 100.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			VELRETORDialogResult wasWTS = VELRETORDialogResult.No;
			if(velretorEditor == null)
			{
				Dispose();
				base.OnClosing (e);
				return;
			}
			if(velretorEditor.saving_wnd)
				return;

			if(!velretorEditor.closing_wnd)
			{
				if(velretorEditor.n1 == 0 || velretorEditor.n1 > 100)
					wasWTS = WantToSave();
			}

			// Yes saves and marks the editor as closing; if the text is still modified afterwards,
			// the save failed or was refused and the close is cancelled.
			if(wasWTS == VELRETORDialogResult.Yes)
			{
				if(!velretorEditor.closing_wnd)
					miFileSave_Command();
				velretorEditor.closing_wnd = true;
				if(velretorEditor.Modified)
				{
					e.Cancel = true;
					return;
				}
                velretorEditor.closing_wnd = true;

				// When the form is not really closing, Comment is cleared so the next showing
				// starts without the old file.
				velretorEditor.CloseFile(CloseReally);
				if(!CloseReally)
					Comment = "";
                base.OnClosing(e);
			}
			else if(wasWTS == VELRETORDialogResult.No)
			{
				velretorEditor.CloseFile(CloseReally);
				if(!CloseReally)
					Comment = "";

                base.OnClosing(e);
            }
			else
			{
				e.Cancel = true;
				ShowWindow();
			}
		}

		/// <summary>
		/// Unhooks the form events, disposes the editor and the dialogs, and drops every reference
		/// so a closed form holds no editor state.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			base.EventFirstActivated			-= new VELRETORForm.EventFirstActivatedDelegate(BigEditorWnd_EventFirstActivated);
			HideEventTick				-= new VELRETORForm.HideEvent(BigEditorWnd_HideEventTick);

			if(velretorEditor != null)
				velretorEditor.Dispose();
			fRenumber			= null;
			_save				= null;
			velretorEditor			= null;
			miListAut			= null;
			strOldName			= null;
			strMDI				= null;
			labelWhat			= null;
			labelWhereto		= null;
			textBoxWhat			= null;
			textBoxWhereto		= null;
			fileName			= null;
			strWritePath		= null;
			chAxisNameSelectList= null;
			chNameList			= null;
			if(velretorFontDialog != null)
				velretorFontDialog.Dispose();
			velretorFontDialog = null;
			if(velretorOpenFileDialog != null)
				velretorOpenFileDialog.Dispose();
			velretorOpenFileDialog	= null;
			if(velretorSaveFileDialog != null)
				velretorSaveFileDialog.Dispose();
			velretorSaveFileDialog	= null;

			base.Dispose();
			base.OnClosed (e);
		}
		/// <summary>
		/// Resetting both flags makes the next load and first paint open the file again; chNameList
		/// is rebuilt in OnLoad or by miInsCoord_Command.
		/// </summary>
		protected override void OnHandleDestroyed(EventArgs e)
		{
            bLoad = false;
            bFirstPaint = true;
			if(chNameList != null)
				chNameList.Clear();

			chNameList = null;
			base.OnHandleDestroyed (e);
		}

		/// <summary>
		/// Runs the layout only for a real size change; the editor leaves room for the search bar
		/// only while labelWhat is on the panel.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
            if(oldwidth != Width || oldheight != Height)
            {
                oldwidth = Width;
                oldheight = Height;

                if (velretorEditor != null)
                {
                    if (ClientPanel.Controls.Contains(labelWhat))
                        velretorEditor.Size = new Size(ClientSizeMain.Width, ClientSizeMain.Height - textBoxWhat.Height - 2);
                    else
                        velretorEditor.Size = new Size(ClientSizeMain.Width, ClientSizeMain.Height);
                    labelWhat.Location = new Point(2, ClientSizeMain.Height - textBoxWhat.Height);
                    textBoxWhat.Location = new Point(labelWhat.Location.X + labelWhat.Width, ClientSizeMain.Height - textBoxWhat.Height - 2);
                    textBoxWhereto.Location = new Point(ClientSizeMain.Width - textBoxWhereto.Width - 2, ClientSizeMain.Height - textBoxWhat.Height - 2);
                    labelWhereto.Location = new Point(textBoxWhereto.Location.X - labelWhereto.Width, ClientSizeMain.Height - textBoxWhat.Height);
                }
                base.OnResize(e);
            }
		}

		/// <summary>
		/// With a softkey form and more than one real channel, the run button becomes a pop menu
		/// with one item per used channel, labelled with the button text plus "CH" and the channel
		/// number counted from 1. Example: channels 0 and 2 used give items CH1 and CH3, stored at
		/// indices 0 and 2.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{

			if(softkeyForm != null)
			{
				iChannelNr = 0;
				if(Config.NumberOfRealChannels > 1)
				{
					miRunAut.Type = VelretorMenuItem.tItemMode.pop;
					miRunAut.Command -=
						new VelretorMenuItem.tCommand(miRunAut_Command);
					for(int i=0; i < Config.NumberOfChannels; i++)
					{
						if(Params.Channel[i].Used)
						{
							miListAut[i]			= new VelretorMenuItem();
							miListAut[i].ItemIndex	= i;
							miListAut[i].Command		+= new VelretorMenuItem.tCommand(miListAut_Command);
							miListAut[i].Click		+= new EventHandler(miListAut_Click);
							miListAut[i].Text			= miRunAut.Text+"\r\nCH"+(i+1).ToString();
							miRunAut.MenuItems.Add(miListAut[i]);
						}
					}
				}
			}

			if(chNameList == null)
				chNameList			= new List<string>();

			// Automatic start is disabled in MDI mode.
			if(bEditorForMDI)
				miRunAut.Enabled		= false;
			else
				miRunAut.Enabled		= true;
			base.OnLoad (e);

			// Set after the base load, so Comment changes made during loading do not open the file
			// yet.
			bLoad = true;
		}
		/// <summary>
		/// The file is opened on the first paint after the base has drawn the form, not in the
		/// constructor or OnLoad.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint (e);

			if(bFirstPaint)
			{
				bFirstPaint = false;
				SetOpenFile();
			}
		}

		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			// Ctrl+S without Alt saves, then the key still goes to the base.
			if(e.Control && !e.Alt && e.KeyCode == Keys.S)
				miFileSave_Command();
			base.OnKeyDown (e);
		}
		protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
		{
			base.OnKeyPress (e);
		}
		protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyUp (e);
		}

		/// <summary>
		/// Starts the program only outside MDI mode and only for a named file, on channel
		/// iChannelNr, through the virtual SetProgramName.
		/// </summary>
		private void miRunAut_Command()
		{
			if(!bEditorForMDI && fileName != "")
				SetProgramName(true, fileName, iChannelNr);
		}
		/// <summary>
		/// The item's ItemIndex is the channel number set in OnLoad.
		/// </summary>
		private void miListAut_Click(object sender, EventArgs e)
		{
			int index = ((VelretorMenuItem)sender).ItemIndex;
			iChannelNr = index;
			miRunAut_Command();
		}
		private void miListAut_Command()
		{
		}

		// вызов виртуального
		protected virtual void SetProgramName(bool aut, string filename, int iCh)
		{
		}
		// MENU "Datei" ==========================================================*)
		// ----------------------------------------------------------------------*)
		private void miFile_Command()
		{
			// Only in MDI mode does the top-level File entry act as a save button.
			if(bEditorForMDI)
				miFileSave_Command();
		}

		/// <summary>
		/// Asks to save a changed document first, then starts an empty one. Clearing a non-empty
		/// Comment reloads through the Comment setter; otherwise SetOpenFile is called directly and
		/// opens with the empty name.
		/// </summary>
		private void miFileNew_Command()
		{
			VELRETORDialogResult wasWTS = WantToSave();
			if(wasWTS == VELRETORDialogResult.Cancel)
				return;
			if(wasWTS == VELRETORDialogResult.Yes)
				miFileSave_Command();

			if(fileName != "")
			{
				InitStartPos = 0;
				if(Comment != "")
				{
					Comment = "";
				}
				else
					SetOpenFile();
			}
			else
			{
				InitStartPos = 0;
				SetOpenFile();
			}
		}

		/// <summary>
		/// Cancel in the save question aborts the open; Yes saves before the dialog is shown.
		/// </summary>
		private void miFileOpen_Command()
		{
            try
            {
                VELRETORDialogResult wasWTS = WantToSave();
                if (wasWTS == VELRETORDialogResult.Cancel)
                    return;
                if (wasWTS == VELRETORDialogResult.Yes)
                    miFileSave_Command();

                if (velretorOpenFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    VELRETOREventClass.EventSetMsgFromCSharpFire(Index, 9, 125, ResourceMain.FileDialogOpen + ": '" + velretorOpenFileDialog.FileName + "'");
                    InitStartPos = 0;
                    // Setting Comment to a new path opens the file through the setter; the same
                    // path is reopened directly. fileName changes only if the open succeeds.
                    // bNoSaved is set last so the freshly loaded text does not count as changed.
                    string newfilename = velretorOpenFileDialog.FileName;
                    if (Comment != newfilename)
                        Comment = newfilename;
                    else
                        SetOpenFile();
                    bNoSaved = true;
                }
            }
            catch (Exception e1)
            {
                // The error goes to the message log and to a message box; the inner try keeps a
                // failing message box from raising a second exception.
                string strtext = Config.GetMemoryException(e1);
                strtext += " - " + e1.StackTrace;

                VELRETOREventClass.EventSetMsgFromCSharpFire(0, 9, 902, strtext);
                try
                {
                    VELRETORMessageBox.Show(null, strtext);
                }
                catch
                {
                }
            }
		}

		/// <summary>
		/// Does nothing while bNoSaved is set. Checks run in this order: security level, controller
		/// lock [1], file name, extension, read-only flag, controller lock [0] for existing files,
		/// SaveVerify, then the save. On any refusal or failure fileName returns to its previous
		/// value.
		/// </summary>
		private void miFileSave_Command()
		{
            try
            {
                if (!bNoSaved)
                {
                    if (enableSave)
                    {
                        if (AlnoTo.Common.State.NCAccessProtect[1])   // если запись в директорию PRG запрещена с ПЛК
                        {
                            VELRETORMessageBox.Show(this, CommonText.TextAccessPlc + "\r\n" + CommonText.TextAccessPlcPRGE);
                            return;
                        }

                        string oldfilename = fileName;
                        FileInfo info = null;
                        if (fileName == "")
                        {
                            // An unnamed document gets its name from the dialog; the filter's
                            // extension is added unless the name already ends with it, case
                            // ignored. Example: PART1 with filter 1 becomes PART1.prg, part1.PRG
                            // stays unchanged. A cancelled dialog leaves fileName empty and
                            // nothing is saved.
                            if (velretorSaveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                string ss = "";
                                if (velretorSaveFileDialog.FilterIndex == 1) ss = ".prg";
                                if (velretorSaveFileDialog.FilterIndex == 2) ss = ".velretor";
                                if (velretorSaveFileDialog.FilterIndex == 3) ss = ".txt";
                                fileName = velretorSaveFileDialog.FileName;
                                if (fileName.Length < ss.Length ||
                                    (fileName.Substring(fileName.Length - ss.Length).ToLower() != ss.ToLower()))
                                    fileName += ss;
                            }
                        }
                        else
                        {
                            info = new FileInfo(fileName);
                            if (info.Exists)
                            {
                                // An existing file may be saved only with one of these extensions.
                                string tt = info.Extension.ToLower();
                                if (tt != ".prg" && tt != ".velretor" && tt != ".nc" && tt != ".txt" && tt != ".ini" &&
                                    tt != ".btn" && tt != ".mcd" && tt != ".mes")
                                {
                                    VELRETORMessageBox.Show(this, fileName + "\r\n" + ResourceMain.EditorCannotSave);
									return;
                                }
                            }
                        }
                        if (fileName != "")
                        {
                            info = new FileInfo(fileName);
                            if (info.Exists)
                            {
                                if ((info.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                                {
                                    VELRETORMessageBox.Show(this, ResourceMain.EditorOnlyRead);
                                    return;
                                }
                                if (AlnoTo.Common.State.NCAccessProtect[0])   // если запись в файл DIR запрещена с ПЛК
                                {
                                    VELRETORMessageBox.Show(this, CommonText.TextAccessPlc + "\r\n" + CommonText.TextAccessPlcDIR);
                                    return;
                                }
                            }

                            if (!SaveVerify(fileName))
                            {
                                fileName = oldfilename;
                                return;
                            }
                            if (velretorEditor.SaveFile(true, fileName))
                                SetSaveFileState(false);
                            else
                            {
                                EventSaveChangeFire(125, ResourceMain.SaveFailed + " '" + this.fileName + "'");
                                fileName = oldfilename;
                                VELRETORMessageBox.Show(this, ResourceMain.EditorNoSave + "\r\n" + velretorEditor.TextError);
                            }
                        }
                    }
                    else
                    {
                        // Below the allowed level the failure is reported, and the softkey form is
                        // asked about permissions with securityValue minus 1.
                        EventSaveChangeFire(125, ResourceMain.SaveFailed + ": " + ResourceMain.CopyNoAuthorization +
                            " (" + securityValue + ") '" + fileName + "'");
                        VELRETORMessageBox.Show(this, ResourceMain.CopyNoAuthorization);
                        if (softkeyForm != null)
                            softkeyForm.GetPermissionsForForm(this, securityValue - 1);
                    }
                }
            }
            catch (System.Exception e222)
            {
                string strToB = Config.GetMemoryException(e222);
                strToB += " - " + e222.StackTrace;

                VELRETOREventClass.EventSetMsgFromCSharpFire(0, 9, 902, strToB);
                try
                {
                    VELRETORMessageBox.Show(null, strToB);
                }
                catch
                {
                }
            }
		}

		/// <summary>
		/// Unlike Save, this also runs for an unchanged document and always shows the dialog,
		/// prefilled from Comment with the folder, file name and filter: .prg gives filter 1, .velretor
		/// filter 2, any other extension filter 3.
		/// </summary>
		private void miFileSaveas_Command()
		{
            try
            {
                if (enableSave)
                {
                    if (AlnoTo.Common.State.NCAccessProtect[1])   // если запись в директорию PRG запрещена с ПЛК
                    {
                        VELRETORMessageBox.Show(this, CommonText.TextAccessPlc + "\r\n" + CommonText.TextAccessPlcPRGE);
                        return;
                    }

                    string oldfilename = fileName;
                    velretorSaveFileDialog.InitialDirectory = Comment;
                    if (Comment != "")
                    {
                        DirectoryInfo dd = new DirectoryInfo(Comment);
                        velretorSaveFileDialog.InitialDirectory = dd.Parent.FullName;
                        if (dd.Extension.ToLower() == ".prg")
                            velretorSaveFileDialog.FilterIndex = 1;
                        else if (dd.Extension.ToLower() == ".velretor")
                            velretorSaveFileDialog.FilterIndex = 2;
                        else
                            velretorSaveFileDialog.FilterIndex = 3;
                        velretorSaveFileDialog.FileName = dd.Name;
                    }
                    if (velretorSaveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        string ss = "";
                        FileInfo info = null;
                        if (velretorSaveFileDialog.FilterIndex == 1) ss = ".prg";
                        if (velretorSaveFileDialog.FilterIndex == 2) ss = ".velretor";
                        if (velretorSaveFileDialog.FilterIndex == 3) ss = ".txt";
                        // The same extension rule and checks as in miFileSave_Command, apart from
                        // the extension list, which only applies to Save.
                        fileName = velretorSaveFileDialog.FileName;
                        if (fileName.Length < ss.Length ||
                            (fileName.Substring(fileName.Length - ss.Length).ToLower() != ss.ToLower()))
                            fileName += ss;
                        info = new FileInfo(fileName);
                        if (info.Exists)
                        {
                            if ((info.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                            {
                                VELRETORMessageBox.Show(this, ResourceMain.EditorOnlyRead);
                                return;
                            }
                            if (AlnoTo.Common.State.NCAccessProtect[0])   // если запись в файл DIR запрещена с ПЛК
                            {
                                VELRETORMessageBox.Show(this, CommonText.TextAccessPlc + "\r\n" + CommonText.TextAccessPlcDIR);
                                return;
                            }
                        }

                        if (!SaveVerify(fileName))
                        {
                            fileName = oldfilename;
                            return;
                        }

                        if (velretorEditor.SaveFile(true, fileName))
                            SetSaveFileState(false);
                        else
                        {
                            EventSaveChangeFire(125, ResourceMain.SaveFailed + " '" + this.fileName + "'");
                            fileName = oldfilename;
                            VELRETORMessageBox.Show(this, ResourceMain.EditorNoSave + "\r\n" + velretorEditor.TextError);
                        }
                    }
                }
                else
                {
                    EventSaveChangeFire(125, ResourceMain.SaveFailed + ": " + ResourceMain.CopyNoAuthorization +
                        " (" + securityValue + ") '" + fileName + "'");
                    VELRETORMessageBox.Show(this, ResourceMain.CopyNoAuthorization);
                }
            }
            catch (System.Exception e222)
            {
                string strToB = Config.GetMemoryException(e222);
                strToB += " - " + e222.StackTrace;

                VELRETOREventClass.EventSetMsgFromCSharpFire(0, 9, 902, strToB);
                try
                {
                    VELRETORMessageBox.Show(null, strToB);
                }
                catch
                {
                }
            }
		}

		// MENU "Bearbeiten" ==========================================================*)
		// ----------------------------------------------------------------------*)
		private void miEdit_Command()
		{
			// miFileNew.Enabled is used as the sign that no search is running before the paste
			// state is refreshed.
			if(miFileNew.Enabled)
			{
				miEditPaste.Enabled = GetIsPasteText();
			}
		}
		private void miEditUndo_Command()
		{
			velretorEditor.Undo();
		}
		/// <summary>
		/// Cut copies the selection to the clipboard, then replaces it with an empty insert; an
		/// empty selection does nothing.
		/// </summary>
		private void miEditCut_Command()
		{
			if(velretorEditor.SelectedText != "")
			{
				System.Windows.Forms.Clipboard.SetDataObject(velretorEditor.SelectedText);
				miEditPaste.Enabled = true;
				velretorEditor.TextInsert("");
			}
		}
		private void miEditCopy_Command()
		{
			if(velretorEditor.SelectedText != "")
			{
				System.Windows.Forms.Clipboard.SetDataObject(velretorEditor.SelectedText);
				miEditPaste.Enabled = true;
			}
		}
		/// <summary>
		/// Only clipboard data in text format is inserted; other formats are ignored.
		/// </summary>
		private void miEditPaste_Command()
		{
			System.Windows.Forms.IDataObject iData = System.Windows.Forms.Clipboard.GetDataObject();
			if (iData.GetDataPresent(System.Windows.Forms.DataFormats.Text))
			{
				velretorEditor.TextInsert((string)iData.GetData(System.Windows.Forms.DataFormats.Text));
			}
		}
		private void miEditSelAll_Command()
		{
			velretorEditor.SelectAll();
		}
		private void miEditSearch_Command()
		{
			SearchEnable(true);
		}
		private void miEditSearch_EscapePressed()
		{
			SearchEnable(false);
		}
		// ----------------------------------------------------------------------
		private void miSearchNext_Command()
		{
			VisibleSearchStart();

			if(!velretorEditor.Focused)
				velretorEditor.Focus();
			if(!SearchNext(textBoxWhat.Text))
				VELRETORMessageBox.Show(this, ResourceMain.EditorTextNotFound);

			VisibleSearchEnd();
		}

		private void miSearchLast_Command()
		{
			VisibleSearchStart();

			if(!velretorEditor.Focused)
				velretorEditor.Focus();
			if(!SearchPrev(textBoxWhat.Text))
				VELRETORMessageBox.Show(this, ResourceMain.EditorTextNotFound);
			
			VisibleSearchEnd();
		}
		
		/// <summary>
		/// Unlike the search commands, replace does not disable the menus.
		/// </summary>
		private void miSearchRepl_Command()
		{
			if(!velretorEditor.Focused)
				velretorEditor.Focus();
			if(!SearchReplace(textBoxWhat.Text, textBoxWhereto.Text))
				VELRETORMessageBox.Show(this, ResourceMain.EditorTextNotFound);
		}
		private void miSearchReplAll_Command()
		{
			// The editor replaces every occurrence in one call, using the two box texts unchanged.
			velretorEditor.repl_change_all(textBoxWhat.Text, textBoxWhereto.Text);
		}
		/// <summary>
		/// Clears the editor's stored search texts, hides the search bar and switches the active
		/// softkey menu back to item 1 of the main menu.
		/// </summary>
		private void miSearchCancel_Command()
		{
			VisibleSearchEnd();
			velretorEditor.find_next = "";
			velretorEditor.find_next_with = "";
			SearchEnable(false);
            skeyAllMenu.ActiveMenu = skeyAllMenu.MenuValue.MenuItems[1];
			if(softkeyForm != null)
				softkeyForm.softkey.ChangeText();
		}

		// MENU "Einfuegen" ==========================================================*)
		// ----------------------------------------------------------------------*)
		private void miInsert_Command()
		{
		}
		private void miInsMix_Command()
		{
		}
		/// <summary>
		/// Puts "N" plus the editor's current row number at the start of the line.
		/// </summary>
		private void miInsNumber_Command()
		{
			velretorEditor.TextForefrontInsert("N"+velretorEditor.GetRowNumber);
		}
		private void miInsDate_Command()
		{
			// Current local time, formatted with the language's date and time format.
			velretorEditor.TextInsert(DateTime.Now.ToString(NCTlib.Language.GetDateTimeFormat));
		}

		private void miInsWhile_Command()
		{
			velretorEditor.TextInsert("WHILE");
		}
		private void miInsDO_Command()
		{
			velretorEditor.TextInsert("DO");
		}
		private void miInsEND_Command()
		{
			velretorEditor.TextInsert("END");
		}
		private void miInsBprnt_Command()
		{
			velretorEditor.TextInsert("BPRNT");
		}
		private void miInsDprnt_Command()
		{
			velretorEditor.TextInsert("DPRNT");
		}
		private void miInsPopen_Command()
		{
			velretorEditor.TextInsert("POPEN");
		}
		private void miInsPclos_Command()
		{
			velretorEditor.TextInsert("PCLOS");
		}
		private void miInsSetvn_Command()
		{
			velretorEditor.TextInsert("SETVN");
		}

		private void miInsCond_Command()
		{
		}
		private void miInsIF_Command()
		{
			velretorEditor.TextInsert("IF");
		}
		private void miInsLT_Command()
		{
			velretorEditor.TextInsert("LT");
		}
		private void miInsLE_Command()
		{
			velretorEditor.TextInsert("LE");
		}
		private void miInsEQ_Command()
		{
			velretorEditor.TextInsert("EQ");
		}
		private void miInsNE_Command()
		{
			velretorEditor.TextInsert("NE");
		}
		private void miInsGE_Command()
		{
			velretorEditor.TextInsert("GE");
		}
		private void miInsGT_Command()
		{
			velretorEditor.TextInsert("GT");
		}
		private void miInsGOTO_Command()
		{
			velretorEditor.TextInsert("GOTO");
		}
		private void miInsTHEN_Command()
		{
			velretorEditor.TextInsert("THEN");
		}
		private void miIns10_Command()
		{
		}

		private void miInsOpr_Command()
		{
		}
		private void miInsABS_Command()
		{
			velretorEditor.TextInsert("ABS");
		}
		private void miInsBIN_Command()
		{
			velretorEditor.TextInsert("BIN");
		}
		private void miInsBCD_Command()
		{
			velretorEditor.TextInsert("BCD");
		}
		private void miInsFIX_Command()
		{
			velretorEditor.TextInsert("FIX");
		}
		private void miInsFUP_Command()
		{
			velretorEditor.TextInsert("FUP");
		}
		private void miInsNOT_Command()
		{
			velretorEditor.TextInsert("NOT");
		}
		private void miInsOR_Command()
		{
			velretorEditor.TextInsert("OR");
		}
		private void miInsXOR_Command()
		{
			velretorEditor.TextInsert("XOR");
		}
		private void miInsAND_Command()
		{
			velretorEditor.TextInsert("AND");
		}
		private void miInsMOD_Command()
		{
			velretorEditor.TextInsert("MOD");
		}

		private void miInsFnc_Command()
		{
		}
		private void miInsSIN_Command()
		{
			velretorEditor.TextInsert("SIN");
		}
		private void miInsCOS_Command()
		{
			velretorEditor.TextInsert("COS");
		}
		private void miInsTAN_Command()
		{
			velretorEditor.TextInsert("TAN");
		}
		private void miInsEXP_Command()
		{
			velretorEditor.TextInsert("EXP");
		}
		private void miInsASIN_Command()
		{
			velretorEditor.TextInsert("ASIN");
		}
		private void miInsACOS_Command()
		{
			velretorEditor.TextInsert("ACOS");
		}
		private void miInsATAN_Command()
		{
			velretorEditor.TextInsert("ATAN");
		}
		private void miInsLN_Command()
		{
			velretorEditor.TextInsert("LN");
		}
		private void miInsSQRT_Command()
		{
			velretorEditor.TextInsert("SQRT");
		}


		/// <summary>
		/// GetFullAxisName fills the axis lists first. The dialog returns one property per axis,
		/// and the exact string "True" marks an axis as chosen; the chosen channel and flags go to
		/// SetAxisCoordPaste, whose text is inserted.
		/// </summary>
		private void miInsCoord_Command()
		{
			GetFullAxisName();
			if(chNameList == null)
				chNameList = new List<string>();
			VELRETORCoordSelectForm fSelect = new VELRETORCoordSelectForm(this, chAxisNameSelectList, chNameList);
			if(fSelect.ShowDialog() == DialogResult.OK)
			{
				List<bool> bAxisList = new List<bool>();
				int iCnt, i;
				for(iCnt=fSelect.GetFormPropCount(), i=0; i < iCnt; i++)
				{
					if(fSelect.GetFormProperties(i) == "True")
						bAxisList.Add(true);
					else
						bAxisList.Add(false);
				}
				string s = SetAxisCoordPaste(fSelect.ChannelIndex, bAxisList);
				velretorEditor.TextInsert(s);
			}
		}


		// MENU "Nummer" ==========================================================*)
		// ----------------------------------------------------------------------*)
		private void miNr_Command()
		{
		}
		/// <summary>
		/// Reuses the open renumber window unless it has been disposed.
		/// </summary>
		private void miNrRenum_Command()
		{
			if(fRenumber == null || fRenumber.DisposedForm)
				fRenumber = new RenumberForm(this);
			fRenumber.ShowWindow();
		}
		private void miNrCancel_Command()
		{
			VisibleSearchEnd();
			SearchEnable(false);
			if(softkeyForm != null)
				softkeyForm.softkey.ChangeText();
		}
		/// <summary>
		/// Auto numbering follows the checkbox state after the click.
		/// </summary>
		private void miNrAuto_Command()
		{
			velretorEditor.TextAutoNumber = miNrAuto.Checked;
		}

		private void miSetBlockBreak_Command()
		{
			velretorEditor.WordWrap = miSetBlockBreak.Checked;
		}


		// MENU "Operation" ==========================================================*)
		// ----------------------------------------------------------------------*)
		private void miEditOpFont_Command()
		{
		}
		/// <summary>
		/// The three preset sizes are 10, 13 and 16 points sans serif; the Font setter passes them
		/// on to the editor.
		/// </summary>
		private void miSetSmall_Command()
		{
			Font = new System.Drawing.Font(FontFamily.GenericSansSerif,10,FontStyle.Regular);
		}

		private void miSetMiddle_Command()
		{
			Font = new Font(FontFamily.GenericSansSerif,13,FontStyle.Regular);
		}

		private void miSetBlock_Command()
		{
			Font = new Font(FontFamily.GenericSansSerif,16,FontStyle.Regular);
		}
		private void miSetCustom_Command()
		{
			velretorFontDialog.ShowDialog();
		}

		private void miEditOpHelp_Command()
		{
		}

		/// <summary>
		/// Archive and ReadOnly may be changed up to level 3, Hidden up to level 1 and System only
		/// at level 0, the same limits SetSecurity uses for its mask. When the level is too high or
		/// SetAttributes fails, the checkmark is set back so it keeps showing the file's real
		/// state.
		/// </summary>
		private void miPropArchive_Command()
		{
			if(securityValue <= 3)
			{
				if(!SetAttributes(FileAttributes.Archive))
					miPropArchive.Checked = !miPropArchive.Checked;
			}
			else
				miPropArchive.Checked = !miPropArchive.Checked;
		}
		private void miPropRead_Command()
		{
			if(securityValue <= 3)
			{
				if(!SetAttributes(FileAttributes.ReadOnly))
					miPropRead.Checked = !miPropRead.Checked;
			}
			else
				miPropRead.Checked = !miPropRead.Checked;
		}
		private void miPropHidden_Command()
		{
			if(securityValue <= 1)
			{
				if(!SetAttributes(FileAttributes.Hidden))
					miPropHidden.Checked = !miPropHidden.Checked;
			}
			else
				miPropHidden.Checked = !miPropHidden.Checked;
		}
		private void miPropSystem_Command()
		{
			if(securityValue == 0)
			{
				if(!SetAttributes(FileAttributes.System))
					miPropSystem.Checked = !miPropSystem.Checked;
			}
			else
				miPropSystem.Checked = !miPropSystem.Checked;
		}


		/// <summary>
		/// The base returns an empty string, so the coordinate command inserts nothing unless a
		/// subclass overrides this.
		/// </summary>
		protected virtual string SetAxisCoordPaste(int iCh, List<bool> bAxisList)
		{
			return "";
		}
		/// <summary>
		/// The base leaves the axis lists as they are.
		/// </summary>
		protected virtual void GetFullAxisName()
		{
		}


		/// <summary>
		/// Renumbers the editor's lines, passing the start character, following text, first number
		/// and step straight to the editor.
		/// </summary>
		public void TextRenumbering(char chStart, string nextString, int iNrStart, int iNrStep)
		{
			velretorEditor.TextRenumbering(chStart, nextString, iNrStart, iNrStep);
		}

		/// <summary>
		/// Locks the menus and shows a search message in the editor while the search runs.
		/// </summary>
		private void VisibleSearchStart()
		{
			EnabledMenu(false);
			velretorEditor.TextMessage = ResourceMain.ViewSearchRun;
		}
		/// <summary>
		/// Unlocks the menus, scrolls to the caret, clears the search message and refreshes the
		/// softkey labels.
		/// </summary>
		private void VisibleSearchEnd()
		{
			EnabledMenu(true);
			velretorEditor.ScrollToCaret();
			velretorEditor.TextMessage = "";
			if(softkeyForm != null)
				softkeyForm.softkey.ChangeText();
		}
		
		/// <summary>
		/// Paste is never enabled without text on the clipboard; every other listed item simply
		/// follows the flag.
		/// </summary>
		private void EnabledMenu(bool enabled)
		{
			miEditCopy.Enabled = enabled;
			miEditCut.Enabled = enabled;
			if(enabled)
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
		
		private bool GetIsPasteText()
		{
			System.Windows.Forms.IDataObject iData = System.Windows.Forms.Clipboard.GetDataObject();
			return iData != null && iData.GetDataPresent(System.Windows.Forms.DataFormats.Text);
		}

        /// <summary>
        /// Disposes the designer components container before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		protected void InitializeComponent()
		{
			components			= new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditorWnd));
			velretorFontDialog		= new VELRETORFontDialog(components);
			velretorOpenFileDialog	= new FileDialogOpenNew(components);
			velretorSaveFileDialog	= new FileDialogSaveNew(components);
			velretorEditor			= new VELRETORBigTextBox();
			miFile				= new VelretorMenuItem();
			miFileNew			= new VelretorMenuItem();
		    miFileOpen			= new VelretorMenuItem();
			miFileSave			= new VelretorMenuItem();
			miFileSaveas		= new VelretorMenuItem();
			miEdit				= new VelretorMenuItem();
		    miEditUndo			= new VelretorMenuItem();
			miEditCut			= new VelretorMenuItem();
			miEditCopy			= new VelretorMenuItem();
		    miEditPaste			= new VelretorMenuItem();
			miEditSelAll		= new VelretorMenuItem();
			miEditSearch		= new VelretorMenuItem();
			miSearchNext		= new VelretorMenuItem();
			miSearchLast		= new VelretorMenuItem();
			miSearchRepl		= new VelretorMenuItem();
			miSearchReplAll		= new VelretorMenuItem();
			miSearchCancel		= new VelretorMenuItem();
			miInsert			= new VelretorMenuItem();
			miInsMix			= new VelretorMenuItem();
			miInsNumber			= new VelretorMenuItem();
			miInsDate			= new VelretorMenuItem();
			miInsWhile			= new VelretorMenuItem();
			miInsDO				= new VelretorMenuItem();
			miInsEND			= new VelretorMenuItem();
			miInsBprnt			= new VelretorMenuItem();
			miInsDprnt			= new VelretorMenuItem();
			miInsPopen			= new VelretorMenuItem();
			miInsPclos			= new VelretorMenuItem();
			miInsSetvn			= new VelretorMenuItem();
			miInsCond			= new VelretorMenuItem();
			miInsIF				= new VelretorMenuItem();
			miInsLT				= new VelretorMenuItem();
			miInsLE				= new VelretorMenuItem();
			miInsEQ				= new VelretorMenuItem();
			miInsNE				= new VelretorMenuItem();
			miInsGE				= new VelretorMenuItem();
			miInsGT				= new VelretorMenuItem();
			miInsGOTO			= new VelretorMenuItem();
		    miInsTHEN			= new VelretorMenuItem();
			miIns10				= new VelretorMenuItem();
			miInsOpr			= new VelretorMenuItem();
			miInsABS			= new VelretorMenuItem();
			miInsBIN			= new VelretorMenuItem();
			miInsBCD			= new VelretorMenuItem();
			miInsFIX			= new VelretorMenuItem();
			miInsFUP			= new VelretorMenuItem();
			miInsNOT			= new VelretorMenuItem();
			miInsOR				= new VelretorMenuItem();
		    miInsXOR			= new VelretorMenuItem();
			miInsAND			= new VelretorMenuItem();
			miInsMOD			= new VelretorMenuItem();
			miInsFnc			= new VelretorMenuItem();
			miInsSIN			= new VelretorMenuItem();
			miInsCOS			= new VelretorMenuItem();
			miInsTAN			= new VelretorMenuItem();
			miInsEXP			= new VelretorMenuItem();
		    miInsASIN			= new VelretorMenuItem();
			miInsACOS			= new VelretorMenuItem();
			miInsATAN			= new VelretorMenuItem();
		    miInsLN				= new VelretorMenuItem();
			miInsSQRT			= new VelretorMenuItem();
		    miInsCoord			= new VelretorMenuItem();
			miNr				= new VelretorMenuItem();
			miNrRenum			= new VelretorMenuItem();
			miNrCancel			= new VelretorMenuItem();
			miNr2				= new VelretorMenuItem();
			miNr3				= new VelretorMenuItem();
			miNrAuto			= new VelretorMenuItem();
			miRunAut			= new VelretorMenuItem();
			miEdit7				= new VelretorMenuItem();
			miEdit8				= new VelretorMenuItem();
			miEdit9				= new VelretorMenuItem();
		    miProp				= new VelretorMenuItem();
			miPropArchive		= new VelretorMenuItem();
			miPropRead			= new VelretorMenuItem();
			miPropHidden		= new VelretorMenuItem();
			miPropSystem		= new VelretorMenuItem();
			miEditOp2			= new VelretorMenuItem();
			miEditOp3			= new VelretorMenuItem();
			miEditOp4			= new VelretorMenuItem();
			miEditOp5			= new VelretorMenuItem();
		    miEditOp6			= new VelretorMenuItem();
		    miEditOp7			= new VelretorMenuItem();
			miEditOp8			= new VelretorMenuItem();
			miEditOpFont		= new VelretorMenuItem();
			miSetSmall			= new VelretorMenuItem();
			miSetMiddle			= new VelretorMenuItem();
			miSetBlock			= new VelretorMenuItem();
			miSetCustom			= new VelretorMenuItem();
			miEditOpHelp		= new VelretorMenuItem();
			miSetBlockBreak		= new VelretorMenuItem();
			miEdit6				= new VelretorMenuItem();
		    this.ClientPanel.SuspendLayout();
		    this.SuspendLayout();
			// 
			//captionBar
			// 
		    
			resources.ApplyResources(captionBar, "captionBar");
			// 
			//clientPanelGot
			// 
		    
			this.ClientPanel.Controls.Add(this.velretorEditor);
			resources.ApplyResources(this.ClientPanel, "ClientPanel");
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
			resources.ApplyResources(this.velretorEditor, "velretorEditor");
			this.velretorEditor.Name = "velretorEditorNew";
			this.velretorEditor.SelectedText = "";
			this.velretorEditor.WordWrap = false;
			// 
			// miFile
			// 
			this.miFile.MenuItems.Add(this.miFileNew);
			this.miFile.MenuItems.Add(this.miFileOpen);
			this.miFile.MenuItems.Add(this.miFileSave);
			this.miFile.MenuItems.Add(this.miFileSaveas);
			resources.ApplyResources(this.miFile, "miFile");
			this.miFile.Type = VelretorMenuItem.tItemMode.pop;
			this.miFile.Command +=
				new VelretorMenuItem.tCommand(miFile_Command);
			// 
			// miFileNew
			// 
			resources.ApplyResources(this.miFileNew, "miFileNew");
			this.miFileNew.Type = VelretorMenuItem.tItemMode.button;
			this.miFileNew.Command +=
				new VelretorMenuItem.tCommand(miFileNew_Command);
			// 
			// miFileOpen
			// 
			resources.ApplyResources(this.miFileOpen, "miFileOpen");
			this.miFileOpen.Type = VelretorMenuItem.tItemMode.button;
			this.miFileOpen.Command +=
				new VelretorMenuItem.tCommand(miFileOpen_Command);
			// 
			// miFileSave
			// 
			resources.ApplyResources(this.miFileSave, "miFileSave");
			this.miFileSave.Type = VelretorMenuItem.tItemMode.button;
			this.miFileSave.Command +=
				new VelretorMenuItem.tCommand(miFileSave_Command);
			// 
			// miFileSaveas
			// 
			resources.ApplyResources(this.miFileSaveas, "miFileSaveas");
			this.miFileSaveas.Type = VelretorMenuItem.tItemMode.button;
			this.miFileSaveas.Command +=
				new VelretorMenuItem.tCommand(miFileSaveas_Command);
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
			this.miEdit.Type = VelretorMenuItem.tItemMode.pop;
			this.miEdit.Command +=
				new VelretorMenuItem.tCommand(miEdit_Command);
			// 
			// miEditUndo
			// 
			resources.ApplyResources(this.miEditUndo, "miEditUndo");
			this.miEditUndo.Type = VelretorMenuItem.tItemMode.button;
			this.miEditUndo.Command +=
				new VelretorMenuItem.tCommand(miEditUndo_Command);
			// 
			// miEditCut
			// 
			resources.ApplyResources(this.miEditCut, "miEditCut");
			this.miEditCut.Type = VelretorMenuItem.tItemMode.button;
			this.miEditCut.Command +=
				new VelretorMenuItem.tCommand(miEditCut_Command);
			// 
			// miEditCopy
			// 
			resources.ApplyResources(this.miEditCopy, "miEditCopy");
			this.miEditCopy.Type = VelretorMenuItem.tItemMode.button;
			this.miEditCopy.Command +=
				new VelretorMenuItem.tCommand(miEditCopy_Command);
			// 
			// miEditPaste
			// 
			resources.ApplyResources(this.miEditPaste, "miEditPaste");
			this.miEditPaste.Type = VelretorMenuItem.tItemMode.button;
			this.miEditPaste.Command +=
				new VelretorMenuItem.tCommand(miEditPaste_Command);
			// 
			// miEditSelAll
			// 
			resources.ApplyResources(this.miEditSelAll, "miEditSelAll");
			this.miEditSelAll.Type = VelretorMenuItem.tItemMode.button;
			this.miEditSelAll.Command +=
				new VelretorMenuItem.tCommand(miEditSelAll_Command);
			// 
			// miEditSearch
			// 
			this.miEditSearch.MenuItems.Add(this.miSearchNext);
			this.miEditSearch.MenuItems.Add(this.miSearchLast);
			this.miEditSearch.MenuItems.Add(this.miSearchRepl);
			this.miEditSearch.MenuItems.Add(this.miSearchReplAll);
			this.miEditSearch.MenuItems.Add(this.miSearchCancel);
			resources.ApplyResources(this.miEditSearch, "miEditSearch");
			this.miEditSearch.Type = VelretorMenuItem.tItemMode.pop;
			this.miEditSearch.Command +=
				new VelretorMenuItem.tCommand(miEditSearch_Command);
			this.miEditSearch.EscapePressed +=
				new VelretorMenuItem.tCommand(miEditSearch_EscapePressed);
			// 
			// miSearchNext
			// 
			resources.ApplyResources(this.miSearchNext, "miSearchNext");
			this.miSearchNext.Type = VelretorMenuItem.tItemMode.button;
			this.miSearchNext.Command +=
				new VelretorMenuItem.tCommand(miSearchNext_Command);
			// 
			// miSearchLast
			// 
			resources.ApplyResources(this.miSearchLast, "miSearchLast");
			this.miSearchLast.Type = VelretorMenuItem.tItemMode.button;
			this.miSearchLast.Command +=
				new VelretorMenuItem.tCommand(miSearchLast_Command);
			// 
			// miSearchRepl
			// 
			resources.ApplyResources(this.miSearchRepl, "miSearchRepl");
			this.miSearchRepl.Type = VelretorMenuItem.tItemMode.button;
			this.miSearchRepl.Command +=
				new VelretorMenuItem.tCommand(miSearchRepl_Command);
			// 
			// miSearchReplAll
			// 
			resources.ApplyResources(this.miSearchReplAll, "miSearchReplAll");
			this.miSearchReplAll.Type = VelretorMenuItem.tItemMode.button;
			this.miSearchReplAll.Command +=
				new VelretorMenuItem.tCommand(miSearchReplAll_Command);
			// 
			// miSearchCancel
			// 
			resources.ApplyResources(this.miSearchCancel, "miSearchCancel");
			this.miSearchCancel.Type = VelretorMenuItem.tItemMode.button;
			this.miSearchCancel.Command +=
				new VelretorMenuItem.tCommand(miSearchCancel_Command);
			// 
			// miInsert
			// 
			this.miInsert.MenuItems.Add(this.miInsMix);
			this.miInsert.MenuItems.Add(this.miInsCond);
			this.miInsert.MenuItems.Add(this.miInsOpr);
			this.miInsert.MenuItems.Add(this.miInsFnc);
			this.miInsert.MenuItems.Add(this.miInsCoord);
			resources.ApplyResources(this.miInsert, "miInsert");
			this.miInsert.Type = VelretorMenuItem.tItemMode.pop;
			this.miInsert.Command +=
				new VelretorMenuItem.tCommand(miInsert_Command);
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
			this.miInsMix.Type = VelretorMenuItem.tItemMode.pop;
			this.miInsMix.Command +=
				new VelretorMenuItem.tCommand(miInsMix_Command);
			// 
			// miInsNumber
			// 
			resources.ApplyResources(this.miInsNumber, "miInsNumber");
			this.miInsNumber.Type = VelretorMenuItem.tItemMode.button;
			this.miInsNumber.Command +=
				new VelretorMenuItem.tCommand(miInsNumber_Command);
			// 
			// miInsDate
			// 
			resources.ApplyResources(this.miInsDate, "miInsDate");
			this.miInsDate.Type = VelretorMenuItem.tItemMode.button;
			this.miInsDate.Command +=
				new VelretorMenuItem.tCommand(miInsDate_Command);
			// 
			// miInsWhile
			// 
			resources.ApplyResources(this.miInsWhile, "miInsWhile");
			this.miInsWhile.Type = VelretorMenuItem.tItemMode.button;
			this.miInsWhile.Command +=
				new VelretorMenuItem.tCommand(miInsWhile_Command);
			// 
			// miInsDO
			// 
			resources.ApplyResources(this.miInsDO, "miInsDO");
			this.miInsDO.Type = VelretorMenuItem.tItemMode.button;
			this.miInsDO.Command +=
				new VelretorMenuItem.tCommand(miInsDO_Command);
			// 
			// miInsEND
			// 
			resources.ApplyResources(this.miInsEND, "miInsEND");
			this.miInsEND.Type = VelretorMenuItem.tItemMode.button;
			this.miInsEND.Command +=
				new VelretorMenuItem.tCommand(miInsEND_Command);
			// 
			// miInsBprnt
			// 
			resources.ApplyResources(this.miInsBprnt, "miInsBprnt");
			this.miInsBprnt.Type = VelretorMenuItem.tItemMode.button;
			this.miInsBprnt.Command +=
				new VelretorMenuItem.tCommand(miInsBprnt_Command);
			// 
			// miInsDprnt
			// 
			resources.ApplyResources(this.miInsDprnt, "miInsDprnt");
			this.miInsDprnt.Type = VelretorMenuItem.tItemMode.button;
			this.miInsDprnt.Command +=
				new VelretorMenuItem.tCommand(miInsDprnt_Command);
			// 
			// miInsPopen
			// 
			resources.ApplyResources(this.miInsPopen, "miInsPopen");
			this.miInsPopen.Type = VelretorMenuItem.tItemMode.button;
			this.miInsPopen.Command +=
				new VelretorMenuItem.tCommand(miInsPopen_Command);
			// 
			// miInsPclos
			// 
			resources.ApplyResources(this.miInsPclos, "miInsPclos");
			this.miInsPclos.Type = VelretorMenuItem.tItemMode.button;
			this.miInsPclos.Command +=
				new VelretorMenuItem.tCommand(miInsPclos_Command);
			// 
			// miInsSetvn
			// 
			resources.ApplyResources(this.miInsSetvn, "miInsSetvn");
			this.miInsSetvn.Type = VelretorMenuItem.tItemMode.button;
			this.miInsSetvn.Command +=
				new VelretorMenuItem.tCommand(miInsSetvn_Command);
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
			this.miInsCond.Type = VelretorMenuItem.tItemMode.pop;
			this.miInsCond.Command +=
				new VelretorMenuItem.tCommand(miInsCond_Command);
			// 
			// miInsIF
			// 
			resources.ApplyResources(this.miInsIF, "miInsIF");
			this.miInsIF.Type = VelretorMenuItem.tItemMode.button;
			this.miInsIF.Command +=
				new VelretorMenuItem.tCommand(miInsIF_Command);
			// 
			// miInsLT
			// 
			resources.ApplyResources(this.miInsLT, "miInsLT");
			this.miInsLT.Type = VelretorMenuItem.tItemMode.button;
			this.miInsLT.Command +=
				new VelretorMenuItem.tCommand(miInsLT_Command);
			// 
			// miInsLE
			// 
			resources.ApplyResources(this.miInsLE, "miInsLE");
			this.miInsLE.Type = VelretorMenuItem.tItemMode.button;
			this.miInsLE.Command +=
				new VelretorMenuItem.tCommand(miInsLE_Command);
			// 
			// miInsEQ
			// 
			resources.ApplyResources(this.miInsEQ, "miInsEQ");
			this.miInsEQ.Type = VelretorMenuItem.tItemMode.button;
			this.miInsEQ.Command +=
				new VelretorMenuItem.tCommand(miInsEQ_Command);
			// 
			// miInsNE
			// 
			resources.ApplyResources(this.miInsNE, "miInsNE");
			this.miInsNE.Type = VelretorMenuItem.tItemMode.button;
			this.miInsNE.Command +=
				new VelretorMenuItem.tCommand(miInsNE_Command);
			// 
			// miInsGE
			// 
			resources.ApplyResources(this.miInsGE, "miInsGE");
			this.miInsGE.Type = VelretorMenuItem.tItemMode.button;
			this.miInsGE.Command +=
				new VelretorMenuItem.tCommand(miInsGE_Command);
			// 
			// miInsGT
			// 
			resources.ApplyResources(this.miInsGT, "miInsGT");
			this.miInsGT.Type = VelretorMenuItem.tItemMode.button;
			this.miInsGT.Command +=
				new VelretorMenuItem.tCommand(miInsGT_Command);
			// 
			// miInsGOTO
			// 
			resources.ApplyResources(this.miInsGOTO, "miInsGOTO");
			this.miInsGOTO.Type = VelretorMenuItem.tItemMode.button;
			this.miInsGOTO.Command +=
				new VelretorMenuItem.tCommand(miInsGOTO_Command);
			// 
			// miInsTHEN
			// 
			resources.ApplyResources(this.miInsTHEN, "miInsTHEN");
			this.miInsTHEN.Type = VelretorMenuItem.tItemMode.button;
			this.miInsTHEN.Command +=
				new VelretorMenuItem.tCommand(miInsTHEN_Command);
			// 
			// miIns10
			// 
			resources.ApplyResources(this.miIns10, "miIns10");
			this.miIns10.Type = VelretorMenuItem.tItemMode.button;
			this.miIns10.Command +=
				new VelretorMenuItem.tCommand(miIns10_Command);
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
			this.miInsOpr.Type = VelretorMenuItem.tItemMode.pop;
			this.miInsOpr.Command +=
				new VelretorMenuItem.tCommand(miInsOpr_Command);
			// 
			// miInsABS
			// 
			resources.ApplyResources(this.miInsABS, "miInsABS");
			this.miInsABS.Type = VelretorMenuItem.tItemMode.button;
			this.miInsABS.Command +=
				new VelretorMenuItem.tCommand(miInsABS_Command);
			// 
			// miInsBIN
			// 
			resources.ApplyResources(this.miInsBIN, "miInsBIN");
			this.miInsBIN.Type = VelretorMenuItem.tItemMode.button;
			this.miInsBIN.Command +=
				new VelretorMenuItem.tCommand(miInsBIN_Command);
			// 
			// miInsBCD
			// 
			resources.ApplyResources(this.miInsBCD, "miInsBCD");
			this.miInsBCD.Type = VelretorMenuItem.tItemMode.button;
			this.miInsBCD.Command +=
				new VelretorMenuItem.tCommand(miInsBCD_Command);
			// 
			// miInsFIX
			// 
			resources.ApplyResources(this.miInsFIX, "miInsFIX");
			this.miInsFIX.Type = VelretorMenuItem.tItemMode.button;
			this.miInsFIX.Command +=
				new VelretorMenuItem.tCommand(miInsFIX_Command);
			// 
			// miInsFUP
			// 
			resources.ApplyResources(this.miInsFUP, "miInsFUP");
			this.miInsFUP.Type = VelretorMenuItem.tItemMode.button;
			this.miInsFUP.Command +=
				new VelretorMenuItem.tCommand(miInsFUP_Command);
			// 
			// miInsNOT
			// 
			resources.ApplyResources(this.miInsNOT, "miInsNOT");
			this.miInsNOT.Type = VelretorMenuItem.tItemMode.button;
			this.miInsNOT.Command +=
				new VelretorMenuItem.tCommand(miInsNOT_Command);
			// 
			// miInsOR
			// 
			resources.ApplyResources(this.miInsOR, "miInsOR");
			this.miInsOR.Type = VelretorMenuItem.tItemMode.button;
			this.miInsOR.Command +=
				new VelretorMenuItem.tCommand(miInsOR_Command);
			// 
			// miInsXOR
			// 
			resources.ApplyResources(this.miInsXOR, "miInsXOR");
			this.miInsXOR.Type = VelretorMenuItem.tItemMode.button;
			this.miInsXOR.Command +=
				new VelretorMenuItem.tCommand(miInsXOR_Command);
			// 
			// miInsAND
			// 
			resources.ApplyResources(this.miInsAND, "miInsAND");
			this.miInsAND.Type = VelretorMenuItem.tItemMode.button;
			this.miInsAND.Command +=
				new VelretorMenuItem.tCommand(miInsAND_Command);
			// 
			// miInsMOD
			// 
			resources.ApplyResources(this.miInsMOD, "miInsMOD");
			this.miInsMOD.Type = VelretorMenuItem.tItemMode.button;
			this.miInsMOD.Command +=
				new VelretorMenuItem.tCommand(miInsMOD_Command);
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
			this.miInsFnc.Type = VelretorMenuItem.tItemMode.pop;
			this.miInsFnc.Command +=
				new VelretorMenuItem.tCommand(miInsFnc_Command);
			// 
			// miInsSIN
			// 
			resources.ApplyResources(this.miInsSIN, "miInsSIN");
			this.miInsSIN.Type = VelretorMenuItem.tItemMode.button;
			this.miInsSIN.Command +=
				new VelretorMenuItem.tCommand(miInsSIN_Command);
			// 
			// miInsCOS
			// 
			resources.ApplyResources(this.miInsCOS, "miInsCOS");
			this.miInsCOS.Type = VelretorMenuItem.tItemMode.button;
			this.miInsCOS.Command +=
				new VelretorMenuItem.tCommand(miInsCOS_Command);
			// 
			// miInsTAN
			// 
			resources.ApplyResources(this.miInsTAN, "miInsTAN");
			this.miInsTAN.Type = VelretorMenuItem.tItemMode.button;
			this.miInsTAN.Command +=
				new VelretorMenuItem.tCommand(miInsTAN_Command);
			// 
			// miInsEXP
			// 
			resources.ApplyResources(this.miInsEXP, "miInsEXP");
			this.miInsEXP.Type = VelretorMenuItem.tItemMode.button;
			this.miInsEXP.Command +=
				new VelretorMenuItem.tCommand(miInsEXP_Command);
			// 
			// miInsASIN
			// 
			resources.ApplyResources(this.miInsASIN, "miInsASIN");
			this.miInsASIN.Type = VelretorMenuItem.tItemMode.button;
			this.miInsASIN.Command +=
				new VelretorMenuItem.tCommand(miInsASIN_Command);
			// 
			// miInsACOS
			// 
			resources.ApplyResources(this.miInsACOS, "miInsACOS");
			this.miInsACOS.Type = VelretorMenuItem.tItemMode.button;
			this.miInsACOS.Command +=
				new VelretorMenuItem.tCommand(miInsACOS_Command);
			// 
			// miInsATAN
			// 
			resources.ApplyResources(this.miInsATAN, "miInsATAN");
			this.miInsATAN.Type = VelretorMenuItem.tItemMode.button;
			this.miInsATAN.Command +=
				new VelretorMenuItem.tCommand(miInsATAN_Command);
			// 
			// miInsLN
			// 
			resources.ApplyResources(this.miInsLN, "miInsLN");
			this.miInsLN.Type = VelretorMenuItem.tItemMode.button;
			this.miInsLN.Command +=
				new VelretorMenuItem.tCommand(miInsLN_Command);
			// 
			// miInsSQRT
			// 
			resources.ApplyResources(this.miInsSQRT, "miInsSQRT");
			this.miInsSQRT.Type = VelretorMenuItem.tItemMode.button;
			this.miInsSQRT.Command +=
				new VelretorMenuItem.tCommand(miInsSQRT_Command);
			// 
			// miInsCoord
			// 
			resources.ApplyResources(this.miInsCoord, "miInsCoord");
			this.miInsCoord.Type = VelretorMenuItem.tItemMode.button;
			this.miInsCoord.Command +=
				new VelretorMenuItem.tCommand(miInsCoord_Command);
			// 
			// miNr
			// 
			this.miNr.MenuItems.Add(this.miNrRenum);
			this.miNr.MenuItems.Add(this.miNrCancel);
			this.miNr.MenuItems.Add(this.miNr2);
			this.miNr.MenuItems.Add(this.miNr3);
			this.miNr.MenuItems.Add(this.miNrAuto);
			resources.ApplyResources(this.miNr, "miNr");
			this.miNr.Type = VelretorMenuItem.tItemMode.pop;
			this.miNr.Command +=
				new VelretorMenuItem.tCommand(miNr_Command);
			// 
			// miNrRenum
			// 
			resources.ApplyResources(this.miNrRenum, "miNrRenum");
			this.miNrRenum.Type = VelretorMenuItem.tItemMode.button;
			this.miNrRenum.Command +=
				new VelretorMenuItem.tCommand(miNrRenum_Command);
			// 
			// miNrCancel
			// 
			resources.ApplyResources(this.miNrCancel, "miNrCancel");
			this.miNrCancel.Type = VelretorMenuItem.tItemMode.button;
			this.miNrCancel.Command +=
				new VelretorMenuItem.tCommand(miNrCancel_Command);
			// 
			// miNr2
			// 
			resources.ApplyResources(this.miNr2, "miNr2");
			this.miNr2.Type = VelretorMenuItem.tItemMode.button;
			// 
			// miNr3
			// 
			resources.ApplyResources(this.miNr3, "miNr3");
			this.miNr3.Type = VelretorMenuItem.tItemMode.button;
			// 
			// miNrAuto
			// 
			resources.ApplyResources(this.miNrAuto, "miNrAuto");
			this.miNrAuto.Type = VelretorMenuItem.tItemMode.check;
			this.miNrAuto.Command +=
				new VelretorMenuItem.tCommand(miNrAuto_Command);
			// 
			// miRunAut
			// 
			resources.ApplyResources(this.miRunAut, "miRunAut");
			this.miRunAut.Type = VelretorMenuItem.tItemMode.button;
			this.miRunAut.Command +=
				new VelretorMenuItem.tCommand(miRunAut_Command);
			// 
			// miEdit7
			// 
			resources.ApplyResources(this.miEdit7, "miEdit7");
			this.miEdit7.Type = VelretorMenuItem.tItemMode.button;
			// 
			// miEdit8
			// 
			resources.ApplyResources(this.miEdit8, "miEdit8");
			this.miEdit8.Type = VelretorMenuItem.tItemMode.button;
			// 
			// miEdit9
			// 
			resources.ApplyResources(this.miEdit9, "miEdit9");
			this.miEdit9.Type = VelretorMenuItem.tItemMode.button;
			// 
			//miProp
			// 
			this.miProp.MenuItems.Add(this.miPropArchive);
			this.miProp.MenuItems.Add(this.miPropRead);
			this.miProp.MenuItems.Add(this.miPropHidden);
			this.miProp.MenuItems.Add(this.miPropSystem);
			resources.ApplyResources(this.miProp, "miProp");
			this.miProp.Type = VelretorMenuItem.tItemMode.pop;
			// 
			// miPropArchive
			// 
			resources.ApplyResources(this.miPropArchive, "miPropArchive");
			this.miPropArchive.Type = VelretorMenuItem.tItemMode.check;
			this.miPropArchive.Command +=
				new VelretorMenuItem.tCommand(miPropArchive_Command);
			// 
			// miPropRead
			// 
			resources.ApplyResources(this.miPropRead, "miPropRead");
			this.miPropRead.Type = VelretorMenuItem.tItemMode.check;
			this.miPropRead.Command +=
				new VelretorMenuItem.tCommand(miPropRead_Command);
			// 
			// miPropHidden
			// 
			resources.ApplyResources(this.miPropHidden, "miPropHidden");
			this.miPropHidden.Type = VelretorMenuItem.tItemMode.check;
			this.miPropHidden.Command +=
				new VelretorMenuItem.tCommand(miPropHidden_Command);
			// 
			// miPropSystem
			// 
			resources.ApplyResources(this.miPropSystem, "miPropSystem");
			this.miPropSystem.Type = VelretorMenuItem.tItemMode.check;
			this.miPropSystem.Command +=
				new VelretorMenuItem.tCommand(miPropSystem_Command);
			// 
			// miEditOp2
			// 
			resources.ApplyResources(this.miEditOp2, "miEditOp2");
			this.miEditOp2.Type = VelretorMenuItem.tItemMode.button;
			// 
			// miEditOp3
			// 
			resources.ApplyResources(this.miEditOp3, "miEditOp3");
			this.miEditOp3.Type = VelretorMenuItem.tItemMode.button;
			// 
			// miEditOp4
			// 
			resources.ApplyResources(this.miEditOp4, "miEditOp4");
			this.miEditOp4.Type = VelretorMenuItem.tItemMode.button;
			// 
			// miEditOp5
			// 
			resources.ApplyResources(this.miEditOp5, "miEditOp5");
			this.miEditOp5.Type = VelretorMenuItem.tItemMode.button;
			// 
			// miEditOp6
			// 
			resources.ApplyResources(this.miEditOp6, "miEditOp6");
			this.miEditOp6.Type = VelretorMenuItem.tItemMode.button;
			// 
			// miEditOp7
			// 
			resources.ApplyResources(this.miEditOp7, "miEditOp7");
			this.miEditOp7.Type = VelretorMenuItem.tItemMode.button;
			// 
			// miEditOp8
			// 
			resources.ApplyResources(this.miEditOp8, "miEditOp8");
			this.miEditOp8.Type = VelretorMenuItem.tItemMode.button;
			// 
			// miEditOpFont
			// 
			this.miEditOpFont.MenuItems.Add(this.miSetSmall);
			this.miEditOpFont.MenuItems.Add(this.miSetMiddle);
			this.miEditOpFont.MenuItems.Add(this.miSetBlock);
			this.miEditOpFont.MenuItems.Add(this.miSetCustom);
			resources.ApplyResources(this.miEditOpFont, "miEditOpFont");
			this.miEditOpFont.Type = VelretorMenuItem.tItemMode.pop;
			this.miEditOpFont.Command +=
				new VelretorMenuItem.tCommand(miEditOpFont_Command);
			// 
			// miSetSmall
			// 
			this.miSetSmall.Checked = true;
			resources.ApplyResources(this.miSetSmall, "miSetSmall");
			this.miSetSmall.Type = VelretorMenuItem.tItemMode.radio;
			this.miSetSmall.Command +=
				new VelretorMenuItem.tCommand(miSetSmall_Command);
			// 
			// miSetMiddle
			// 
			resources.ApplyResources(this.miSetMiddle, "miSetMiddle");
			this.miSetMiddle.Type = VelretorMenuItem.tItemMode.radio;
			this.miSetMiddle.Command +=
				new VelretorMenuItem.tCommand(miSetMiddle_Command);
			// 
			// miSetBlock
			// 
			resources.ApplyResources(this.miSetBlock, "miSetBlock");
			this.miSetBlock.Type = VelretorMenuItem.tItemMode.radio;
			this.miSetBlock.Command +=
				new VelretorMenuItem.tCommand(miSetBlock_Command);
			// 
			// miSetCustom
			// 
			resources.ApplyResources(this.miSetCustom, "miSetCustom");
			this.miSetCustom.Type = VelretorMenuItem.tItemMode.button;
			this.miSetCustom.Command +=
				new VelretorMenuItem.tCommand(miSetCustom_Command);
			// 
			// miEditOpHelp
			// 
			resources.ApplyResources(this.miEditOpHelp, "miEditOpHelp");
			this.miEditOpHelp.Type = VelretorMenuItem.tItemMode.button;
			this.miEditOpHelp.Command +=
				new VelretorMenuItem.tCommand(miEditOpHelp_Command);
			// 
			// miSetBlockBreak
			// 
			resources.ApplyResources(this.miSetBlockBreak, "miSetBlockBreak");
			this.miSetBlockBreak.Type = VelretorMenuItem.tItemMode.check;
			this.miSetBlockBreak.Command +=
				new VelretorMenuItem.tCommand(miSetBlockBreak_Command);
			// 
			// miEdit6
			// 
			resources.ApplyResources(this.miEdit6, "miEdit6");
			this.miEdit6.Type = VelretorMenuItem.tItemMode.button;
			// 
			// $this
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.ClientSizeMain = new System.Drawing.Size(394, 239);
			this.Name = "EditorWnd";
		    this.ClientPanel.ResumeLayout(false);
		    this.ResumeLayout(false);

		}
		#endregion
	}
}

/*
 * Declares the fields of the PLC editing form, a TouchForm subclass, and how it is disposed:
 * cursor index constants, the menu items, tabs, panels, ladder views and side views, and the
 * flags, dialogs and delegates the form keeps as state. Dispose runs in two stages. The component
 * container is released on every disposing call. The owned dialogs and the shared image, element
 * and client-area resources are released only while the form is not yet marked disposed. Control
 * then passes to the base class, which is what sets that mark.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using NCTlib;
using AlnoTo;


namespace MelbeDor
{
    public partial class PlcForm : CalraDor.TouchForm
    {
        /// <summary>
        /// numero di cursori
        /// </summary>
        public const byte Opened_cur = 0;
        /// <summary>
        /// The cursor constants are consecutive indices starting at Opened_cur = 0, so each names a
        /// distinct slot in a table of NumbOfCursors entries. Adding a cursor means giving it the
        /// next free index and raising NumbOfCursors to match.
        /// </summary>
        public const byte Closed_cur = 1;
        public const byte Out_cur = 2;
        public const byte OutNot_cur = 3;
        public const byte Left_cur = 4;
        public const byte Down_cur = 5;
        public const byte Right_cur = 6;
        public const byte NormalL_cur = 7;
        public const byte LForm_cur = 8;
        public const byte Vertical_cur = 9;
        public const byte SimpleLine_cur = 10;
        public const byte Instruction_cur = 11;
        public const byte Up_cur = 12;
        /// <summary>
        /// Equals the highest cursor index plus one: Up_cur is 12, so the count is 13 and every
        /// index from 0 to 12 lies in range.
        /// </summary>
        public const byte NumbOfCursors = 13;

        /// <summary>
        /// Container released in Dispose on any call with disposing true; when it is null that step
        /// is skipped without error.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private LadderDiagramCtrl ladderDiagram1;
        protected SymbolicListView fSymbolicView;
        private LadderDiagramCtrl ladderDiagram2;
        private System.Windows.Forms.ListView CrossReferenceList;
        public System.Windows.Forms.MainMenu mainMenu1;
        private VelretorMenuItem miFile;
        private VelretorMenuItem miEdit;
        private VelretorMenuItem miRun;
        private VelretorMenuItem miNew;
        private VelretorMenuItem miOpen;
        private VelretorMenuItem miSave;
        private VelretorMenuItem miExport;
        private VelretorMenuItem miImport;
        private VelretorMenuItem miFind;
        private VelretorMenuItem miComp;
        private VelretorMenuItem miStart;
        private VelretorMenuItem miStop;
        private VelretorMenuItem miDelLine;
        private VelretorMenuItem miInsLine;
        private VelretorMenuItem miCopy;
        private VelretorMenuItem miPaste;
        private VelretorMenuItem miUndo;
        private VelretorMenuItem miRedo;
        private VelretorMenuItem miDelete;
        private VelretorMenuItem menuItem1;
        private VelretorMenuItem miSymFindAllRef;
        /// <summary>
        /// Declared public, unlike the surrounding symbol menu items, so code outside the form can
        /// reach this item directly.
        /// </summary>
        public VelretorMenuItem miSymDelete;
        private VelretorMenuItem miSymEdit;
        private VelretorMenuItem miSymAdd;
        private VelretorMenuItem miSymCheck;
        private VelretorMenuItem miSymSortBySym;
        private VelretorMenuItem miSymSortByPhys;
        private System.Windows.Forms.Splitter splitter1;
        private GroupPanel panel1;
        private NCTlib.VelretorMenuItem miDeleteSelectedLines;
        private NCTlib.VelretorMenuItem menuItem2;
        private NCTlib.VelretorMenuItem miCreateLinesAndPaste;
        private NCTlib.VelretorMenuItem miInsertColumn;
        private NCTlib.VelretorMenuItem miInvertCondition;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox X1box;
        private System.Windows.Forms.TextBox Y1box;
        private System.Windows.Forms.Button button1;
        private NCTlib.VelretorMenuItem menuItem3;
        private NCTlib.VelretorMenuItem resetRemarkItem;
        private NCTlib.VelretorMenuItem miLoadNC;
        private NCTlib.VelretorMenuItem menuItemDelNC;
        private NCTlib.VelretorMenuItem menuDelImported;
        private NCTlib.VelretorMenuItem exportNCSymbols;
        private NCTlib.VelretorMenuItem importNCSymbols;
        private NCTlib.VelretorMenuItem exportScopeSymbols;
        private NCTlib.VelretorMenuItem importScopeSymbols;
        public System.Windows.Forms.StatusBar myStatusBar;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private NCTlib.VelretorMenuItem itemSelect;
        private NCTlib.VelretorMenuItem itemGo;
        private NCTlib.VelretorMenuItem miCodeBox;
        private NCTlib.VelretorMenuItem miCurrElem;
        private System.Windows.Forms.Panel largePanelRight;
        private System.Windows.Forms.Panel largePanelLeft;
        private System.Windows.Forms.Splitter splitterInPanelRight;
        private System.Windows.Forms.Splitter splitterInPanelLeft;
        private NCTlib.VelretorMenuItem itNavBck;
        private NCTlib.VelretorMenuItem itNavFor;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPage21;
        private System.Windows.Forms.TabPage tabPage22;
        private System.Windows.Forms.TreeView reviewBox;
        private NCTlib.VelretorMenuItem miRefreshInterVal;
        private NCTlib.VelretorMenuItem miImpSymDefRef;
        private NCTlib.VelretorMenuItem miExportLadder;
        private NCTlib.VelretorMenuItem miImportLadder;
        private NCTlib.VelretorMenuItem SetResetConv;
        private System.Windows.Forms.TabPage tabPage3;
        private NCTlib.NumericTextBox summaryBox;
        private System.Windows.Forms.TextBox textBox2;
        private NCTlib.VelretorMenuItem miCompare;
        private MelbeDor.GroupIcon lineGroup;
        private MelbeDor.GroupIcon outsGroup;
        private MelbeDor.GroupIcon timGroup;
        private MelbeDor.GroupIcon msgGroup;
        private MelbeDor.GroupIcon movGroup;
        private MelbeDor.GroupIcon adbGroup;
        private MelbeDor.GroupIcon floatGroup;
        private MelbeDor.GroupIcon convertGroup;
        public MelbeDor.GroupIcon toolGroup;
        private GroupIcon sbsGroup;
        private System.Windows.Forms.TabControl rightBottomTabs;
        private System.Windows.Forms.TabPage SymbolsPage;
        private System.Windows.Forms.TabPage MessagePage;
        private System.Windows.Forms.TabPage PlcButtonsPage;
        private System.Windows.Forms.TabPage Messages;
        private System.Windows.Forms.TabPage Buttons;
        private System.Windows.Forms.TabPage MCodesPage;
        private System.Windows.Forms.Panel panelDown;
        private System.Windows.Forms.Splitter splitter2;
        public RaldeRex.PlcMessageView plcMessageView1;
        private RaldeRex.PlcButtons plcButtons1;
        private RaldeRex.MCodesView mCodesView1;
        private MelbeDor.SelectionModeIcon selectionModeIcon1;
        private NCTlib.VelretorMenuItem miEditCut;
        private NCTlib.VelretorMenuItem miSaveAs;
        private NCTlib.VelretorMenuItem MiLine;
        private GroupIcon fixcompGroup;
        private GroupIcon floatcompGroup;
        private NCTlib.VelretorMenuItem miRow1;
        #region statiche
        #region costanti 
        private const string PcFileNameConfig = "PlcFileName.Config";
        #endregion
        #endregion
        private NCTlib.VelretorMenuItem miRecent; 
		#region membri
		private NCTlib.VelretorMenuItem miRow2;
		private System.Windows.Forms.ComboBox comboBox1;
		private NCTlib.VelretorMenuItem MiGreenEn;
		private System.Windows.Forms.TabPage KeyboardPage;
		private RaldeRex.VELRETORKeyboard velretorKeyboard1;
		private NCTlib.VelretorMenuItem menuItem4;
		private NCTlib.VelretorMenuItem mihelp;
		private NCTlib.VelretorMenuItem miversion;
		protected NCTlib.VelretorMenuItem miLang;
		private System.Windows.Forms.MenuItem miImport_xls;
		private System.Windows.Forms.MenuItem miExport_xls;
		private CalraDor.FileDialogOpenNew openFileDialogPlc;
		private CalraDor.FileDialogSaveNew saveFileDialogPlc;

		private EnableCallBack enablecallback;

		private bool bMouseDown;	//Mouse non premuto

        private List<string> strFileArray;

        /// <summary>
        /// Ladder diagram attualmente selezionato (quello con focus oppure quello a cui si riferisce CodeBox se il focus è su CodeBox
        /// </summary>
        public LadderDiagramCtrl ActiveLadder;


		/// <summary>
		/// indica che c'è un nuovo EMITPLC da ricaricare (da fare prima di ascoltare i messaggi da interfaccia)
		/// </summary>
		private bool bLoadPlcFirst;
		private bool bCreate;

		/// <summary>
		/// Viene resettata dopo il secondo start (tentativo di assegnare il colore blu scuro ad un ladder col comando yellowfocused).
		/// In warning si poteva verificare il problema che il primo click successivo all'esecuzione poteva falire.
		/// </summary>
		private bool bFirstRun;	
		private bool ReCompile;
		private SelectionControl.EventYellowFocusedChangedDelegate yellowDelegate;
		private PlcProgram fPlcProgram;
		private RaldeRex.PlcMessageView.ClassCallback CallBack;
		private PerformLoadPlcDelegate fLoadPlcDelegate;
		private EventReloadPLCDelegate _ReloadPlcEv;
		private bool fModified;
		private bool fCompiled;
		private LadderDiagramCtrl oldChannel;
		/// <summary>
		/// The find and replace form is disposed in Dispose whenever this field is not null,
		/// regardless of what farfOpen holds.
		/// </summary>
		private FindAndReplaceForm farf;
		private bool farfOpen;
		private PrintDelegate aq;

		/// <summary>
		/// As with farf, Dispose releases selDlg whenever it is not null and does not consult
		/// SelDlgOpen.
		/// </summary>
		private bool SelDlgOpen;
		private SelectDialog selDlg;
		private EventNewCompileDelegate _rNewCompile;
		#endregion

		/// <summary>
		/// A call with disposing false, as from a finalizer, skips both guarded blocks and goes
		/// straight to the base class.
		/// </summary>
		protected override void Dispose( bool disposing ){

            // This release sits outside the IsDisposed guard, so it runs again on a repeated
            // disposing call; that stays harmless only because disposing an already disposed
            // container has no further effect.
            if( disposing ){
                if (components != null) {
                    components.Dispose();
                }
            }

			//linee di codice gestite direttamente dal form
			// once: Mono disposes a closed form again (Application.Exit) and the static brushes are gone then
			if (disposing && !IsDisposed)
			{
				// Each owned dialog is checked for null first, because the field stays null until
				// a dialog is assigned to it.
				if (this.farf != null)
					this.farf.Dispose();

                if (selDlg != null)
                    selDlg.Dispose();

				//rilascio immagini
				LadderImages.Dispose();

				#region PerByte
				// Called on the element type rather than on this form, so it clears state held by
				// LadderElement itself. The IsDisposed guard above keeps it from running on a
				// second disposing call of this form.
				MelbeDor.Elements.LadderElement.StaticDispose();
				#endregion

				// Same pattern for the client-area type nested in ScrollableControl: a type-level
				// release reached once per form through the guarded block.
				ScrollableControl.ScrClientArea.StaticDispose();

				// Forces a full collection right after the dialogs and shared resources above are
				// released, so the memory they held is reclaimed at this point rather than at the
				// collector's next own pass.
				GC.Collect();
			}

			// Must stay the last step. The base Dispose is what makes IsDisposed true, so calling
			// it before the guarded block would make the check fail on the very first call and
			// skip the static releases entirely.
			base.Dispose( disposing );
		}
	}
}

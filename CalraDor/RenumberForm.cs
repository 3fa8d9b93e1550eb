/*
 * Shows a dialog that collects a starting number, a step and a trailing-blank option, then asks
 * the owning editor window to renumber its text with the character 'N'. The constructor localizes
 * the captions, applies the display colors and centers the dialog on the parent. OnLoad centers it
 * again and makes the parent's shared softkey form show this dialog's menu, and OnClosed releases
 * the button images and reshows the parent. Both text boxes are parsed into istart and istep when
 * they lose focus and again just before confirming. Key handlers shared by the inputs and buttons
 * map Space, Escape and Return to OK or Cancel and pass every key on to the softkey form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NCTlib;
using NCTlib.Properties;

namespace CalraDor
{
	public class RenumberForm : VELRETORFormBase
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelCharname;
		private System.Windows.Forms.Label labelChar;
		private System.Windows.Forms.Label labelNStart;
		private System.Windows.Forms.Label labelNStep;
		private System.Windows.Forms.Label labelSpace;
		private NumericTextBox textBoxStart;
		private NumericTextBox textBoxStep;
		private System.Windows.Forms.CheckBox checkBoxSpace;
		private Btn buttonOk;
		private Btn buttonCancel;
		private VelretorMenuItem miOk;
		private VelretorMenuItem miCancel;


		private VelretorMenuItem mi2;
		private VelretorMenuItem mi3;

		/// <summary>
		/// Matches the "10" preset in textBoxStart and is also the value used whenever that box's
		/// text fails to parse, just as istep's 1 is for textBoxStep.
		/// </summary>
		private int istart=10;
		private int istep=1;
		/// <summary>
		/// Can be null: then no centering or softkey hookup happens, and OK only closes the dialog.
		/// </summary>
		private VELRETORForm parentForm;

		public RenumberForm(VELRETORForm parent)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.Text = ResourceMain.Renumbering;
			labelCharname.Text = ResourceMain.RenumberingChar;
			labelNStart.Text = ResourceMain.RenumberingStart;
			labelNStep.Text = ResourceMain.RenumberingStep;
			labelSpace.Text = ResourceMain.RenumberingBlank;
			buttonCancel.Text = ResourceMain.miCancel;
			miCancel.Text = ResourceMain.miCancel;
			buttonOk.Text = ResourceMain.miOK;
			miOk.Text = ResourceMain.miOK;

			parentForm = parent;
			if (parentForm!=null)
			{ // mostra nel centro di editForm
				// Centering example: a parent at X=0 with width 480 and this form's width 268
				// gives X = 0 + (480-268)/2 = 106.
				this.Location = new Point(parentForm.Location.X+(parentForm.Width-this.Width)/2, parentForm.Location.Y+(parentForm.Height-this.Height)/2);
			}

			this.BackColor = Display.ColorActiveForm;
			this.ForeColor = Display.ColorActiveText;
			labelChar.BackColor = this.BackColor;
			labelChar.ForeColor = this.ForeColor;
			labelCharname.BackColor = this.BackColor;
			labelCharname.ForeColor = this.ForeColor;
			labelNStart.BackColor = this.BackColor;
			labelNStart.ForeColor = this.ForeColor;
			labelNStep.BackColor = this.BackColor;
			labelNStep.ForeColor = this.ForeColor;
			labelSpace.BackColor = this.BackColor;
			labelSpace.ForeColor = this.ForeColor;

			textBoxStart.BackColor = Display.ColorEditBack;
			textBoxStart.ForeColor = Display.ColorEditText;
			textBoxStep.BackColor = Display.ColorEditBack;
			textBoxStep.ForeColor = Display.ColorEditText;
			checkBoxSpace.BackColor = this.BackColor;
			checkBoxSpace.ForeColor = this.ForeColor;

			buttonOk.BackColor = this.BackColor;
			buttonOk.ForeColor = this.ForeColor;
			buttonOk.BorderColor = Display.ColorActiveBorder;
			buttonOk.ButtonImage = Display.ButtonEnterBmp;
			buttonCancel.BackColor = this.BackColor;
			buttonCancel.ForeColor = this.ForeColor;
			buttonCancel.BorderColor = Display.ColorActiveBorder;
			buttonCancel.ButtonImage = Display.ButtonEscBmp;
            
			// colori softkey keymenu abilitati
			skeyAllMenu.ButtonBackColor = Display.ColorActiveBack;
			skeyAllMenu.ButtonBorderColor = Display.ColorActiveBorder;
			skeyAllMenu.ButtonForeColor = Display.ColorActiveText;
			skeyAllMenu.ButtonSelectedColor = Display.ColorMenuSelect;

			this.TopMost = true;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && (components != null))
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
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.labelCharname = new System.Windows.Forms.Label();
			this.labelChar = new System.Windows.Forms.Label();
			this.labelNStart = new System.Windows.Forms.Label();
			this.labelNStep = new System.Windows.Forms.Label();
			this.labelSpace = new System.Windows.Forms.Label();
			this.textBoxStart = new NCTlib.NumericTextBox();
			this.textBoxStep = new NCTlib.NumericTextBox();
			this.checkBoxSpace = new System.Windows.Forms.CheckBox();
			this.buttonOk = new CalraDor.Btn(this.components);
			this.buttonCancel = new CalraDor.Btn(this.components);
			this.miOk = new NCTlib.VelretorMenuItem();
			this.miCancel = new NCTlib.VelretorMenuItem();
			this.mi2 = new NCTlib.VelretorMenuItem();
			this.mi3 = new NCTlib.VelretorMenuItem();
			this.SuspendLayout();
			// 
			// mainMenuVELRETOR
			// 
			this.mainMenuVELRETOR.MenuItems.Add(this.miOk);
			this.mainMenuVELRETOR.MenuItems.Add(this.miCancel);
			this.mainMenuVELRETOR.MenuItems.Add(this.mi2);
			this.mainMenuVELRETOR.MenuItems.Add(this.mi3);
			// 
			// labelCharname
			// 
			this.labelCharname.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
			this.labelCharname.Location = new System.Drawing.Point(2, 10);
			this.labelCharname.Name = "labelCharname";
			this.labelCharname.Size = new System.Drawing.Size(178, 20);
			this.labelCharname.Text = "Character:";
			// 
			// labelChar
			// 
			this.labelChar.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
			this.labelChar.Location = new System.Drawing.Point(180, 10);
			this.labelChar.Name = "labelChar";
			this.labelChar.Size = new System.Drawing.Size(80, 20);
			this.labelChar.Text = "N";
			// 
			// labelNStart
			// 
			this.labelNStart.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
			this.labelNStart.Location = new System.Drawing.Point(2, 42);
			this.labelNStart.Name = "labelNStart";
			this.labelNStart.Size = new System.Drawing.Size(178, 20);
			this.labelNStart.Text = "Starting prog. number:";
			// 
			// labelNStep
			// 
			this.labelNStep.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
			this.labelNStep.Location = new System.Drawing.Point(2, 74);
			this.labelNStep.Name = "labelNStep";
			this.labelNStep.Size = new System.Drawing.Size(178, 20);
			this.labelNStep.Text = "Escapement:";
			// 
			// labelSpace
			// 
			this.labelSpace.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
			this.labelSpace.Location = new System.Drawing.Point(2, 108);
			this.labelSpace.Name = "labelSpace";
			this.labelSpace.Size = new System.Drawing.Size(178, 20);
			this.labelSpace.Text = "Blank char at the end:";
			// 
			// textBoxStart
			// 
			this.textBoxStart.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
			this.textBoxStart.Location = new System.Drawing.Point(180, 42);
			this.textBoxStart.Name = "textBoxStart";
			this.textBoxStart.Size = new System.Drawing.Size(80, 20);
			this.textBoxStart.TabIndex = 9;
			this.textBoxStart.Text = "10";
			this.textBoxStart.VisibleDecimal = false;
			this.textBoxStart.LostFocus += new System.EventHandler(this.textBoxStart_LostFocus);
			this.textBoxStart.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxStart_KeyDown);
			this.textBoxStart.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxStart_KeyUp);
			// 
			// textBoxStep
			// 
			this.textBoxStep.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
			this.textBoxStep.Location = new System.Drawing.Point(180, 74);
			this.textBoxStep.Name = "textBoxStep";
			this.textBoxStep.Size = new System.Drawing.Size(80, 20);
			this.textBoxStep.TabIndex = 10;
			this.textBoxStep.Text = "1";
			this.textBoxStep.VisibleDecimal = false;
			this.textBoxStep.LostFocus += new System.EventHandler(this.textBoxStep_LostFocus);
			this.textBoxStep.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxStart_KeyDown);
			this.textBoxStep.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxStart_KeyUp);
			// 
			// checkBoxSpace
			// 
			this.checkBoxSpace.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
			this.checkBoxSpace.Location = new System.Drawing.Point(180, 108);
			this.checkBoxSpace.Name = "checkBoxSpace";
			this.checkBoxSpace.Size = new System.Drawing.Size(80, 20);
			this.checkBoxSpace.TabIndex = 11;
			this.checkBoxSpace.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxStart_KeyUp);
			this.checkBoxSpace.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxStart_KeyDown);
			// 
			// buttonOk
			// 
			this.buttonOk.BorderColor = System.Drawing.SystemColors.ControlLight;
			this.buttonOk.ButtonImage = null;
			this.buttonOk.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
			this.buttonOk.InactiveBackColor = System.Drawing.SystemColors.ControlLight;
			this.buttonOk.InactiveBorderColor = System.Drawing.SystemColors.ControlLight;
			this.buttonOk.InactiveForeColor = System.Drawing.SystemColors.GrayText;
			this.buttonOk.Location = new System.Drawing.Point(20, 140);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.SelectedBackColor = System.Drawing.SystemColors.Highlight;
			this.buttonOk.SelectedForeColor = System.Drawing.SystemColors.HighlightText;
			this.buttonOk.Size = new System.Drawing.Size(100, 40);
			this.buttonOk.StayDown = false;
			this.buttonOk.TabIndex = 12;
			this.buttonOk.Text = "Ok";
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			this.buttonOk.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxStart_KeyUp);
			this.buttonOk.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxStart_KeyDown);
			// 
			// buttonCancel
			// 
			this.buttonCancel.BorderColor = System.Drawing.SystemColors.ControlLight;
			this.buttonCancel.ButtonImage = null;
			this.buttonCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
			this.buttonCancel.InactiveBackColor = System.Drawing.SystemColors.ControlLight;
			this.buttonCancel.InactiveBorderColor = System.Drawing.SystemColors.ControlLight;
			this.buttonCancel.InactiveForeColor = System.Drawing.SystemColors.GrayText;
			this.buttonCancel.Location = new System.Drawing.Point(150, 140);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.SelectedBackColor = System.Drawing.SystemColors.Highlight;
			this.buttonCancel.SelectedForeColor = System.Drawing.SystemColors.HighlightText;
			this.buttonCancel.Size = new System.Drawing.Size(100, 40);
			this.buttonCancel.StayDown = false;
			this.buttonCancel.TabIndex = 13;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			this.buttonCancel.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxStart_KeyUp);
			this.buttonCancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxStart_KeyDown);
			// 
			// miOk
			// 
			this.miOk.MenuImage = null;
			this.miOk.Text = "Ok";
			this.miOk.Type = NCTlib.VelretorMenuItem.tItemMode.Operate;
			this.miOk.Command += new NCTlib.VelretorMenuItem.tCommand(this.miOk_Command);
			// 
			// miCancel
			// 
			this.miCancel.MenuImage = null;
			this.miCancel.Text = "Cancel";
			this.miCancel.Type = NCTlib.VelretorMenuItem.tItemMode.Operate;
			this.miCancel.Command += new NCTlib.VelretorMenuItem.tCommand(this.miCancel_Command);
			// 
			// mi2
			// 
			this.mi2.MenuImage = null;
			this.mi2.Text = "";
			this.mi2.Type = NCTlib.VelretorMenuItem.tItemMode.Operate;
			// 
			// mi3
			// 
			this.mi3.MenuImage = null;
			this.mi3.Text = "";
			this.mi3.Type = NCTlib.VelretorMenuItem.tItemMode.Operate;
			// 
			// RenumberForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(268, 190);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.checkBoxSpace);
			this.Controls.Add(this.textBoxStep);
			this.Controls.Add(this.textBoxStart);
			this.Controls.Add(this.labelSpace);
			this.Controls.Add(this.labelNStep);
			this.Controls.Add(this.labelNStart);
			this.Controls.Add(this.labelChar);
			this.Controls.Add(this.labelCharname);
			this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RenumberForm";
			this.Text = "Renumbering";
			this.ResumeLayout(false);

		}
		#endregion
        
		protected override void OnLoad(EventArgs e)
		{
			if (parentForm!=null)
			{ // mostra nel centro di editForm
				// Repeats the constructor's centering using the size and parent position as they
				// are at load time.
				this.Location = new Point(parentForm.Location.X+(parentForm.Width-this.Width)/2, parentForm.Location.Y+(parentForm.Height-this.Height)/2);
			}

			skeyAllMenu.ThisForm = this; // riferimento per softkeyForm
			skeyAllMenu.ParentForm = parentForm; // riferimento visualizzazione
			if (parentForm!=null)
			{
				softkeyForm = parentForm.softkeyForm;
				// Keeps an existing ParentMenu, so the parent's active menu is linked only when
				// none is set yet.
				if (skeyAllMenu.ParentMenu==null)
				{
					skeyAllMenu.ParentMenu = parentForm.skeyAllMenu.ActiveMenu;
				}
				if (softkeyForm!=null)
				{
					// Switches the shared softkey bar to this dialog's menu.
					softkeyForm.softkey.Menu = skeyAllMenu;
				}
			}
			base.OnLoad(e);
		}

		protected override void  OnClosed(EventArgs e)
		{
			// cancella riferimenti alle immagini per consentire la Dispose delle immagini
			buttonOk.ButtonImage = null;
			buttonCancel.ButtonImage = null;

			if (skeyAllMenu.ParentForm!=null)
			{
				// Reshows the parent only while it is not disposed.
				if (!skeyAllMenu.ParentForm.DisposedForm) skeyAllMenu.ParentForm.ShowWindow();
			}

			base.OnClosed (e);
		}

		private void miOk_Command()
		{
			// Parses both boxes again so that text still being edited in a focused box is used and
			// not an older value.
			textBoxStart_LostFocus(null,null);
			textBoxStep_LostFocus(null,null);
			string space="";
			if (checkBoxSpace.Checked) space=" ";
			if (parentForm!=null)
			{
				// Only EditorWnd and BigEditorWnd receive the renumbering call; any other parent
				// type just sees the dialog close.
				if (parentForm is EditorWnd)
				{
					((EditorWnd)parentForm).TextRenumbering('N',space,istart,istep);
				}
				else if (parentForm is BigEditorWnd)
				{
					((BigEditorWnd)parentForm).TextRenumbering('N',space,istart,istep);
				}
			}
			Close();
		}

		private void miCancel_Command()
		{
			Close();
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			textBoxStart_LostFocus(null,null);
			textBoxStep_LostFocus(null,null);
			// miOk_Command parses both boxes again, so the click path parses them twice with the
			// same result.
			miOk_Command();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			miCancel_Command();
		}

		private void textBoxStart_LostFocus(object sender, EventArgs e)
		{
			try
			{
				// Text such as "abc" or "" throws FormatException, and a value beyond the int
				// range throws OverflowException; both are handled by the catch below.
				istart=Convert.ToInt32(textBoxStart.Text);
			}
			catch
			{
				// Resets both the field and the visible text, so "abc" becomes 10 in the box as
				// well.
				istart = 10;
				textBoxStart.Text = "10";
			}
		}

		private void textBoxStep_LostFocus(object sender, EventArgs e)
		{
			try
			{
				istep=Convert.ToInt32(textBoxStep.Text);
			}
			catch
			{
				istep = 1;
				textBoxStep.Text = "1";
			}
		}
        
		private void textBoxStart_KeyDown(object sender, KeyEventArgs e)
		{
			// Space acts only on the two buttons; afterwards the key still reaches the softkey
			// form, because nothing returns here.
			if (e.KeyCode==Keys.Space)
			{
				if (sender==buttonCancel)
				{ // no focus
					miCancel_Command();
				}
				if (sender==buttonOk)
				{ // no focus
					miOk_Command();
				}
			}
			if(e.KeyCode==Keys.Escape)
			{
				// Escape closes the dialog but also falls through, so the key is still forwarded
				// below.
				Close();
			}
			if (e.KeyCode==Keys.Return)
			{ // Default
				// Return confirms from any control except Cancel; on Cancel it is not handled here
				// and is only forwarded to the softkey form.
				if (sender!=buttonCancel)
				{
					miOk_Command();
					return;
				}
			}
			// non è un tasto diretto: passa al softkeyform per emularlo
			// --------------------------------------------------------
			if (softkeyForm!=null)
			{
				softkeyForm.OnKeyDown(sender,e);
			}
		}

		private void textBoxStart_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Key releases are forwarded too, so the softkey form sees the release for every press
			// passed on in KeyDown.
			if (softkeyForm !=null)
			{
				softkeyForm.OnKeyUp(sender,e);
			}
		}

	}
}

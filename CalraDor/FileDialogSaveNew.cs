/*
 * Wraps a TouchOpenForm in save mode behind a file-dialog-style API. Filter, filter index, initial
 * directory and file name are kept in fields, and each ShowDialog call copies them into a reused
 * form, shows it, and then reads the filter index and directory back. When no directory of its own
 * is set, the shared Config.DialogDefInitDirectory is used, and it is updated after OK. FileName
 * builds the path from the fields before the first ShowDialog and from the form afterwards.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using NCTlib;

namespace CalraDor
{
	/// <summary>
	/// テキスト名をつけて保存するダイアログ
	/// </summary>
	public class FileDialogSaveNew : System.ComponentModel.Component
	{
		private Container components = null;
		private VELRETORFormBase parentFormS;
		private int iFilterindex;
		private string strInitDir;
		/// <summary>
		/// Created on the first CreateForm call and reused by later calls, so one form instance
		/// serves every ShowDialog.
		/// </summary>
		private TouchOpenForm saveForm;

		private void InitializeComponent()
		{
			components = new Container();
		}

		private string strFilter = "";
		private string strFileName = "";

		public FileDialogSaveNew()
		{
			InitializeComponent();
		}

		public FileDialogSaveNew(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}

		public FileDialogSaveNew(VELRETORFormBase parentForm)
		{
			parentFormS = parentForm;
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			InitializeComponent();
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}

			if( disposing)
			{
				// The owned form is disposed only when disposing is true, and references are
				// cleared so the component holds nothing afterwards.
				if (saveForm != null)
				{
					saveForm.Dispose();
				}
				saveForm = null;
				parentFormS = null;
				strFilter = null;
				strInitDir = null;
				strFileName = null;
			}

			base.Dispose( disposing );
		}

		public void SetParentForm(VELRETORFormBase parentForm)
		{
			parentFormS = parentForm;
		}

		private void CreateForm(VELRETORFormBase parentForm)
		{
			parentFormS = parentForm;
			// A new form is built when none exists or the old one reports DisposedForm, and the
			// old instance is disposed first.
			if (saveForm == null || saveForm.DisposedForm)
			{
				if (saveForm != null)
				{
					saveForm.Dispose();
					saveForm = null;
				}
				saveForm = new TouchOpenForm(parentForm);
			}
			saveForm.WindowOpen = false;
			// The settings are copied on every call, so property changes made between ShowDialog
			// calls take effect.
			saveForm.Filter = strFilter;
			saveForm.FilterIndex = iFilterindex;
			// A null strInitDir means the shared default directory is used.
			if (strInitDir != null)
			{
				saveForm.InitialDirectory = strInitDir;
			}
			else
			{
				saveForm.InitialDirectory = Config.DialogDefInitDirectory;
			}

			saveForm.FileName = strFileName;
		}

		private void CreateForm()
		{
			CreateForm(parentFormS);
		}

		public DialogResult ShowDialog()
		{
			CreateForm();
			DialogResult retVal;
			retVal = saveForm.ShowDialog();
			// The chosen filter index is kept only when the user confirmed with OK.
			if(retVal == DialogResult.OK)
			{
				iFilterindex = saveForm.FilterIndex;
			}
			// The shared default changes only after OK, but a directory of this component's own
			// follows the form's directory even after cancel.
			if (strInitDir == null) 
			{ 
				// Dialog Standard Dir
				if( retVal == DialogResult.OK )
				{
					Config.DialogDefInitDirectory = saveForm.InitialDirectory;
				}
			}
			else
			{
				strInitDir = saveForm.InitialDirectory;
			}
			return retVal;
		}

		public string FileName
		{
			get
			{
				if (saveForm == null)
				{
					// For example, strInitDir "C:\Temp" and strFileName "a.txt" give "C:\Temp"
					// plus a separator plus "a.txt".
					if ( strInitDir == null || strInitDir.Length == 0 ) 
					{
						// 標準はカレント
						return strFileName;
					}
					else
					{
						string sAddDivStr = "";
						if( strInitDir.Length > 0 && strInitDir[strInitDir.Length-1] != Path.DirectorySeparatorChar)
						{
							sAddDivStr = Path.DirectorySeparatorChar.ToString();	// '\\' on CE, '/' under Mono
						}
						return strInitDir + sAddDivStr + strFileName;
					}
				}
				else
				{
					try
					{
						if (saveForm.FileName.IndexOf(Path.DirectorySeparatorChar) != -1)  // the touch dialog gives the full name, joined with the system separator
						{
							return saveForm.FileName;
						}
						else if (saveForm.FileName.ToLower().IndexOf(saveForm.InitialDirectory.ToLower()) == 0)
						{
							return saveForm.FileName;
						}
						else
						{
							string sAddDivStr = "";
							if( saveForm.InitialDirectory.Length > 0 && saveForm.InitialDirectory[saveForm.InitialDirectory.Length-1] != '\\')
							{
								sAddDivStr = "\\";
							}
							return saveForm.InitialDirectory + sAddDivStr + saveForm.FileName;
						}
					}
					catch
					{	// 失敗ならＯＫ押されていない
						return strFileName;
					}
				}
			}
			set
			{
				// A value without a backslash replaces only the name and keeps the current
				// directory.
				if (value.IndexOf("\\") == -1)
				{
					strFileName = value;
					if (saveForm != null)
					{
						saveForm.FileName = strFileName;
					}
				}
				else
				{
					try
					{
						// FileInfo splits "\Temp\a.txt" into the directory "\Temp" and the name
						// "a.txt".
						FileInfo fi = new FileInfo(value);
						strInitDir = fi.DirectoryName;
						strFileName = fi.Name;
						if (saveForm != null)
						{
							saveForm.InitialDirectory = strInitDir;
							saveForm.FileName = strFileName;
						}
					}
					catch(Exception e)
					{
						// If parsing fails, the stored directory and name stay unchanged.
						System.Diagnostics.Debug.WriteLine(e.StackTrace);
					}
				}
			}
		}

		public string InitialDirectory
		{
			set 
			{ 
				strInitDir = value; 
				// An empty string is stored as null, so the shared default is used, and the getter
				// reports it as "".
				if (value != null && value.Length == 0)
				{
					strInitDir = null;
				}
			}

			get 
			{ 
				if (strInitDir != null)
				{
					return strInitDir;
				}
				else
				{	// 標準はカレント
					return "";
				}
			}
		}

		public string Filter
		{
			set 
			{ 
				strFilter = value; 
			}

			get 
			{ 
				return strFilter; 
			}
		}


		public int FilterIndex
		{
			set
			{
				iFilterindex = value;
			}
			get
			{
				return iFilterindex;
			}
		}
	}
}

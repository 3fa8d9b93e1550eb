/*
 * Offers file-dialog style properties for a touch-screen open form. Filter, index, file name and
 * start folder are kept in fields until ShowDialog. ShowDialog then creates or reuses the form,
 * copies the values in, shows it modally and reads the results back. If no start folder was given,
 * a shared default in Config is used and is updated to the folder of the last dialog closed with
 * OK.
 */
using System.ComponentModel;
using System.Windows.Forms;
using NCTlib;

namespace CalraDor
{
	public class FileDialogOpenNew : System.ComponentModel.Component
	{
		private System.ComponentModel.IContainer components = null;

		private string			strFilter		= "";
		private int				iFilterindex	= 0;
		/// <summary>
		/// null means the shared Config default is used. The setter stores an empty string as null.
		/// </summary>
		private string			strInitDir		= null;
		private string			strFileName		= "";
		private VELRETORFormBase     parentFormS     = null;
		private TouchOpenForm	openForm		= null;

		public FileDialogOpenNew()
		{
			// This call is required by the Windows.Forms Component Designer.
			InitializeComponent();
		}

		public FileDialogOpenNew(IContainer container)
		{
			/// Required for Windows.Forms Class Composition Designer support
			container.Add(this);
			InitializeComponent();
		}

		public FileDialogOpenNew(VELRETORFormBase parentForm)
		{
			parentFormS = parentForm;
			InitializeComponent();
		}

		protected override void  Dispose(bool disposing)
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			if(disposing)
			{
				if(openForm!=null)
					openForm.Dispose();
				openForm = null;
				parentFormS = null;
				strFilter = null;
				strInitDir = null;
				strFileName = null;
			}
			base.Dispose( disposing );
		}

		public void SetParentForm(NCTlib.VELRETORFormBase parentForm)
		{
			parentFormS = parentForm;
		}

		/// <summary>
		/// Reuses the form unless it has reported itself disposed, in which case a new one is built
		/// for the given parent. The settings are pushed into the form on every call, so property
		/// changes made between dialogs take effect.
		/// </summary>
		private void CreateForm(VELRETORFormBase parentForm)
		{
			parentFormS = parentForm;
			if(openForm==null || openForm.DisposedForm==true)
			{
				if(openForm!=null)
				{
					openForm.Dispose();
					openForm = null;
				}
				openForm = new TouchOpenForm(parentForm);
			}

			openForm.Filter = strFilter;
			openForm.FilterIndex = iFilterindex;
			if(strInitDir == null)
				openForm.InitialDirectory = Config.DialogDefInitDirectory;
			else
				openForm.InitialDirectory = strInitDir;

			openForm.FileName = strFileName;
		}
		private void CreateForm()
		{
			CreateForm(parentFormS);
		}

		public System.Windows.Forms.DialogResult ShowDialog()
		{
			CreateForm();
			// FilterIndex is copied back only on OK, so cancelling keeps the previous index.
			DialogResult dr = openForm.ShowDialog();
			if(dr == DialogResult.OK)
				iFilterindex = openForm.FilterIndex;

			// With an explicit start folder, the form's folder is adopted even after cancel. The
			// shared default changes only on OK.
			if(strInitDir == null)
			{
				if(dr==DialogResult.OK)
					Config.DialogDefInitDirectory = openForm.InitialDirectory;
			}
			else
				strInitDir = openForm.InitialDirectory;

			return dr;
		}

		/// <summary>
		/// Before the first ShowDialog the stored field is used; afterwards reads and writes go to
		/// the form, so a later value is not lost when the form is reused.
		/// </summary>
		public string FileName
		{
			get
			{
				if(openForm!=null)
					return openForm.FileName;
				else
					return strFileName;
			}
			set
			{
				strFileName = value;
				if(openForm!=null)
					openForm.FileName = value;
			}
		}
		public string InitialDirectory
		{
			get
			{
				if(strInitDir!=null)
					return strInitDir;
				else
					return "";
			}
			set
			{
				strInitDir = value;
				if(value!=null)
					if(value.Length==0)
						strInitDir = null;
			}
		}
		public string Filter
		{
			get
			{
				return strFilter;
			}
			set
			{
				strFilter = value;
			}
		}
		public int FilterIndex
		{
			get
			{
				return iFilterindex;
			}
			set
			{
				iFilterindex = value;
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
} // End Namespace CalraDor

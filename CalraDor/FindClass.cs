/*
 * Searches a folder tree for file and folder names that match a simple wildcard pattern, with
 * DoWork as the thread body. It reports the folder being scanned, any errors and the final list
 * back to the owning form through Invoke. Another thread can stop the search through Break, which
 * is polled after each item, and WorkRun shows whether DoWork is still running.
 */
namespace CalraDor
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Text.RegularExpressions;
	using NCTlib;
	using NCTlib.Properties;

	/// <summary>
	/// Description  FindClass.
	/// </summary>
	public class FindClass
	{
		string strFind = "";
		string strFolder = "";
		/// <summary>
		/// Index 0 holds the status line; matches follow from index 1.
		/// </summary>
		List<string> findArray = new List<string>();
		VELRETORFileFind fParent;
		int iDir;
		int iFile;
		bool fBreak;
		bool fRun;

		public bool Break
		{
			// Polled in FindRecursive after every file and folder; DoWork then appends the break
			// marker to the status line.
			set {fBreak = value;}
		}

		/// <summary>
		/// Return true if thread still run any action, or else false.
		/// </summary>
		public bool WorkRun
		{
			get { return fRun; }
		}

		/// <summary>
		/// Return items finding placed in this array.
		/// </summary>
		public List<string> FindItems
		{
			get { return findArray; }
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="findForm">Parent winform.</param>
		/// <param name="whatFind">Find pattern.</param>
		/// <param name="whereFind">Where searching.</param>
		public FindClass(VELRETORFileFind findForm, string whatFind, string whereFind)
		{
			fParent = findForm;
			strFind = whatFind;
			strFolder = whereFind;
			if (findForm == null) throw (new Exception());
		}

		/// <summary>
		/// Dispose memory of this class.
		/// </summary>
		public void DisposeElements()
		{
			fParent = null;
			if (findArray != null) findArray.Clear();
			findArray = null;
		}
		
		/// <summary>
		/// This method thread executable
		/// </summary>
		public void DoWork()
		{
			fRun = true;
			findArray.Clear();
			iDir = 0;
			iFile = 0;
			findArray.Add(ResourceMain.FindNoFiles);

			// Prepare search string
			string what = strFind.ToLower();
			string filtered = "";
			foreach (char c in what)
			{
				// Worked: "Data*.TXT" becomes "data*.txt", then "data.*\.txt".
				// Characters outside the kept set are dropped. The regex is not anchored, so
				// "mydata1f.txt" matches and so does "datax.txt".
				if (('a'<= c)&&(c <='z')||('0'<= c)&&(c <='9')||('_' == c)||('*' == c)||('.' == c))
				{
					filtered += c;
				}
			}
			filtered=filtered.Replace(".","\\." );
			filtered=filtered.Replace("*",".*" );

			// Find item names by filters
			FindRecursive(new DirectoryInfo(strFolder), filtered);
			
			// Write statistics
			if (findArray.Count > 1)
			{
				// A count above 1 means at least one match beyond the status line; iFile and iDir
				// split the matches into files and folders.
				findArray[0] = string.Format(ResourceMain.FindFiles, 
					iFile.ToString(), iDir.ToString());
			}

			// Write terminated flag by breaking action or complete action, 
			if (fBreak) findArray[0] = findArray[0] + ResourceMain.FindBreak;
			
			// Invoke parent winform method for writting results.
			if ((fParent!=null) && (!fParent.DisposedForm))
			{
				// Invoke waits until FindResult has run on the form's thread, so the form must
				// read FindItems during that call, because the list is cleared right after.
				fParent.Invoke(fParent.FindResult); 
			}
				
			// Break result
			findArray.Clear();

			fRun = false;
		}
        
		/// <summary>
		/// Recursive searching.
		/// </summary>
		private void FindRecursive(DirectoryInfo root, string filtered)
		{
			// Works depth-first: the files of root first, then each subfolder, whose name match is
			// recorded before descending. Any exception stops only this folder's remaining items,
			// and its message goes to the form while the caller's loop continues. A folder whose
			// full name is "\Network" is skipped entirely.
			if ((fParent!=null) && (!fParent.DisposedForm))
			{
				fParent.Invoke(fParent.WhereSearching, root.FullName);
			}

			try
			{
				foreach (FileInfo file in root.GetFiles())
				{
					if (Regex.IsMatch(file.Name.ToLower(), filtered))
					{
						findArray.Add(file.FullName);
						iFile++;
					}
					if (fBreak) return;
				}

				foreach (DirectoryInfo directory in root.GetDirectories())
				{
					if (directory.FullName != "\\Network")
					{
						if (Regex.IsMatch(directory.Name.ToLower(), filtered))
						{
							findArray.Add(directory.FullName);
							iDir++;
						}
						FindRecursive(directory, filtered);
					}
					if (fBreak) return;
				}
			}
			catch(Exception e)
			{
				if ((fParent!=null) && (!fParent.DisposedForm))
				{
					fParent.Invoke(fParent.FindSendMessage, e.Message);
				}
			}
		}
	}
}

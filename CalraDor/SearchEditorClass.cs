/*
 * Runs one editor pass, either search-and-replace (once or for every match) or renumbering of line
 * prefixes, and reports the outcome as messages. The caller builds it with the editor, the search
 * text and the replacement text. It then sets the mode and selection through the setters and
 * SetSelectPos, and calls DoWork on a worker thread. Every read or change of the editor goes
 * through fEditor.Invoke. WorkBreak lets another thread stop the pass between steps, and WorkRun
 * is true only while DoWork runs.
 */
using System;
using System.Windows.Forms;
using NCTlib;
using NCTlib.Properties;

namespace CalraDor
{
    public class SearchEditorClass
    {
        EditorWnd fEditor;
        /// <summary>
        /// fBreak is written from outside through WorkBreak while DoWork runs, and it is polled
        /// between editor steps. fRun is set at the start of DoWork and cleared at its end.
        /// </summary>
        bool bAll, fBreak, fRun, searchPrev, bNumber;
        int iStart, iStep;

        /// <summary>
        /// These values are captured by SetSelectPos, and only Renumbering reads them, to pick the
        /// lines it touches.
        /// </summary>
        int selStart, selLength, fullLength;

        public bool SearchAll
        {
            set { bAll = value; }
        }
        public bool SearchPrev
        {
            set { searchPrev = value; }   
        }

        public bool NumberSearch
        {
            set { bNumber = value; }
        }
        public int NumberStart
        {
            set { iStart = value; }
        }
        public int NumberStep
        {
            set { iStep = value; }
        }
        public void SetSelectPos(int start, int length, int full)
        {
            selStart = start;
            selLength = length;
            fullLength = full;
        }

        /// <summary>
        /// In renumbering mode the first character of searchText is the line prefix, and
        /// searchTextRep is the text added after each new number.
        /// </summary>
        string searchText = "", searchTextRep = "";
        public SearchEditorClass(EditorWnd editor, string strText, string strText2)
        {
            fEditor = editor;
            searchText = strText;
            searchTextRep = strText2;
        }

        public bool WorkBreak
        {
            set { fBreak = value; }
        }

        public bool WorkRun
        {
            get { return fRun; }
        }
        /// <summary>
        /// In all mode each true result of SearchReplace counts one change. The loop stops at the
        /// first false result or when fBreak is seen. SearchReady is invoked only when no break
        /// happened, so a stopped pass ends with just the break message.
        /// </summary>
        public void DoWork()
        {
            fRun = true;
            if (bNumber)
                Renumbering();
            else
            {
                int iCnt = 0;
                if (!bAll)
                {
                    if (!SearchReplace(searchText, searchTextRep))
                        fEditor.Invoke(fEditor.SetMessage, ResourceMain.EditorTextNotFound);
                }
                else
                {
                    while (SearchReplace(searchText, searchTextRep))
                    {
                        if (fBreak)
                        {
                            fEditor.Invoke(fEditor.SetMessage, ResourceMain.EditorChangeBreak);
                            break;
                        }
                        iCnt++;
                    }
                    if (!fBreak)
                        fEditor.Invoke(fEditor.SetMessage, string.Format(ResourceMain.EditorChangeHappened, iCnt));
                }
            }

            if (!fBreak)
                fEditor.Invoke(fEditor.SearchReady);
            fRun = false;            
        }

        /// <summary>
        /// On each line of the range this deletes an existing prefix-and-digits run and inserts
        /// StartChar, the next number and searchTextRep at the line start. Numbers run iStart,
        /// iStart+iStep and so on: with start 10 and step 5, the third line gets N20. An empty
        /// searchText keeps the default prefix 'N'.
        /// </summary>
        private void Renumbering()
        {
            char StartChar = 'N';
            if (searchText.Length > 0)
                StartChar = searchText[0];
            int iCnt = 0;
            string newStr = "";

            // A zero-length selection means the whole text, from 0 to fullLength, is renumbered.
            // Otherwise the range is selStart to selStart+selLength.
            int selEnd = selStart, selStartLine = selEnd, selEndLine = selStartLine + selLength;
            if (selStartLine == selEndLine)
            {
                selStartLine = 0;
                selEndLine = fullLength;
            }
			
            int iIndex = 0;
            // The range start moves to just after the newline before it, so numbering begins at
            // a line start. A result of -1 means no newline stands before it: the range starts at 0.
            iIndex = (int) fEditor.Invoke(fEditor.GetLastIndexOf, "\n", selStartLine);
            if (iIndex != -1)
                selStartLine = iIndex + 1;
            else
                selStartLine = 0;

            // The range end is capped at the newline index found from fullLength. An inverted
            // range returns here with nothing changed.
            iIndex = (int)fEditor.Invoke(fEditor.GetLastIndexOf, "\n", fullLength);
            if (iIndex != -1 && selEndLine> iIndex)
                selEndLine = iIndex;
            if (selStartLine > selEndLine)
                return;

            do
            {
                if (fBreak)
                    break;
                if (fEditor.DisposedForm)
                    return;

                // This finds the prefix character from the current line start; only a match at
                // that start is an old number.
                iIndex = (int)fEditor.Invoke(fEditor.GetIndexOfPrev, StartChar.ToString(), selStartLine);
                if (iIndex == selStartLine)
                {
                    int length = iIndex, tsymboli = 0;
                    char symbol = ' ';
                    // tsymboli counts past the prefix up to the first non-digit or the range end.
                    // For "N10 X" at index 0 it reads '1', then '0', then ' ', and stops at 3, so
                    // the span is 3.
                    do
                    {
                        tsymboli++;
                        if (iIndex + tsymboli >= selEndLine)
                            break;
                        symbol = (char)fEditor.Invoke(fEditor.GetChar, iIndex + tsymboli);
                    }
                    while (symbol >= '0' && symbol <= '9');
                    if (fBreak)
                        return;
                    // A span above 1 means at least one digit followed the prefix, so a bare
                    // prefix character is left alone. After the deletion, selEndLine shrinks by
                    // the span so the loop bound still marks the same text.
                    if ((iIndex + tsymboli) - length > 1)
                    {
                        fEditor.Invoke(fEditor.SetSelectProp, length, ((iIndex + tsymboli) - length));
                        fEditor.Invoke(fEditor.SetSelectedText, "");
                        
                        selEndLine -= (iIndex + tsymboli) - length;
                        if (selStartLine < selEnd)
                            selEnd -= (iIndex + tsymboli) - length;
                    }
                }
                newStr = StartChar + (iStart + (iCnt * iStep)).ToString() + searchTextRep; 

                if (fBreak)
                    break;
                if (fEditor.DisposedForm)
                    return;

                // A zero-length selection at the line start turns SetSelectedText into an
                // insertion. selEndLine then grows by the inserted length.
                fEditor.Invoke(fEditor.SetSelectProp, selStartLine, 0);
                fEditor.Invoke(fEditor.SetSelectedText, newStr);
                selEndLine += newStr.Length;
                if (selStartLine < selEnd)
                    selEnd += newStr.Length;

                // The loop moves to the character after the next newline, and it ends when none is
                // found or that newline lies past the range end.
                iIndex = (int)fEditor.Invoke(fEditor.GetIndexOfPrev, "\n", selStartLine);
                if (iIndex != -1)
                    selStartLine = iIndex + 1;
                iCnt++;
            }
            while (iIndex != -1 && iIndex < selEndLine);
        }

        /// <summary>
        /// This replaces the current match and then selects the next one, returning true if it
        /// replaced. DoWork counts each true result, and its all-mode loop goes on until a call
        /// finds no match to replace.
        /// </summary>
        private bool SearchReplace(string text, string newtext)
        {
            // A replacement typed as the four characters \r\n, in any letter case, becomes a real
            // carriage return and line feed.
            if (newtext.Length == 4 && newtext.ToLower() == "\\r\\n")
                newtext = "\r\n";

            bool find = true;
            // A selection that already equals the text is replaced in place; otherwise a search
            // first selects the next match.
            if ((string)fEditor.Invoke(fEditor.GetSelectedText) != text)
                find = SearchNextPrev(text, searchPrev);

            if (fBreak || fEditor.DisposedForm)
                return false;
            if (find)
            {
                // The exact, case-sensitive check is repeated so that a different selection is
                // never overwritten.
                if ((string)fEditor.Invoke(fEditor.GetSelectedText) != text)
                    return false;

                fEditor.Invoke(fEditor.SetSelectedText, newtext);
                SearchNextPrev(text, searchPrev);
                return true;
            }            
            return false;
        }

        /// <summary>
        /// This selects the match by its index and the text length, and stores the direction in
        /// searchPrev. It returns false when stopped, when the form is disposed, or when the search
        /// gives -1.
        /// </summary>
        private bool SearchNextPrev(string text, bool directionBack)
        {
            if (fBreak || fEditor.DisposedForm)
                return false;
            searchPrev = directionBack;

            int iRes = 0;
            if (directionBack)
                iRes = (int)fEditor.Invoke(fEditor.GetLastIndexOf, text, -10);
            else
                iRes = (int)fEditor.Invoke(fEditor.GetIndexOfPrev, text, -10);

            if (iRes != -1)
            {
                if (!fEditor.DisposedForm)
                    fEditor.Invoke(fEditor.SetSelectProp, iRes, text.Length);
                return true;
            }            
            return false;
        }
    }
}

/*
 * Resolves symbolic PLC expressions to physical addresses using two sorted lists of the same
 * tPlcSymb objects: one keyed by symbolic name and one keyed by physical key. Every add, remove
 * and change updates both lists so they stay one-to-one, and Count reports when they drift apart.
 * FindPhysicalName splits an expression at '.', ':' and ',', resolves each piece through Replace
 * and subReplace, and joins the pieces again with their original separators. Symbols are loaded
 * from a binary stream through Open or from the native controller through LoadFromCpp. The paired
 * Init/Next methods walk either list in key order through a stored enumerator.
 */
using System;
using MelbeDor;
using NCTlib;
using MelbeDor.PlcInterpreter;
using System.Linq;
using System.Collections.Generic;

namespace PlcSymb
{
    public class tPlcSymbTable
    {

        /// <summary>
        /// Suppose A resolves to "120" and PlcArg.AllNum accepts "0005". Then "A.0005" splits into
        /// "A" and "0005". The first piece gives "120.", and the second is resolved in bit mode
        /// because it follows a '.', so the result is "120.05".
        /// </summary>
        public string FindPhysicalName(string inp) //convert a generic expr in its physical name
        {
            if (inp == null) return null;
            if (inp == "") return "";                   //if expression is empty just return "" to speed up

            // sep holds the separators in order of appearance, so sep[i] is the separator that
            // followed piece i; for example, "A.B:C" gives ".:".
            string sep = SplitSeparators(inp);       //sep contains the separator found in inp

            if (sep.Length == 0) //if there is no sep, just find a symbol or return inp
                Replace(ref inp);
            else
            {
                // Split always yields one more piece than there are separators, so the last piece
                // is appended with no separator after it.
                string[] symbols = inp.Split(separators); //split the input string to find indipendent symbols simbol in symbols 

                inp = "";
                for (int i = 0; i < symbols.Length; i++)//put the separator back in its place
                {
                    string temp = symbols[i];
                    Boolean onlyBit = false;

                    // Bit mode applies to a piece that follows a '.', unless the text rebuilt so
                    // far starts with '*'. inp is never empty here, because the first piece and
                    // its separator have already been appended.
                    if (i - 1 >= 0 && sep[i - 1] == '.' && inp[0] != '*')
                        onlyBit = true;

                    Replace(ref temp, onlyBit);
                    if (i < sep.Length) inp = inp + temp + sep[i];
                    else inp += temp;
                }
            }

            return inp;
        }

        /// <summary>
        /// These three characters split an expression into pieces that are resolved independently.
        /// </summary>
        private static char[] separators = new char[] { '.', ':', ',' };

        private static bool IsSeparator(char c)
        {
            foreach (char sep in separators)
            {
                if (c == sep)
                    return true;
            }
            return false;
        }

        private static string SplitSeparators(string inp)
        {
            string answ = "";

            foreach (char c in inp)
            {
                if (IsSeparator(c))
                {
                    answ += c;
                }
            }

            return answ;
        }

        public void Replace(ref string inp) //replace input whith its physical part
        {
            Replace(ref inp, false);
        }

        /// <summary>
        /// Looks up the whole string as a symbol name, and while it matches one, replaces it with
        /// that symbol's physical string. A chain of symbols whose address text is itself a symbol
        /// name is therefore followed until the text no longer names a symbol.
        /// </summary>
        public void subReplace(ref string findWhat)
        {
            tPlcSymb symb;

            while (GetSymb(findWhat, out symb)) //while i found something
                findWhat = findWhat.Replace(symb.Name, symb.AddStr); //i substitute it                            
        }

        /// <summary>
        /// Resolves one piece. A leading '@', '!', '#' or '%' is set aside and put back after
        /// resolution. In bit mode, a four-digit result "00nn" with nn from 0 to 31 is cut to its
        /// last two digits. For example, "0017" becomes "17", while "0032" and "017" stay as they
        /// are.
        /// </summary>
        private void Replace(ref string inp, Boolean bit) //replace input whith its physical part
        {
            string input = inp;
            string prefix = "";

            if (inp.Length == 0) return;

            if (inp[0] == '@' || inp[0] == '!' || inp[0] == '#' || inp[0] == '%') //control for pointers
            {
                input = inp.Substring(1);
                prefix = inp[0].ToString();
            }

            subReplace(ref input);
            inp = prefix + input;

            //if the result is just the original input
            if (!PlcArg.AllNum(input)) { inp = prefix + input; return; }

            // If conversion fails, for example on a digit string too large for Int32, the resolved
            // text is left unchanged.
            try
            {
                int num = Convert.ToInt32(input);
                if (bit && input.Length == 4 && input[0] == '0' && input[1] == '0' && num >= 0 && num < 32)
                    inp = prefix + input.Substring(2);
            }
            catch { inp = prefix + input; }
        }


        public void Open(System.IO.BinaryReader br, int FileVersion)
        {
            Open(br, FileVersion, MelbeDor.ImportSymbolsForm.ImportResults.OverWrite);
        }

        /// <summary>
        /// Reads an Int32 count, then that many symbol records. A record whose name or physical key
        /// is already in the table stops loading with an exception, and the records read before it
        /// stay in the table.
        /// </summary>
        public void Open(System.IO.BinaryReader br, int FileVersion, MelbeDor.ImportSymbolsForm.ImportResults iRes)
        {
            int Count = br.ReadInt32();
            for(int i = 0; i < Count; i++)
            {
                tPlcSymb s = new tPlcSymb(this);
                s.Open(br, FileVersion);
                if (!AddSymb(s))
                    throw (new Exception("\"" + s.Name + "\" " + PLC_Language.Err_PlcSymb_already));
            }
        }

        /// <summary>
        /// Removes a leading character that PlcArg.IsSign accepts, then looks up the rest as an
        /// exact symbol name; an unknown name returns an empty string.
        /// </summary>
        public string FindSymbolComment(string inp)
        {
            if (PlcArg.IsSign(inp[0]))
                inp = inp.Remove(0, 1);
            tPlcSymb s = GetSymb(inp);
            if (s == null) return string.Empty;
            return s.Comment;
        }

        /// <summary>
        /// Re-keys entries in the physical list whose stored key no longer equals their symbol's
        /// PhysKey. Keys and values are collected first and moved afterwards, because changing a
        /// SortedList while iterating its keys throws.
        /// </summary>
        public void RepairInvalidPhysKeys() 
        {
            List<string> ks = new List<string>();
            List<tPlcSymb> vs = new List<tPlcSymb>();

            foreach (string k in fByPhys.Keys) 
            {
                tPlcSymb v = fByPhys[k];
                if (v.PhysKey != k) 
                {
                    ks.Add(k);
                    vs.Add(v);
                }
            }

            for(int i = 0; i < ks.Count; i++)
                fByPhys.Remove(ks[i]);

            for(int i = 0; i < ks.Count; i++)
            {
                fByPhys.Add(vs[i].PhysKey, vs[i]);
            }
        }

        /// <summary>
        /// IndexOfKey already returns -1 for a missing key; the catch also turns the exception for
        /// a null key into -1.
        /// </summary>
        public int IndexOfSymbList(string Value)
        {
            try { return fBySymb.IndexOfKey(Value); } catch { return -1; }
        }

        public int IndexOfPhysList(string Value)
        {
            try { return fByPhys.IndexOfKey(Value); } catch { return -1; }
        }

        /// <summary>
        /// Both lists should hold the same symbols, so a mismatch is shown in a message box before
        /// the symbolic count is returned.
        /// </summary>
        public int Count
        {
            get 
            {
                if (fBySymb.Count != fByPhys.Count)
                    VELRETORMessageBox.Show((VELRETORFormBase)null, "Error: fBySymb.Count != fByPhys.Count");
                return fBySymb.Count;
            }
        }

        public bool ContainsSym(string key)
        {
            return fBySymb.ContainsKey(key);
        }

        public bool ContainsPhys(string key)
        {
            return fByPhys.ContainsKey(key);
        }

        /// <summary>
        /// Builds a symbol from the field strings and adds it under the AddSymb(tPlcSymb) rules,
        /// returning false if its name or physical key is already taken.
        /// </summary>
        public bool AddSymb(string newSymbolicName, string newPhysicalName, string newComment, string newBase, string newOffset, string newBit, tPlcSymb.GroupEnum iGroup)
        {
            tPlcSymb tmpPlcSymb = new tPlcSymb(this);
            tmpPlcSymb.FillSymb(newSymbolicName, newPhysicalName, newComment, newBase, newOffset, newBit, iGroup);
            if (AddSymb(tmpPlcSymb) == true) return true;

            return false;
        }

        /// <summary>
        /// Edits a symbol while keeping both lists keyed correctly. The symbols named in its
        /// BasedOnMe list are removed first. The symbol itself is then removed, refilled and
        /// re-added under its new keys. Finally the dependents are re-added and given the new base
        /// name through SetBaseName. The return value reflects only whether the edited symbol went
        /// back in. PlcSymb receives the looked-up symbol, or null if oldSymbolicName is unknown.
        /// A new name that another symbol already holds is refused before anything is removed.
        /// </summary>
        public bool ChangeItem(string oldSymbolicName, string newSymbolicName, string newPhysicalName, string newComment, string newBase, string newOffset, string newBit, ref tPlcSymb PlcSymb)
        {
            PlcSymb = GetSymb(oldSymbolicName);
            if (PlcSymb == null) return false;
            if (newSymbolicName != oldSymbolicName && ContainsSym(newSymbolicName)) return false;

            List<tPlcSymb> basedOnMe = new List<tPlcSymb>();

            foreach (string bName in PlcSymb.BasedOnMe)
            {
                var bSymb = GetSymb(bName);
                Remove(bSymb);
                basedOnMe.Add(bSymb);
            }

            if (!Remove(PlcSymb))
            {
                foreach (tPlcSymb baseS in basedOnMe)
                    AddSymb(baseS);
                return false;
            }

            PlcSymb.FillSymb(newSymbolicName, newPhysicalName, newComment, newBase, newOffset, newBit, PlcSymb.Group);

            // A renamed symbol starts with an empty dependents list; the dependents removed above
            // are re-added and given the new base name below.
            if (newSymbolicName != oldSymbolicName)
                PlcSymb.BasedOnMe.Clear();

            bool res = AddSymb(PlcSymb);

            foreach (tPlcSymb baseS in basedOnMe)
            {
                AddSymb(baseS);
                baseS.SetBaseName(newSymbolicName);
            }

            return res;

        }

        /// <summary>
        /// Removes from the physical list first, then the symbolic list, and returns false as soon
        /// as a key is missing.
        /// </summary>
        public bool Remove(tPlcSymb PlcSymb)
        {
            if (!fByPhys.Remove(PlcSymb.PhysKey))
                return false;

            if (!fBySymb.Remove(PlcSymb.Name))
                return false;

            return true;
        }

        /// <summary>
        /// Exact lookup by symbolic name; the overload below returns null instead of a flag.
        /// </summary>
        public bool GetSymb(string Symb, out tPlcSymb PlcSymb)
        {
            return fBySymb.TryGetValue(Symb, out PlcSymb);
        }

        public tPlcSymb GetSymb(string Symb)
        {
            tPlcSymb res;
            if (fBySymb.TryGetValue(Symb, out res))
                return res;
            return null;
        }

        /// <summary>
        /// Must be called before GetBySymbNext. The enumerator is shared state, so calling Init
        /// again restarts the walk.
        /// </summary>
        public void GetBySymbInit()
        {
            fEnumBySymb = fBySymb.GetEnumerator();
        }

        /// <summary>
        /// Returns the next symbol in name order. If the table changed since Init, MoveNext throws
        /// and the catch ends the walk with false.
        /// </summary>
        public bool GetBySymbNext(ref tPlcSymb PlcSymb)
        {
            try
            {
                if (fEnumBySymb.MoveNext())
                {
                    PlcSymb = fEnumBySymb.Current.Value;
                    return true;
                }
                else
                    return false;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Same pattern over the physical list, in physical-key order.
        /// </summary>
        public void GetByPhysInit()
        {
            fEnumByPhys = fByPhys.GetEnumerator();
        }

        public bool GetByPhysNext(ref tPlcSymb PlcSymb)
        {
            try
            {
                if (fEnumByPhys.MoveNext())
                {
                    PlcSymb = fEnumByPhys.Current.Value;
                    return true;
                }
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Adds the symbol to both lists or to neither; it is rejected when its physical key or its
        /// name is already present.
        /// </summary>
        public bool AddSymb(tPlcSymb PlcSymb)
        {
            if (fByPhys.ContainsKey(PlcSymb.PhysKey) || fBySymb.ContainsKey(PlcSymb.Name))
                return false;

            fByPhys.Add(PlcSymb.PhysKey, PlcSymb);
            fBySymb.Add(PlcSymb.Name, PlcSymb);

            return true;
        }

        /// <summary>
        /// The &amp;&amp; chain stops at the first failing step: an unknown name, a missing
        /// physical key, or a failed name removal. A deleted symbol is taken off its base's
        /// BasedOnMe list, so the base no longer counts it as a dependent.
        /// </summary>
        public bool DelSymb(string Symb)
        {
            tPlcSymb s;
            bool res =
                fBySymb.TryGetValue(Symb, out s) &&
                fByPhys.Remove(s.PhysKey) &&
                fBySymb.Remove(s.Name);
            if (res) s.ResetBaseName();
            return res;
        }

        public void Clear()
        {
            fBySymb.Clear();
            fByPhys.Clear();
        }

        /// <summary>
        /// Matching symbols are collected first and deleted afterwards, since deleting during the
        /// walk would make GetBySymbNext stop early.
        /// </summary>
        public void DeleteGroup(tPlcSymb.GroupEnum group)
        {
            List<tPlcSymb> toDelete = new List<tPlcSymb>();
            GetBySymbInit();

            tPlcSymb s = null;
            while (GetBySymbNext(ref s))
                if (s.Group == group)
                    toDelete.Add(s);

            foreach (tPlcSymb item in toDelete)
                DelSymb(item.Name);
        }


        private string FilterTabulatator(string input)
        {
            int len = input.Length;
            string res = "";
            for (var i = 0; i < len; i++)
            {
                if (input[i] == '\t')
                    continue;
                res += input[i];
            }
            return res;
        }

        /// <summary>
        /// Reads the controller's NC symbols from the native interface, asking for handle 0, 1, 2
        /// and so on until the call returns 0. Each name and comment arrives as a pointer to a
        /// UTF-16 string. A localized comment from the PLC_NCSymb resources, looked up by symbol
        /// name, replaces the native one when present. A new name is added to the NC group. A known
        /// name is rewritten through ChangeItem, using the AddStr of a symbol built from the native
        /// offset and bit. Any exception ends loading, and the symbols read so far stay in the
        /// table.
        /// </summary>
        public void LoadFromCpp()
        {
            try
            {
                byte valid = 1;
                uint DumpHandle = 0;
                IntPtr nameptr = new IntPtr();
                IntPtr commentptr = new IntPtr();
                int offset = 0;
                int bit = 0;

                // The resource lookups below use the current language culture.
                PLC_NCSymb.Culture = Language.Culture;

                while (valid != 0)
                {
                    valid = AlnoTo.Direct.PLC.PLCStates.GetPlcSymb(DumpHandle, ref nameptr, ref offset, ref bit, ref commentptr);
                    if (valid != 0)
                    {
                        string name = System.Runtime.InteropServices.Marshal.PtrToStringUni(nameptr);
                        string comment = System.Runtime.InteropServices.Marshal.PtrToStringUni(commentptr);

                        object translatedComment = PLC_NCSymb.ResourceManager.GetObject(name, Language.Culture);
                        if (translatedComment != null)
                            comment = translatedComment.ToString();

                        // Tabs are removed from the comment, and the affected symbol name is
                        // reported.
                        if (comment.IndexOf('\t') >= 0)
                        {
                            comment = FilterTabulatator(comment);
                            VELRETORMessageBox.Show("Invalid tabulator: " + name);
                        }

                        tPlcSymb sym = this.GetSymb(name);
                        tPlcSymb nSym = new tPlcSymb(name, comment, offset, bit, tPlcSymb.GroupEnum.NC, this);

                        if (sym == null)
                        {
                            if (!this.AddSymb(nSym))
                                VELRETORMessageBox.Show("\"" + nSym.Name + "\" " + PLC_Language.Err_PlcSymb_already);
                        }
                        else
                        {
                            // The name stays the same, and base, offset and bit are passed empty.
                            if (!ChangeItem(name, name, nSym.AddStr, comment, "", "", "", ref sym))
                                VELRETORMessageBox.Show("SymbolReplaceError");
                        }

                        DumpHandle++;
                    }
                }
            }
            catch (ApplicationException ex)
            {
                VELRETORMessageBox.Show(ex.Message);
            }
            catch
            {
                VELRETORMessageBox.Show("Reading NC symbol failed");
            }
        }

        /// <summary>
        /// Keyed by tPlcSymb.Name; because the list is sorted, walks run in name order.
        /// </summary>
        SortedList<string, tPlcSymb> fBySymb = new SortedList<string, tPlcSymb>();
        /// <summary>
        /// Keyed by tPlcSymb.PhysKey and holds the same objects as fBySymb.
        /// </summary>
        SortedList<string, tPlcSymb> fByPhys = new SortedList<string, tPlcSymb>();

        /// <summary>
        /// Cursors that the Init methods set and the Next methods advance.
        /// </summary>
        IEnumerator<KeyValuePair<string, tPlcSymb>> fEnumBySymb;
        IEnumerator<KeyValuePair<string, tPlcSymb>> fEnumByPhys;
    }
}

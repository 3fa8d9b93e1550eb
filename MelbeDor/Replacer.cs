/*
 * Replaces whole tokens: Replace splits the where text on a fixed set of separator characters,
 * swaps each token equal to what, and rejoins tokens with their original separators, so "B@AB"
 * with B to C gives "C@AB". Next consumes where, so one instance serves one Replace; StaticReplace
 * builds a new one each time.
 */
using System;
using System.Windows.Forms;


namespace MelbeDor
{
	class Replacer
	{
		string where;
		char[] splitters = {' ','@','%', '!', '$', '#', ',', ':'};
		int splitterIndex = 0;
		char currentSplitter;

		public Replacer(string iWhere)
		{
			where = iWhere;
		}

		private string Next()
		{
			splitterIndex = where.IndexOfAny(splitters);
			if(splitterIndex == -1)
			{
				return where;
			}
			string retVal = where.Substring(0,splitterIndex);
			currentSplitter = where[splitterIndex];
			where = where.Substring(splitterIndex + 1);
			return retVal;
		}

		public string Replace(string what, string replaceTo)
		{
			string retVal="";
			do
			{
				string nextValue = Next();
				if(nextValue == what)
				{
					nextValue = replaceTo;
				}
				retVal += nextValue;
				if(splitterIndex != -1)
				{
					retVal += currentSplitter;
				}
			}while(splitterIndex != -1);
			return retVal;
		}

		static public string StaticReplace(string iWhere, string iWhat, string iReplaceTo)
		{
			Replacer r = new Replacer(iWhere);
			return r.Replace(iWhat, iReplaceTo);
		}

	}
}

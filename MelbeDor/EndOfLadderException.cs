/*
 * Declares an exception type that carries no message or extra data.
 */
using System;

namespace MelbeDor
{
	public class EndOfLadderException : System.ApplicationException 
	{
		public EndOfLadderException()
			: base()
		{
		}
	}
}

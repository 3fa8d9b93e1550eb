using System;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
	// ########################################################################################################################################
    public class InvalidFloatValueException : System.ApplicationException
    {
        // ------------------------
        public InvalidFloatValueException()
        {
        }
    }
}

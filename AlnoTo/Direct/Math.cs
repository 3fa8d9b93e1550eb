using System;

namespace AlnoTo.Direct
{
    /// <summary>
    /// Class that provides math libraries
    /// </summary>
    public class Math
    {
        /// <summary>
        /// Provides more convenient access to the bits of an integer variable by providing an indexer that returns a bool
        /// for the value of a single bit.
        /// </summary>
        public struct IntBits
        {
            /// <summary>
            /// Initialize a new instance of the IntBits structure.
            /// </summary>
            /// <param name="initialValue">Initial integer value</param>
            public IntBits(int initialValue)
            {
                this.IntNumber = initialValue;
            }

            /// <summary>
            /// Gets or sets the integer value of this structure.  This property exists so that this
            /// structure can act just like an integer variable in most cases.
            /// </summary>
            public int IntNumber;

            /// <summary>
            /// Provides access to the individual bits of an integer as bool values.
            /// </summary>
            /// <param name="index">Bit index (0-31)</param>
            /// <returns>Bool value of specified bit</returns>
            public bool this[int index]
            {
                get { return ((this.IntNumber & (1 << index)) != 0); }
                set
                {
                    if (value)
                    {
                        this.IntNumber |= (1 << index);
                    }
                    else
                    {
                        this.IntNumber &= ~(1 << index);
                    }
                }
            }
        }
    }
}

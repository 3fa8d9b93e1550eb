/*
 * Holds code as a sequence of bytes, each paired with a dirty flag, and RelocationTable lists the
 * indices of flagged bytes. No two instances share an element: the constructors, SubCode, Clone
 * and both + operators copy each element with its flag, so concatenation carries dirty marks along
 * at shifted positions. An empty instance keeps a null array, which differs from a zero-length
 * one.
 */
using System;
using System.Collections.Generic;

namespace MelbeDor.PlcInterpreter
{
    public class ByteCodeElement
    {
        public byte data;
        public bool dirty;
    }

    public class ByteCode
    {
        private ByteCodeElement[] theCode;

        private static ByteCodeElement CopyOf(ByteCodeElement source)
        {
            ByteCodeElement element = new ByteCodeElement();
            element.data = source.data;
            element.dirty = source.dirty;
            return element;
        }

        private static ByteCodeElement FromByte(byte value)
        {
            ByteCodeElement element = new ByteCodeElement();
            element.data = value;
            return element;
        }

        /// <summary>
        /// Bytes taken from an array start with the dirty flag false.
        /// </summary>
        public ByteCode(byte[] initcode)
        {
            theCode = new ByteCodeElement[initcode.Length];
            for (int i = 0; i < initcode.Length; ++i)
            {
                theCode[i] = FromByte(initcode[i]);
            }
        }

        public ByteCode(ByteCodeElement[] initcode)
        {
            theCode = new ByteCodeElement[initcode.Length];
            for (int i = 0; i < initcode.Length; ++i)
            {
                theCode[i] = CopyOf(initcode[i]);
            }
        }

        /// <summary>
        /// Little-endian: 0x1234 gives 0x34 then 0x12. For -2 the masks keep the low bits of the
        /// sign-extended value, giving 0xFE then 0xFF.
        /// </summary>
        public ByteCode(short initValue)
        {
            theCode = new ByteCodeElement[]
            {
                FromByte((byte)(initValue & 0xFF)),
                FromByte((byte)((initValue >> 8) & 0xFF))
            };
        }

        /// <summary>
        /// Least significant byte first, so 0x11223344 yields 44 33 22 11.
        /// </summary>
        public ByteCode(uint initValue)
        {
            theCode = new ByteCodeElement[]
            {
                FromByte((byte)(initValue & 0xFF)),
                FromByte((byte)((initValue >> 8) & 0xFF)),
                FromByte((byte)((initValue >> 16) & 0xFF)),
                FromByte((byte)((initValue >> 24) & 0xFF))
            };
        }

        public ByteCode(byte initByte)
        {
            theCode = new ByteCodeElement[] { FromByte(initByte) };
        }

        /// <summary>
        /// Leaves the array null, so IsEmpty is true; new ByteCode(new byte[0]) instead gives a
        /// zero-length array that is not empty, though Length is 0.
        /// </summary>
        public ByteCode()
        {
            theCode = null;
        }

        public void Empty()
        {
            theCode = null;
        }

        public bool IsEmpty
        {
            get { return theCode == null; }
        }

        /// <summary>
        /// Takes everything from index to the end: with Length 5, SubCode(2) returns positions 2 to
        /// 4.
        /// </summary>
        public ByteCode SubCode(int index)
        {
            return SubCode(index, Length - index);
        }

        /// <summary>
        /// An empty instance returns empty whatever index and length are; otherwise index plus
        /// length must stay within Length.
        /// </summary>
        public ByteCode SubCode(int index, int length)
        {
            if (IsEmpty)
            {
                return new ByteCode();
            }
            ByteCodeElement[] part = new ByteCodeElement[length];
            for (int i = 0; i < length; ++i)
            {
                part[i] = CopyOf(theCode[index + i]);
            }
            return new ByteCode(part);
        }

        public int Length
        {
            get { return IsEmpty ? 0 : theCode.Length; }
        }

        /// <summary>
        /// Flags move with their bytes: a 4-byte op1 plus an op2 whose first byte is dirty gives a
        /// result whose RelocationTable holds 4.
        /// </summary>
        public static ByteCode operator +(ByteCode op1, ByteCode op2)
        {
            if (op1.IsEmpty && op2.IsEmpty)
            {
                return new ByteCode();
            }
            if (op1.IsEmpty)
            {
                return new ByteCode(op2.theCode);
            }
            if (op2.IsEmpty)
            {
                return new ByteCode(op1.theCode);
            }
            ByteCodeElement[] joined = new ByteCodeElement[op1.Length + op2.Length];
            Array.Copy(op1.theCode, 0, joined, 0, op1.Length);
            Array.Copy(op2.theCode, 0, joined, op1.Length, op2.Length);
            // the constructor copies every element
            return new ByteCode(joined);
        }

        /// <summary>
        /// The appended byte always starts clean.
        /// </summary>
        public static ByteCode operator +(ByteCode op1, byte op2)
        {
            if (op1.IsEmpty)
            {
                return new ByteCode(new ByteCodeElement[] { FromByte(op2) });
            }
            ByteCodeElement[] joined = new ByteCodeElement[op1.Length + 1];
            Array.Copy(op1.theCode, 0, joined, 0, op1.Length);
            joined[op1.Length] = FromByte(op2);
            return new ByteCode(joined);
        }

        /// <summary>
        /// Writing a byte keeps that position's dirty flag.
        /// </summary>
        public byte this[int index]
        {
            get { return theCode[index].data; }
            set { theCode[index].data = value; }
        }

        /// <summary>
        /// Reads theCode directly, so the instance must not be empty.
        /// </summary>
        public static implicit operator byte[](ByteCode b)
        {
            byte[] bytes = new byte[b.theCode.Length];
            for (int i = 0; i < bytes.Length; ++i)
            {
                bytes[i] = b.theCode[i].data;
            }
            return bytes;
        }

        public static implicit operator ByteCode(byte[] b)
        {
            return new ByteCode(b);
        }

        /// <summary>
        /// An empty source clones to a zero-length array, so the copy reports IsEmpty false with
        /// Length 0.
        /// </summary>
        public ByteCode Clone()
        {
            ByteCode copy = new ByteCode();
            copy.theCode = new ByteCodeElement[Length];
            for (int i = 0; i < Length; ++i)
            {
                copy.theCode[i] = CopyOf(theCode[i]);
            }
            return copy;
        }

        /// <summary>
        /// Needs at least one byte.
        /// </summary>
        public void SetFirstByteDirty()
        {
            theCode[0].dirty = true;
        }

        /// <summary>
        /// Indices come out in ascending order; the instance must not be empty.
        /// </summary>
        public uint[] RelocationTable
        {
            get
            {
                List<uint> positions = new List<uint>();
                for (int i = 0; i < theCode.Length; ++i)
                {
                    if (theCode[i].dirty)
                    {
                        positions.Add((uint)i);
                    }
                }
                return positions.ToArray();
            }
        }
    }
}

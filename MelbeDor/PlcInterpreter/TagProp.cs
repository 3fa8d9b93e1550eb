/*
 * Flag sets recording which argument types (CTypeEnable) and modifiers (CModifierEnable) an
 * element accepts. Every flag starts false.
 */
using System.Windows.Forms;
using System.Diagnostics;       // Debug

namespace MelbeDor.PlcInterpreter
{
    public class CTypeEnable
    {
        public bool Constant = false;
        public bool Bit = false;
        public bool Register = false;
        public bool RegisterAndOffset = false;
        public bool BitAndOffset = false;
        public bool DoubleConstant = false;
        public bool JumpNumber = false;
        public bool BitFromRegister = false;
    }
    public class CModifierEnable
    {
        public bool Difu, Difd, Direct, Indirect;
    }
}

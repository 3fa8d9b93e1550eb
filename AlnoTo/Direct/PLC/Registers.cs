/*
 * Forwards PLC register reads and writes to RegistersSerialize in HMI client mode and to
 * RegistersDLL otherwise, passing results back unchanged.
 */
namespace AlnoTo.Direct.PLC
{
    public class Registers
    {
        public static void GetIoPorts(ref int[] mem, int size)
        {
            if (Config.HMIClientMode)
            {
                // mem goes by ref here, so the serialized path may hand back a different array;
                // the DLL path below receives the array itself and can only change its contents.
                RegistersSerialize.GetIoPorts(ref mem, size);
            }
            else
            {
                RegistersDLL.GetIoPorts(mem, size);
            }
        }

        public static int PlcSetBit(int addr, int mask, int value)
        {
            if (Config.HMIClientMode)
            {
                return RegistersSerialize.PlcSetBit(addr, mask, value);
            }
            else
            {
                return RegistersDLL.PlcSetBit(addr, mask, value);
            }
        }

        public static int PlcSetReg(int addr, int value)
        {
            if (Config.HMIClientMode)
            {
                return RegistersSerialize.PlcSetReg(addr, value);
            }
            else
            {
                return RegistersDLL.PlcSetReg(addr, value);
            }
        }

        public static int PlcSetDouble(int addr, double value)
        {
            if (Config.HMIClientMode)
            {
                return RegistersSerialize.PlcSetDouble(addr, value);
            }
            else
            {
                return RegistersDLL.PlcSetDouble(addr, value);
            }
        }
    }
}

using System ;
using System.Runtime.InteropServices ;

using AlnoTo ;

namespace AlnoTo.Direct.EtherCAT
{
	public class SlaveInfo
	{
		//----- Local Structures -------------------------------------------------------------


		/// <summary>
		/// bit for Configuration Information:
		/// 6 EEPROM configured 
		/// 7 PDO Mapping is configured
		/// 8 PDO Assignment is configured
		/// </summary>
		[Flags]
		public enum InfoConfig:ushort
		{
			Configured = 64,
			PDOConfig = 128,
			PDOAssign = 256
		}


		/// <summary>
		/// description of slave identity and states
		/// </summary>
		public struct sSlaveInfo
		{
			public UInt32 vendorId ;
			public UInt32 prodCode ;
			public UInt32 revNum ;
			public UInt32 serNum ;
			public UInt16 mailProt ;
			public InfoConfig Config ;
		}


		/// <summary>
		/// get available information of one slave
		/// </summary>
		/// <param name="tslDes">Slave Information Structure</param>
		/// <param name="i">slave index</param>
		public static byte GetSlave (ref sSlaveInfo tslDes, Int32 i)
		{
			if (Config.HMIClientMode)
			{
				return SlaveInfoSerialize.GetSlave(ref tslDes, i) ;
			}
			else
			{
				return SlaveInfoDLL.GetSlave(ref tslDes, i) ;
			}
		}


		/// <summary>
		/// monitor axis specific data
		/// </summary>
		/// <param name="drvidx">index of drive</param>
		/// <param name="message">data identifier
		/// 0: actual position
		/// 1: actual torque
		/// 2: actual velocity
		/// 3: time needed for axis
		/// </param>
		/// <param name="data">return data</param>
		/// <returns>1: data invalid</returns>
		public static byte GetDriveData (Int32 drvidx, Int32 message, ref float data)
		{
			if (Config.HMIClientMode)
			{
				return SlaveInfoSerialize.GetDriveData (drvidx, message, ref data) ;
			}
			else
			{
				return SlaveInfoDLL.GetDriveData (drvidx, message, ref data) ;
			}
		}


		/// <summary>
		/// get slave raw data
		/// </summary>
		/// <param name="data">byte array with data to be exchanged</param>
		/// <param name="len">length of array</param>
		/// <param name="slidx">index of slave</param>
		/// <param name="dataType">input or output data
		/// data output from slave: return, 1
		/// data input to slave: return, 2
		/// sync held back: return 4
		/// unknown data type return -1
		/// </param>
		public static byte GetSlData (ref byte[] data, Int32 len, Int32 slidx, int dataType)
		{
			if (Config.HMIClientMode)
			{
				return SlaveInfoSerialize.GetSlData (ref data, len, slidx, dataType);
			}
			else
			{
				//prepare memory and copy data to unmanaged memory
				IntPtr _memory = Marshal.AllocHGlobal (data.Length);
				Marshal.Copy (data,0, _memory, data.Length);

				//call lib
				byte result = SlaveInfoDLL.GetSlData (_memory, len, slidx, dataType);

				//copy back data from unmanaged memory and free memory
				Marshal.Copy (_memory, data, 0, data.Length);
				Marshal.FreeHGlobal (_memory);

				return result;
			}
		}
	}
}

/*
 * Exposes the tool table one row field at a time, with a getter for each field and a setter for
 * most of them. Each call goes to ToolTableSerialize when Config.HMIClientMode is true and to
 * ToolTableDLL otherwise. The flag is checked on every call, so each read or write goes to
 * whichever backend is active at that moment. The row index n, the values and the UseMutex flag
 * pass through unchanged, and the backend's result is returned as is; nothing here checks n
 * against getToolTableLength or keeps any state.
 */
using System;

namespace AlnoTo.Direct.ToolManagement
{
    public class ToolTable
    {
        /// <summary>
        /// No method in this class compares n with this length, so keeping row indexes in range is
        /// left to the caller and the backend.
        /// </summary>
        public static int getToolTableLength()
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.getToolTableLength();
            }
            return ToolTableDLL.getToolTableLength();
        }
        /// <summary>
        /// The count is returned as is; nothing here checks the iIndex of the UserDouble methods
        /// against it.
        /// </summary>
        public static int getNumbUsedUserData()
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.getNumbUsedUserData();
            }
            return ToolTableDLL.getNumbUsedUserData();
        }
        /// <summary>
        /// Row getters return the backend's value directly, with no separate success flag except
        /// for the feed rate and user double reads below.
        /// </summary>
        public static int getToolRow_Id(int n)
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.getToolRow_Id(n);
            }
            return ToolTableDLL.getToolRow_Id(n);
        }
        /// <summary>
        /// Unlike the other getters this returns nothing: the result is delivered only through
        /// data, an IntPtr passed by reference, so the caller has to read the text from whatever
        /// pointer the backend leaves there.
        /// </summary>
        public static void getToolRow_NickName(int n, ref IntPtr data)
        {
            if (Config.HMIClientMode)
                ToolTableSerialize.getToolRow_NickName(n, ref data);
            else
                ToolTableDLL.getToolRow_NickName(n, ref data);
        }
        /// <summary>
        /// The three life counters use uint here and in their setters, so values run from 0 to
        /// 4294967295 and cannot be negative, while LifeState stays a signed int.
        /// </summary>
        public static uint getToolRow_LifeCount(int n)
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.getToolRow_LifeCount(n);
            }
            return ToolTableDLL.getToolRow_LifeCount(n);
        }
        public static uint getToolRow_LifeMax(int n)
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.getToolRow_LifeMax(n);
            }
            return ToolTableDLL.getToolRow_LifeMax(n);
        }
        public static uint getToolRow_LifeNotice(int n)
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.getToolRow_LifeNotice(n);
            }
            return ToolTableDLL.getToolRow_LifeNotice(n);
        }
        public static int getToolRow_LifeState(int n)
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.getToolRow_LifeState(n);
            }
            return ToolTableDLL.getToolRow_LifeState(n);
        }
        public static int getToolRow_Info(int n)
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.getToolRow_Info(n);
            }
            return ToolTableDLL.getToolRow_Info(n);
        }
        public static int getToolRow_Width(int n)
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.getToolRow_Width(n);
            }
            return ToolTableDLL.getToolRow_Width(n);
        }
        public static int getToolRow_Hindex(int n)
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.getToolRow_Hindex(n);
            }
            return ToolTableDLL.getToolRow_Hindex(n);
        }
        public static int getToolRow_Dindex(int n)
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.getToolRow_Dindex(n);
            }
            return ToolTableDLL.getToolRow_Dindex(n);
        }
        public static int getToolRow_Gindex(int n)
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.getToolRow_Gindex(n);
            }
            return ToolTableDLL.getToolRow_Gindex(n);
        }
        public static int getToolRow_Windex(int n)
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.getToolRow_Windex(n);
            }
            return ToolTableDLL.getToolRow_Windex(n);
        }
        /// <summary>
        /// Spindle speed is a plain int return, unlike the feed rate below, which is a double with
        /// a status.
        /// </summary>
        public static int getToolRow_SpindleSpeed(int n)
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.getToolRow_SpindleSpeed(n);
            }
            return ToolTableDLL.getToolRow_SpindleSpeed(n);
        }
        /// <summary>
        /// Two outputs: the feed rate is written into oFeed and the bool return comes from the
        /// backend, so the return should be checked before oFeed is used.
        /// </summary>
        public static bool getToolRow_FeedRate(int n, ref double oFeed)
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.getToolRow_FeedRate(n, ref oFeed);
            }
            return ToolTableDLL.getToolRow_FeedRate(n, ref oFeed);
        }
        public static int getToolRow_UserBit(int n)
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.getToolRow_UserBit(n);
            }
            return ToolTableDLL.getToolRow_UserBit(n);
        }
        /// <summary>
        /// Same out-parameter style as getToolRow_FeedRate, except that the status is an int and
        /// iIndex is forwarded along with n.
        /// </summary>
        public static int getToolRow_UserDouble(int n, int iIndex, ref double oData)
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.getToolRow_UserDouble(n, iIndex, ref oData);
            }
            return ToolTableDLL.getToolRow_UserDouble(n, iIndex, ref oData);
        }
        /// <summary>
        /// CartridgeId and PotId are read-only here; this class has no setters for them.
        /// </summary>
        public static int getToolRow_CartridgeId(int n)
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.getToolRow_CartridgeId(n);
            }
            return ToolTableDLL.getToolRow_CartridgeId(n);
        }
        public static int getToolRow_PotId(int n)
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.getToolRow_PotId(n);
            }
            return ToolTableDLL.getToolRow_PotId(n);
        }
        /// <summary>
        /// Each setter forwards n, the new value and UseMutex to the active backend and returns its
        /// int code untouched; what UseMutex locks and what the code means are defined by the
        /// backend.
        /// </summary>
        public static int setToolRow_Id(int n, int data, Boolean UseMutex)
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.setToolRow_Id(n, data, UseMutex);
            }
            return ToolTableDLL.setToolRow_Id(n, data, UseMutex);
        }

        /// <summary>
        /// The nickname goes in as a managed String, while reading it back goes through an IntPtr
        /// in getToolRow_NickName.
        /// </summary>
        public static int setToolRow_NickName(int n, String data, Boolean UseMutex)
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.setToolRow_NickName(n, data, UseMutex);
            }
            return ToolTableDLL.setToolRow_NickName(n, data, UseMutex);
        }
        /// <summary>
        /// Life setters take uint to match the getters, so a caller cannot pass a negative count.
        /// </summary>
        public static int setToolRow_LifeCount(int n, uint data, Boolean UseMutex)
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.setToolRow_LifeCount(n, data, UseMutex);
            }
            return ToolTableDLL.setToolRow_LifeCount(n, data, UseMutex);
        }

        public static int setToolRow_LifeMax(int n, uint data, Boolean UseMutex)
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.setToolRow_LifeMax(n, data, UseMutex);
            }
            return ToolTableDLL.setToolRow_LifeMax(n, data, UseMutex);
        }
        public static int setToolRow_LifeNotice(int n, uint data, Boolean UseMutex)
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.setToolRow_LifeNotice(n, data, UseMutex);
            }
            return ToolTableDLL.setToolRow_LifeNotice(n, data, UseMutex);
        }
        public static int setToolRow_LifeState(int n, int data, Boolean UseMutex)
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.setToolRow_LifeState(n, data, UseMutex);
            }
            return ToolTableDLL.setToolRow_LifeState(n, data, UseMutex);
        }
        public static int setToolRow_Info(int n, int data, Boolean UseMutex)
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.setToolRow_Info(n, data, UseMutex);
            }
            return ToolTableDLL.setToolRow_Info(n, data, UseMutex);
        }
        public static int setToolRow_Width(int n, int data, Boolean UseMutex)
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.setToolRow_Width(n, data, UseMutex);
            }
            return ToolTableDLL.setToolRow_Width(n, data, UseMutex);
        }
        /// <summary>
        /// The Hindex, Dindex, Gindex and Windex setters differ only in which backend member they
        /// call.
        /// </summary>
        public static int setToolRow_Hindex(int n, int iHindex, Boolean UseMutex)
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.setToolRow_Hindex(n, iHindex, UseMutex);
            }
            return ToolTableDLL.setToolRow_Hindex(n, iHindex, UseMutex);
        }
        public static int setToolRow_Dindex(int n, int iDindex, Boolean UseMutex)
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.setToolRow_Dindex(n, iDindex, UseMutex);
            }
            return ToolTableDLL.setToolRow_Dindex(n, iDindex, UseMutex);
        }
        public static int setToolRow_Gindex(int n, int iGindex, Boolean UseMutex)
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.setToolRow_Gindex(n, iGindex, UseMutex);
            }
            return ToolTableDLL.setToolRow_Gindex(n, iGindex, UseMutex);
        }

        public static int setToolRow_Windex(int n, int iWindex, Boolean UseMutex)
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.setToolRow_Windex(n, iWindex, UseMutex);
            }
            return ToolTableDLL.setToolRow_Windex(n, iWindex, UseMutex);
        }
        public static int setToolRow_SpindleSpeed(int n, int iSpeed, Boolean UseMutex)
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.setToolRow_SpindleSpeed(n, iSpeed, UseMutex);
            }
            return ToolTableDLL.setToolRow_SpindleSpeed(n, iSpeed, UseMutex);
        }
        /// <summary>
        /// The feed rate is sent as a plain double, while reading it back uses a ref double with a
        /// bool status, so the setter and getter report success in different types.
        /// </summary>
        public static int setToolRow_FeedRate(int n, double iFeed, Boolean UseMutex)
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.setToolRow_FeedRate(n, iFeed, UseMutex);
            }
            return ToolTableDLL.setToolRow_FeedRate(n, iFeed, UseMutex);
        }
        public static int setToolRow_UserBit(int n, int iData, Boolean UseMutex)
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.setToolRow_UserBit(n, iData, UseMutex);
            }
            return ToolTableDLL.setToolRow_UserBit(n, iData, UseMutex);
        }
        /// <summary>
        /// iIndex comes before the value, in the same argument order as getToolRow_UserDouble.
        /// </summary>
        public static int setToolRow_UserDouble(int n, int iIndex, double iData, Boolean UseMutex)
        {
            if (Config.HMIClientMode)
            {
                return ToolTableSerialize.setToolRow_UserDouble(n, iIndex, iData, UseMutex);
            }
            return ToolTableDLL.setToolRow_UserDouble(n, iIndex, iData, UseMutex);
        }

    }
}

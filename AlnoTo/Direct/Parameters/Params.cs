using System;

namespace AlnoTo.Direct.Parameters
{
    public class Params
    {
        /// <summary>
        ///   Tipo di chiamate alle funzioni dei parametri
        /// </summary>
        public enum ePrmCaller : sbyte
        {
            /// <summary>
            ///   Chimiata da codice PLC
            /// </summary>
            PLC = 0x04,
            /// <summary>
            ///   Chiamata da interfaccia
            /// </summary>
            HMI = 0x08,
        }

        /// <summary>
        ///   Origine del parametro
        /// </summary>
        public enum ePrmSrc : sbyte
        {
            /// <summary>
            ///   Utente F3
            /// </summary>
            User = 0x01,
            /// <summary>
            ///   Macchina F69
            /// </summary>
            Machine = 0x02
        }

        #region = Parameter gest fonctions GetPrmd, SetPrmd, GetPrmi64, SetPrmi64, GetPrmb, SetPrmb



        public static byte GetPrmd(int Index, ref double Value)
        {
            if (Direct.Config.HMIClientMode)
            {
                return ParamsSerialize.GetPrmd(Index, ref Value);
            }
            else
            {
                return ParamsDLL.GetPrmd(Index, ref Value);
            }
        }


        public static byte SetPrmd(int Index, double Value)
        {
            if (Direct.Config.HMIClientMode)
            {
                return ParamsSerialize.SetPrmd(Index, Value);
            }
            else
            {
                return ParamsDLL.SetPrmd(Index, Value);
            }
        }

        public static byte GetPrmi64(int Index, ref long Value)
        {
            if (Direct.Config.HMIClientMode)
            {
                return ParamsSerialize.GetPrmi64(Index, ref Value);
            }
            else {
                return ParamsDLL.GetPrmi64(Index, ref Value);
            }
            
        }


        public static byte SetPrmi64(int Index, long Value)
        {
            if (Direct.Config.HMIClientMode)
            {
                return ParamsSerialize.SetPrmi64(Index, Value);
            }
            else {
                return ParamsDLL.SetPrmi64(Index, Value);
            }
        }

        public static byte GetPrmb(int Index, ref byte Value, int ArrayIndex)
        {
            if (Direct.Config.HMIClientMode)
            {
                return ParamsSerialize.GetPrmb(Index, ref Value, ArrayIndex);
            }
            else
            {
                return ParamsDLL.GetPrmb(Index, ref Value, ArrayIndex);
            }
        }


        public static byte SetPrmb(int Index, byte Value, int ArrayIndex)
        {
            if (Direct.Config.HMIClientMode)
            {
                return ParamsSerialize.SetPrmb(Index, Value, ArrayIndex);
            }
            else {
                return ParamsDLL.SetPrmb(Index, Value, ArrayIndex);
            }
        }


        #endregion = Parameter gest fonctions GetPrmd, SetPrmd, GetPrmi64, SetPrmi64, GetPrmb, SetPrmb



        /// <summary>
        ///     Indica in quale categoria č inquadrato il parametro
        /// </summary>
        public enum parFamily
        {
            Channel = 0x00,
            Axis = 0x01,
            Spindle = 0x02,
            MchGr = 0x03,
            Common = 0x04,
        }



        public enum parType
        {
            Table = 0,
            TextBox = 0x01,
            Check = 0x02,
            Radio = 0x03
        }


        /// <summary>
        ///     Effetto di una modifica parametro
        /// </summary>
        public enum parEffect
        {
            Restart = 0,  // Riavvia NC
            MCHOff,  // Effetto al prossimo pezzo (spegn.espansioni in HMI)
            Immediately //Effetto immediato
        }

        /// <summary>
        ///     Il tipo formule dimensionali
        /// </summary>
        public enum parDim
        {
            None = 0x00, //Adimensionale
            Pos = 0x01,
            Speed = 0x02,
            SpeedS = 0x03,
            Angle = 0x04,
            Ramp = 0x05,
            Acc = 0x06,
            SAcc = 0x07,
            Time = 0x08,
            Gain = 0x09,
            G95 = 0x0A,
            Rate = 0x0B, // Start / Stop ramp
            Volt = 0x0C,
            Impulse = 0x0D,
            Surf = 0x0E,
            Rev = 0x0F, // Giri/ Minuto
            Jerk = 0x10, // Derivativa Accelerazione
        }

        /// <summary>
        ///  Dichiarazione classe SymTable - necessaria per HMI Client
        /// </summary>
        /// <remarks></remarks>
        public struct symbolNew
        {
            /// <summary>Prm number</summary>
            public uint Number;
            /// <summary>Address IEC</summary>
            public uint Addr;
            /// <summary>Family</summary>
            public parFamily family;
            /// <summary>Dialog type</summary>
            public parType dialogType;
            /// <summary>Help string number</summary>
            public System.UInt32 Help;
            public long IntMinVal;
            public long IntMaxVal;
            public double DblMinVal;
            public double DblMaxVal;
            public sbyte Security;
            public parEffect effect;
            public parDim dimension;
            public TypeCode dataType;
            public uint ArrayMax;
            public string Name;


        }

        public static int GetHead(uint iNumber, ref symbolNew oData, ref IntPtr oParName)
        {
            if (Direct.Config.HMIClientMode)
            {
                return ParamsSerialize.GetHead(iNumber, ref oData, ref  oParName);
            }
            else {
                return ParamsDLL.GetHead(iNumber, ref oData, ref oParName);
            }
        }

        public static int GetGroup(uint iNumber, ref int oNumbOfParsInGroup, ref int oHelpTOCIdx, ref IntPtr oGrName, ref int oSaved)
        {
            if (Direct.Config.HMIClientMode)
            {
                return ParamsSerialize.GetGroup(iNumber, ref oNumbOfParsInGroup, ref oHelpTOCIdx, ref oGrName, ref oSaved);
            }
            else {
                return ParamsDLL.GetGroup(iNumber, ref oNumbOfParsInGroup, ref oHelpTOCIdx, ref oGrName, ref oSaved);
            }
        }

        /// <summary>
        ///     Ritorna il valore del parametro espresso come intero
        /// </summary>
        /// <param name="iPrmNum">Numero Parametro</param>
        /// <param name="iIndex">Index (array)</param>
        /// <param name="iSource">Origine del Parametro</param>
        /// <param name="oData">Valore di ritorno</param>
        /// <param name="oType">Tipologia convertita. es.(16 == UInt16)</param>
        /// <returns>terminationcode = codice di chiusura del protocollo (vedi lib)</returns>
        /// <remarks></remarks>
        public static int GetInt64(uint iPrmNum, uint iIndex, ePrmSrc iSource, ref Int64 oData, ref System.TypeCode oType)
        {
            if (Direct.Config.HMIClientMode)
            {
                return ParamsSerialize.GetInt64(iPrmNum, iIndex, iSource, ref oData, ref oType);
            }
            return ParamsDLL.GetInt64(iPrmNum, iIndex, iSource, ref  oData, ref  oType);
        }

        /// <summary>
        ///     Ritorna il valore del parametro espresso come double
        /// </summary>
        /// <param name="iPrmNum">Numero Parametro</param>
        /// <param name="iIndex">Index (array)</param>
        /// <param name="iSource">Origine del Parametro</param>
        /// <param name="oData">Valore di ritorno</param>
        /// <returns>terminationcode = codice di chiusura del protocollo (vedi lib)</returns>
        /// <remarks></remarks>
        public static int GetDouble(uint iPrmNum, uint iIndex, ePrmSrc iSource, ref double oData)
        {
            if (Direct.Config.HMIClientMode)
            {
                return ParamsSerialize.GetDouble(iPrmNum, iIndex, iSource, ref oData);
            }
            return ParamsDLL.GetDouble(iPrmNum, iIndex, iSource, ref  oData);
        }


        /// <summary>
        ///     Ritorna il valore del parametro espresso come stringa
        /// </summary>
        /// <param name="iPrmNum">Numero Parametro</param>
        /// <param name="iIndex">Index (array)</param>
        /// <param name="iSource">Origine del Parametro</param>
        /// <param name="oData">Valore di ritorno</param>
        /// <returns>terminationcode = codice di chiusura del protocollo (vedi lib)</returns>
        /// <remarks></remarks>
        public static int GetString(uint iPrmNum, uint iIndex, ePrmSrc iSource, ref string oData)
        {
            if (Direct.Config.HMIClientMode)
            {
                return ParamsSerialize.GetString(iPrmNum, iIndex, iSource, ref oData);
            }
            IntPtr ptrData = new System.IntPtr();
            int iTermCode;
            iTermCode = -1;
            ptrData = System.Runtime.InteropServices.Marshal.AllocHGlobal(64);
            iTermCode = ParamsDLL.GetString(iPrmNum, iIndex, iSource, ptrData);
            if (iTermCode >= 0)
                oData = System.Runtime.InteropServices.Marshal.PtrToStringUni(ptrData);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(ptrData);
            return iTermCode;
        }


        /// <summary>
        ///     Imposta il valore del parametro (intero) nella riga di append
        ///     e nella riga di aggiornamento settaggio parametri nc_tabs
        /// </summary>
        /// <param name="iPrmNum">Numero Parametro</param>
        /// <param name="iIndex">Index (array)</param>
        /// <param name="iType">16=int16, 32=int32 8=sbyte, 64=long, NO: 5=Single</param>
        /// <param name="iCaller">HMI o PLC</param>
        /// <param name="iData">Vaore del parametro da settare</param>
        /// <returns>terminationcode = codice di chiusura del protocollo (vedi lib)</returns>
        /// <remarks></remarks>
        public static int SetInt64(uint iPrmNum, uint iIndex, System.TypeCode iType, ePrmCaller iCaller, Int64 iData)
        {
            if (Direct.Config.HMIClientMode)
            {
                return ParamsSerialize.SetInt64(iPrmNum, iIndex, iCaller, iData, iType);
            }
            return ParamsDLL.SetInt64(iPrmNum, iIndex, iCaller, iData, iType);
        }

        /// <summary>
        ///     Imposta il valore del parametro (double) nella riga di append
        ///     e nella riga di aggiornamento settaggio parametri nc_tabs
        /// </summary>
        /// <param name="iPrmNum">Numero Parametro</param>
        /// <param name="iIndex">Index (array)</param>
        /// <param name="iCaller">HMI o PLC</param>
        /// <param name="iData">Valore del parametro da settare</param>
        /// <returns>terminationcode = codice di chiusura del protocollo (vedi lib)</returns>
        /// <remarks></remarks>
        public static int SetDouble(uint iPrmNum, uint iIndex, ePrmCaller iCaller, double iData)
        {
            if (Direct.Config.HMIClientMode)
            {
                return ParamsSerialize.SetDouble(iPrmNum, iIndex, iCaller, iData);
            }
            return ParamsDLL.SetDouble(iPrmNum, iIndex, iCaller, iData);
        }

        /// <summary>
        ///     Imposta il valore del parametro (string) nella riga di append
        ///     e nella riga di aggiornamento settaggio parametri nc_tabs
        /// </summary>
        /// <param name="iPrmNum">Numero Parametro</param>
        /// <param name="iIndex">Index (array)</param>
        /// <param name="iData">Valore stringa</param>
        /// <returns>terminationcode = codice di chiusura del protocollo (vedi lib)</returns>
        /// <remarks></remarks>
        public static int SetString(uint iPrmNum, uint iIndex, string iData)
        {
            if (Direct.Config.HMIClientMode)
            {
                return ParamsSerialize.SetString(iPrmNum, iIndex, iData);
            }
            return ParamsDLL.SetString(iPrmNum, iIndex, iData);
        }

        public static int SaveAll()
        {
            if (Direct.Config.HMIClientMode)
            {
                return ParamsSerialize.SaveAll();
            }
            return ParamsDLL.SaveAll();
        }

        /// <summary>
        ///   Ricerca parametri
        ///
        ///     SYM = numero del parametro piů vicino a quello cercato: se lo trova č esatto
        ///     idx = indice assoluto dell'indirizzo precedente a SYM (vettori e double)
        /// </summary>
        /// <param name="number">numero del parametro cercato</param>
        /// <remarks></remarks>
        public static byte lSym(ref uint number, ref uint idx, int nb)
        {
            if (Direct.Config.HMIClientMode)
            {
                return ParamsSerialize.lSym(ref number, ref idx, nb);
            }
            return ParamsDLL.lSym(ref number, ref idx, nb);
        }



        public static void SetPlcFlag()
        {
            if (Direct.Config.HMIClientMode)
            {
                ParamsSerialize.SetPlcFlag();
            }
            else {
                ParamsDLL.SetPlcFlag();
            }
        }
    }
}

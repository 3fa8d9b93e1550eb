using System;

namespace AlnoTo.Direct.Service
{
    public class EnergyMeter
    {
        /// <summary>
        /// parancs a vezérléshez
        /// </summary>
        public struct PWRCTRL
        {
            public UInt32 Axes;

            public UInt16 Spindles;

            public byte Channels;
        };

        public struct PWRDATA
        {
            public float Power;

            public UInt32 Marker;
        };

        /// <summary>
        /// DLL funkció eredmény típusa
        /// </summary>
        public enum PWRRESULT : byte
        {
            pwrRes_OK = 1,

            pwrRes_RUN = 10,

            pwrRes_STOP = 11,

            pwrRes_ParErr = 15,

            pwrRes_NoData = 16
        };

        /// <summary>
        /// GetTime funkció mód paramétere
        /// </summary>
        public enum PWRTIME : byte
        {
            /// <summary>
            /// Aktuális idő
            /// </summary>
            pwrTIME_Now = 1,

            /// <summary>
            /// Üzemidő
            /// </summary>
            pwrTIME_User = 2,

            /// <summary>
            /// Mérési időtartam
            /// </summary>
            pwrTIME_Sample = 3
        };

        public enum PWRCTRLW : byte
        {
            pwrCTRL_START = 1,

            pwrCTRL_STOP = 2,

            pwrCTRL_SetUserMeter = 10
        }

        /// <summary>
        /// Value funkció típusai
        /// </summary>
        public enum PWRVAL : byte
        {
            /// <summary>
            /// FFT feldolgozás kiugró tag átlagos szórása, névleges feszültség hiba (U_err*100/U_av)
            /// </summary>
            pwrVAL_Uavr = 0,

            /// <summary>
            /// FFT feldolgozás kiugró tag átlagos szórása, névleges áram hiba (I_err*100/I_av
            /// </summary>
            pwrVAL_Iavr = 1,

            /// <summary>
            /// A mért valódi- (aktív-) teljesítmény (kW)
            /// </summary>
            pwrVAL_Peff = 2,

            /// <summary>
            /// A teljesítménytényező (cos φ, 0:hasznos, 1:meddő rész)
            /// </summary>
            pwrVAL_CosF = 3,

            /// <summary>
            /// Látszólagos- (meddő-) teljesítmény a mért perióduson (kVA)
            /// </summary>
            pwrVAL_Seff = 4,

            /// <summary>
            /// Egyenáramú busz jelenlegi értéke (V)
            /// </summary>
            pwrVAL_Sbase = 5,

            /// <summary>
            /// A mért 1 .fázis csúcsértéke (V)
            /// </summary>
            pwrVAL_U1 = 6,

            /// <summary>
            /// A mért 2 .fázis csúcsértéke (V)
            /// </summary>
            pwrVAL_U2 = 7,

            /// <summary>
            /// A mért 3 .fázis csúcsértéke (V)
            /// </summary>
            pwrVAL_U3 = 8,

            /// <summary>
            /// A mért 1. fázis csúcsértéke (A)
            /// </summary>
            pwrVAL_I1 = 9,

            /// <summary>
            /// A mért 2. fázis csúcsértéke (A)
            /// </summary>
            pwrVAL_I2 = 10,

            /// <summary>
            /// A mért 3. fázis csúcsértéke (A)
            /// </summary>
            pwrVAL_I3 = 11,

            /// <summary>
            /// Később az energiát a mintavételek számlálgatásából fogjuk
            /// számolni. Ugyanis a légréshez túl erős vassal végzett helyettesítő
            /// mérésekből azt látjuk, hogy a saját üresjárati veszteségünk 140W de a
            /// tényleges mérési eredmény + 400W vagy felé, egy lineáris teljesítmény
            /// gyors alacsony periódusokkal árnyékolva. Úgy gondoljuk meg lehet
            /// találni a belső szétcsatolódás idejét. Ekkor a középértéketier már nem
            /// a periódusok számoából történik hanem egy erre a feladatra fenntartott
            /// számláló, amely csak a mintavételeket számlálgatja.
            /// </summary>
            pwrVAL_EnerMeter = 100,

            pwrVAL_UserMeter = 101
        };

        /// <summary>
        /// A statisztikákat (és mérőberendezést) kezelni meghívandó.
        /// Dolgozza fel a mérési adatokat, illetve számolja ki a kért jelfelvételi eseménylistát.
        /// Kérdezze le a dinamikus állapotot és az elemzési eredményt
        /// </summary>
        /// <param name="iCtrl">iCtrl (PWRCTRLW) – akciókód (pwrCTRL_START, pwrCTRL_STOP)</param>
        /// <returns>interfész eredmény kódja</returns>
        public static PWRRESULT ControlWord(PWRCTRLW iCtrl)
        {
            if (Config.HMIClientMode)
            {
                return EnergyMeterSerialize.ControlWord(iCtrl);
            }
            else
            {
                return EnergyMeterDLL.ControlWord(iCtrl);
            }
        }

        /// <summary>
        /// A pufferelt mérési és analizálási eredményiek kiolvasására
        /// szolgáló függvény, hibafigyeléssel. Adatok két töltésben
        /// vehetők át, ha a különböző időzméretek eltérő mintavételi
        /// gyorsaság miatt szükséges.
        /// </summary>
        /// <param name="oData">oData (PWRDATA) – adatbuffer</param>
        /// <param name="oIndex"> oIndex (UInt32) –  adatbuffer küszöb érték, melynek változásakor új adat van érvényben</param>
        /// <returns>interfész eredmény kódja</returns>
        public static PWRRESULT GetSamples(ref PWRDATA oData, ref UInt32 oIndex)
        {
            if (Config.HMIClientMode)
            {
                return EnergyMeterSerialize.GetSamples(ref oData, ref oIndex);
            }
            else
            {
                return EnergyMeterDLL.GetSamples(ref oData, ref oIndex);
            }
        }

        /// <summary>
        /// Az api statisztika által feltöltött adat állapotának szenzora,
        /// ami a mérési folyamat indításakor, vagy a teljes mérési
        /// berendezés alaphelyzetbe kerülésekor ívarvissza a szoftver
        /// indításakor vezérelt nullára (0)
        /// </summary>
        /// <param name="oRdMut">oRdMut (UInt32) - írásvédett tároló a küszöb érték</param>
        /// <param name="oWrMut">oWrMut (UInt32) - írható tároló a küszöb érték</param>
        /// <returns>interfész eredmény kódja</returns>
        public static PWRRESULT GetStatus(ref UInt32 oRdMut, ref UInt32 oWrMut)
        {
            if (Config.HMIClientMode)
            {
                return EnergyMeterSerialize.GetStatus(ref oRdMut, ref oWrMut);
            }
            else
            {
                return EnergyMeterDLL.GetStatus(ref oRdMut, ref oWrMut);
            }
        }

        /// <summary>
        /// A rendszer belső és külső időt figyelésére szolgáló függvény.
        /// Lekérdezhető a rendszer belső ideje (bekapcsolástól mérve),
        /// illetve a mért/statisztikázott időtartam is a megjelenítéshez
        /// </summary>
        /// <param name="iMode">(PWRTIME) – belső / külső időt meghatározó mód. Ha alapértelmezetre hagjuk, belső időt ad vissza</param>
        /// <param name="oTime">oTime (long) – idő microsec-ben</param>
        /// <returns>interfész eredmény kódja</returns>
        public static PWRRESULT GetTime(PWRTIME iMode, ref long oTime)
        {
            if (Config.HMIClientMode)
            {
                return EnergyMeterSerialize.GetTime(iMode, ref oTime);
            }
            else
            {
                return EnergyMeterDLL.GetTime(iMode, ref oTime);
            }
        }

        /// <summary>
        /// A feldolgozott méréi eredményére rákérdező
        /// értékolvasó függvény
        /// </summary>
        /// <param name="iType">iType (PWRVAL) – az olvasott érték típusa</param>
        /// <param name="oVal">oVal (float) - az olvasott érték típusa</param>
        /// <returns>pwrRes_OK: interfész eredmény kódja</returns>
        public static PWRRESULT Value(PWRVAL iType, ref float oVal)
        {
            if (Config.HMIClientMode)
            {
                return EnergyMeterSerialize.Value(iType, ref oVal);
            }
            else
            {
                return EnergyMeterDLL.Value(iType, ref oVal);
            }
        }
    }
}

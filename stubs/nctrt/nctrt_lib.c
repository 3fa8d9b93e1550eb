/*
 * Stand-in for the CNC controller's real-time runtime DLLs (see nctrt.h); not the real controller.
 * Parameters and compensation, EtherCAT (state, slaves, slave settings, memory, PDO data, mailbox),
 * energy meter. No EtherCAT slave is attached: the network has no slaves, but what is written to slave
 * settings and memory is kept and read back.
 * Callers: AlnoTo/Direct/Parameters/ and Direct/EtherCAT/ (the DLL classes), Direct/Service/EnergyMeterDLL.cs.
 */
#include <stdlib.h>
#include <string.h>
#include "nctrt.h"

/* ======================================= parameters ===================================================== */

#define TYPECODE_DOUBLE 14            /* System.TypeCode.Double */
#define STRPAR_CAP 32                 /* Params.GetString hands a 64-byte buffer (Config.NumberOfCharsInStrPar) */

/* old-style access by index; 1 = done */
API uint8_t GetPrmd(int32_t Index, double *Value) { if (Value) *Value = st_getd(F_PRMD, Index, 0, 0, 0); return 1; }
API uint8_t SetPrmd(int32_t Index, double Value) { st_setd(F_PRMD, Index, 0, 0, 0, Value); return 1; }
API uint8_t GetPrmi64(int32_t Index, int64_t *Value) { if (Value) *Value = st_geti(F_PRMI64, Index, 0, 0, 0); return 1; }
API uint8_t SetPrmi64(int32_t Index, int64_t Value) { st_seti(F_PRMI64, Index, 0, 0, 0, Value); return 1; }
API uint8_t GetPrmb(int32_t Index, uint8_t *Value, int32_t ArrayIndex) { if (Value) *Value = (uint8_t)st_geti(F_PRMB, Index, ArrayIndex, 0, 0); return 1; }
API uint8_t SetPrmb(int32_t Index, uint8_t Value, int32_t ArrayIndex) { st_seti(F_PRMB, Index, ArrayIndex, 0, 0, Value); return 1; }

API uint8_t lSym(uint32_t *number, uint32_t *idx, int32_t nb)
{
    (void)nb;
    if (number) *number = 0;
    if (idx) *idx = 0;
    return 1;
}

API void SetPlcFlag(void) { }

/* parameter (number, index); the source (user/machine) and the caller (PLC/HMI) do not select another copy.
 * Termination code: 0 = done (the wrappers test >= 0) */
#define SZ_symbolNew 88

API int32_t PrmGetHead(uint32_t iNumber, void *oData, const wch **oParName)
{
    (void)iNumber;
    if (oData) memset(oData, 0, SZ_symbolNew);
    if (oParName) *oParName = W_EMPTY;
    return 0;
}

API int32_t PrmGetGroup(uint32_t iNumber, int32_t *oNumbOfParsInGroup, int32_t *oHelpTOCIdx, const wch **oGrName,
                        int32_t *oSaved)
{
    (void)iNumber;
    if (oNumbOfParsInGroup) *oNumbOfParsInGroup = 0;
    if (oHelpTOCIdx) *oHelpTOCIdx = 0;
    if (oGrName) *oGrName = W_EMPTY;
    if (oSaved) *oSaved = 0;
    return 0;
}

API int32_t PrmGetInt64(uint32_t iPrmNum, uint32_t iIndex, int8_t iSource, int64_t *oData, int32_t *oType)
{
    (void)iSource;
    LOCK();
    entry *e = st_find(F_PRM, (int)iPrmNum, (int)iIndex, 0, 0, 0);
    if (oData) *oData = e ? (e->has_d ? (int64_t)e->d : e->i) : 0;
    if (oType) *oType = e ? e->type : 0;
    UNLOCK();
    return 0;
}

API int32_t PrmGetDouble(uint32_t iPrmNum, uint32_t iIndex, int8_t iSource, double *oData)
{
    (void)iSource;
    if (oData) *oData = st_getd(F_PRM, (int)iPrmNum, (int)iIndex, 0, 0);
    return 0;
}

API int32_t PrmGetString(uint32_t iPrmNum, uint32_t iIndex, int8_t iSource, wch *oData)
{
    (void)iSource;
    LOCK();
    w_ncpy(oData, st_gets(F_PRM, (int)iPrmNum, (int)iIndex, 0, 0), STRPAR_CAP);
    UNLOCK();
    return 0;
}

API int32_t PrmSetInt64(uint32_t iPrmNum, uint32_t iIndex, int8_t iCaller, int64_t iData, int32_t iType)
{
    (void)iCaller;
    LOCK();
    st_seti(F_PRM, (int)iPrmNum, (int)iIndex, 0, 0, iData);
    st_find(F_PRM, (int)iPrmNum, (int)iIndex, 0, 0, 0)->type = iType;
    UNLOCK();
    return 0;
}

API int32_t PrmSetDouble(uint32_t iPrmNum, uint32_t iIndex, int8_t iCaller, double iData)
{
    (void)iCaller;
    LOCK();
    st_setd(F_PRM, (int)iPrmNum, (int)iIndex, 0, 0, iData);
    st_find(F_PRM, (int)iPrmNum, (int)iIndex, 0, 0, 0)->type = TYPECODE_DOUBLE;
    UNLOCK();
    return 0;
}

API int32_t PrmSetString(uint32_t iPrmNum, uint32_t iIndex, const wch *iData)
{
    st_sets(F_PRM, (int)iPrmNum, (int)iIndex, 0, 0, iData);
    return 0;
}

/* the parameters live in memory only */
API int32_t PrmSaveAll(void) { return 0; }

/* ======================================= compensation (write only in the C# API) ======================== */

typedef struct { float X, Y, Z; } point3D;

API uint8_t SetComp(int32_t Index, float Value) { st_setd(F_COMP, Index, 0, 0, 0, Value); return 1; }

API uint8_t SetComp3D(int32_t Ch, int32_t X, int32_t Y, int32_t Z, point3D Value)
{
    memcpy(st_blob(F_COMP3D, Ch, X, Y, Z, sizeof Value), &Value, sizeof Value);
    return 1;
}

/* ======================================= EtherCAT state ================================================= */

enum { ECAT_Initial = 0, ECAT_Scan = 1, ECAT_XMLSet = 2, ECAT_Op = 7, ECAT_Ready = 9, ECAT_ERR = 11 };
int g_ecat_state = ECAT_Initial;
static uint8_t g_ecat_err;

/* 0 = OK; the network has no slaves */
API uint8_t GetECatSlaveNum(int32_t *num, int32_t *hwtype)
{
    if (num) *num = 0;
    if (hwtype) *hwtype = 0;
    return 0;
}

typedef struct { uint32_t SendFrames; uint16_t LostFrames, Errors, IDXErr; uint8_t TelegNum, TelegMax; uint16_t Length, LenMax; } FrameCounter;
_Static_assert(sizeof(FrameCounter) == 16, "FrameCounter");

/* TRUE when EtherCAT runs */
API int32_t ECatGetFrameCnt(int32_t frnum, FrameCounter *frCnt)
{
    (void)frnum;
    if (frCnt) memset(frCnt, 0, sizeof *frCnt);
    return g_ecat_state >= ECAT_Op && g_ecat_state != ECAT_ERR;
}

API void ECatGetStatus(int32_t *stat, uint8_t *err)
{
    LOCK();
    if (stat) *stat = g_ecat_state;
    if (err) *err = g_ecat_err;
    UNLOCK();
}

API void ECatSetStatus(int32_t stat, uint8_t errClr)
{
    LOCK();
    g_ecat_state = stat;
    if (errClr) g_ecat_err = 0;
    UNLOCK();
}

#define SZ_DcDiagnostic 64
API int32_t ECatGetSyncDiagn(void *diagN) { if (diagN) memset(diagN, 0, SZ_DcDiagnostic); return 0; }
API void SetXmlRdy(void) { LOCK(); g_ecat_state = ECAT_XMLSet; UNLOCK(); }
API void ECatRestart(void) { LOCK(); g_ecat_state = ECAT_Initial; g_ecat_err = 0; UNLOCK(); }
API void ECatInit(void) { LOCK(); g_ecat_state = ECAT_Initial; UNLOCK(); }
API void ECatScan(void) { LOCK(); g_ecat_state = ECAT_Scan; UNLOCK(); }

/* ======================================= slave information ============================================== */

#define SZ_sSlaveInfo 20
API uint8_t GetECatSlave(void *tslDes, int32_t i) { (void)i; if (tslDes) memset(tslDes, 0, SZ_sSlaveInfo); return 1; }

/* 0 = data valid */
API uint8_t GetECatDriveData(int32_t drvidx, int32_t message, float *data) { (void)drvidx; (void)message; if (data) *data = 0; return 0; }

API uint8_t ECatGetSlData(void *data, int32_t len, int32_t slidx, int32_t dataType)
{
    (void)slidx; (void)dataType;
    if (data && len > 0) memset(data, 0, (size_t)len);
    return 1;
}

/* ======================================= slave settings ================================================= */

/* FMMU / SM raw records, PDO entries mapping, DC times and slave mode are taken (no getter reads them back) */
API uint8_t SetFmmu(void *data, int32_t fmid, int32_t slidx) { (void)data; (void)fmid; (void)slidx; return 1; }
API uint8_t SetSm(void *data, int32_t smid, int32_t slidx, int32_t fmmu) { (void)data; (void)smid; (void)slidx; (void)fmmu; return 1; }
API uint8_t SetEntry(int32_t type, int32_t idx, uint32_t idxAddr, uint32_t smNum, uint32_t addr, int32_t slave)
{
    (void)type; (void)idx; (void)idxAddr; (void)smNum; (void)addr; (void)slave;
    return 1;
}
API void SetECatTime(int32_t slave, int32_t idx, int32_t value) { (void)slave; (void)idx; (void)value; }
API void ECatSlaveMode(int32_t idx, uint8_t data) { (void)idx; (void)data; }
API void ECatSetDcSync(int32_t slid, int32_t idx, int32_t data) { (void)slid; (void)idx; (void)data; }

typedef struct { uint16_t start, size; uint8_t control, type; } sm_rec;

API uint8_t SetSM(int32_t iSlaveIdx, int32_t iSMIdx, uint16_t iStartAddr, uint16_t iDefSize, uint8_t iControlByte,
                  uint8_t iType)
{
    sm_rec r = { iStartAddr, iDefSize, iControlByte, iType };
    memcpy(st_blob(F_ECAT_SM, iSlaveIdx, iSMIdx, 0, 0, sizeof r), &r, sizeof r);
    return 1;
}

API uint8_t GetSM(int32_t iSlaveIdx, int32_t iSMIdx, uint16_t *oStartAddr, uint16_t *oDefSize, uint8_t *oControlByte,
                  uint8_t *ioType)
{
    sm_rec r;
    memcpy(&r, st_blob(F_ECAT_SM, iSlaveIdx, iSMIdx, 0, 0, sizeof r), sizeof r);
    if (oStartAddr) *oStartAddr = r.start;
    if (oDefSize) *oDefSize = r.size;
    if (oControlByte) *oControlByte = r.control;
    if (ioType) *ioType = r.type;
    return 1;
}

typedef struct { int32_t smIndex; uint16_t index; } SlavePDO;
_Static_assert(sizeof(SlavePDO) == 8, "SlavePDO");

typedef struct {
    int32_t Pdo; uint16_t Index; uint8_t SubIndex; uint32_t BitLength; uint8_t ConDataRdy;
    struct { int32_t type, typeIdx; uint32_t typeAddr; uint8_t targetBitIdx; uint32_t bitLength, smByteShift; uint8_t sourceBitIdx; } ConData;
} SlaveEntry;
_Static_assert(sizeof(SlaveEntry) == 44, "SlaveEntry");

API uint8_t SetPDO(int32_t iSlaveIdx, int32_t iPDOIdx, SlavePDO iPDO)
{
    memcpy(st_blob(F_ECAT_PDO, iSlaveIdx, iPDOIdx, 0, 0, sizeof iPDO), &iPDO, sizeof iPDO);
    return 1;
}

API uint8_t GetPDO(int32_t iSlaveIdx, int32_t iPDOIdx, SlavePDO *oPDO)
{
    if (oPDO) memcpy(oPDO, st_blob(F_ECAT_PDO, iSlaveIdx, iPDOIdx, 0, 0, sizeof *oPDO), sizeof *oPDO);
    return 1;
}

API uint8_t SetPDOEntry(int32_t iSlaveIdx, int32_t iEnIdx, SlaveEntry iEntry)
{
    memcpy(st_blob(F_ECAT_PDOENTRY, iSlaveIdx, iEnIdx, 0, 0, sizeof iEntry), &iEntry, sizeof iEntry);
    return 1;
}

API uint8_t GetPDOEntry(int32_t iSlaveIdx, int32_t iEnIdx, SlaveEntry *oEntry)
{
    if (oEntry) memcpy(oEntry, st_blob(F_ECAT_PDOENTRY, iSlaveIdx, iEnIdx, 0, 0, sizeof *oEntry), sizeof *oEntry);
    return 1;
}

/* ======================================= slave memory and SM (process) data ============================= */

#define ECAT_MEM 65536                /* the slave controller's address space */

static int mem_range(int32_t addr, int32_t len) { return addr >= 0 && len >= 0 && (int64_t)addr + len <= ECAT_MEM; }

API uint8_t SetECatMemX(int32_t slNum, int32_t addr, int32_t len, const void *data)
{
    if (!data || !mem_range(addr, len)) return 0;
    LOCK();
    memcpy(st_blob(F_ECAT_MEM, slNum, 0, 0, 0, ECAT_MEM) + addr, data, (size_t)len);
    UNLOCK();
    return 1;
}

API uint8_t GetECatMemX(int32_t slNum, int32_t addr, int32_t len, void *data)
{
    if (!data || !mem_range(addr, len)) return 0;
    LOCK();
    memcpy(data, st_blob(F_ECAT_MEM, slNum, 0, 0, 0, ECAT_MEM) + addr, (size_t)len);
    UNLOCK();
    return 1;
}

API void RstECatMemX(void) { st_clear_family(F_ECAT_MEM); }

API uint8_t SetECatSlaveSmData(int32_t slid, int32_t smid, const void *data, int32_t offset, int32_t len)
{
    if (!data || !mem_range(offset, len)) return 0;
    LOCK();
    memcpy(st_blob(F_ECAT_SMDATA, slid, smid, 0, 0, (size_t)(offset + len)) + offset, data, (size_t)len);
    UNLOCK();
    return 1;
}

API uint8_t GetECatSlaveSmData(int32_t slid, int32_t smid, void *data, int32_t offset, int32_t len)
{
    if (!data || !mem_range(offset, len)) return 0;
    LOCK();
    memcpy(data, st_blob(F_ECAT_SMDATA, slid, smid, 0, 0, (size_t)(offset + len)) + offset, (size_t)len);
    UNLOCK();
    return 1;
}

/* ======================================= mailbox (no slave answers) ===================================== */

enum { MBDataRes_OK = 1 };
enum { MBDataSt_Rdy = 1 };
#define SZ_MBDataHeader 10

API uint8_t DispNewRequest(int32_t iSlId, uint8_t iType, uint8_t iReq, void *iHead, uint32_t iDataSize)
{
    (void)iSlId; (void)iType; (void)iReq; (void)iHead; (void)iDataSize;
    return MBDataRes_OK;
}

API uint8_t DispReadHeader(int32_t iSlId, void *oHead, uint32_t *oDataSize)
{
    (void)iSlId;
    if (oHead) memset(oHead, 0, SZ_MBDataHeader);
    if (oDataSize) *oDataSize = 0;
    return MBDataSt_Rdy;
}

API uint8_t DispWriteData(int32_t iSlId, const void *iData, uint16_t iDataWrSize) { (void)iSlId; (void)iData; (void)iDataWrSize; return MBDataRes_OK; }

API uint8_t DispReadData(int32_t iSlId, void *oData, uint32_t iSizeMax, uint32_t *oDataWrSize)
{
    (void)iSlId; (void)oData; (void)iSizeMax;
    if (oDataWrSize) *oDataWrSize = 0;
    return MBDataRes_OK;
}

API uint8_t DispGetMBState(int32_t iSlId, uint8_t *oWorkRate, uint32_t *oDataRdSize, uint32_t *oDataWrSize,
                           uint32_t *oErrorCode)
{
    (void)iSlId;
    if (oWorkRate) *oWorkRate = 0;
    if (oDataRdSize) *oDataRdSize = 0;
    if (oDataWrSize) *oDataWrSize = 0;
    if (oErrorCode) *oErrorCode = 0;
    return MBDataSt_Rdy;
}

API uint8_t ECatMailRq(void *data, int32_t slidx, int32_t len, uint8_t mailType) { (void)data; (void)slidx; (void)len; (void)mailType; return 1; }

API uint8_t ECatMailRead(void *data, int32_t *state, int32_t len, int32_t slidx)
{
    (void)slidx;
    if (data && len > 0) memset(data, 0, (size_t)len);
    if (state) *state = 0;
    return 1;
}

API void ECatRstMail(void) { }
API uint8_t ECatMailSoERdRq(int32_t slidx, uint8_t attr, uint16_t idn) { (void)slidx; (void)attr; (void)idn; return 1; }
API uint8_t ECatMailSoEWrRq(int32_t slidx, uint8_t cmnd, uint8_t attr, uint16_t idn, int16_t dLen, const void *data)
{
    (void)slidx; (void)cmnd; (void)attr; (void)idn; (void)dLen; (void)data;
    return 1;
}

API uint8_t ECatGetMailSoE(int32_t slidx, int32_t *state, uint8_t *attr, uint16_t *IDN, int16_t *dLen, uint8_t *err,
                           void *data)
{
    (void)slidx; (void)data;
    if (state) *state = 0;
    if (attr) *attr = 0;
    if (IDN) *IDN = 0;
    if (dLen) *dLen = 0;
    if (err) *err = 0;
    return 1;
}

/* ======================================= energy meter =================================================== */

/* while started the meter delivers one (zero-power) sample each RT cycle */
enum { pwrRes_OK = 1, pwrRes_RUN = 10, pwrRes_STOP = 11, pwrRes_ParErr = 15, pwrRes_NoData = 16 };
enum { pwrCTRL_START = 1, pwrCTRL_STOP = 2, pwrCTRL_SetUserMeter = 10 };

typedef struct { uint32_t Axes; uint16_t Spindles; uint8_t Channels; } PWRCTRL;
typedef struct { float Power; uint32_t Marker; } PWRDATA;
_Static_assert(sizeof(PWRCTRL) == 8 && sizeof(PWRDATA) == 8, "PWR");

static int g_pwr_run;
static int64_t g_pwr_t0;
static uint32_t g_pwr_rd;
static PWRCTRL g_pwr_ctrl;

static uint32_t pwr_written(void)
{
    if (!g_pwr_run) return g_pwr_rd;
    return (uint32_t)((now_ms() - g_pwr_t0) * 1000 / CFG_TIME_SLICE_US);
}

API uint8_t PWRM_ControlWord(uint8_t iCtrl)
{
    LOCK();
    uint8_t r = pwrRes_OK;
    if (iCtrl == pwrCTRL_START) { g_pwr_run = 1; g_pwr_t0 = now_ms(); g_pwr_rd = 0; }
    else if (iCtrl == pwrCTRL_STOP) g_pwr_run = 0;
    else if (iCtrl != pwrCTRL_SetUserMeter) r = pwrRes_ParErr;
    UNLOCK();
    return r;
}

API uint8_t PWRM_GetStatus(uint32_t *oRdMut, uint32_t *oWrMut)
{
    LOCK();
    uint32_t wr = pwr_written();
    if (oRdMut) *oRdMut = g_pwr_rd;
    if (oWrMut) *oWrMut = wr;
    uint8_t r = g_pwr_run ? pwrRes_RUN : pwrRes_STOP;
    UNLOCK();
    return r;
}

API uint8_t PWRM_GetSamples(PWRDATA *oData, uint32_t *oIndex)
{
    LOCK();
    uint8_t r = pwrRes_NoData;
    if (oData) memset(oData, 0, sizeof *oData);
    if (g_pwr_rd < pwr_written()) {
        if (oData) oData->Marker = g_pwr_rd;
        if (oIndex) *oIndex = g_pwr_rd;
        g_pwr_rd++;
        r = pwrRes_OK;
    }
    UNLOCK();
    return r;
}

API uint8_t PWRM_GetTime(uint8_t iMode, int64_t *oTime) { (void)iMode; if (oTime) *oTime = 0; return pwrRes_OK; }
API uint8_t PWRM_Value(uint8_t iType, float *oVal) { (void)iType; if (oVal) *oVal = 0; return pwrRes_OK; }
API void PWRM_ControlData(PWRCTRL iCtrlData) { g_pwr_ctrl = iCtrlData; }

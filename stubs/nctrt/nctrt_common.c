/*
 * Stand-in for the CNC controller's real-time runtime DLLs (see nctrt.h); not the real controller.
 * Run-time core: system start and configuration, RT info/status, watchdog, messages, NV data and the
 * licence/key calls (always refused), soft machine keyboard, beep, temperature, server paths, tracer,
 * servo guide. Callers: AlnoTo/Direct/Common/ (the DLL classes), Direct/Development/TraceDLL.cs,
 * Direct/Service/ServoGuideDLL.cs.
 */
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include "nctrt.h"

/* ======================================= system start / configuration ================================== */

static int g_rt_running = 1;          /* nothing in the HMI starts the run time: it runs from the start */
static int64_t g_rt_start_ms;

static int64_t rt_start(void)
{
    if (!g_rt_start_ms) g_rt_start_ms = now_ms();
    return g_rt_start_ms;
}

API int32_t GetConfigRtParam(int32_t index)
{
    switch (index) {
    case 0:  return CFG_TIME_SLICE_US;
    case 1:  return CFG_PLC_PERIOD_MS;
    case 3:  return CFG_PLC_MEM_SIZE;
    case 17: return CFG_CHANNELS;
    case 21: return CFG_AXES;
    case 23: return CFG_SPINDLES;
    default: return (index >= 0 && index < 64) ? 0 : -1;   /* 10, 11 (new FRAM/ECAT NVRAM save): off */
    }
}

API void HardwareReset(void) { }
API void PingPongOn(void) { }
API void PingPongOff(void) { }
API int32_t StartRtAPI(void) { LOCK(); g_rt_running = 1; g_rt_start_ms = now_ms(); UNLOCK(); return 1; }
API int32_t StopRtAPI(void) { LOCK(); g_rt_running = 0; UNLOCK(); return 1; }
API int32_t LoadConfigAPI(void) { return 1; }

/* server/client paths and the "server is running" flag (NCTrtlib) */
#define DIRNAME_CAP 260   /* Configuration.MAX_PATH: capacity of the StringBuilders given to GetDirName */
static uint8_t g_server_run;

API uint8_t GetDirName(wch *oServerPath, wch *oClientPath)
{
    LOCK();
    w_ncpy(oServerPath, st_gets(F_PATH, 0, 0, 0, 0), DIRNAME_CAP);
    w_ncpy(oClientPath, st_gets(F_PATH, 1, 0, 0, 0), DIRNAME_CAP);
    UNLOCK();
    return 1;
}

API uint8_t SetDirName(const wch *iServerPath, const wch *iClientPath)
{
    st_sets(F_PATH, 0, 0, 0, 0, iServerPath);
    st_sets(F_PATH, 1, 0, 0, 0, iClientPath);
    return 1;
}

API uint8_t GetServerIsRun(uint8_t *oState) { if (oState) *oState = g_server_run; return 1; }
API uint8_t SetServerIsRun(uint8_t iNewVal) { g_server_run = iNewVal ? 1 : 0; return 1; }

/* NCTrtch */
API uint8_t SetSystemMacros(int32_t ch, const wch *path) { st_sets(F_SYSMACROS, ch, 0, 0, 0, path); return 1; }
API uint8_t SetDefaultProgPath(const wch *path) { st_sets(F_PATH, 2, 0, 0, 0, path); return 1; }

/* ======================================= RT info / status =============================================== */

typedef struct {
    int32_t EmType, Status, StatusPlc;
    uint32_t CycleCount;
    int32_t TimeUsed, TimeUsedMax, PlcCycle, PlcCycleMax;
    double Test1, Test2, Test3, Test4;
    int32_t HwTimeUsed, HwTimeMax, ChTimeUsed, ChTimeMax, PhyTimeUsed, PhyTimeMax, PlcTimeUsed, PlcTimeMax;
    int32_t PlcTimeMin, PhyTimeMin, ChTimeMin, HwTimeMin, PlcCycleMin, TimeUsedMin;
} tRtInfo;
_Static_assert(sizeof(tRtInfo) == 120, "tRtInfo");

typedef struct {
    uint8_t NCReady, NCKeybReady, ECATReady, MchOK;
    int64_t Date;
    uint8_t Saving, ShutDownReq;
    int32_t PlcChSelKeyb;
    uint32_t AccessDis;
    uint8_t NCInitOK, ModeDemo, ModeScreenOff;
    int32_t NumbOfMsgsOnScreen, MsgChngId;
} tRtStatus;
_Static_assert(sizeof(tRtStatus) == 40, "tRtStatus");

#define RT_RUNNING      1
#define RT_NOT_STARTED 11
#define ECAT_READY      9

/* returns zero when done (State.GetRtInfo: "Zero if was done successfully") */
API uint8_t GetRtInfo(tRtInfo *p)
{
    if (!p) return 1;
    LOCK();
    memset(p, 0, sizeof *p);
    p->Status = g_rt_running ? RT_RUNNING : RT_NOT_STARTED;
    p->StatusPlc = g_plc_status;
    if (g_rt_running) p->CycleCount = (uint32_t)((now_ms() - rt_start()) * 1000 / CFG_TIME_SLICE_US);
    UNLOCK();
    return 0;
}

API uint8_t GetRtStatus(tRtStatus *o)
{
    if (!o) return 0;
    LOCK();
    memset(o, 0, sizeof *o);
    o->NCReady = (uint8_t)g_rt_running;
    o->NCInitOK = (uint8_t)g_rt_running;
    o->ECATReady = g_ecat_state == ECAT_READY;
    o->Date = now_filetime_utc();
    msg_screen_state(&o->NumbOfMsgsOnScreen, &o->MsgChngId);
    UNLOCK();
    return 1;
}

static int32_t g_hmi_wd;
API uint8_t HMIWatchdog(int32_t HMIWDfeed) { g_hmi_wd = HMIWDfeed; return 0; }   /* zero: done */
API void MaxTimeReset(void) { }

static int32_t g_mop_log;
API uint8_t SetConfigMOPlog(int32_t enable) { g_mop_log = enable != 0; return 1; }
API uint8_t GetConfigMOPlog(int32_t *enable) { if (enable) *enable = g_mop_log; return 1; }

/* NCTrtlib */
static int32_t g_ground;
API void SetGroundState(int32_t value) { g_ground = value; }
API uint8_t GetGroundState(void) { return g_ground != 0; }

static int32_t g_beep_enable;
API int32_t SetBeepWave_API(const uint8_t *iData, int32_t iLength) { (void)iData; (void)iLength; return 1; }
API void PlayBeep(void) { }
API void SetBeepEnable_API(int32_t enable) { g_beep_enable = enable != 0; }

API uint8_t GetHwTemperature(uint8_t *cpuTemp, uint8_t *sysTemp)
{
    if (cpuTemp) *cpuTemp = 0;
    if (sysTemp) *sysTemp = 0;
    return 1;
}

/* ======================================= licence, key and extension-code calls: always refused ========== */

#define RES_FAILURE (-4)           /* State.eResultVal.RES_Failure */

/* State.ExtGen treats anything but zero as refusal; -2 is what the wrapper itself answers when it cannot ask */
API int32_t NV_ExtGen(char *ioNmb, uint8_t iMode, uint8_t iTest) { (void)ioNmb; (void)iMode; (void)iTest; return -2; }

/* key / licence commands (StyleForm Security_SetCommand): the command is taken and ends refused */
API int32_t NV_SetDatHMI(int32_t iCmd, const wch *iFileName, uint8_t iCancel)
{
    (void)iCmd; (void)iFileName; (void)iCancel;
    return RES_FAILURE;
}

API int32_t NV_GetSt(int32_t iCmd, int32_t *oRes)
{
    (void)iCmd;
    if (oRes) *oRes = RES_FAILURE;
    return 3;                      /* finished; the result is the failure */
}

API int32_t GetEData(uint32_t *oVer, uint32_t *oSer, int32_t *oType, int32_t *oYear, int32_t *oCh, int32_t *oChTyp,
                     int32_t *oAx, int32_t *oSp, uint32_t *oDat, int64_t *oDate, int64_t *oOffs)
{
    (void)oVer; (void)oSer; (void)oType; (void)oYear; (void)oCh; (void)oChTyp;
    (void)oAx; (void)oSp; (void)oDat; (void)oDate; (void)oOffs;
    return -1;
}

API uint8_t GetSer(uint32_t *oSer, int32_t *oType, int32_t *oYear) { (void)oSer; (void)oType; (void)oYear; return 0; }
API int32_t NV_GetDistN(wch *oData) { (void)oData; return -1; }

/* NV timers (NCTrtlib NV_getTIMER / NV_setTIMER): UTC and power-on timers are kept; the payment timers
 * (T_TIMPayMor, T_TIMPayOffs) belong to the licence and cannot be written */
typedef void (*nvram_cb)(void *Data, uint32_t DataLen, int32_t Result);
#define RES_SUCCESS 1
#define RES_PARAM_INVALID (-2)

API int32_t NV_setTIMER(uint8_t iType, nvram_cb cb, const uint64_t *iData, uint32_t iCh, uint32_t iNumbOfData)
{
    if (iType > 3 || !iData) { if (cb) cb(NULL, 0, RES_PARAM_INVALID); return RES_PARAM_INVALID; }
    if (iType >= 2) { if (cb) cb(NULL, 0, RES_FAILURE); return RES_FAILURE; }
    for (uint32_t i = 0; i < iNumbOfData; i++) st_seti(F_NVTIMER, iType, (int)iCh, (int)i, 0, (int64_t)iData[i]);
    if (cb) cb((void *)iData, iNumbOfData * (uint32_t)sizeof(uint64_t), RES_SUCCESS);
    return RES_SUCCESS;
}

API int32_t NV_getTIMER(uint8_t iType, nvram_cb cb, uint64_t *oData, uint8_t *oCRCData, uint32_t iCh,
                        uint32_t iNumbOfData)
{
    (void)oCRCData;
    if (iType > 3) { if (cb) cb(NULL, 0, RES_PARAM_INVALID); return RES_PARAM_INVALID; }
    uint64_t *buf = oData;
    if (!buf && iNumbOfData) buf = calloc(iNumbOfData, sizeof(uint64_t));
    for (uint32_t i = 0; i < iNumbOfData; i++) buf[i] = (uint64_t)st_geti(F_NVTIMER, iType, (int)iCh, (int)i, 0);
    if (cb) cb(buf, iNumbOfData * (uint32_t)sizeof(uint64_t), RES_SUCCESS);
    if (buf != oData) free(buf);
    return RES_SUCCESS;
}

/* ======================================= messages ======================================================= */

typedef struct {
    int32_t T, Code, Ch, Gr, Nr, Ind, Year, Month, Day, Hour, Min, Sec, Ms, P;
    double Pd;
    uint8_t Prior;
    wch Ps[256];
} tMessage;
_Static_assert(sizeof(tMessage) == 584, "tMessage");

enum { SetWlg = 0, SetMsg = 1, RstMsg = 2, SetAlr = 3, RstAlr = 4 };

#define SCREEN_MAX 64
#define LOG_MAX 256
static tMessage g_screen[SCREEN_MAX];
static int g_screen_n;
static int32_t g_msg_change;
static tMessage g_log[LOG_MAX];
static int g_log_head, g_log_n;
static wch g_log_last_ps[256];

void msg_screen_state(int32_t *count, int32_t *changeId)
{
    LOCK();
    *count = g_screen_n;
    *changeId = g_msg_change;
    UNLOCK();
}

static int same_msg(const tMessage *m, int32_t Ch, int32_t Gr, int32_t Nr, int32_t Ind)
{
    return m->Ch == Ch && m->Gr == Gr && m->Nr == Nr && m->Ind == Ind;
}

static void screen_remove(int i)
{
    memmove(&g_screen[i], &g_screen[i + 1], (size_t)(g_screen_n - i - 1) * sizeof(tMessage));
    g_screen_n--;
    g_msg_change++;
}

static void screen_cancel(int32_t Ch, int32_t Gr, int32_t Nr, int32_t Ind)
{
    for (int i = g_screen_n - 1; i >= 0; i--)
        if (same_msg(&g_screen[i], Ch, Gr, Nr, Ind)) screen_remove(i);
}

static void log_push(const tMessage *m)
{
    int pos = (g_log_head + g_log_n) % LOG_MAX;
    g_log[pos] = *m;
    if (g_log_n < LOG_MAX) g_log_n++;
    else g_log_head = (g_log_head + 1) % LOG_MAX;
}

static void msg_take(const tMessage *m)
{
    log_push(m);
    switch (m->T) {
    case SetMsg:
    case SetAlr:
        screen_cancel(m->Ch, m->Gr, m->Nr, m->Ind);
        if (g_screen_n == SCREEN_MAX) screen_remove(0);
        g_screen[g_screen_n++] = *m;
        g_screen[g_screen_n - 1].Ps[255] = 0;
        g_msg_change++;
        break;
    case RstMsg:
    case RstAlr:
        screen_cancel(m->Ch, m->Gr, m->Nr, m->Ind);
        break;
    default:                      /* log entries and log start/end: log only */
        break;
    }
}

API int32_t SetMsgFromCSharp(const tMessage *iMessage)
{
    if (!iMessage) return -1;
    LOCK();
    msg_take(iMessage);
    UNLOCK();
    return 0;
}

API int32_t GetMsgToScreen(int32_t iIndex, tMessage *oMessage)
{
    int32_t r = -1;
    if (!oMessage) return -1;
    LOCK();
    if (iIndex >= 0 && iIndex < g_screen_n) { *oMessage = g_screen[iIndex]; r = 0; }
    else memset(oMessage, 0, sizeof *oMessage);
    UNLOCK();
    return r;
}

/* the operator acknowledges a message; with Cancel it leaves the screen */
API int32_t SetActMessage(int32_t iIndex, int32_t Ch, int32_t Gr, int32_t Nr, int32_t Ind, uint8_t Cancel)
{
    LOCK();
    if (Cancel) {
        if (iIndex >= 0 && iIndex < g_screen_n && same_msg(&g_screen[iIndex], Ch, Gr, Nr, Ind)) screen_remove(iIndex);
        else screen_cancel(Ch, Gr, Nr, Ind);
    }
    UNLOCK();
    return 0;
}

API int32_t SetActMsg(int32_t Ch, int32_t Gr, int32_t Nr, int32_t Ind, uint8_t Cancel)
{
    LOCK();
    if (Cancel) screen_cancel(Ch, Gr, Nr, Ind);
    UNLOCK();
    return 0;
}

API int32_t GetNumberOfRtMsg(void)
{
    LOCK();
    int32_t n = g_log_n;
    UNLOCK();
    return n;
}

/* takes the oldest logged message: 1 when one was there, 0 when the log is empty */
API int32_t GetRtMsg(int32_t *T, int32_t *Ch, int32_t *Gr, int32_t *Nr, int32_t *Ind, int32_t *Year, int32_t *Month,
                     int32_t *Day, int32_t *Hour, int32_t *Min, int32_t *Sec, int32_t *Ms, int32_t *P, double *Pd,
                     wch **Ps)
{
    tMessage m;
    int got = 0;
    LOCK();
    memset(&m, 0, sizeof m);
    if (g_log_n > 0) {
        m = g_log[g_log_head];
        g_log_head = (g_log_head + 1) % LOG_MAX;
        g_log_n--;
        got = 1;
    }
    w_ncpy(g_log_last_ps, m.Ps, 256);
    if (T) *T = m.T;
    if (Ch) *Ch = m.Ch;
    if (Gr) *Gr = m.Gr;
    if (Nr) *Nr = m.Nr;
    if (Ind) *Ind = m.Ind;
    if (Year) *Year = m.Year;
    if (Month) *Month = m.Month;
    if (Day) *Day = m.Day;
    if (Hour) *Hour = m.Hour;
    if (Min) *Min = m.Min;
    if (Sec) *Sec = m.Sec;
    if (Ms) *Ms = m.Ms;
    if (P) *P = m.P;
    if (Pd) *Pd = m.Pd;
    if (Ps) *Ps = g_log_last_ps;
    UNLOCK();
    return got;
}

/* no log file is written by this stand-in */
API int32_t GetCurrentLogFileAPI(const wch **oName) { if (oName) *oName = W_EMPTY; return 0; }

/* ======================================= soft machine keyboard (NCTrtlib) =============================== */

#define KEYB_MAX 8
static struct {
    int32_t low, high; int16_t yaxley, spindle;
    int32_t enable, touch, wheel; int changed;
} g_keyb[KEYB_MAX];
static int16_t g_feed_max;

/* returns 1 when the keys changed since the last read */
API uint8_t GetDispLed(int32_t index, int32_t *keybLow, int32_t *keybHigh, int16_t *yaxley, int16_t *spindle)
{
    uint8_t r = 0;
    LOCK();
    if (index >= 0 && index < KEYB_MAX) {
        if (keybLow) *keybLow = g_keyb[index].low;
        if (keybHigh) *keybHigh = g_keyb[index].high;
        if (yaxley) *yaxley = g_keyb[index].yaxley;
        if (spindle) *spindle = g_keyb[index].spindle;
        r = (uint8_t)g_keyb[index].changed;
        g_keyb[index].changed = 0;
    } else {
        if (keybLow) *keybLow = 0;
        if (keybHigh) *keybHigh = 0;
        if (yaxley) *yaxley = 0;
        if (spindle) *spindle = 0;
    }
    UNLOCK();
    return r;
}

API uint8_t SetDispBtn(int32_t index, int32_t keybLow, int32_t keybHigh, int16_t yaxley, int16_t spindle)
{
    if (index < 0 || index >= KEYB_MAX) return 0;
    LOCK();
    g_keyb[index].low = keybLow;
    g_keyb[index].high = keybHigh;
    g_keyb[index].yaxley = yaxley;
    g_keyb[index].spindle = spindle;
    g_keyb[index].changed = 1;
    UNLOCK();
    return 1;
}

API uint8_t SetEnableBtn(int32_t index, int32_t enable)
{
    if (index < 0 || index >= KEYB_MAX) return 0;
    g_keyb[index].enable = enable != 0;
    return 1;
}

API uint8_t SetTouchBtn(int32_t index, int32_t tp)
{
    if (index < 0 || index >= KEYB_MAX) return 0;
    g_keyb[index].touch = tp;
    return 1;
}

API uint8_t SetFeedAxleyMax(int16_t yaxley) { g_feed_max = yaxley; return 1; }

API uint8_t SetHandWheelValue(int32_t index, int32_t wheel, int16_t yaxley, int16_t spindle)
{
    if (index < 0 || index >= KEYB_MAX) return 0;
    LOCK();
    g_keyb[index].wheel = wheel;
    g_keyb[index].yaxley = yaxley;
    g_keyb[index].spindle = spindle;
    g_keyb[index].changed = 1;
    UNLOCK();
    return 1;
}

/* ======================================= tracer (NCTrtlib) and CsharpTrace (NCTrt) ====================== */

#define TRACE_SIZE 256
static struct { int32_t time; double p1, p2; } g_trace[TRACE_SIZE];
static int32_t g_trace_index, g_trace_count;
static uint8_t g_trace_running;
static int64_t g_trace_t0;
static wch *g_trace_name;

API void TracerStart(void)
{
    LOCK();
    g_trace_running = 1;
    g_trace_index = g_trace_count = 0;
    g_trace_t0 = now_ms();
    UNLOCK();
}

API void TracerStop(void) { g_trace_running = 0; }
API uint8_t TracerIsRunning(void) { return g_trace_running; }
API int32_t TracerGetIndex(void) { return g_trace_index; }
API int32_t TracerGetBuffSize(void) { return TRACE_SIZE; }

API uint8_t TracerGetRec(int32_t i, int32_t *Time, const wch **Name, double *P1, double *P2)
{
    uint8_t r = 0;
    LOCK();
    if (!g_trace_name) g_trace_name = w_from_ascii("CsharpTrace");
    if (i >= 0 && i < TRACE_SIZE && i < g_trace_count) {
        if (Time) *Time = g_trace[i].time;
        if (Name) *Name = g_trace_name;
        if (P1) *P1 = g_trace[i].p1;
        if (P2) *P2 = g_trace[i].p2;
        r = 1;
    } else {
        if (Time) *Time = 0;
        if (Name) *Name = W_EMPTY;
        if (P1) *P1 = 0;
        if (P2) *P2 = 0;
    }
    UNLOCK();
    return r;
}

/* a trace point from the HMI: recorded while the tracer runs */
API void CsharpTrace(int32_t param)
{
    LOCK();
    if (g_trace_running) {
        g_trace[g_trace_index].time = (int32_t)(now_ms() - g_trace_t0);
        g_trace[g_trace_index].p1 = param;
        g_trace[g_trace_index].p2 = 0;
        g_trace_index = (g_trace_index + 1) % TRACE_SIZE;
        if (g_trace_count < TRACE_SIZE) g_trace_count++;
    }
    UNLOCK();
}

/* ======================================= servo guide (NCTrt): no axis moves, so no positions ============ */

typedef struct { double intpos1, intpos2, actpos1, actpos2; } ServoPos;
static int g_servo_run;
API void ServoGStart(void) { g_servo_run = 1; }
API void ServoGStop(void) { g_servo_run = 0; }
API uint8_t ServoGGetNextPos(ServoPos *p) { if (p) memset(p, 0, sizeof *p); return 0; }
API int32_t ServoAskDiff(void) { return 0; }

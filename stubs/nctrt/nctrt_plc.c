/*
 * Stand-in for the CNC controller's real-time runtime DLLs (see nctrt.h); not the real controller.
 * PLC: memory (registers, bits, doubles), start/stop/status, NVRAM file save/load, PLC buttons/messages,
 * the symbol tables, the oscilloscope and the logic analyser. The oscilloscope and the analyser run a
 * sampling thread while started and record the chosen PLC memory sources.
 * Callers: 002_AlnoTo/src/Direct/PLC/ (the DLL classes), Direct/Service/OscilloscopeDLL.cs, Direct/Service/LogicAnalyzerDLL.cs.
 */
#define _GNU_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <math.h>
#include "nctrt.h"

int32_t g_plc_mem[CFG_PLC_MEM_SIZE];
int g_plc_status;                       /* PLCStates.PlcStates.Stopped until PlcStart */

/* ======================================= PLC memory ===================================================== */

API int32_t PlcGetMem(int32_t *mem, int32_t size)
{
    if (!mem || size <= 0) return 0;
    int32_t n = size < CFG_PLC_MEM_SIZE ? size : CFG_PLC_MEM_SIZE;
    LOCK();
    memcpy(mem, g_plc_mem, (size_t)n * sizeof(int32_t));
    UNLOCK();
    if (size > n) memset(mem + n, 0, (size_t)(size - n) * sizeof(int32_t));
    return 1;
}

API int32_t PlcSetBit(int32_t addr, int32_t mask, int32_t value)
{
    if (addr < 0 || addr >= CFG_PLC_MEM_SIZE) return 0;
    LOCK();
    if (value) g_plc_mem[addr] |= mask;
    else g_plc_mem[addr] &= ~mask;
    UNLOCK();
    return 1;
}

API int32_t PlcSetReg(int32_t addr, int32_t value)
{
    if (addr < 0 || addr >= CFG_PLC_MEM_SIZE) return 0;
    LOCK();
    g_plc_mem[addr] = value;
    UNLOCK();
    return 1;
}

/* a double takes two registers, low word first (as FloatConverter(mem[a], mem[a+1]) reads it) */
API int32_t PlcSetDouble(int32_t addr, double value)
{
    if (addr < 0 || addr + 1 >= CFG_PLC_MEM_SIZE) return 0;
    LOCK();
    memcpy(&g_plc_mem[addr], &value, sizeof value);
    UNLOCK();
    return 1;
}

/* ======================================= PLC states ===================================================== */

static wch *g_plc_name;

API int32_t PlcStart(const wch *PlcName)
{
    LOCK();
    free(g_plc_name);
    g_plc_name = w_dup(PlcName ? PlcName : W_EMPTY);
    g_plc_status = 1;
    UNLOCK();
    return 1;
}

API int32_t PlcStop(void)
{
    LOCK();
    g_plc_status = 0;
    UNLOCK();
    return 1;
}

API int32_t PlcGetStatus(void) { return g_plc_status; }

/* NVRAM file: the PLC memory as little-endian 32-bit registers */
API int32_t PlcSaveNVRam(const wch *NVRamFileName)
{
    char *fn = w_to_utf8(NVRamFileName ? NVRamFileName : W_EMPTY);
    FILE *f = *fn ? fopen(fn, "wb") : NULL;
    free(fn);
    if (!f) return 0;
    LOCK();
    size_t n = fwrite(g_plc_mem, sizeof(int32_t), CFG_PLC_MEM_SIZE, f);
    UNLOCK();
    return (fclose(f) == 0 && n == CFG_PLC_MEM_SIZE) ? 1 : 0;
}

/* loads the NVRAM file and restarts the PLC */
API int32_t PlcLoadNVRam(const wch *NVRamFileName)
{
    static int32_t buf[CFG_PLC_MEM_SIZE];
    char *fn = w_to_utf8(NVRamFileName ? NVRamFileName : W_EMPTY);
    FILE *f = *fn ? fopen(fn, "rb") : NULL;
    free(fn);
    if (!f) return 0;
    LOCK();
    memset(buf, 0, sizeof buf);
    size_t n = fread(buf, sizeof(int32_t), CFG_PLC_MEM_SIZE, f);
    fclose(f);
    if (n > 0) {
        memcpy(g_plc_mem, buf, sizeof buf);
        g_plc_status = 1;
    }
    UNLOCK();
    return n > 0 ? 1 : 0;
}

API int32_t GetCmdOut(int32_t ch, int32_t commandNumber) { (void)ch; (void)commandNumber; return 0; }

typedef int32_t (*plc_open_window_cb)(int32_t iWindowId, int32_t iCh, int32_t iParam1, int32_t iParam2);
static plc_open_window_cb g_open_window;
API int32_t regPLCOpenWindowCmd(plc_open_window_cb cb) { g_open_window = cb; return 1; }

/* PLC buttons / messages between HMI and PLC */
#define PLC_MSG_MAX 64
static uint32_t g_plc_msg[PLC_MSG_MAX];

API int32_t PlcSetMsg(uint32_t val, uint32_t index)
{
    if (index >= PLC_MSG_MAX) return 0;
    g_plc_msg[index] = val;
    return 1;
}

API int32_t PlcGetMsg(uint32_t *val, uint32_t index)
{
    if (index >= PLC_MSG_MAX) { if (val) *val = 0; return 0; }
    if (val) *val = g_plc_msg[index];
    return 1;
}

/* PLC symbol table of the NC (VELRETORRtlib): this controller defines none */
API int32_t GetNCSymbolTableSize(void) { return 0; }

API uint8_t GetPlcSymb(uint32_t i, const wch **name, int32_t *index, int32_t *type, const wch **comment)
{
    (void)i;
    if (name) *name = W_EMPTY;
    if (index) *index = 0;
    if (type) *type = 0;
    if (comment) *comment = W_EMPTY;
    return 0;
}

/* ======================================= scope symbols (sources) ======================================== */

/* each source reads PLC memory: param 1 is the register, param 2 the bit (where used) */
static const char *SYMB[][4] = {
    { "PLC_BIT",    "Register", "Bit", "PLC memory bit" },
    { "PLC_REG",    "Register", "-",   "PLC memory register" },
    { "PLC_DOUBLE", "Register", "-",   "PLC memory double (two registers)" },
};
#define NSYMB ((int)(sizeof SYMB / sizeof SYMB[0]))
static wch *g_symb[NSYMB][4];

static void symb_init(void)
{
    LOCK();
    if (!g_symb[0][0])
        for (int i = 0; i < NSYMB; i++)
            for (int j = 0; j < 4; j++) g_symb[i][j] = w_from_ascii(SYMB[i][j]);
    UNLOCK();
}

int scope_symb_count(void) { return NSYMB; }

double scope_value(int id, uint32_t p1, uint32_t p2, int *ok)
{
    *ok = 0;
    switch (id) {
    case 0:
        if (p1 >= CFG_PLC_MEM_SIZE || p2 > 31) return 0;
        *ok = 1;
        return (double)(((uint32_t)g_plc_mem[p1] >> p2) & 1u);
    case 1:
        if (p1 >= CFG_PLC_MEM_SIZE) return 0;
        *ok = 1;
        return (double)g_plc_mem[p1];
    case 2: {
        double d;
        if (p1 + 1 >= CFG_PLC_MEM_SIZE) return 0;
        memcpy(&d, &g_plc_mem[p1], sizeof d);
        *ok = 1;
        return d;
    }
    default:
        return 0;
    }
}

/* NCTrt */
API uint8_t GetScopeSymb(uint32_t id, const wch **symbname, const wch **param1name, const wch **param2name,
                         const wch **comment)
{
    symb_init();
    if (id >= (uint32_t)NSYMB) {
        if (symbname) *symbname = W_EMPTY;
        if (param1name) *param1name = W_EMPTY;
        if (param2name) *param2name = W_EMPTY;
        if (comment) *comment = W_EMPTY;
        return 0;
    }
    if (symbname) *symbname = g_symb[id][0];
    if (param1name) *param1name = g_symb[id][1];
    if (param2name) *param2name = g_symb[id][2];
    if (comment) *comment = g_symb[id][3];
    return 1;
}

API int32_t GetScopeIdRtPlc(const wch *symbName)
{
    symb_init();
    if (!symbName) return -1;
    for (int i = 0; i < NSYMB; i++) {
        const wch *s = g_symb[i][0];
        size_t n = w_len(s);
        if (w_len(symbName) == n && memcmp(s, symbName, n * sizeof(wch)) == 0) return i;
    }
    return -1;
}

API int32_t GetNumberOfScopeSymbRtPlc(void) { return NSYMB; }

API void GetSymbNameRtScope(int32_t id, const wch **pSymb)
{
    symb_init();
    if (pSymb) *pSymb = (id >= 0 && id < NSYMB) ? g_symb[id][0] : W_EMPTY;
}

API void GetScopeValRtPlc(uint32_t id, uint32_t param1, uint32_t param2, double *ret)
{
    int ok;
    LOCK();
    double v = scope_value((int)id, param1, param2, &ok);
    UNLOCK();
    if (ret) *ret = v;
}

/* ======================================= sampling clock ================================================= */

typedef struct {
    pthread_t th;
    int running;            /* thread alive and sampling */
    int stop_req;
} sampler;

static void sleep_until(struct timespec *t, int64_t period_ns)
{
    t->tv_nsec += period_ns;
    while (t->tv_nsec >= 1000000000L) { t->tv_nsec -= 1000000000L; t->tv_sec++; }
    clock_nanosleep(CLOCK_MONOTONIC, TIMER_ABSTIME, t, NULL);
}

static void sampler_stop(sampler *s)
{
    /* called without the lock */
    LOCK();
    int was = s->running;
    s->stop_req = 1;
    UNLOCK();
    if (was) pthread_join(s->th, NULL);
    LOCK();
    s->running = 0;
    s->stop_req = 0;
    UNLOCK();
}

/* ======================================= oscilloscope =================================================== */

#define SC_CH 4                 /* NewOscilloscopeForm has four channels */
#define SC_N 2000               /* samples in the buffer */
#define SC_PIXEL_PER_DIV 50.0

static struct {
    sampler smp;
    int src[SC_CH]; uint32_t p1[SC_CH], p2[SC_CH];
    double data[SC_CH][SC_N];
    int counter, countCikl, total;
    int trigCh, trigUp, manual;
    double trigLevel, prev;
    int trigged, ready, trigPos, endPos, afterTrig;
    double rate, secPerDiv;
    int ctrlWidth;
} sc;
static int sc_init_done;

static double base_rate(void) { return CFG_TIME_SLICE_US * 1e-6; }

static void sc_defaults(void)
{
    for (int c = 0; c < SC_CH; c++) { sc.src[c] = -1; sc.p1[c] = sc.p2[c] = 0; }
    memset(sc.data, 0, sizeof sc.data);
    sc.counter = sc.countCikl = sc.total = 0;
    sc.trigCh = 0; sc.trigUp = 0; sc.manual = 0; sc.trigLevel = 0;
    sc.trigged = sc.ready = sc.trigPos = sc.endPos = sc.afterTrig = 0;
    sc.rate = base_rate();
    sc.secPerDiv = base_rate();
    sc_init_done = 1;
}

static void sc_ensure(void) { if (!sc_init_done) sc_defaults(); }

static int sc_trig_valid(void)
{
    return !sc.manual && sc.trigCh >= 0 && sc.trigCh < SC_CH && sc.src[sc.trigCh] >= 0;
}

/* one sample of every used channel; returns 0 when the capture is complete. Lock held. */
static int sc_sample(void)
{
    int pos = sc.counter, ok;
    for (int c = 0; c < SC_CH; c++)
        sc.data[c][pos] = sc.src[c] >= 0 ? scope_value(sc.src[c], sc.p1[c], sc.p2[c], &ok) : 0;
    if (sc_trig_valid() && !sc.trigged) {
        double v = sc.data[sc.trigCh][pos];
        if (sc.total > 0 && (sc.trigUp ? (sc.prev < sc.trigLevel && v >= sc.trigLevel)
                                       : (sc.prev > sc.trigLevel && v <= sc.trigLevel))) {
            sc.trigged = 1;
            sc.trigPos = pos;
            sc.afterTrig = 0;
        }
        sc.prev = v;
    } else if (sc.trigged) {
        sc.afterTrig++;
    }
    sc.total++;
    if (++sc.counter == SC_N) { sc.counter = 0; sc.countCikl++; }
    if (sc.trigged && sc.afterTrig >= SC_N / 2) return 0;            /* half a buffer after the trigger */
    if (!sc.manual && !sc_trig_valid() && sc.total >= SC_N) return 0; /* no trigger: one full buffer */
    return 1;
}

static void *sc_thread(void *arg)
{
    (void)arg;
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    for (;;) {
        LOCK();
        int64_t period = (int64_t)(sc.rate * 1e9);
        int go = !sc.smp.stop_req && sc_sample();
        if (!go) { sc.ready = 1; sc.endPos = sc.counter; }
        UNLOCK();
        if (!go) break;
        sleep_until(&t, period > 0 ? period : 1000000);
    }
    return NULL;
}

API void Init(void) { sampler_stop(&sc.smp); LOCK(); sc_defaults(); UNLOCK(); }
API void ResetParameters(void) { Init(); }

API void Start(void)
{
    sampler_stop(&sc.smp);
    LOCK();
    sc_ensure();
    memset(sc.data, 0, sizeof sc.data);
    sc.counter = sc.countCikl = sc.total = 0;
    sc.trigged = sc.ready = sc.trigPos = sc.endPos = sc.afterTrig = 0;
    sc.prev = 0;
    sc.smp.stop_req = 0;
    sc.smp.running = pthread_create(&sc.smp.th, NULL, sc_thread, NULL) == 0;
    UNLOCK();
}

API void Stop(void)
{
    sampler_stop(&sc.smp);
    LOCK();
    sc.ready = 1;
    sc.endPos = sc.counter;
    UNLOCK();
}

API void SetSource(int32_t ch, int32_t reg, uint32_t param1, uint32_t param2)
{
    if (ch < 0 || ch >= SC_CH) return;
    LOCK();
    sc_ensure();
    sc.src[ch] = (reg >= 0 && reg < NSYMB) ? reg : -1;
    sc.p1[ch] = param1;
    sc.p2[ch] = param2;
    UNLOCK();
}

API int32_t GetNumberOfData(void) { return SC_N; }
API int32_t GetInitNumberOfData(void) { return SC_N; }
API int32_t GetNumberOfChannels(void) { return SC_CH; }

API uint8_t GetData(int32_t ch, int32_t index, double *ret)
{
    uint8_t r = 0;
    LOCK();
    if (ch >= 0 && ch < SC_CH && index >= 0 && index < SC_N && sc_init_done && sc.src[ch] >= 0) {
        if (ret) *ret = sc.data[ch][index];
        r = 1;
    } else if (ret) {
        *ret = 0;
    }
    UNLOCK();
    return r;
}

API uint8_t GetChUsed(int32_t ch) { return ch >= 0 && ch < SC_CH && sc_init_done && sc.src[ch] >= 0; }

API void GetDAvg(int32_t ch, double *value)
{
    double sum = 0;
    LOCK();
    int n = sc.total < SC_N ? sc.total : SC_N;
    if (ch >= 0 && ch < SC_CH && n > 0) {
        for (int i = 0; i < n; i++) sum += sc.data[ch][i];
        sum /= n;
    }
    UNLOCK();
    if (value) *value = sum;
}

static double rate_or_base(double v) { return v > 0 ? v : base_rate(); }

API void GetSamplingRate(double *ret) { if (ret) *ret = rate_or_base(sc.rate); }

API uint8_t SetSamplingRate(double value)
{
    if (!(value >= base_rate() * (1 - 1e-9)) || value > 10.0) return 0;
    LOCK();
    sc_ensure();
    sc.rate = value;
    UNLOCK();
    return 1;
}

API void GetBaseSamplingRate(double *ret) { if (ret) *ret = base_rate(); }
API void GetSecPerDivX(double *ret) { if (ret) *ret = rate_or_base(sc.secPerDiv); }
API void SetSecPerDivX(double value) { if (value > 0) sc.secPerDiv = value; }
API void GetPixelPerDiv(double *ret) { if (ret) *ret = SC_PIXEL_PER_DIV; }
API void SetCtrlWidth(int32_t value) { sc.ctrlWidth = value; }

API int32_t GetCounter(void) { return sc.counter; }
API int32_t GetCountCikl(void) { return sc.countCikl; }
API int32_t GetEndPos(void) { return sc.endPos; }

API void SetTrig(int32_t ch) { sc.trigCh = ch; }
API int32_t GetTrig(void) { return sc.trigCh; }
API void SetTriggerLevel(double level) { sc.trigLevel = level; }
API void SetTriggerValueUp(int32_t value) { sc.trigUp = value != 0; }
API uint8_t GetTriggerManual(void) { return (uint8_t)sc.manual; }
API void SetTriggerManual(int32_t value) { sc.manual = value != 0; }
API int32_t GetTrigPosition(void) { return sc.trigPos; }
API uint8_t GetReady(void) { return (uint8_t)sc.ready; }
API uint8_t GetTrigged(void) { return (uint8_t)sc.trigged; }

/* ======================================= logic analyser ================================================= */

#define AN_LINES 32
#define AN_N 2000

static struct {
    sampler smp;
    int src[AN_LINES]; uint32_t p1[AN_LINES], p2[AN_LINES];
    int trig[AN_LINES], isTrue[AN_LINES];
    int32_t data[AN_N];
    int32_t time, trigTime, stopTime;
    int trigged, ready, started, plcTime;
} an;
static int an_init_done;

static void an_defaults(void)
{
    for (int i = 0; i < AN_LINES; i++) { an.src[i] = -1; an.p1[i] = an.p2[i] = 0; an.trig[i] = an.isTrue[i] = 0; }
    memset(an.data, 0, sizeof an.data);
    an.time = an.trigTime = an.stopTime = 0;
    an.trigged = an.ready = an.started = 0;
    an.plcTime = 1;
    an_init_done = 1;
}

static void an_ensure(void) { if (!an_init_done) an_defaults(); }

static int an_has_trigger(void)
{
    for (int i = 0; i < AN_LINES; i++) if (an.src[i] >= 0 && an.trig[i]) return 1;
    return 0;
}

/* lock held; returns 0 when the capture is complete */
static int an_sample(void)
{
    int32_t bits = 0;
    int ok, fire = 0;
    for (int i = 0; i < AN_LINES; i++) {
        if (an.src[i] < 0) continue;
        int b = scope_value(an.src[i], an.p1[i], an.p2[i], &ok) != 0;
        if (b) bits |= (int32_t)(1u << i);
        if (an.trig[i] && b == (an.isTrue[i] != 0)) fire = 1;
    }
    an.data[an.time % AN_N] = bits;
    if (!an.trigged && fire) { an.trigged = 1; an.trigTime = an.time; }
    an.time++;
    if (an.trigged) return an.time - an.trigTime < AN_N / 2;
    if (!an_has_trigger()) return an.time < AN_N;
    return 1;
}

static void *an_thread(void *arg)
{
    (void)arg;
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    for (;;) {
        LOCK();
        int64_t period = (int64_t)(an.plcTime ? CFG_PLC_PERIOD_US : CFG_TIME_SLICE_US) * 1000;
        int go = !an.smp.stop_req && an_sample();
        if (!go) { an.ready = 1; an.started = 0; an.stopTime = an.time; }
        UNLOCK();
        if (!go) break;
        sleep_until(&t, period);
    }
    return NULL;
}

API void ResetAnalParameters(void) { sampler_stop(&an.smp); LOCK(); an_defaults(); UNLOCK(); }

API void SetAnalSource(int32_t index, int32_t id, int32_t p1, int32_t p2, int32_t trig, int32_t isTrue)
{
    if (index < 0 || index >= AN_LINES) return;
    LOCK();
    an_ensure();
    an.src[index] = (id >= 0 && id < NSYMB) ? id : -1;
    an.p1[index] = (uint32_t)p1;
    an.p2[index] = (uint32_t)p2;
    an.trig[index] = trig != 0;
    an.isTrue[index] = isTrue != 0;
    UNLOCK();
}

API void StartAnal(void)
{
    sampler_stop(&an.smp);
    LOCK();
    an_ensure();
    memset(an.data, 0, sizeof an.data);
    an.time = an.trigTime = an.stopTime = 0;
    an.trigged = an.ready = 0;
    an.started = 1;
    an.smp.stop_req = 0;
    an.smp.running = pthread_create(&an.smp.th, NULL, an_thread, NULL) == 0;
    UNLOCK();
}

API void StopAnal(void)
{
    sampler_stop(&an.smp);
    LOCK();
    if (an.started) { an.started = 0; an.ready = 1; an.stopTime = an.time; }
    UNLOCK();
}

API int32_t GetAnalData(int32_t index)
{
    if (index < 0) return 0;
    LOCK();
    int32_t v = an.data[index % AN_N];
    UNLOCK();
    return v;
}

API uint8_t GetAnalTrig(void) { return (uint8_t)an.trigged; }
API uint8_t GetAnalReady(void) { return (uint8_t)an.ready; }
API uint8_t GetAnalStart(void) { return (uint8_t)an.started; }
API int32_t GetAnalTrigTime(void) { return an.trigTime; }
API int32_t GetAnalStopTime(void) { return an.stopTime; }
API int32_t GetSizeOfAnalPuff(void) { return AN_N; }
API int32_t GetAnalTime(void) { return an.time; }
API int32_t GetAnalCycle(void) { LOCK(); an_ensure(); int32_t c = an.plcTime ? CFG_PLC_PERIOD_US : CFG_TIME_SLICE_US; UNLOCK(); return c; }
API uint8_t GetAnalUsed(int32_t index) { return index >= 0 && index < AN_LINES && an_init_done && an.src[index] >= 0; }
API void SetAnalTime(int32_t plc) { LOCK(); an_ensure(); an.plcTime = plc != 0; UNLOCK(); }

/*
 * Stand-in for the CNC controller's real-time runtime DLLs (see nctrt.h); not the real controller.
 * PLC: memory (registers, bits, doubles), start/stop/status, NVRAM file save/load, PLC buttons/messages,
 * the symbol tables, the oscilloscope and the logic analyser. The oscilloscope and the analyser run a
 * sampling thread while started and record the chosen PLC memory sources. PlcStart loads the compiled
 * program (<name>.pl0, <name>.pl1) and, while the PLC runs, a thread executes its bit logic every PLC
 * cycle and keeps each command's result for GetCmdOut.
 * Callers: AlnoTo/Direct/PLC/ (the DLL classes), Direct/Service/OscilloscopeDLL.cs, Direct/Service/LogicAnalyzerDLL.cs.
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
static int prg_load(const wch *name);
static void prg_run(int on);

/* loads <PlcName>.pl0 (and .pl1 when there is one) and runs it; refuses when the main program is missing */
API int32_t PlcStart(const wch *PlcName)
{
    prg_run(0);
    if (!prg_load(PlcName ? PlcName : W_EMPTY)) return 0;
    LOCK();
    free(g_plc_name);
    g_plc_name = w_dup(PlcName ? PlcName : W_EMPTY);
    g_plc_status = 1;
    UNLOCK();
    prg_run(1);
    return 1;
}

API int32_t PlcStop(void)
{
    prg_run(0);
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
    if (n > 0) prg_run(1);
    return n > 0 ? 1 : 0;
}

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

/* PLC symbol table of the NC (VELRETORRtlib): the registers the controller itself keeps in PLC memory,
 * written by the PLC cycle below (index: register, type: bit, -1 for a whole register) */
#define NC_RUN_REG 9990
#define NC_CYCLES_REG 9991
static const struct { const char *name; int32_t index, type; const char *comment; } NCSYMB[] = {
    { "NC_PLC_RUN",    NC_RUN_REG,    0,  "PLC program running" },
    { "NC_PLC_CYCLES", NC_CYCLES_REG, -1, "PLC cycles since start" },
};
#define NNCSYMB ((int)(sizeof NCSYMB / sizeof NCSYMB[0]))
static wch *g_ncsymb[NNCSYMB][2];

API int32_t GetNCSymbolTableSize(void) { return NNCSYMB; }

API uint8_t GetPlcSymb(uint32_t i, const wch **name, int32_t *index, int32_t *type, const wch **comment)
{
    LOCK();
    if (!g_ncsymb[0][0])
        for (int k = 0; k < NNCSYMB; k++) {
            g_ncsymb[k][0] = w_from_ascii(NCSYMB[k].name);
            g_ncsymb[k][1] = w_from_ascii(NCSYMB[k].comment);
        }
    UNLOCK();
    int ok = i < (uint32_t)NNCSYMB;
    if (name) *name = ok ? g_ncsymb[i][0] : W_EMPTY;
    if (index) *index = ok ? NCSYMB[i].index : 0;
    if (type) *type = ok ? NCSYMB[i].type : 0;
    if (comment) *comment = ok ? g_ncsymb[i][1] : W_EMPTY;
    return (uint8_t)ok;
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

/* ======================================= PLC program ==================================================== */

/* The compiled program as the editor writes it (MelbeDor.Commands.CommandArg): one 170-byte little-endian
 * record per command, code 0 ends the program; .pl0 is channel 0 (main), .pl1 channel 1 (interrupt).
 * The stand-in executes the bit logic on a stack, as the compiler balances it (DeltaSp): LD pushes, OR/AND
 * and their NOT forms work on the top, OR LD/AND LD join the two top entries, OUT/SET/RST and DRAIN write
 * and pop, the integer and floating compare relays push their result. Any other command leaves the stack
 * as it is. Each command's result (the top after it, or the value written) is kept for GetCmdOut. */
#define PRG_REC 170
#define PRG_STACK 128

typedef struct { int32_t code, addr0, type0, addr1, type1; uint32_t mask0; double d0, d1; } prg_cmd;

static struct {
    sampler smp;
    prg_cmd *cmd[2];
    int n[2];
    uint8_t *out[2], *prev[2];          /* result and, for edges, the contact's level in the last cycle */
} prg;

static int32_t rd32(const uint8_t *p) { return (int32_t)((uint32_t)p[0] | (uint32_t)p[1] << 8 | (uint32_t)p[2] << 16 | (uint32_t)p[3] << 24); }
static double rdd(const uint8_t *p) { double d; memcpy(&d, p, sizeof d); return d; }

/* the controller takes the Windows path the HMI gives: '\\' separates folders */
static int prg_read(const wch *name, const char *ext, prg_cmd **cmd, int *n)
{
    char *base = w_to_utf8(name);
    size_t len = strlen(base);
    char *fn = malloc(len + strlen(ext) + 1);
    for (size_t i = 0; i <= len; i++) fn[i] = base[i] == '\\' ? '/' : base[i];
    strcat(fn, ext);
    free(base);
    FILE *f = fopen(fn, "rb");
    free(fn);
    *cmd = NULL; *n = 0;
    if (!f) return 0;
    uint8_t r[PRG_REC];
    while (fread(r, 1, PRG_REC, f) == PRG_REC) {
        prg_cmd *c = realloc(*cmd, (size_t)(*n + 1) * sizeof **cmd);
        if (!c) break;
        *cmd = c;
        c += *n;
        c->code = rd32(r); c->addr0 = rd32(r + 4); c->mask0 = (uint32_t)rd32(r + 8); c->type0 = rd32(r + 16);
        c->addr1 = rd32(r + 24); c->type1 = rd32(r + 36); c->d0 = rdd(r + 81); c->d1 = rdd(r + 89);
        ++*n;
        if (c->code == 0) break;
    }
    fclose(f);
    return 1;
}

static int prg_load(const wch *name)
{
    prg_cmd *cmd[2]; int n[2];
    if (!prg_read(name, ".pl0", &cmd[0], &n[0])) return 0;
    prg_read(name, ".pl1", &cmd[1], &n[1]);
    LOCK();
    for (int ch = 0; ch < 2; ch++) {
        free(prg.cmd[ch]); free(prg.out[ch]); free(prg.prev[ch]);
        prg.cmd[ch] = cmd[ch]; prg.n[ch] = n[ch];
        prg.out[ch] = calloc((size_t)n[ch] + 1, 1);
        prg.prev[ch] = calloc((size_t)n[ch] + 1, 1);
    }
    UNLOCK();
    return 1;
}

#define T_CONST 0x01
#define T_DCONST 0x02
#define T_BIT 0x04

static int32_t reg(int32_t a) { return a >= 0 && a < CFG_PLC_MEM_SIZE ? g_plc_mem[a] : 0; }
static double dbl(int32_t a) { double d = 0; if (a >= 0 && a + 1 < CFG_PLC_MEM_SIZE) memcpy(&d, &g_plc_mem[a], sizeof d); return d; }
static int32_t ival(int32_t a, int32_t t) { return (t & T_CONST) ? a : reg(a); }
static double fval(int32_t a, int32_t t, double d) { return (t & T_DCONST) ? d : dbl(a); }

static void put_bit(const prg_cmd *c, int v)
{
    if (c->addr0 < 0 || c->addr0 >= CFG_PLC_MEM_SIZE) return;
    if (v) g_plc_mem[c->addr0] |= (int32_t)c->mask0;
    else g_plc_mem[c->addr0] &= ~(int32_t)c->mask0;
}

/* one cycle of a channel; lock held */
static void prg_scan(int ch)
{
    int st[PRG_STACK], sp = 0;
#define TOP (sp > 0 ? st[sp - 1] : 0)
#define PUSH(v) do { int v_ = (v); if (sp < PRG_STACK) st[sp++] = v_; } while (0)
#define POP() (sp > 0 ? st[--sp] : 0)
    for (int i = 0; i < prg.n[ch]; i++) {
        const prg_cmd *c = &prg.cmd[ch][i];
        int code = c->code, r;
        if (code == 0) break;
        if (code >= 1 && code <= 59 && code % 10 != 0) {          /* LD, LD NOT, OR, OR NOT, AND, AND NOT */
            int k = code % 10, op = code / 10;
            int level = (k >= 5 && k <= 8) ? reg(c->addr0) != 0 : (reg(c->addr0) & (int32_t)c->mask0) != 0;
            int v = level;
            if (k == 3 || k == 7) v = level && !prg.prev[ch][i];   /* Difu */
            if (k == 4 || k == 8) v = !level && prg.prev[ch][i];   /* Difd */
            prg.prev[ch][i] = (uint8_t)level;
            if (op & 1) v = !v;
            if (op < 2) PUSH(v);
            else if (op < 4) { int t = POP(); PUSH(t || v); }
            else { int t = POP(); PUSH(t && v); }
            r = TOP;
        } else if (code == 101 || code == 102) {                   /* OR LD, AND LD */
            int b = POP(), a = POP();
            PUSH(code == 101 ? (a || b) : (a && b));
            r = TOP;
        } else if ((code >= 61 && code <= 63) || (code >= 71 && code <= 73)) {   /* OUT, OUT NOT */
            r = POP();
            put_bit(c, code < 70 ? r : !r);
        } else if (code == 121 || code == 122 || code == 0x102 || code == 0x103) { /* SET, RST */
            r = POP();
            if (r) put_bit(c, code == 121 || code == 0x102);
        } else if (code == 64 || code == 0x100) {                  /* OUT auto, DRAIN */
            r = POP();
        } else if (code >= 0x120 && code <= 0x125) {               /* CEQ, CGT, CLT, CNE, CGE, CLE */
            int32_t a = ival(c->addr0, c->type0), b = ival(c->addr1, c->type1);
            static const int8_t want[6][3] = { {0,1,0}, {0,0,1}, {1,0,0}, {1,0,1}, {0,1,1}, {1,1,0} };
            r = want[code - 0x120][a < b ? 0 : a == b ? 1 : 2];
            PUSH(r);
        } else if (code >= 0x128 && code <= 0x12D) {               /* FLEQ, FLGT, FLLE, FLNE, FLLT, FLGE */
            double a = fval(c->addr0, c->type0, c->d0), b = fval(c->addr1, c->type1, c->d1);
            static const int8_t want[6][3] = { {0,1,0}, {0,0,1}, {1,1,0}, {1,0,1}, {1,0,0}, {0,1,1} };
            r = want[code - 0x128][a < b ? 0 : a == b ? 1 : 2];
            PUSH(r);
        } else {
            r = TOP;
        }
        prg.out[ch][i] = (uint8_t)(r != 0);
    }
#undef TOP
#undef PUSH
#undef POP
}

static void *prg_thread(void *arg)
{
    (void)arg;
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    for (;;) {
        LOCK();
        int go = !prg.smp.stop_req;
        if (go) {
            g_plc_mem[NC_RUN_REG] |= 1;
            g_plc_mem[NC_CYCLES_REG]++;
            prg_scan(0);
            prg_scan(1);
        }
        UNLOCK();
        if (!go) break;
        sleep_until(&t, (int64_t)CFG_PLC_PERIOD_MS * 1000000);
    }
    return NULL;
}

/* the cycle runs while the PLC runs; stopping clears the results (no power flows) */
static void prg_run(int on)
{
    sampler_stop(&prg.smp);
    LOCK();
    g_plc_mem[NC_RUN_REG] &= ~1;
    if (on) g_plc_mem[NC_CYCLES_REG] = 0;
    for (int ch = 0; ch < 2; ch++)
        if (prg.out[ch]) memset(prg.out[ch], 0, (size_t)prg.n[ch] + 1);
    if (on && prg.cmd[0]) {
        prg.smp.stop_req = 0;
        prg.smp.running = pthread_create(&prg.smp.th, NULL, prg_thread, NULL) == 0;
    }
    UNLOCK();
}

/* the result of command commandNumber of the channel's program in the last cycle */
API int32_t GetCmdOut(int32_t ch, int32_t commandNumber)
{
    LOCK();
    int32_t r = ch >= 0 && ch < 2 && commandNumber >= 0 && commandNumber < prg.n[ch] ? prg.out[ch][commandNumber] : 0;
    UNLOCK();
    return r;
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
        int64_t period = (int64_t)(an.plcTime ? CFG_PLC_PERIOD_MS * 1000 : CFG_TIME_SLICE_US) * 1000;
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
API int32_t GetAnalCycle(void) { LOCK(); an_ensure(); int32_t c = an.plcTime ? CFG_PLC_PERIOD_MS * 1000 : CFG_TIME_SLICE_US; UNLOCK(); return c; }
API uint8_t GetAnalUsed(int32_t index) { return index >= 0 && index < AN_LINES && an_init_done && an.src[index] >= 0; }
API void SetAnalTime(int32_t plc) { LOCK(); an_ensure(); an.plcTime = plc != 0; UNLOCK(); }

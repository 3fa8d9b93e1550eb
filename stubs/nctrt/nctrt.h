/*
 * Stand-in for the CNC controller's real-time runtime DLLs (NCTrt.dll, NCTrtch.dll/NCTrtCh.dll, NCTrtlib.dll,
 * NCTrtplc.dll, NCTrtTool.dll, NCTrtAx.dll, ObvoZa.dll, ObvoZaAx.dll, VELRETORRtlib.dll) that
 * AlnoTo/Direct calls through DllImport. It is not the real controller: it is a plain device that keeps
 * its state in memory. What a Set call writes, the matching Get returns; configuration values answer what
 * AlnoTo.Direct.Config reads; PLC start/stop/status follow the calls; the oscilloscope and the logic analyser
 * sample the chosen PLC memory sources; everything else answers success with zeroed outputs. The licence,
 * extension-code and key calls always refuse.
 *
 * Shared declarations. Every exported function keeps the signature of its C# declaration: strings are UTF-16
 * (uint16_t), a C# bool marked U1 is one byte, any other C# bool is a 4-byte BOOL (int32_t).
 */
#ifndef NCTRT_H
#define NCTRT_H

#include <stdint.h>
#include <stddef.h>
#include <pthread.h>

#define API __attribute__((visibility("default")))

typedef uint16_t wch;            /* UTF-16 code unit (LPWStr) */

/* ---- configuration (GetConfigRtParam) ---------------------------------------------------------------- */
#define CFG_TIME_SLICE_US   1000   /* index 0: RT cycle [us] */
#define CFG_PLC_PERIOD_MS   1      /* index 1: PLC cycle [ms] (NewAnalForm: RT_PlcPeriod*0.001 s) */
#define CFG_PLC_MEM_SIZE    10000  /* index 3: PLC memory size [registers] */
#define CFG_CHANNELS        4      /* index 17: channels in use (Config.NumberOfChannels is 8) */
#define CFG_AXES            16     /* index 21: axes in use (Config.NumberOfAxes is 32) */
#define CFG_SPINDLES        2      /* index 23: spindles in use (Config.NumberOfSpindles is 16) */

/* ---- one lock for the whole device -------------------------------------------------------------------- */
extern pthread_mutex_t g_lock;
#define LOCK()   pthread_mutex_lock(&g_lock)
#define UNLOCK() pthread_mutex_unlock(&g_lock)

/* ---- keyed value store: (family, k1..k4) -> double / int64 / UTF-16 string / bytes --------------------- */
enum fam {
    F_PRM = 1, F_PRMD, F_PRMI64, F_PRMB, F_COMP, F_COMP3D,
    F_TCM_LGEOM, F_TCM_LWEAR, F_TCM_RGEOM, F_TCM_RWEAR, F_TCM_Q, F_TCM_COMMENT,
    F_TCT_LEN, F_TCT_RAD, F_TCT_Q, F_TCT_COMMENT,
    F_WO_OFFSET, F_WO_ROTATE, F_WO_COMMENT,
    F_MAC_GVAL, F_MAC_GNULL, F_MAC_GCOMMENT, F_MAC_LVAL, F_MAC_LNULL,
    F_ATC_LVAL, F_ATC_LIDX, F_ATC_TOOL, F_ATC_CELL,
    F_NVTIMER, F_PRG, F_BLOCK, F_SRCH_STATE, F_SRCH_PRG, F_TODAYPARTS,
    F_ECAT_SM, F_ECAT_PDO, F_ECAT_PDOENTRY, F_ECAT_MEM, F_ECAT_SMDATA,
    F_SYSMACROS, F_PATH, F_TOOLTEST
};

typedef struct entry {
    int32_t k[5];
    double d;
    int64_t i;
    int32_t type;          /* parameters: the System.TypeCode given with SetInt64, or 14 (Double) */
    int has_d, has_i;
    wch *s;
    uint8_t *blob;
    size_t bloblen;
    struct entry *next;
} entry;

/* lookups take the lock themselves; returned pointers stay valid while the lock is held or until overwritten */
entry *st_find(int f, int a, int b, int c, int d, int create);
void st_setd(int f, int a, int b, int c, int d, double v);
double st_getd(int f, int a, int b, int c, int d);
void st_seti(int f, int a, int b, int c, int d, int64_t v);
int64_t st_geti(int f, int a, int b, int c, int d);
void st_sets(int f, int a, int b, int c, int d, const wch *v);
const wch *st_gets(int f, int a, int b, int c, int d);         /* never NULL: "" when unset */
uint8_t *st_blob(int f, int a, int b, int c, int d, size_t len); /* zero-filled, grown to at least len */
void st_clear_family(int f);

/* ---- UTF-16 helpers ------------------------------------------------------------------------------------ */
extern const wch W_EMPTY[1];
size_t w_len(const wch *s);
wch *w_dup(const wch *s);
void w_ncpy(wch *dst, const wch *src, size_t cap);   /* copies at most cap-1 units and terminates */
wch *w_from_ascii(const char *s);                    /* malloc'd */
char *w_to_utf8(const wch *s);                       /* malloc'd, for file names */

/* ---- time ---------------------------------------------------------------------------------------------- */
int64_t now_ms(void);
int64_t now_filetime_utc(void);                      /* 100 ns units since 1601-01-01, as DateTime.ToFileTimeUtc */

/* ---- shared device state ------------------------------------------------------------------------------- */
extern int32_t g_plc_mem[CFG_PLC_MEM_SIZE];          /* PLC memory (registers; a double takes two) */
extern int g_plc_status;                             /* PLCStates.PlcStates: 0 Stopped, 1 Running */
extern int g_ecat_state;                             /* EtherCAT.State.EcatStates */

/* scope symbols: sources of the oscilloscope, the analyser and the watch window (all read PLC memory) */
int scope_symb_count(void);
double scope_value(int id, uint32_t p1, uint32_t p2, int *ok);   /* called with the lock held */

/* messages (nctrt_common.c) used by GetRtStatus */
void msg_screen_state(int32_t *count, int32_t *changeId);

#endif

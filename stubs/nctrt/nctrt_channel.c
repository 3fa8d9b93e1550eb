/*
 * Stand-in for the CNC controller's real-time runtime DLLs (see nctrt.h); not the real controller.
 * Channels: programs and MDI blocks, block search, channel state and G/M codes, positions, timers and
 * counters, tool path buffers, active tool compensation, macro variables, work offsets, tool compensation
 * (mill and turn) and table import. No axis moves here, so positions, tool paths and G/M codes read zero.
 * Callers: AlnoTo/Direct/Channel/ (the DLL classes), Direct/MacroVariablesDLL.cs, Direct/Development/BufferWatchDLL.cs.
 */
#include <stdlib.h>
#include <string.h>
#include "nctrt.h"

static int ch_ok(int32_t ch) { return ch >= 0 && ch < 8; }     /* Config.NumberOfChannels */

/* ======================================= programs ======================================================= */

/* MDI block */
API uint8_t SetBlock(int32_t ch, const wch *block)
{
    if (!ch_ok(ch)) return 0;
    st_sets(F_BLOCK, ch, 0, 0, 0, block);
    return 1;
}

/* selects the program of the channel (aut 1) or of MDI (aut 0): path (ending in '\'), name, extension */
API int32_t SetProgram(int32_t ch, int32_t aut, const wch *path, const wch *filename, const wch *ext)
{
    if (!ch_ok(ch)) return 0;
    size_t a = w_len(path), b = w_len(filename), c = w_len(ext);
    wch *full = malloc((a + b + c + 1) * sizeof(wch));
    if (a) memcpy(full, path, a * sizeof(wch));
    if (b) memcpy(full + a, filename, b * sizeof(wch));
    if (c) memcpy(full + a + b, ext, c * sizeof(wch));
    full[a + b + c] = 0;
    st_sets(F_PRG, ch, aut, 0, 0, full);
    free(full);
    return 1;
}

/* the selected program is level 0; no program runs, so there are no sub levels */
API int32_t GetPrgName(int32_t ch, int32_t aut, int32_t level, const wch **program, int32_t *CharNumber,
                       int32_t *repeatNumber, int32_t *listEn)
{
    if (CharNumber) *CharNumber = 0;
    if (repeatNumber) *repeatNumber = 0;
    if (listEn) *listEn = 0;
    if (!ch_ok(ch) || level != 0 || !st_find(F_PRG, ch, aut, 0, 0, 0)) {
        if (program) *program = W_EMPTY;
        return 0;
    }
    if (program) *program = st_gets(F_PRG, ch, aut, 0, 0);
    return 1;
}

API int32_t GetPrgAndLevel(int32_t ch, int32_t aut, int32_t *level, const wch **program, int32_t *CharNumber,
                           int32_t *repeatNumber, int32_t *listEn)
{
    if (level) *level = 0;
    if (!ch_ok(ch)) {
        if (program) *program = W_EMPTY;
        if (CharNumber) *CharNumber = 0;
        if (repeatNumber) *repeatNumber = 0;
        if (listEn) *listEn = 0;
        return 0;
    }
    GetPrgName(ch, aut, 0, program, CharNumber, repeatNumber, listEn);
    return 1;
}

API int32_t GetMacroLevelValue(int32_t ch, int32_t aut, int32_t *number)
{
    (void)aut;
    if (number) *number = 0;
    return ch_ok(ch) ? 1 : 0;
}

/* no alarm in a program */
API uint8_t GetAlarmValuePos(int32_t ch, int32_t *level, int32_t *pos)
{
    (void)ch;
    if (level) *level = 0;
    if (pos) *pos = 0;
    return 0;
}

/* ======================================= block search =================================================== */

API int32_t SetProgramSearch(int32_t ch, int32_t aut, const wch *program, int32_t charnumber, int32_t linelength,
                             int32_t iternumber)
{
    (void)charnumber; (void)linelength; (void)iternumber;
    if (!ch_ok(ch)) return 0;
    st_sets(F_SRCH_PRG, ch, aut, 0, 0, program);
    return 1;
}

API int32_t SetProgramSearchState(int32_t ch, int32_t aut, uint8_t searchstate)
{
    if (!ch_ok(ch)) return 0;
    st_seti(F_SRCH_STATE, ch, aut, 0, 0, searchstate);
    return 1;
}

API int32_t GetProgramSearchState(int32_t ch, int32_t aut, uint8_t *searchstate)
{
    if (searchstate) *searchstate = ch_ok(ch) ? (uint8_t)st_geti(F_SRCH_STATE, ch, aut, 0, 0) : 0;
    return ch_ok(ch) ? 1 : 0;
}

/* C# char return: the value fits either a one- or a two-byte reading */
API uint16_t SetProgramSearchRetsBlocks(int32_t ch, const wch *blocks, const wch *blocksPos, int32_t end)
{
    (void)blocks; (void)blocksPos; (void)end;
    return ch_ok(ch) ? 1 : 0;
}

#define SZ_ChSearchDatas 432
#define SZ_ChSearchSpData 40
#define SZ_ChSearchRemainPath 136
API uint8_t GetProgramSearchMST(int32_t ch, void *SrchData) { (void)ch; if (SrchData) memset(SrchData, 0, SZ_ChSearchDatas); return 1; }
API uint8_t GetProgramSearchSpindleData(int32_t ch, int32_t SpPhyIndex, void *SpindleData)
{
    (void)ch; (void)SpPhyIndex;
    if (SpindleData) memset(SpindleData, 0, SZ_ChSearchSpData);
    return 1;
}
API uint8_t GetProgramSearchRemainPath(int32_t ch, void *Remain) { (void)ch; if (Remain) memset(Remain, 0, SZ_ChSearchRemainPath); return 1; }

/* ======================================= channel state, G/M codes ======================================= */

#define SZ_tChState 152
#define OFS_tChState_iLengthCorrCell 76
#define SZ_ChGCode 144
#define SZ_tMCode 64

API uint8_t GetChState(int32_t ChNr, void *p)
{
    if (!p) return 0;
    memset(p, 0, SZ_tChState);
    if (!ch_ok(ChNr)) return 0;
    int32_t cell = (int32_t)st_geti(F_ATC_CELL, ChNr, 0, 0, 0);
    memcpy((uint8_t *)p + OFS_tChState_iLengthCorrCell, &cell, sizeof cell);
    return 1;
}

API uint8_t GetGCode(int32_t ch, int32_t gr, int32_t *gcode) { (void)ch; (void)gr; if (gcode) *gcode = 0; return 1; }
API uint8_t GetAllGCode(int32_t ch, void *gcodes) { (void)ch; if (gcodes) memset(gcodes, 0, SZ_ChGCode); return 1; }
API uint8_t GetMCodes(int32_t ChNr, void *p) { (void)ChNr; if (p) memset(p, 0, SZ_tMCode); return 1; }

/* ======================================= positions ====================================================== */

#define SZ_tAxPosOffs 56
API uint8_t GetOffsetsAndRemaind(int32_t ax, void *p) { (void)ax; if (p) memset(p, 0, SZ_tAxPosOffs); return 1; }
API void GetAxisProp(int32_t ch, int32_t Ax, int32_t *p) { (void)ch; (void)Ax; if (p) *p = 0; }
API int32_t GetAxisNumber(int32_t ch) { (void)ch; return 0; }
API uint8_t GetAxisChange(int32_t ch) { (void)ch; return 0; }

API uint8_t GetTouchPosition(int32_t ch, int32_t ax, int32_t *dir, double *val)
{
    (void)ch; (void)ax;
    if (dir) *dir = 0;
    if (val) *val = 0;
    return 0;
}

/* polar / cylindrical interpolation and basic rotation are not active */
API uint8_t GetPolarAxisIndex(int32_t ch, int32_t *ax1, int32_t *ax2) { (void)ch; if (ax1) *ax1 = 0; if (ax2) *ax2 = 0; return 0; }

API uint8_t GetCylindricalAxisIndex(int32_t ch, double *cylSize, int32_t *ax1, int32_t *ax2)
{
    (void)ch;
    if (cylSize) *cylSize = 0;
    if (ax1) *ax1 = 0;
    if (ax2) *ax2 = 0;
    return 0;
}

API uint8_t GetBasicRotationInfo(int32_t ch, double *rotVal, int32_t *ax1, int32_t *ax2)
{
    (void)ch;
    if (rotVal) *rotVal = 0;
    if (ax1) *ax1 = 0;
    if (ax2) *ax2 = 0;
    return 0;
}

/* ======================================= timers and counters ============================================ */

typedef struct {
    int64_t PwrOnTime, OprtTime, CuttigTime, IntervalMeter, PartTime, LastPartTime;
    uint32_t TotalParts, MachndParts, ReqrdParts, TodayParts;
} sTimersCounters;
_Static_assert(sizeof(sTimersCounters) == 64, "sTimersCounters");
#define SZ_sTimersMainSub 40

API uint8_t GetChCounters(int32_t ChNr, sTimersCounters *p)
{
    if (!p) return 0;
    memset(p, 0, sizeof *p);
    if (!ch_ok(ChNr)) return 0;
    p->TodayParts = (uint32_t)st_geti(F_TODAYPARTS, ChNr, 0, 0, 0);
    return 1;
}

API int32_t SetTodayPartsNrm(int32_t ChNr, uint32_t number)
{
    if (!ch_ok(ChNr)) return 0;
    st_seti(F_TODAYPARTS, ChNr, 0, 0, 0, number);
    return 1;
}

/* the timer buffer is empty */
API uint8_t GetTimersMainSub(int32_t ch, void *timers, int32_t *index)
{
    (void)ch;
    if (timers) memset(timers, 0, SZ_sTimersMainSub);
    if (index) *index = 0;
    return 0;
}

API uint8_t GetTimerPuffDistance(int32_t ch, int32_t *dist) { (void)ch; if (dist) *dist = 0; return 1; }
API uint8_t ClearTimerPuff(int32_t ch) { (void)ch; return 1; }

/* ======================================= tool path buffers (lines and solids) =========================== */

#define SZ_CGraphVector 40
static int32_t g_graph_flags[8][4];

API uint8_t GetCGraphVector(int32_t ch, void *Coords) { (void)ch; if (Coords) memset(Coords, 0, SZ_CGraphVector); return 0; }
API uint8_t ClearGraphPuff(int32_t ch) { (void)ch; return 1; }

/* returns non-zero when the buffer holds vectors: it stays empty */
API uint8_t GetGrapPuffDistance(int32_t ch, int32_t *distance, int32_t *wasClear)
{
    (void)ch;
    if (distance) *distance = 0;
    if (wasClear) *wasClear = 0;
    return 0;
}

API uint8_t GotoFirstPuffItem(int32_t ch) { (void)ch; return 1; }
API uint8_t SetGraphStateG40(int32_t ch, int32_t state) { if (ch_ok(ch)) g_graph_flags[ch][0] = state != 0; return 1; }
API uint8_t SetGraphStateG53(int32_t ch, int32_t state) { if (ch_ok(ch)) g_graph_flags[ch][1] = state != 0; return 1; }
API uint8_t SetGraphStateParallel(int32_t ch, int32_t state) { if (ch_ok(ch)) g_graph_flags[ch][2] = state != 0; return 1; }
API uint8_t SetGraphAutoClear(int32_t ch, int32_t clear) { if (ch_ok(ch)) g_graph_flags[ch][3] = clear != 0; return 1; }

/* NCTrtCh */
API uint8_t GetGraphVectorSolid(int32_t ch, void *Coords) { (void)ch; if (Coords) memset(Coords, 0, SZ_CGraphVector); return 0; }
API uint8_t ClearGraphBuffSolid(int32_t ch) { (void)ch; return 1; }

/* ======================================= buffer watch =================================================== */

API void PufferWatch(int32_t *popIndex, int32_t *pushIndex, int32_t *ChannelNumb, const wch **Block)
{
    if (popIndex) *popIndex = 0;
    if (pushIndex) *pushIndex = 0;
    if (ChannelNumb) *ChannelNumb = 0;
    if (Block) *Block = W_EMPTY;
}

API uint8_t PufferWatchOnTheFly(uint8_t iChecked, int32_t *ChannelNumb) { (void)iChecked; if (ChannelNumb) *ChannelNumb = 0; return 1; }
API uint8_t GetChannelFields(int32_t ch, void *data, int32_t iBuffLength)
{
    (void)ch;
    if (data && iBuffLength > 0) memset(data, 0, (size_t)iBuffLength);
    return 1;
}

/* ======================================= active tool compensation ======================================= */

API int32_t SetLengthCorrCell(int32_t ch, int32_t cell) { if (!ch_ok(ch)) return 0; st_seti(F_ATC_CELL, ch, 0, 0, 0, cell); return 1; }
API int32_t GetLengthValue(int32_t ch, int32_t ax, double *val) { if (val) *val = st_getd(F_ATC_LVAL, ch, ax, 0, 0); return 1; }
API int32_t SetLengthValue(int32_t ch, int32_t ax, double val) { st_setd(F_ATC_LVAL, ch, ax, 0, 0, val); return 1; }
API uint8_t GetLengthIndex(int32_t ch, int32_t ax, int32_t *val) { if (val) *val = (int32_t)st_geti(F_ATC_LIDX, ch, ax, 0, 0); return 1; }
API uint8_t SetLengthIndex(int32_t ch, int32_t ax, int32_t val) { st_seti(F_ATC_LIDX, ch, ax, 0, 0, val); return 1; }

API uint8_t GetToolIndex(int32_t ch, int32_t *tn, int32_t *li)
{
    if (tn) *tn = (int32_t)st_geti(F_ATC_TOOL, ch, 0, 0, 0);
    if (li) *li = (int32_t)st_geti(F_ATC_TOOL, ch, 1, 0, 0);
    return 1;
}

API uint8_t SetToolIndex(int32_t ch, int32_t tn, int32_t li)
{
    st_seti(F_ATC_TOOL, ch, 0, 0, 0, tn);
    st_seti(F_ATC_TOOL, ch, 1, 0, 0, li);
    return 1;
}

API uint8_t SetWorkShiftSet(int32_t shift, int32_t phax, double val) { (void)shift; (void)phax; (void)val; return 1; }
API int32_t RefreshWorkOffsAndToolComp(int32_t iCh, uint8_t iWorkOffs, uint8_t iToolComp) { (void)iCh; (void)iWorkOffs; (void)iToolComp; return 1; }

/* ======================================= macro variables ================================================ */

/* local variables (index, level, channel): value and "null" (vacant) flag; NCTrtch and NCTrtlib share them */
API int32_t GetMacroLocalVar_API(int32_t Index, int32_t Level, int32_t ChIndex, double *oValue, uint8_t *oNull)
{
    if (oValue) *oValue = st_getd(F_MAC_LVAL, Index, Level, ChIndex, 0);
    if (oNull) *oNull = (uint8_t)st_geti(F_MAC_LNULL, Index, Level, ChIndex, 0);
    return 1;
}

API int32_t SetMacroLocalVar_API(int32_t Index, int32_t Level, int32_t ChIndex, double iValue, uint8_t iNull)
{
    st_setd(F_MAC_LVAL, Index, Level, ChIndex, 0, iValue);
    st_seti(F_MAC_LNULL, Index, Level, ChIndex, 0, iNull);
    return 1;
}

API uint8_t GetVariable33_Value(int32_t Index, int32_t Level, int32_t ChIndex, double *Value)
{
    if (Value) *Value = st_getd(F_MAC_LVAL, Index, Level, ChIndex, 0);
    return 1;
}

API uint8_t SetVariable33_Value(int32_t Index, int32_t Level, int32_t ChIndex, double Value)
{
    st_setd(F_MAC_LVAL, Index, Level, ChIndex, 0, Value);
    return 1;
}

API uint8_t GetVariable33_Null(int32_t Index, int32_t Level, int32_t ChIndex, uint8_t *Null)
{
    if (Null) *Null = (uint8_t)st_geti(F_MAC_LNULL, Index, Level, ChIndex, 0);
    return 1;
}

API uint8_t SetVariable33_Null(int32_t Index, int32_t Level, int32_t ChIndex, uint8_t Null)
{
    st_seti(F_MAC_LNULL, Index, Level, ChIndex, 0, Null);
    return 1;
}

/* global variables (index, channel) */
API uint8_t GetMacroGlobalValue(int32_t Index, int32_t ChIndex, double *Value) { if (Value) *Value = st_getd(F_MAC_GVAL, Index, ChIndex, 0, 0); return 1; }
API uint8_t SetMacroGlobalValue(int32_t Index, int32_t ChIndex, double Value) { st_setd(F_MAC_GVAL, Index, ChIndex, 0, 0, Value); return 1; }
API uint8_t GetMacroGlobalNull(int32_t Index, int32_t ChIndex, uint8_t *Null) { if (Null) *Null = (uint8_t)st_geti(F_MAC_GNULL, Index, ChIndex, 0, 0); return 1; }
API uint8_t SetMacroGlobalNull(int32_t Index, int32_t ChIndex, uint8_t Null) { st_seti(F_MAC_GNULL, Index, ChIndex, 0, 0, Null); return 1; }
API uint8_t GetMacroGlobalComment(int32_t Index, int32_t ChIndex, const wch **Value) { if (Value) *Value = st_gets(F_MAC_GCOMMENT, Index, ChIndex, 0, 0); return 1; }
API uint8_t SetMacroGlobalComment(int32_t Index, int32_t ChIndex, const wch *Value) { st_sets(F_MAC_GCOMMENT, Index, ChIndex, 0, 0, Value); return 1; }

/* system variables: nothing runs, the values read zero (only the element given by reference is written) */
API int32_t GetMacroSysByVal(int32_t iMacroVal, int32_t iChIdx, double *oValues, uint8_t *oNull, int32_t iNumbOfVal)
{
    (void)iMacroVal; (void)iChIdx; (void)iNumbOfVal;
    if (oValues) *oValues = 0;
    if (oNull) *oNull = 0;
    return 0;
}

API int32_t GetMacroSysByName(const wch *iName, int32_t iChIdx, double *oValues, uint8_t *oNull, int32_t iNumbOfVal)
{
    (void)iName; (void)iChIdx; (void)iNumbOfVal;
    if (oValues) *oValues = 0;
    if (oNull) *oNull = 0;
    return 0;
}

/* ======================================= work offsets (NCTrtlib); success is 0 ========================== */

API int32_t GetWorkOffset_Offset(int32_t offsetIndex, int32_t AxIndex, double *Value)
{
    if (Value) *Value = st_getd(F_WO_OFFSET, offsetIndex, AxIndex, 0, 0);
    return 0;
}

API int32_t SetWorkOffset_Offset(int32_t offsetIndex, int32_t AxIndex, double Value)
{
    st_setd(F_WO_OFFSET, offsetIndex, AxIndex, 0, 0, Value);
    return 0;
}

API int32_t GetWorkOffset_Rotate(int32_t offsetIndex, int32_t PlaneIndex, int32_t ChIndex, double *Value)
{
    if (Value) *Value = st_getd(F_WO_ROTATE, offsetIndex, PlaneIndex, ChIndex, 0);
    return 0;
}

API int32_t SetWorkOffset_Rotate(int32_t offsetIndex, int32_t PlaneIndex, int32_t ChIndex, double Value)
{
    st_setd(F_WO_ROTATE, offsetIndex, PlaneIndex, ChIndex, 0, Value);
    return 0;
}

API int32_t GetWorkOffset_Comment(int32_t offsetIndex, int32_t ChIndex, const wch **Value)
{
    if (Value) *Value = st_gets(F_WO_COMMENT, offsetIndex, ChIndex, 0, 0);
    return 0;
}

API int32_t SetWorkOffset_Comment(int32_t offsetIndex, int32_t ChIndex, const wch *Value)
{
    st_sets(F_WO_COMMENT, offsetIndex, ChIndex, 0, 0, Value);
    return 0;
}

API int32_t GetWorkOffset_LoadErrors(uint64_t *oReadErrAx, uint64_t *oWriteErrAx, uint64_t *oReadErrRC,
                                     uint64_t *oWriteErrRC, int32_t iArrayLen)
{
    for (int32_t i = 0; i < iArrayLen; i++) {
        if (oReadErrAx) oReadErrAx[i] = 0;
        if (oWriteErrAx) oWriteErrAx[i] = 0;
        if (oReadErrRC) oReadErrRC[i] = 0;
        if (oWriteErrRC) oWriteErrRC[i] = 0;
    }
    return 0;
}

/* loading offset tables from files is not part of this stand-in: no load errors */
API uint32_t SetWorkOffset_InitTable(const wch *iDataFileName, const wch *iCommentFileName) { (void)iDataFileName; (void)iCommentFileName; return 0; }
API uint32_t Set_InitTable(int32_t iOffsetType, const wch *iDataFileName) { (void)iOffsetType; (void)iDataFileName; return 0; }
API uint8_t Set_ImportStartStop(int32_t iOffsetType, uint8_t Stop) { (void)iOffsetType; (void)Stop; return 1; }

/* ======================================= tool compensation, mill (1 = done) ============================= */

#define TCM_D(NAME, FAM) \
    API int32_t GetToolOffsetMill_##NAME(int32_t chIndex, int32_t offsetIndex, double *Value) \
    { if (Value) *Value = st_getd(FAM, chIndex, offsetIndex, 0, 0); return 1; } \
    API int32_t SetToolOffsetMill_##NAME(int32_t chIndex, int32_t offsetIndex, double Value) \
    { st_setd(FAM, chIndex, offsetIndex, 0, 0, Value); return 1; }
TCM_D(LGeom, F_TCM_LGEOM)
TCM_D(LWear, F_TCM_LWEAR)
TCM_D(RGeom, F_TCM_RGEOM)
TCM_D(RWear, F_TCM_RWEAR)

API int32_t GetToolOffsetMill_QValue(int32_t chIndex, int32_t offsetIndex, int32_t *Value)
{
    if (Value) *Value = (int32_t)st_geti(F_TCM_Q, chIndex, offsetIndex, 0, 0);
    return 1;
}

API int32_t SetToolOffsetMill_QValue(int32_t chIndex, int32_t offsetIndex, int32_t Value)
{
    st_seti(F_TCM_Q, chIndex, offsetIndex, 0, 0, Value);
    return 1;
}

API int32_t GetToolOffsetMill_Comment(int32_t chIndex, int32_t offsetIndex, const wch **Value)
{
    if (Value) *Value = st_gets(F_TCM_COMMENT, chIndex, offsetIndex, 0, 0);
    return 1;
}

API int32_t SetToolOffsetMill_Comment(int32_t chIndex, int32_t offsetIndex, const wch *Value)
{
    st_sets(F_TCM_COMMENT, chIndex, offsetIndex, 0, 0, Value);
    return 1;
}

/* ======================================= tool compensation, turn (0 = OK) =============================== */

API int32_t GetToolOffsetTurn_Len(int32_t chIndex, int32_t offsetIndex, int32_t AxIndex, double *Value, int32_t iWear,
                                  int32_t iSecondTbl)
{
    if (Value) *Value = st_getd(F_TCT_LEN, chIndex, offsetIndex, AxIndex, (iWear != 0) | ((iSecondTbl != 0) << 1));
    return 0;
}

API int32_t SetToolOffsetTurn_Len(int32_t chIndex, int32_t offsetIndex, int32_t AxIndex, double Value, int32_t iWear,
                                  int32_t iSecondTbl)
{
    st_setd(F_TCT_LEN, chIndex, offsetIndex, AxIndex, (iWear != 0) | ((iSecondTbl != 0) << 1), Value);
    return 0;
}

API int32_t GetToolOffsetTurn_Rad(int32_t chIndex, int32_t offsetIndex, double *Value, int32_t iWear)
{
    if (Value) *Value = st_getd(F_TCT_RAD, chIndex, offsetIndex, iWear != 0, 0);
    return 0;
}

API int32_t SetToolOffsetTurn_Rad(int32_t chIndex, int32_t offsetIndex, double Value, int32_t iWear)
{
    st_setd(F_TCT_RAD, chIndex, offsetIndex, iWear != 0, 0, Value);
    return 0;
}

API int32_t GetToolOffsetTurn_QValue(int32_t chIndex, int32_t offsetIndex, int32_t *Value)
{
    if (Value) *Value = (int32_t)st_geti(F_TCT_Q, chIndex, offsetIndex, 0, 0);
    return 0;
}

/* the C# declaration passes the Q value as a double; it is read back as an int */
API int32_t SetToolOffsetTurn_QValue(int32_t chIndex, int32_t offsetIndex, double Value)
{
    st_seti(F_TCT_Q, chIndex, offsetIndex, 0, 0, (int64_t)Value);
    return 0;
}

API int32_t GetToolOffsetTurn_Comment(int32_t chIndex, int32_t offsetIndex, const wch **Value, int32_t iSecondTbl)
{
    if (Value) *Value = st_gets(F_TCT_COMMENT, chIndex, offsetIndex, iSecondTbl != 0, 0);
    return 0;
}

API int32_t SetToolOffsetTurn_Comment(int32_t chIndex, int32_t offsetIndex, const wch *Value, int32_t iSecondTbl)
{
    st_sets(F_TCT_COMMENT, chIndex, offsetIndex, iSecondTbl != 0, 0, Value);
    return 0;
}

API int32_t GetToolOffset_LoadErrors(int32_t iOffsetType, void *oReadError, void *oWriteError, int32_t iArrayLen)
{
    (void)iOffsetType;
    if (iArrayLen > 0) {
        if (oReadError) memset(oReadError, 0, (size_t)iArrayLen);
        if (oWriteError) memset(oWriteError, 0, (size_t)iArrayLen);
    }
    return 0;
}

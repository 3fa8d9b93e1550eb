/*
 * Stand-in for the CNC controller's real-time runtime DLLs (see nctrt.h); not the real controller.
 * Tool management (NCTrtTool): tool table, cartridge (magazine) table, pattern table, the summed life table
 * (computed from the tool table, one row per tool Id) and single-tool edit values.
 * Setters answer 1 when done, 0 for a row outside the table. Callers: AlnoTo/Direct/ToolManagement/ (the DLL classes).
 */
#include <stdlib.h>
#include <string.h>
#include "nctrt.h"

#define TOOL_ROWS 100
#define CART_ROWS 100
#define PATTERN_ROWS 32
#define USER_DOUBLES 8

typedef struct {
    int32_t id; wch *nick;
    uint32_t lifeCount, lifeMax, lifeNotice; int32_t lifeState;
    int32_t info, width, hindex, dindex, gindex, windex, speed, userBit;
    double feed; double user[USER_DOUBLES];
} tool_row;

static tool_row g_tool[TOOL_ROWS];
static struct { int32_t cart, pocket, toolRow; } g_cart[CART_ROWS];
static struct { uint8_t left, right, upper, lower, figure; } g_pat[PATTERN_ROWS];
static int32_t g_tbl_save;

static tool_row *row(int32_t n) { return (n >= 0 && n < TOOL_ROWS) ? &g_tool[n] : NULL; }

/* ======================================= tool table ===================================================== */

API int32_t getToolTableLength(void) { return TOOL_ROWS; }
API int32_t getNumbUsedUserData(void) { return USER_DOUBLES; }

#define TOOL_GET(NAME, FIELD, T) API T getToolRow_##NAME(int32_t n) { LOCK(); tool_row *r = row(n); T v = r ? (T)r->FIELD : 0; UNLOCK(); return v; }
#define TOOL_SET(NAME, FIELD, T) API int32_t setToolRow_##NAME(int32_t n, T data, int32_t UseMutex) \
    { (void)UseMutex; LOCK(); tool_row *r = row(n); if (r) r->FIELD = data; UNLOCK(); return r ? 1 : 0; }
#define TOOL_GS(NAME, FIELD, T, TG) TOOL_GET(NAME, FIELD, TG) TOOL_SET(NAME, FIELD, T)

TOOL_GS(Id, id, int32_t, int32_t)
TOOL_GS(LifeCount, lifeCount, uint32_t, uint32_t)
TOOL_GS(LifeMax, lifeMax, uint32_t, uint32_t)
TOOL_GS(LifeNotice, lifeNotice, uint32_t, uint32_t)
TOOL_GS(LifeState, lifeState, int32_t, int32_t)
TOOL_GS(Info, info, int32_t, int32_t)
TOOL_GS(Width, width, int32_t, int32_t)
TOOL_GS(Hindex, hindex, int32_t, int32_t)
TOOL_GS(Dindex, dindex, int32_t, int32_t)
TOOL_GS(Gindex, gindex, int32_t, int32_t)
TOOL_GS(Windex, windex, int32_t, int32_t)
TOOL_GS(SpindleSpeed, speed, int32_t, int32_t)
TOOL_GS(UserBit, userBit, int32_t, int32_t)

API void getToolRow_NickName(int32_t n, const wch **data)
{
    LOCK();
    tool_row *r = row(n);
    if (data) *data = (r && r->nick) ? r->nick : W_EMPTY;
    UNLOCK();
}

API int32_t setToolRow_NickName(int32_t n, const wch *data, int32_t UseMutex)
{
    (void)UseMutex;
    LOCK();
    tool_row *r = row(n);
    if (r) {
        /* the old name is kept until the next change, a reader may still hold it */
        static wch *old[TOOL_ROWS];
        free(old[n]);
        old[n] = r->nick;
        r->nick = w_dup(data ? data : W_EMPTY);
    }
    UNLOCK();
    return r ? 1 : 0;
}

API uint8_t getToolRow_FeedRate(int32_t n, double *oData)
{
    LOCK();
    tool_row *r = row(n);
    if (oData) *oData = r ? r->feed : 0;
    UNLOCK();
    return r ? 1 : 0;
}

API int32_t setToolRow_FeedRate(int32_t n, double iFeed, int32_t UseMutex)
{
    (void)UseMutex;
    LOCK();
    tool_row *r = row(n);
    if (r) r->feed = iFeed;
    UNLOCK();
    return r ? 1 : 0;
}

API int32_t getToolRow_UserDouble(int32_t n, int32_t iIndex, double *oData)
{
    LOCK();
    tool_row *r = row(n);
    int ok = r && iIndex >= 0 && iIndex < USER_DOUBLES;
    if (oData) *oData = ok ? r->user[iIndex] : 0;
    UNLOCK();
    return ok;
}

API int32_t setToolRow_UserDouble(int32_t n, int32_t iIndex, double iData, int32_t UseMutex)
{
    (void)UseMutex;
    LOCK();
    tool_row *r = row(n);
    int ok = r && iIndex >= 0 && iIndex < USER_DOUBLES;
    if (ok) r->user[iIndex] = iData;
    UNLOCK();
    return ok;
}

/* the cartridge place of a tool row: the cartridge row that holds it */
static int cart_of_tool(int32_t n)
{
    for (int i = 0; i < CART_ROWS; i++)
        if (g_cart[i].cart != 0 && g_cart[i].toolRow == n) return i;
    return -1;
}

API int32_t getToolRow_CartridgeId(int32_t n) { LOCK(); int i = cart_of_tool(n); int32_t v = i >= 0 ? g_cart[i].cart : 0; UNLOCK(); return v; }
API int32_t getToolRow_PotId(int32_t n) { LOCK(); int i = cart_of_tool(n); int32_t v = i >= 0 ? g_cart[i].pocket : 0; UNLOCK(); return v; }

API int32_t setToolRow_ClearTable(void)
{
    LOCK();
    for (int i = 0; i < TOOL_ROWS; i++) {
        free(g_tool[i].nick);
        memset(&g_tool[i], 0, sizeof g_tool[i]);
    }
    UNLOCK();
    return 1;
}

API int32_t setToolTblSave(void) { g_tbl_save = 1; return 1; }
API int32_t clrToolTblSave(void) { g_tbl_save = 0; return 1; }

/* loading tool and cartridge files is not part of this stand-in: no load errors */
API uint32_t initTools(const wch *iToolFileName, const wch *iCartFileName) { (void)iToolFileName; (void)iCartFileName; return 0; }

API uint32_t GetLoadErrors(uint32_t iToolsErrLen, uint64_t *oToolReadErr, uint64_t *oToolWriteErr,
                           uint32_t iPatternsErrLen, uint16_t *oPatternLoadErr, uint32_t iCartErrLen,
                           uint8_t *oCartLoadErr)
{
    for (uint32_t i = 0; i < iToolsErrLen; i++) {
        if (oToolReadErr) oToolReadErr[i] = 0;
        if (oToolWriteErr) oToolWriteErr[i] = 0;
    }
    for (uint32_t i = 0; i < iPatternsErrLen; i++)
        if (oPatternLoadErr) oPatternLoadErr[i] = 0;
    for (uint32_t i = 0; i < iCartErrLen; i++)
        if (oCartLoadErr) oCartLoadErr[i] = 0;
    return 0;
}

API uint32_t SaveLifeCntData(void) { return 0; }
API uint8_t getToolManagement_TMU(void) { return 0; }

/* ======================================= cartridge table ================================================ */

static int crow(int32_t n) { return n >= 0 && n < CART_ROWS; }

API int32_t getCartridgeTableLength(void) { return CART_ROWS; }
API int32_t getCartridgeSpSbyLength(void) { return 0; }
API int32_t getCartridgeStartOfSpCart(void) { return 0; }
API int32_t getCartridgeRow_RowId(int32_t n) { return crow(n) ? n : -1; }
API int32_t getCartridgeRow_CartridgeId(int32_t n) { return crow(n) ? g_cart[n].cart : 0; }
API int32_t getCartridgeRow_PocketId(int32_t n) { return crow(n) ? g_cart[n].pocket : 0; }
API int32_t getCartridgeRow_ToolRowId(int32_t n) { return crow(n) ? g_cart[n].toolRow : 0; }

/* pockets of cartridge n */
API int32_t getCartridgeLength(int32_t n)
{
    int32_t c = 0;
    LOCK();
    for (int i = 0; i < CART_ROWS; i++) if (g_cart[i].cart == n) c++;
    UNLOCK();
    return n == 0 ? 0 : c;
}

/* first and last row of a cartridge; 1 when the cartridge has rows */
API int32_t getCartridgeRow_CartIndex(int32_t iCartridge, int32_t *oStartIndex, int32_t *oEndIndex)
{
    int32_t s = -1, e = -1;
    LOCK();
    for (int i = 0; i < CART_ROWS && iCartridge != 0; i++)
        if (g_cart[i].cart == iCartridge) { if (s < 0) s = i; e = i; }
    UNLOCK();
    if (oStartIndex) *oStartIndex = s < 0 ? 0 : s;
    if (oEndIndex) *oEndIndex = e < 0 ? 0 : e;
    return s >= 0;
}

API int32_t getCartridgeRow_OSizePlace(int32_t iCartID, int32_t n, int32_t iWidth) { (void)iCartID; (void)n; (void)iWidth; return 0; }

#define CART_SET(NAME, FIELD) API int32_t setCartridgeRow_##NAME(int32_t n, int32_t data, int32_t UseMutex) \
    { (void)UseMutex; if (!crow(n)) return 0; LOCK(); g_cart[n].FIELD = data; UNLOCK(); return 1; }
CART_SET(CartridgeId, cart)
CART_SET(PocketId, pocket)
CART_SET(ToolRowId, toolRow)

API int32_t setCartridgeRow_ReIntiTable(void) { LOCK(); memset(g_cart, 0, sizeof g_cart); UNLOCK(); return 1; }

static int cart_place(int32_t cart, int32_t pot)
{
    for (int i = 0; i < CART_ROWS; i++)
        if (cart != 0 && g_cart[i].cart == cart && g_cart[i].pocket == pot) return i;
    return -1;
}

API int32_t setCartridgeRow_InsertTool(int32_t iCartridgeId, int32_t iPotId, int32_t iToolRowId, int32_t UseMutex)
{
    (void)UseMutex;
    LOCK();
    int i = cart_place(iCartridgeId, iPotId);
    if (i >= 0) g_cart[i].toolRow = iToolRowId;
    UNLOCK();
    return i >= 0;
}

/* the Id of the tool in a pocket */
API int32_t getCartridgeRow_ToolId(int32_t iCartridge, int32_t iPot)
{
    LOCK();
    int i = cart_place(iCartridge, iPot);
    tool_row *r = i >= 0 ? row(g_cart[i].toolRow) : NULL;
    int32_t v = r ? r->id : 0;
    UNLOCK();
    return v;
}

/* ======================================= pattern table ================================================== */

static int prow(int32_t i) { return i >= 0 && i < PATTERN_ROWS; }

API int32_t getPattern_TableLength(void) { return PATTERN_ROWS; }
API uint8_t getMatrixCartridgeUsed(void) { return 0; }

API int32_t getPattern_all(int32_t i, uint8_t *oLeftSize, uint8_t *oRightSize, uint8_t *oUpperSize, uint8_t *oLowerSize,
                           uint8_t *oFigureType)
{
    int ok = prow(i);
    LOCK();
    if (oLeftSize) *oLeftSize = ok ? g_pat[i].left : 0;
    if (oRightSize) *oRightSize = ok ? g_pat[i].right : 0;
    if (oUpperSize) *oUpperSize = ok ? g_pat[i].upper : 0;
    if (oLowerSize) *oLowerSize = ok ? g_pat[i].lower : 0;
    if (oFigureType) *oFigureType = ok ? g_pat[i].figure : 0;
    UNLOCK();
    return ok;
}

API int8_t getPattern_Left(int32_t i) { return prow(i) ? (int8_t)g_pat[i].left : 0; }
API int8_t getPattern_Right(int32_t i) { return prow(i) ? (int8_t)g_pat[i].right : 0; }

API int32_t setPattern_all(int32_t i, uint8_t iLeftSize, uint8_t iRightSize, uint8_t iUpperSize, uint8_t iLowerSize,
                           uint8_t iFigureType, int32_t UseMutex)
{
    (void)UseMutex;
    if (!prow(i)) return 0;
    LOCK();
    g_pat[i].left = iLeftSize; g_pat[i].right = iRightSize; g_pat[i].upper = iUpperSize;
    g_pat[i].lower = iLowerSize; g_pat[i].figure = iFigureType;
    UNLOCK();
    return 1;
}

#define PAT_SET(NAME, FIELD) API int32_t setPattern_##NAME(int32_t i, uint8_t v, int32_t UseMutex) \
    { (void)UseMutex; if (!prow(i)) return 0; LOCK(); g_pat[i].FIELD = v; UNLOCK(); return 1; }
PAT_SET(Left, left)
PAT_SET(Right, right)
PAT_SET(Upper, upper)
PAT_SET(Lower, lower)
PAT_SET(Figure, figure)

API int32_t setPattern_InitTable(void) { LOCK(); memset(g_pat, 0, sizeof g_pat); UNLOCK(); return 1; }

/* ======================================= summed life table ============================================== */

/* one row per tool Id (Id 0 = empty row), in order of first appearance in the tool table */
static int life_rows(int32_t *ids)
{
    int n = 0;
    for (int i = 0; i < TOOL_ROWS; i++) {
        int32_t id = g_tool[i].id, seen = 0;
        if (id == 0) continue;
        for (int j = 0; j < n; j++) if (ids[j] == id) { seen = 1; break; }
        if (!seen) ids[n++] = id;
    }
    return n;
}

static int life_id(int32_t i, int32_t *id)
{
    int32_t ids[TOOL_ROWS];
    int n = life_rows(ids);
    if (i < 0 || i >= n) return 0;
    *id = ids[i];
    return 1;
}

API int32_t getTotalLife_NumbUsedRow(void) { int32_t ids[TOOL_ROWS]; LOCK(); int n = life_rows(ids); UNLOCK(); return n; }
API int32_t getTotalLife_ToolTypeNumb(int32_t i) { int32_t id = 0; LOCK(); life_id(i, &id); UNLOCK(); return id; }

API int32_t getTotalLife_NumbOfTools(int32_t i)
{
    int32_t id, c = 0;
    LOCK();
    if (life_id(i, &id)) for (int k = 0; k < TOOL_ROWS; k++) if (g_tool[k].id == id) c++;
    UNLOCK();
    return c;
}

static int life_sum(int32_t i, int which, int64_t *oValue)
{
    int32_t id;
    int64_t s = 0;
    LOCK();
    int ok = life_id(i, &id);
    if (ok)
        for (int k = 0; k < TOOL_ROWS; k++)
            if (g_tool[k].id == id)
                s += which == 0 ? g_tool[k].lifeCount : which == 1 ? g_tool[k].lifeMax : g_tool[k].lifeNotice;
    UNLOCK();
    if (oValue) *oValue = s;
    return ok;
}

API int32_t getTotalLife_LifeCount(int32_t i, int64_t *oValue) { return life_sum(i, 0, oValue); }
API int32_t getTotalLife_LifeMax(int32_t i, int64_t *oValue) { return life_sum(i, 1, oValue); }
API int32_t getTotalLife_LifeNotice(int32_t i, int64_t *oValue) { return life_sum(i, 2, oValue); }

/* the highest life state among the tools of that Id */
API uint8_t getTotalLife_LifeState(int32_t i)
{
    int32_t id, st = 0;
    LOCK();
    if (life_id(i, &id))
        for (int k = 0; k < TOOL_ROWS; k++)
            if (g_tool[k].id == id && g_tool[k].lifeState > st) st = g_tool[k].lifeState;
    UNLOCK();
    return (uint8_t)st;
}

/* ======================================= single tool edit =============================================== */

/* values of the tool being edited, by data id; the int value is read back with gettestToolRow_dataInt */
API int32_t testToolRow_dataInt(int32_t dataId, int32_t data) { st_seti(F_TOOLTEST, dataId, 0, 0, 0, data); return 1; }
API int32_t testToolRow_dataUInt(int32_t dataId, uint32_t data) { st_seti(F_TOOLTEST, dataId, 0, 0, 0, data); return 1; }
API int32_t gettestToolRow_dataInt(int32_t dataId) { return (int32_t)st_geti(F_TOOLTEST, dataId, 0, 0, 0); }
API int32_t testToolRow_dataDouble(int32_t dataId, double data) { st_setd(F_TOOLTEST, dataId, 1, 0, 0, data); return 1; }
API int32_t testToolRow_dataString(const wch *data) { st_sets(F_TOOLTEST, -1, 2, 0, 0, data); return 1; }

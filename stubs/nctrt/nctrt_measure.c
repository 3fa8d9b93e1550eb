/*
 * Stand-in for the CNC controller's real-time runtime DLLs (see nctrt.h); not the real controller.
 * Axes (ObvoZaAx.dll, ObvoZa.dll) and spindles (NCTrtAx.dll): no drive is attached, so data reads zero and
 * a grid test ends at once. Callers: AlnoTo/Direct/Measure/AxesDLL.cs, SpindlesDLL.cs.
 */
#include <string.h>
#include "nctrt.h"

#define SZ_tAxData 176
#define SZ_tAxInfo 40
#define SZ_tSpData 176
#define GRID_TEST_END 0               /* Axes.GridTestStat.TestEnd */

API uint8_t GetAxData(void *p, int32_t AxNr) { (void)AxNr; if (p) memset(p, 0, SZ_tAxData); return 1; }

/* C# char return: the value fits either a one- or a two-byte reading */
API uint16_t GetAxInfo(void *p, int32_t AxNr) { (void)AxNr; if (p) memset(p, 0, SZ_tAxInfo); return 1; }

API uint8_t GetNDatPos(int64_t *pos, int32_t idx) { (void)idx; if (pos) *pos = 0; return 1; }
API uint8_t AskAxGridT(int32_t AxNr) { (void)AxNr; return 1; }

API int32_t GetAxGridT(int32_t AxNr, double *pos, double *imp)
{
    (void)AxNr;
    if (pos) *pos = 0;
    if (imp) *imp = 0;
    return GRID_TEST_END;
}

API uint8_t CancelAxGridT(int32_t AxNr) { (void)AxNr; return 1; }

API void ltestc(double *valuec, double *valuel, double *value3, int32_t id)
{
    (void)id;
    if (valuec) *valuec = 0;
    if (valuel) *valuel = 0;
    if (value3) *value3 = 0;
}

API uint8_t GetSpData(void *p, int32_t SpNr) { (void)SpNr; if (p) memset(p, 0, SZ_tSpData); return 1; }
API uint8_t AskSpGridT(int32_t AxNr) { (void)AxNr; return 1; }

API int32_t GetSpGridT(int32_t AxNr, double *pos, double *imp)
{
    (void)AxNr;
    if (pos) *pos = 0;
    if (imp) *imp = 0;
    return GRID_TEST_END;
}

API uint8_t CancelSpGridT(int32_t AxNr) { (void)AxNr; return 1; }

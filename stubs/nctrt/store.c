/*
 * Stand-in for the CNC controller's real-time runtime DLLs (see nctrt.h); not the real controller.
 * The device's memory: a keyed store for every Set/Get pair, UTF-16 helpers and the clock.
 */
#define _GNU_SOURCE
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include "nctrt.h"

pthread_mutex_t g_lock = PTHREAD_RECURSIVE_MUTEX_INITIALIZER_NP;

const wch W_EMPTY[1] = { 0 };

#define NBUCKETS 4096
static entry *buckets[NBUCKETS];

/* strings handed out by pointer (ref IntPtr) are freed late, so a caller still reading one is safe */
#define GRAVE 256
static void *grave[GRAVE];
static int grave_pos;

static void late_free(void *p)
{
    if (!p) return;
    free(grave[grave_pos]);
    grave[grave_pos] = p;
    grave_pos = (grave_pos + 1) % GRAVE;
}

static unsigned hash(const int32_t *k)
{
    uint32_t h = 2166136261u;
    for (int i = 0; i < 5; i++) { h ^= (uint32_t)k[i]; h *= 16777619u; }
    return h % NBUCKETS;
}

entry *st_find(int f, int a, int b, int c, int d, int create)
{
    int32_t k[5] = { f, a, b, c, d };
    unsigned h = hash(k);
    entry *e;
    LOCK();
    for (e = buckets[h]; e; e = e->next)
        if (memcmp(e->k, k, sizeof k) == 0) break;
    if (!e && create) {
        e = calloc(1, sizeof *e);
        memcpy(e->k, k, sizeof k);
        e->next = buckets[h];
        buckets[h] = e;
    }
    UNLOCK();
    return e;
}

void st_setd(int f, int a, int b, int c, int d, double v)
{
    LOCK();
    entry *e = st_find(f, a, b, c, d, 1);
    e->d = v; e->has_d = 1; e->has_i = 0;
    UNLOCK();
}

double st_getd(int f, int a, int b, int c, int d)
{
    double v = 0;
    LOCK();
    entry *e = st_find(f, a, b, c, d, 0);
    if (e) v = e->has_i ? (double)e->i : e->d;
    UNLOCK();
    return v;
}

void st_seti(int f, int a, int b, int c, int d, int64_t v)
{
    LOCK();
    entry *e = st_find(f, a, b, c, d, 1);
    e->i = v; e->has_i = 1; e->has_d = 0;
    UNLOCK();
}

int64_t st_geti(int f, int a, int b, int c, int d)
{
    int64_t v = 0;
    LOCK();
    entry *e = st_find(f, a, b, c, d, 0);
    if (e) v = e->has_d ? (int64_t)e->d : e->i;
    UNLOCK();
    return v;
}

void st_sets(int f, int a, int b, int c, int d, const wch *v)
{
    LOCK();
    entry *e = st_find(f, a, b, c, d, 1);
    late_free(e->s);
    e->s = w_dup(v ? v : W_EMPTY);
    UNLOCK();
}

const wch *st_gets(int f, int a, int b, int c, int d)
{
    const wch *v = W_EMPTY;
    LOCK();
    entry *e = st_find(f, a, b, c, d, 0);
    if (e && e->s) v = e->s;
    UNLOCK();
    return v;
}

uint8_t *st_blob(int f, int a, int b, int c, int d, size_t len)
{
    LOCK();
    entry *e = st_find(f, a, b, c, d, 1);
    if (e->bloblen < len) {
        e->blob = realloc(e->blob, len);
        memset(e->blob + e->bloblen, 0, len - e->bloblen);
        e->bloblen = len;
    }
    uint8_t *p = e->blob;
    UNLOCK();
    return p;
}

void st_clear_family(int f)
{
    LOCK();
    for (int h = 0; h < NBUCKETS; h++) {
        entry **pp = &buckets[h];
        while (*pp) {
            entry *e = *pp;
            if (e->k[0] == f) {
                *pp = e->next;
                late_free(e->s);
                free(e->blob);
                free(e);
            } else {
                pp = &e->next;
            }
        }
    }
    UNLOCK();
}

/* ---- UTF-16 ------------------------------------------------------------------------------------------- */

size_t w_len(const wch *s)
{
    size_t n = 0;
    if (s) while (s[n]) n++;
    return n;
}

wch *w_dup(const wch *s)
{
    size_t n = w_len(s);
    wch *r = malloc((n + 1) * sizeof(wch));
    if (n) memcpy(r, s, n * sizeof(wch));
    r[n] = 0;
    return r;
}

void w_ncpy(wch *dst, const wch *src, size_t cap)
{
    size_t i = 0;
    if (!dst || cap == 0) return;
    if (src) for (; i + 1 < cap && src[i]; i++) dst[i] = src[i];
    dst[i] = 0;
}

wch *w_from_ascii(const char *s)
{
    size_t n = strlen(s);
    wch *r = malloc((n + 1) * sizeof(wch));
    for (size_t i = 0; i <= n; i++) r[i] = (unsigned char)s[i];
    return r;
}

char *w_to_utf8(const wch *s)
{
    size_t n = w_len(s), o = 0;
    char *r = malloc(n * 3 + 1);
    for (size_t i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000) {
            c = 0x10000 + ((c - 0xD800) << 10) + (s[i + 1] - 0xDC00);
            i++;
        }
        if (c < 0x80) r[o++] = (char)c;
        else if (c < 0x800) { r[o++] = (char)(0xC0 | (c >> 6)); r[o++] = (char)(0x80 | (c & 0x3F)); }
        else if (c < 0x10000) {
            r[o++] = (char)(0xE0 | (c >> 12)); r[o++] = (char)(0x80 | ((c >> 6) & 0x3F));
            r[o++] = (char)(0x80 | (c & 0x3F));
        } else {
            r[o++] = (char)(0xF0 | (c >> 18)); r[o++] = (char)(0x80 | ((c >> 12) & 0x3F));
            r[o++] = (char)(0x80 | ((c >> 6) & 0x3F)); r[o++] = (char)(0x80 | (c & 0x3F));
        }
    }
    r[o] = 0;
    return r;
}

/* ---- clock -------------------------------------------------------------------------------------------- */

int64_t now_ms(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return (int64_t)ts.tv_sec * 1000 + ts.tv_nsec / 1000000;
}

int64_t now_filetime_utc(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_REALTIME, &ts);
    return ((int64_t)ts.tv_sec + 11644473600LL) * 10000000LL + ts.tv_nsec / 100;
}

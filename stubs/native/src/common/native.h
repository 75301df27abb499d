/* Stand-in for the runtime's native DLLs (not the runtime itself): shared helpers compiled into
   every stand-in library. Data comes from plain text files in the folder named by IGSS_DATA
   (see README: "native stand-in"). */
#ifndef NATIVE_H
#define NATIVE_H
#include <stdint.h>
#include <stdio.h>

#define EXPORT __attribute__((visibility("default")))
#define MAXF 24

typedef int32_t BOOL32;              /* Win32 BOOL as marshalled for a plain bool */

/* data folder */
const char *ddir(void);
const char *dpath(const char *name);          /* IGSS_DATA/name, static buffer (one per call site use) */
void copystr(char *dst, int size, const char *src);
const char *unixpath(const char *p);          /* backslashes -> '/', static buffer */

/* text tables: '|' separated, '#' comments; callback gets trimmed fields, returns 0 to stop */
typedef int (*linecb)(int n, char **f, void *ctx);
int readlines(const char *name, linecb cb, void *ctx);
int split(char *line, char **f, int max);
int64_t parse_time(const char *s);            /* "YYYY-MM-DD hh:mm:ss" UTC -> FILETIME, "" -> 0 */
void fmt_time(int64_t ft, char *buf);          /* FILETIME -> "YYYY-MM-DD hh:mm:ss" ("" for 0) */
long num(const char *s);                       /* decimal or 0x hex */
int64_t now_ft(void);

/* rewrites a table: cb returns 0 keep the line, 1 replace it by out, 2 drop it; append (if not
   NULL) is added as a last line; returns the number of lines replaced or dropped, -1 on error */
typedef int (*rewritecb)(int n, char **f, char *out, int outsize, void *ctx);
int rewrite(const char *name, rewritecb cb, void *ctx, const char *append);

/* oan of the object name@area in objects.txt, 0 when not found */
int obj_oan(const char *name, const char *area);

/* key=value file (system.txt) */
int sysval(const char *key, char *buf, int size);

/* ini store: section/item case-insensitive; file relative to the data folder */
int ini_get(const char *file, const char *sec, const char *item, char *buf, int size);
int ini_set(const char *file, const char *sec, const char *item, const char *val);

/* result cursors behind the reader handles */
uint32_t hnd_new(int recsize);
void *hnd_add(uint32_t h);                     /* appends a zeroed record, returns it */
void *hnd_get(uint32_t h);                     /* current record, NULL before first read */
void *hnd_ctx(uint32_t h, int size);           /* per-handle request area (zeroed at new) */
void hnd_reset(uint32_t h);                    /* drops records and marks "query again" */
int hnd_queried(uint32_t h, int set);
int hnd_next(uint32_t h);                      /* 1 record ready, 0 none left */
void hnd_free(uint32_t h);
void hnd_sort(uint32_t h, int (*cmp)(const void *, const void *));   /* stable */

/* shared memory block */
#define SHM_SIZE 65536
#define SHM_STATE 8
#define SHM_USERID 12
#define SHM_USERNAME 16
#define SHM_OPTIONS 48
#define SHM_ANALYZER 320
#define SHM_APPSTATUS 1024
#define APPSTATUS_SIZE 140
unsigned char *shm(void);
#endif

/* Stand-in for the runtime's native DLLs (not the runtime itself): shared helpers compiled into
   every stand-in library: data folder, text tables, ini store, reader cursors, shared memory. */
#define _GNU_SOURCE
#include "native.h"
#include <ctype.h>
#include <pthread.h>
#include <fcntl.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/mman.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

const char *ddir(void)
{
	const char *d = getenv("IGSS_DATA");
	return d && *d ? d : ".";
}

const char *dpath(const char *name)
{
	static __thread char buf[4][1024];
	static __thread int i;
	char *b = buf[i++ & 3];
	snprintf(b, 1024, "%s/%s", ddir(), name);
	return b;
}

void copystr(char *dst, int size, const char *src)
{
	if (!dst || size <= 0) return;
	snprintf(dst, size, "%s", src ? src : "");
}

const char *unixpath(const char *p)
{
	static __thread char buf[2][1024];
	static __thread int i;
	char *b = buf[i++ & 1], *c;
	copystr(b, 1024, p);
	for (c = b; *c; c++) if (*c == '\\') *c = '/';
	return b;
}

static char *trim(char *s)
{
	char *e;
	while (isspace((unsigned char)*s)) s++;
	e = s + strlen(s);
	while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
	return s;
}

int split(char *line, char **f, int max)
{
	int n = 0;
	char *p = line;
	while (n < max) {
		char *q = strchr(p, '|');
		if (q) *q = 0;
		f[n++] = trim(p);
		if (!q) break;
		p = q + 1;
	}
	return n;
}

int readlines(const char *name, linecb cb, void *ctx)
{
	char line[8192], *f[MAXF];
	FILE *fp = fopen(dpath(name), "r");
	if (!fp) return 0;
	while (fgets(line, sizeof line, fp)) {
		char *t = trim(line);
		int n;
		if (!*t || *t == '#') continue;
		n = split(t, f, MAXF);
		while (n < MAXF) f[n++] = "";
		if (!cb(n, f, ctx)) break;
	}
	fclose(fp);
	return 1;
}

int rewrite(const char *name, rewritecb cb, void *ctx, const char *append)
{
	char line[8192], copy[8192], out[8192], *f[MAXF], tmp[1100];
	int hits = 0;
	FILE *in = fopen(dpath(name), "r"), *o;
	snprintf(tmp, sizeof tmp, "%s.tmp", dpath(name));
	o = fopen(tmp, "w");
	if (!o) { if (in) fclose(in); return -1; }
	while (in && fgets(line, sizeof line, in)) {
		char *t;
		int n, r = 0;
		copystr(copy, sizeof copy, line);
		t = trim(copy);
		if (*t && *t != '#' && cb) {
			n = split(t, f, MAXF);
			while (n < MAXF) f[n++] = "";
			r = cb(n, f, out, sizeof out, ctx);
		}
		if (r) hits++;
		if (r == 1) fprintf(o, "%s\n", out);
		else if (r == 0) {
			fputs(line, o);
			if (line[strlen(line) - 1] != '\n') fputc('\n', o);
		}
	}
	if (append) fprintf(o, "%s\n", append);
	if (in) fclose(in);
	fclose(o);
	return rename(tmp, dpath(name)) == 0 ? hits : -1;
}

#define EPOCH_DIFF 11644473600LL

int64_t parse_time(const char *s)
{
	struct tm tm = {0};
	if (!s || sscanf(s, "%d-%d-%d %d:%d:%d", &tm.tm_year, &tm.tm_mon, &tm.tm_mday,
			&tm.tm_hour, &tm.tm_min, &tm.tm_sec) < 3)
		return 0;
	tm.tm_year -= 1900;
	tm.tm_mon -= 1;
	return ((int64_t)timegm(&tm) + EPOCH_DIFF) * 10000000LL;
}

void fmt_time(int64_t ft, char *buf)
{
	time_t t;
	struct tm tm;
	if (ft <= 0) { *buf = 0; return; }
	t = (time_t)(ft / 10000000LL - EPOCH_DIFF);
	gmtime_r(&t, &tm);
	strftime(buf, 32, "%Y-%m-%d %H:%M:%S", &tm);
}

long num(const char *s)
{
	return s && *s ? strtol(s, NULL, 0) : 0;
}

int64_t now_ft(void)
{
	struct timespec ts;
	clock_gettime(CLOCK_REALTIME, &ts);
	return ((int64_t)ts.tv_sec + EPOCH_DIFF) * 10000000LL + ts.tv_nsec / 100;
}

struct oanctx { const char *name, *area; int oan; };
static int oan_line(int n, char **f, void *c)
{
	struct oanctx *x = c;
	(void)n;
	if (strcasecmp(f[2], x->name) || strcasecmp(f[1], x->area)) return 1;
	x->oan = (int)num(f[0]);
	return 0;
}

int obj_oan(const char *name, const char *area)
{
	struct oanctx x = { name ? name : "", area ? area : "", 0 };
	readlines("objects.txt", oan_line, &x);
	return x.oan;
}

int sysval(const char *key, char *buf, int size)
{
	char line[1024];
	int found = 0;
	FILE *fp = fopen(dpath("system.txt"), "r");
	copystr(buf, size, "");
	if (!fp) return 0;
	while (!found && fgets(line, sizeof line, fp)) {
		char *eq = strchr(line, '='), *t = trim(line);
		if (*t == '#' || !eq) continue;
		*eq = 0;
		if (!strcasecmp(trim(t), key)) {
			copystr(buf, size, trim(eq + 1));
			found = 1;
		}
	}
	fclose(fp);
	return found;
}

/* ini store */
static char *slurp(const char *path)
{
	FILE *fp = fopen(path, "r");
	long n;
	char *b;
	if (!fp) return strdup("");
	fseek(fp, 0, SEEK_END);
	n = ftell(fp);
	rewind(fp);
	b = malloc(n + 1);
	n = (long)fread(b, 1, n, fp);
	b[n] = 0;
	fclose(fp);
	return b;
}

/* finds the item line of sec/item; returns its start, sets the value start and end; or NULL with *secend
   set to the end of the section (or NULL when the section is missing) */
static char *ini_find(char *b, const char *sec, const char *item, char **valp, char **endp, char **secend)
{
	char *p = b, *in = NULL;
	size_t il = strlen(item);
	*secend = NULL;
	while (*p) {
		char *e = strchr(p, '\n');
		char *ln = p, *next = e ? e + 1 : p + strlen(p);
		while (*ln == ' ' || *ln == '\t') ln++;
		if (*ln == '[') {
			char *c = strchr(ln, ']');
			in = NULL;
			if (c && (size_t)(c - ln - 1) == strlen(sec) && !strncasecmp(ln + 1, sec, c - ln - 1)) {
				in = ln;
				*secend = next;
			}
		} else if (in) {
			if (!strncasecmp(ln, item, il) && ln[il] == '=') {
				*valp = ln + il + 1;
				*endp = e ? e : next;
				return p;
			}
			if (*ln && *ln != '\r' && *ln != '\n') *secend = next;
		}
		p = next;
	}
	return NULL;
}

int ini_get(const char *file, const char *sec, const char *item, char *buf, int size)
{
	char *b = slurp(dpath(file)), *v, *e, *se;
	int ok = 0;
	if (sec && item && ini_find(b, sec, item, &v, &e, &se)) {
		while (e > v && (e[-1] == '\r')) e--;
		*e = 0;
		copystr(buf, size, v);
		ok = 1;
	}
	free(b);
	return ok;
}

int ini_set(const char *file, const char *sec, const char *item, const char *val)
{
	char *b = slurp(dpath(file)), *v, *e, *se, *start;
	FILE *fp;
	if (!sec || !item) { free(b); return 0; }
	start = ini_find(b, sec, item, &v, &e, &se);
	fp = fopen(dpath(file), "w");
	if (!fp) { free(b); return 0; }
	if (start) {                                   /* replace the value */
		fwrite(b, 1, v - b, fp);
		fputs(val ? val : "", fp);
		fputs(e, fp);
	} else if (se) {                               /* append to the section */
		fwrite(b, 1, se - b, fp);
		if (se > b && se[-1] != '\n') fputc('\n', fp);
		fprintf(fp, "%s=%s\n", item, val ? val : "");
		fputs(se, fp);
	} else {                                       /* new section */
		fputs(b, fp);
		if (*b && b[strlen(b) - 1] != '\n') fputc('\n', fp);
		fprintf(fp, "[%s]\n%s=%s\n", sec, item, val ? val : "");
	}
	fclose(fp);
	free(b);
	return 1;
}

/* reader cursors */
#define MAXH 256
static struct hnd {
	int used, recsize, count, cur, queried;
	char *recs;
	char ctx[8192];
} H[MAXH];

static struct hnd *hp(uint32_t h)
{
	return h >= 1 && h < MAXH && H[h].used ? &H[h] : NULL;
}

static pthread_mutex_t hlock = PTHREAD_MUTEX_INITIALIZER;

uint32_t hnd_new(int recsize)
{
	uint32_t i, h = 0;
	pthread_mutex_lock(&hlock);
	for (i = 1; i < MAXH && !h; i++)
		if (!H[i].used) {
			memset(&H[i], 0, sizeof H[i]);
			H[i].used = 1;
			H[i].recsize = recsize;
			h = i;
		}
	pthread_mutex_unlock(&hlock);
	return h;
}

void *hnd_add(uint32_t h)
{
	struct hnd *x = hp(h);
	if (!x) return NULL;
	if (x->count % 64 == 0) x->recs = realloc(x->recs, (size_t)(x->count + 64) * x->recsize);
	memset(x->recs + (size_t)x->count * x->recsize, 0, x->recsize);
	return x->recs + (size_t)x->recsize * x->count++;
}

void *hnd_get(uint32_t h)
{
	struct hnd *x = hp(h);
	return x && x->cur > 0 && x->cur <= x->count ? x->recs + (size_t)(x->cur - 1) * x->recsize : NULL;
}

void *hnd_ctx(uint32_t h, int size)
{
	struct hnd *x = hp(h);
	return x && size <= (int)sizeof x->ctx ? x->ctx : NULL;
}

void hnd_reset(uint32_t h)
{
	struct hnd *x = hp(h);
	if (!x) return;
	x->count = x->cur = x->queried = 0;
}

int hnd_queried(uint32_t h, int set)
{
	struct hnd *x = hp(h);
	int was = x ? x->queried : 1;
	if (x && set) x->queried = 1;
	return was;
}

int hnd_next(uint32_t h)
{
	struct hnd *x = hp(h);
	if (!x || x->cur >= x->count) return 0;
	x->cur++;
	return 1;
}

void hnd_free(uint32_t h)
{
	struct hnd *x = hp(h);
	if (!x) return;
	free(x->recs);
	x->recs = NULL;
	x->used = 0;
}

void hnd_sort(uint32_t h, int (*cmp)(const void *, const void *))
{
	struct hnd *x = hp(h);
	char *t;
	int i, j, n = x ? x->recsize : 0;
	if (!x || x->count < 2) return;
	t = malloc(n);
	for (i = 1; i < x->count; i++) {          /* insertion sort: the files are nearly sorted */
		memcpy(t, x->recs + (size_t)i * n, n);
		for (j = i; j > 0 && cmp(x->recs + (size_t)(j - 1) * n, t) > 0; j--)
			memcpy(x->recs + (size_t)j * n, x->recs + (size_t)(j - 1) * n, n);
		memcpy(x->recs + (size_t)j * n, t, n);
	}
	free(t);
}

/* shared memory: one POSIX shm object per data folder; a process that moves to another data
   folder maps that folder's block (the old mapping stays valid for pointers already handed out) */
unsigned char *shm(void)
{
	static unsigned char *base;
	static char mapped[4096], dir[4096];
	char name[64], rp[4096], v[64];
	unsigned h = 5381;
	const char *p;
	int fd;
	struct stat st;
	unsigned char *b;
	if (base && !strcmp(ddir(), dir)) return base;
	copystr(dir, sizeof dir, ddir());
	if (!realpath(dir, rp)) copystr(rp, sizeof rp, dir);
	if (base && !strcmp(rp, mapped)) return base;
	for (p = rp; *p; p++) h = h * 33 + (unsigned char)*p;
	snprintf(name, sizeof name, "/igss9-%u-%08x", (unsigned)getuid(), h);
	fd = shm_open(name, O_RDWR | O_CREAT, 0600);
	if (fd < 0) return NULL;
	if (fstat(fd, &st) == 0 && st.st_size < SHM_SIZE && ftruncate(fd, SHM_SIZE) != 0) {
		close(fd);
		return NULL;
	}
	b = mmap(NULL, SHM_SIZE, PROT_READ | PROT_WRITE, MAP_SHARED, fd, 0);
	close(fd);
	if (b == MAP_FAILED) return NULL;
	base = b;
	copystr(mapped, sizeof mapped, rp);
	/* header refreshed from the data folder, keeping the analysis bit that a running analyzer
	   set; the licence block is always a demo installation */
	memcpy(base, "IGSSSHM", 8);
	sysval("state", v, sizeof v);
	*(uint32_t *)(base + SHM_STATE) = (uint32_t)num(v) | 0x80 | (*(uint32_t *)(base + SHM_STATE) & 0x8000);
	*(uint32_t *)(base + SHM_OPTIONS) = 1;
	*(uint32_t *)(base + SHM_OPTIONS + 4) = 0;
	*(uint32_t *)(base + SHM_OPTIONS + 8) = 0;
	*(uint32_t *)(base + SHM_OPTIONS + 12) = 50;
	memset(base + SHM_OPTIONS + 16, 0, 256);
	return base;
}

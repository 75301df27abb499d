/* Part of the stand-in for the runtime's data client DLL (IGSSdataClient9), not the runtime
   itself: the readers that only the managed core library (011) calls -- the configuration's
   elements (CGetElmData), logged values (CGetLogData) and the files stored on the server under
   their own names (CGetGenFileData). Data: objects.txt, areas.txt, bcl.txt, logvalues.txt and
   the folder genfiles/ of IGSS_DATA. Records are laid out at the offsets the managed readers read;
   readNextRecord (readers.c) moves their cursors. */
#include "../common/native.h"
#include <dirent.h>
#include <math.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <unistd.h>

#define W32(p, o, v) do { int32_t _v = (int32_t)(v); memcpy((char *)(p) + (o), &_v, 4); } while (0)
#define W64(p, o, v) do { int64_t _v = (int64_t)(v); memcpy((char *)(p) + (o), &_v, 8); } while (0)
#define WDB(p, o, v) do { double _v = (v); memcpy((char *)(p) + (o), &_v, 8); } while (0)

/* ETYPE bits of the managed library */
enum { ET_ANA = 0x01, ET_DIG = 0x02, ET_CNT = 0x04, ET_TAB = 0x08, ET_STR = 0x10, ET_AREA = 0x20, ET_TYPE = 0x40 };

static int etype(const char *name)
{
	static const struct { const char *n; int t; } T[] = {
		{ "ANALOG", ET_ANA }, { "DIGITAL", ET_DIG }, { "COUNTER", ET_CNT }, { "TABLE", ET_TAB }, { "STRING", ET_STR },
		{ "TDIG", ET_DIG | ET_TYPE } };
	unsigned i;
	for (i = 0; i < sizeof T / sizeof T[0]; i++)
		if (!strcasecmp(T[i].n, name)) return T[i].t;
	return 0;
}

static uint32_t open_h(int recsize, int *rc)
{
	struct stat st;
	uint32_t h = 0;
	if (stat(ddir(), &st) == 0 && S_ISDIR(st.st_mode)) h = hnd_new(recsize);
	if (rc) *rc = h ? 0 : 1;
	return h;
}

/* the cursor area of a handle starts with the function that runs its query (see readers.c) */
struct runq { int (*run)(uint32_t h, void *q); };

/* ---------- elements: 2216-byte records ---------- */
#define ELMREC 2216
#define TXTMAX 32				/* state / command text slots of a digital type, 32 bytes each */
struct elmctx { uint32_t h; };

struct findctx { const char *name; int key, val; };
static int area_line(int n, char **f, void *c)
{
	struct findctx *x = c;
	(void)n;
	if (strcasecmp(f[1], x->name)) return 1;
	x->val = (int)num(f[0]);
	return 0;
}
static int area_no(const char *name)
{
	struct findctx x = { name, 0, 0 };
	readlines("areas.txt", area_line, &x);
	return x.val;
}

struct drmctx { int oan, mask; };
static int drm_line(int n, char **f, void *c)
{
	struct drmctx *x = c;
	(void)n;
	if (num(f[1]) == x->oan && num(f[3]) >= 0 && num(f[3]) < 31) x->mask |= 1 << num(f[3]);
	return 1;
}

static int logged_line(int n, char **f, void *c)
{
	struct drmctx *x = c;
	if (n > 1 && num(f[1]) == x->oan) x->mask = 1;
	return 1;
}

static int elm_area(int n, char **f, void *c)
{
	unsigned char *r = hnd_add(((struct elmctx *)c)->h);
	(void)n;
	W32(r, 0, num(f[0]));
	W32(r, 4, ET_AREA);
	W32(r, 8, num(f[0]));			/* an area lies in itself */
	copystr((char *)r + 20, 32, f[1]);
	copystr((char *)r + 52, 80, n > 2 ? f[2] : "");
	return 1;
}

/* "ix=text,ix=text" into the text slots at off; @cntoff = highest ix + 1 */
static void elm_texts(unsigned char *r, int cntoff, int off, const char *list)
{
	char buf[1024], *p, *q;
	int cnt = 0, ix;
	copystr(buf, sizeof buf, list);
	for (p = strtok_r(buf, ",", &q); p; p = strtok_r(NULL, ",", &q)) {
		char *eq = strchr(p, '=');
		if (!eq || (ix = (int)num(p)) < 0 || ix >= TXTMAX) continue;
		copystr((char *)r + off + 32 * ix, 32, eq + 1);
		if (ix >= cnt) cnt = ix + 1;
	}
	W32(r, cntoff, cnt);
}

static int elm_obj(int n, char **f, void *c)
{
	unsigned char *r = hnd_add(((struct elmctx *)c)->h);
	struct drmctx d = { (int)num(f[0]), 0 };
	int atoms = 1;
	const char *p;
	W32(r, 0, num(f[0]));
	W32(r, 4, etype(f[3]));
	W32(r, 8, area_no(f[1]));
	copystr((char *)r + 20, 32, f[2]);
	copystr((char *)r + 52, 80, n > 4 ? f[4] : "");
	if (n > 5) for (p = f[5]; (p = strchr(p, ',')); p++) atoms++;
	W32(r, 152, atoms);
	W32(r, 12, num(f[6]));			/* typix: the oan of the object's type element */
	elm_texts(r, 160, 168, f[7]);		/* a type's state texts */
	elm_texts(r, 164, 168 + 32 * TXTMAX, f[8]);	/* and command texts */
	copystr((char *)r + 132, 16, f[9]);	/* unit */
	W32(r, 148, num(f[10]));		/* decimals */
	readlines("bcl.txt", drm_line, &d);
	W32(r, 156, d.mask);
	if (!d.mask) {				/* logged when it has reduced data or logged values */
		struct drmctx l = { d.oan, 0 };
		readlines("logvalues.txt", logged_line, &l);
		W32(r, 16, l.mask != 0);
	} else W32(r, 16, 1);
	return 1;
}

static int elm_run(uint32_t h, void *q)
{
	struct elmctx x = { h };
	(void)q;
	readlines("areas.txt", elm_area, &x);
	readlines("objects.txt", elm_obj, &x);
	return 1;
}

EXPORT uint32_t initGetElmData(const char *s, int remote, int *rc)
{
	uint32_t h = open_h(ELMREC, rc);
	(void)s; (void)remote;
	if (h) ((struct runq *)hnd_ctx(h, sizeof(struct runq)))->run = elm_run;
	return h;
}
EXPORT void *getCurElmRec(uint32_t h) { return hnd_get(h); }
EXPORT void closeGetElmData(uint32_t h) { hnd_free(h); }

/* ---------- logged values: 368-byte records ---------- */
#define LOGREC 368
enum { RQ_VALUE = 1, RQ_PREVVALUE = 2, RQ_ALLLOGVALS = 4 };
struct logreq { int oan, atom, flags, anyatom; };	/* anyatom: the object lists one atom */
struct logq {
	int (*run)(uint32_t h, void *q);
	int n;
	int64_t t0, t1;
	struct logreq r[200];
};

struct prev { int oan, atom, has; unsigned char rec[LOGREC]; };
struct logctx { uint32_t h; struct logq *q; struct prev *prev; int nprev; };

static int type_line(int n, char **f, void *c)
{
	struct findctx *x = c;
	(void)n;
	if (num(f[0]) != x->key) return 1;
	x->val = etype(f[3]);
	return 0;
}
static int obj_type(int oan)
{
	struct findctx x = { NULL, oan, 0 };
	readlines("objects.txt", type_line, &x);
	return x.val;
}

/* whether the object lists one atom in objects.txt (an analog's value, a counter's count) */
static int one_line(int n, char **f, void *c)
{
	struct findctx *x = c;
	if (num(f[0]) != x->key) return 1;
	x->val = n <= 5 || !strchr(f[5], ',');
	return 0;
}
static int one_atom(int oan)
{
	struct findctx x = { NULL, oan, 0 };
	readlines("objects.txt", one_line, &x);
	return x.val;
}

static void log_rec(unsigned char *r, char **f, int n, int atom)
{
	int oan = (int)num(f[1]), type = obj_type(oan);
	W32(r, 0, oan);
	W32(r, 4, atom);
	W32(r, 8, type);
	W32(r, 12, 1);
	W64(r, 16, parse_time(f[0]));
	W32(r, 24, (uint32_t)strtoul(f[4], NULL, 0));
	WDB(r, 32, *f[3] ? atof(f[3]) : NAN);
	copystr((char *)r + 112, 256, n > 5 ? f[5] : "");
}

/* the next request from i on that a line answers: -1 none. An object that lists one atom logs
   that atom alone and answers a request on any atom; a digital's atoms and a table's entries
   answer their own index only. */
static int log_match(struct logq *q, int i, int oan, int atom)
{
	for (; i < q->n; i++)
		if ((q->r[i].oan == 0 && (q->r[i].flags & RQ_ALLLOGVALS)) ||
		    (q->r[i].oan == oan && (q->r[i].atom == atom || q->r[i].anyatom)))
			return i;
	return -1;
}

static int log_line(int n, char **f, void *c)
{
	struct logctx *x = c;
	int oan = (int)num(f[1]), lineatom = (int)num(f[2]), atom, i = -1, k;
	int64_t t = parse_time(f[0]);
	while ((i = log_match(x->q, i + 1, oan, lineatom)) >= 0) {
		atom = x->q->r[i].oan ? x->q->r[i].atom : lineatom;	/* the atom asked, or the line's */
		if (t < x->q->t0) {
			/* keeps the latest value before the interval of each object and atom */
			if (!(x->q->r[i].flags & (RQ_PREVVALUE | RQ_ALLLOGVALS))) continue;
			for (k = 0; k < x->nprev && !(x->prev[k].oan == oan && x->prev[k].atom == atom); k++) ;
			if (k == x->nprev) {
				if (x->nprev >= 1000) continue;
				x->nprev++;
			}
			x->prev[k].oan = oan; x->prev[k].atom = atom; x->prev[k].has = x->q->r[i].flags & RQ_ALLLOGVALS ? 2 : 1;
			log_rec(x->prev[k].rec, f, n, atom);
			continue;
		}
		if (x->q->t1 && t >= x->q->t1) return 1;	/* an interval holds its start, not its end */
		log_rec(hnd_add(x->h), f, n, atom);
	}
	return 1;
}

static int log_run(uint32_t h, void *qv)
{
	struct logq *q = qv;
	struct logctx y = { hnd_new(LOGREC), q, calloc(1000, sizeof(struct prev)), 0 };
	int k;
	/* previous values first: with ALLLOGVALS they are the state at the start (time zero) */
	readlines("logvalues.txt", log_line, &y);
	for (k = 0; k < y.nprev; k++) {
		unsigned char *r = hnd_add(h);
		memcpy(r, y.prev[k].rec, LOGREC);
		if (y.prev[k].has == 2) W64(r, 16, 0);
	}
	if (y.h) {
		/* the interval's own values, in file order */
		while (hnd_next(y.h)) memcpy(hnd_add(h), hnd_get(y.h), LOGREC);
		hnd_free(y.h);
	}
	free(y.prev);
	return 1;
}

EXPORT uint32_t initGetLogData(const char *s, int remote, int *rc)
{
	uint32_t h = open_h(LOGREC, rc);
	(void)s; (void)remote;
	if (h) ((struct logq *)hnd_ctx(h, sizeof(struct logq)))->run = log_run;
	return h;
}
EXPORT char AddLogRequest(uint32_t h, int oan, int atom, int require, int *rc)
{
	struct logq *q = hnd_ctx(h, sizeof(struct logq));
	if (!q || q->n >= 200) { if (rc) *rc = -1; return 0; }
	q->r[q->n].oan = oan; q->r[q->n].atom = atom; q->r[q->n].anyatom = one_atom(oan); q->r[q->n++].flags = require;
	hnd_reset(h);
	if (rc) *rc = 0;
	return 1;
}
EXPORT char SetLogInterval(uint32_t h, int64_t t0, int64_t t1)
{
	struct logq *q = hnd_ctx(h, sizeof(struct logq));
	if (!q || t1 < t0) return 0;
	q->t0 = t0; q->t1 = t1;
	hnd_reset(h);
	return 1;
}
EXPORT void *getCurLogRec(uint32_t h) { return hnd_get(h); }
EXPORT void closeGetLogData(uint32_t h) { hnd_free(h); }

/* ---------- files stored under their own names: IGSS_DATA/genfiles/<name> ---------- */
static const char *gpath(const char *name)
{
	static __thread char b[1024];
	const char *base = strrchr(unixpath(name), '/');
	mkdir(dpath("genfiles"), 0755);
	snprintf(b, sizeof b, "%s/%s", dpath("genfiles"), base ? base + 1 : unixpath(name));
	return b;
}

static int copyfile(const char *from, const char *to)
{
	FILE *in = fopen(from, "rb"), *out;
	char buf[8192];
	size_t n;
	if (!in) return 0;
	out = fopen(to, "wb");
	if (!out) { fclose(in); return 0; }
	while ((n = fread(buf, 1, sizeof buf, in)) > 0) fwrite(buf, 1, n, out);
	fclose(in);
	return fclose(out) == 0;
}

static char res(int *rc, int ok) { if (rc) *rc = ok ? 0 : -1; return (char)ok; }

EXPORT uint32_t initGetGenFileData(const char *s, int remote, int *rc) { (void)s; (void)remote; return open_h(256, rc); }
EXPORT void closeGetGenFileData(uint32_t h) { hnd_free(h); }
EXPORT void *getCurGenFileRec(uint32_t h) { return hnd_get(h); }

EXPORT char requestGenFileList(uint32_t h, const char *ext, int *rc)
{
	DIR *d;
	struct dirent *e;
	if (!hnd_ctx(h, 1)) return res(rc, 0);
	hnd_reset(h);
	if (!(d = opendir(dpath("genfiles")))) return res(rc, 1);
	while ((e = readdir(d))) {
		const char *dot = strrchr(e->d_name, '.');
		if (e->d_name[0] == '.' || (ext && *ext && (!dot || strcasecmp(dot + 1, ext)))) continue;
		copystr(hnd_add(h), 256, e->d_name);
	}
	closedir(d);
	return res(rc, 1);
}

EXPORT char getGenFile(uint32_t h, const char *name, const char *dest, int *rc)
{
	char to[1024];
	(void)h;
	copystr(to, sizeof to, unixpath(dest));
	return res(rc, copyfile(gpath(name), to));
}
EXPORT char putGenFile(uint32_t h, const char *name, const char *src, int *rc)
{
	char to[1024];
	(void)h;
	copystr(to, sizeof to, gpath(name));
	return res(rc, copyfile(unixpath(src), to));
}
EXPORT char deleteGenFile(uint32_t h, const char *name, int *rc) { (void)h; return res(rc, unlink(gpath(name)) == 0); }
EXPORT char renameGenFile(uint32_t h, const char *from, const char *to, int *rc)
{
	char a[1024];
	(void)h;
	copystr(a, sizeof a, gpath(from));
	return res(rc, rename(a, gpath(to)) == 0);
}
EXPORT char getGenFileInfo(uint32_t h, const char *name, int64_t *ft, int64_t *size, int *rc)
{
	struct stat st;
	(void)h;
	if (stat(gpath(name), &st) != 0) return res(rc, 0);
	*ft = ((int64_t)st.st_mtim.tv_sec + 11644473600LL) * 10000000LL + st.st_mtim.tv_nsec / 100;
	*size = st.st_size;
	return res(rc, 1);
}
EXPORT char reserveGenFile(uint32_t h, const char *name, int *existed, int *rc)
{
	struct stat st;
	FILE *f;
	(void)h;
	*existed = stat(gpath(name), &st) == 0;
	if (!*existed && (f = fopen(gpath(name), "wb"))) fclose(f);
	return res(rc, 1);
}

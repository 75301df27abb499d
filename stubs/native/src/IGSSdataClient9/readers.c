/* Stand-in for the runtime's data client DLL (IGSSdataClient9): the data server is not rebuilt.
   Every reader answers from the text files of the IGSS_DATA folder, filtered by the requests and
   the interval the caller set (formats: README, "native stand-in"). Records are laid out at the
   byte offsets that 011's CGet*Data classes read. */
#include "../common/native.h"
#include <math.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>

#define W32(p, o, v) do { int32_t _v = (int32_t)(v); memcpy((char *)(p) + (o), &_v, 4); } while (0)
#define W64(p, o, v) do { int64_t _v = (int64_t)(v); memcpy((char *)(p) + (o), &_v, 8); } while (0)
#define WDB(p, o, v) do { double _v = (v); memcpy((char *)(p) + (o), &_v, 8); } while (0)
#define WS(p, o, n, s) copystr((char *)(p) + (o), (n), (s))

enum { CRC_OK = 0, CRC_FAILED = 1 };
enum { RS_NODATA = 0, RS_OK = 1, RS_FAILED = 2 };

struct req { int oan, ix, drm, flags; };
struct q {
	int (*run)(uint32_t h, struct q *q);
	int n, flags, kind;
	int64_t t0, t1;
	struct req r[256];
};

static struct q *Q(uint32_t h) { return hnd_ctx(h, sizeof(struct q)); }

static uint32_t open_reader(int recsize, int (*run)(uint32_t, struct q *), int kind, int *rc)
{
	struct stat st;
	uint32_t h = 0;
	if (stat(ddir(), &st) == 0 && S_ISDIR(st.st_mode)) h = hnd_new(recsize);
	if (h) {
		Q(h)->run = run;
		Q(h)->kind = kind;
	}
	if (rc) *rc = h ? CRC_OK : CRC_FAILED;
	return h;
}

static char set_rc(int *rc, int v) { if (rc) *rc = v; return v == 0; }

static int add_req(uint32_t h, int oan, int ix, int drm, int flags, int *rc)
{
	struct q *q = Q(h);
	if (!q || q->n >= 256) return set_rc(rc, -1);
	q->r[q->n].oan = oan;
	q->r[q->n].ix = ix;
	q->r[q->n].drm = drm;
	q->r[q->n++].flags = flags;
	hnd_reset(h);
	return set_rc(rc, 0);
}

static char set_interval(uint32_t h, int64_t t0, int64_t t1, int flags)
{
	struct q *q = Q(h);
	if (!q || t1 < t0) return 0;
	q->t0 = t0;
	q->t1 = t1;
	q->flags = flags;
	hnd_reset(h);
	return 1;
}

EXPORT int readNextRecord(uint32_t h, int *rc)
{
	struct q *q = Q(h);
	if (rc) *rc = 0;
	if (!q) { if (rc) *rc = -1; return RS_FAILED; }
	if (!hnd_queried(h, 1) && q->run && !q->run(h, q)) { if (rc) *rc = -2; return RS_FAILED; }
	return hnd_next(h) ? RS_OK : RS_NODATA;
}

static int64_t rd64(const void *p, int o) { int64_t v; memcpy(&v, (const char *)p + o, 8); return v; }
static int cmp32(const void *a, const void *b) { int64_t x = rd64(a, 32), y = rd64(b, 32); return x < y ? -1 : x > y; }
static int cmp8(const void *a, const void *b) { int64_t x = rd64(a, 8), y = rd64(b, 8); return x < y ? -1 : x > y; }

struct lctx { uint32_t h; struct q *q; };

/* ---------- alarms: 128-byte records ---------- */
static int alm_line(int n, char **f, void *c)
{
	struct lctx *x = c;
	int oan = (int)num(f[0]), alno = (int)num(f[1]), i, hit = x->q->n == 0;
	int64_t beg = parse_time(f[3]), end = parse_time(f[5]);
	unsigned char *r;
	(void)n;
	for (i = 0; i < x->q->n && !hit; i++)
		hit = (!x->q->r[i].oan || x->q->r[i].oan == oan) && (!x->q->r[i].ix || x->q->r[i].ix == alno);
	if (!hit) return 1;
	if (x->q->t0 || x->q->t1) {
		if (x->q->flags & 2) { if (beg < x->q->t0 || beg > x->q->t1) return 1; }   /* ONLYMATCHBEG */
		else if (beg > x->q->t1 || (end && end < x->q->t0)) return 1;
	}
	r = hnd_add(x->h);
	W32(r, 0, oan);
	r[8] = (unsigned char)num(f[2]);
	r[9] = num(f[14]) != 0;
	W32(r, 12, num(f[6])); W32(r, 16, num(f[7])); W32(r, 20, num(f[8]));
	W32(r, 24, alno);
	W64(r, 32, beg); W64(r, 40, parse_time(f[4])); W64(r, 48, end);
	WDB(r, 56, *f[9] ? atof(f[9]) : NAN); WDB(r, 64, *f[10] ? atof(f[10]) : NAN);
	WDB(r, 72, *f[11] ? atof(f[11]) : NAN); WDB(r, 80, *f[12] ? atof(f[12]) : NAN);
	W32(r, 88, num(f[13]));
	return 1;
}

static int alm_run(uint32_t h, struct q *q)
{
	struct lctx x = { h, q };
	readlines("alarms.txt", alm_line, &x);
	hnd_sort(h, cmp32);
	return 1;
}

EXPORT uint32_t initGetAlmData(const char *s, int remote, int *rc) { (void)s; (void)remote; return open_reader(128, alm_run, 0, rc); }
EXPORT char AddAlmRequest(uint32_t h, int oan, int alno, int *rc) { return add_req(h, oan, alno, 0, 0, rc); }
EXPORT char SetAlmInterval(uint32_t h, int64_t t0, int64_t t1, int require) { return set_interval(h, t0, t1, require); }
EXPORT void *getCurAlmRec(uint32_t h) { return hnd_get(h); }
EXPORT void closeGetAlmData(uint32_t h) { hnd_free(h); }

/* ---------- reduced data (BCL, hour/day/month): packed 28-byte records ---------- */
static const char *redfile[] = { "bcl.txt", "hour.txt", "day.txt", "month.txt" };

struct redctx { uint32_t h; struct q *q; int r; unsigned char prev[28]; int hasprev; };
static void red_rec(unsigned char *r, char **f)
{
	W32(r, 0, num(f[1]));
	r[4] = (unsigned char)num(f[2]);
	r[5] = (unsigned char)num(f[3]);
	{ int16_t p = (int16_t)num(f[4]); memcpy(r + 6, &p, 2); }
	W64(r, 8, parse_time(f[0]));
	WDB(r, 16, atof(f[5]));
	W32(r, 24, (uint32_t)strtoul(f[6], NULL, 0));
}

static int red_line(int n, char **f, void *c)
{
	struct redctx *x = c;
	struct req *rq = &x->q->r[x->r];
	int64_t t = parse_time(f[0]);
	(void)n;
	if (num(f[1]) != rq->oan || num(f[2]) != rq->ix || (rq->drm && num(f[3]) != rq->drm)) return 1;
	if (t < x->q->t0) {
		if (rq->flags & 1) { red_rec(x->prev, f); x->hasprev = 1; }   /* REQUIRE.PREVIOUS */
		return 1;
	}
	if (x->q->t1 && t >= x->q->t1) return 1;	/* an interval holds its start, not its end */
	red_rec(hnd_add(x->h), f);
	return 1;
}

static int red_run(uint32_t h, struct q *q)
{
	struct redctx x;
	for (x.r = 0; x.r < q->n; x.r++) {
		x.h = h; x.q = q; x.hasprev = 0;
		readlines(redfile[q->kind], red_line, &x);
		if (x.hasprev) memcpy(hnd_add(h), x.prev, 28);
	}
	hnd_sort(h, cmp8);
	return 1;
}

static char red_req(uint32_t h, const char *obj, const char *area, unsigned char tab, unsigned char drm, int oan, int require, int *rc)
{
	if (!oan) oan = obj_oan(obj, area);
	if (!oan) return set_rc(rc, -3);
	return add_req(h, oan, tab, drm, require, rc);
}

EXPORT uint32_t initGetBclData(const char *s, int remote, int *rc) { (void)s; (void)remote; return open_reader(28, red_run, 0, rc); }
EXPORT char AddBclRequest(uint32_t h, const char *obj, const char *area, unsigned char tab, unsigned char drm, int oan, int require, int *rc)
{ return red_req(h, obj, area, tab, drm, oan, require, rc); }
EXPORT char SetBclInterval(uint32_t h, int64_t t0, int64_t t1) { return set_interval(h, t0, t1, 0); }
EXPORT void *getCurBclRec(uint32_t h) { return hnd_get(h); }
EXPORT void closeGetBclData(uint32_t h) { hnd_free(h); }

EXPORT uint32_t initGetHdmData(const char *s, int remote, int type, int *rc)
{
	(void)s; (void)remote;
	if (type < 1 || type > 3) { if (rc) *rc = CRC_FAILED; return 0; }
	return open_reader(28, red_run, type, rc);
}
EXPORT char AddHdmRequest(uint32_t h, const char *obj, const char *area, unsigned char tab, unsigned char drm, int oan, int require, int *rc)
{ return red_req(h, obj, area, tab, drm, oan, require, rc); }
EXPORT char SetHdmInterval(uint32_t h, int64_t t0, int64_t t1) { return set_interval(h, t0, t1, 0); }
EXPORT void *getCurHdmRec(uint32_t h) { return hnd_get(h); }
EXPORT void closeGetHdmData(uint32_t h) { hnd_free(h); }

/* ---------- online values: oan, atom, alno, almState, FILETIME, quality, double, char[245] ---------- */
static int onl_line(int n, char **f, void *c)
{
	struct redctx *x = c;
	struct req *rq = &x->q->r[x->r];
	unsigned char *r;
	(void)n;
	if (num(f[0]) != rq->oan || num(f[1]) != rq->ix) return 1;
	r = hnd_add(x->h);
	W32(r, 0, rq->oan); W32(r, 4, rq->ix);
	W32(r, 8, num(f[4])); W32(r, 12, num(f[5]));
	W64(r, 16, parse_time(f[6]));
	W32(r, 24, (uint32_t)strtoul(f[7], NULL, 0));
	WDB(r, 28, *f[2] ? atof(f[2]) : NAN);
	WS(r, 36, 245, f[3]);
	return 0;
}

static int onl_run(uint32_t h, struct q *q)
{
	struct redctx x = { h, q, 0, {0}, 0 };
	for (; x.r < q->n; x.r++) readlines("online.txt", onl_line, &x);
	return 1;
}

EXPORT uint32_t initGetOnlData(const char *s, int remote, int *rc) { (void)s; (void)remote; return open_reader(36 + 245, onl_run, 0, rc); }
EXPORT char AddOnlRequest(uint32_t h, int oan, int atom, int *rc) { return add_req(h, oan, atom, 0, 0, rc); }
EXPORT void *getCurOnlRec(uint32_t h) { return hnd_get(h); }
EXPORT void closeGetOnlData(uint32_t h) { hnd_free(h); }

/* ---------- whole-file lists: alarm texts, descriptors, users ---------- */
static int atx_line(int n, char **f, void *c)
{
	unsigned char *r = hnd_add(*(uint32_t *)c);
	int i;
	(void)n;
	for (i = 0; i < 6; i++) W32(r, i * 4, num(f[i]));
	WS(r, 24, 256, f[6]);
	return 1;
}
static int dsc_line(int n, char **f, void *c)
{
	unsigned char *r = hnd_add(*(uint32_t *)c);
	int i;
	(void)n;
	for (i = 0; i < 8; i++) W32(r, i * 4, num(f[i]));
	return 1;
}
static int usr_line(int n, char **f, void *c)
{
	unsigned char *r = hnd_add(*(uint32_t *)c);
	(void)n;
	W32(r, 0, num(f[0]));
	WS(r, 4, 9, f[1]);
	return 1;
}
static int atx_run(uint32_t h, struct q *q) { (void)q; return readlines("alarmtexts.txt", atx_line, &h) || 1; }
static int dsc_run(uint32_t h, struct q *q) { (void)q; return readlines("descriptors.txt", dsc_line, &h) || 1; }
static int usr_run(uint32_t h, struct q *q) { (void)q; return readlines("users.txt", usr_line, &h) || 1; }

EXPORT uint32_t initGetAtxData(const char *s, int remote, int *rc) { (void)s; (void)remote; return open_reader(24 + 256, atx_run, 0, rc); }
EXPORT void *getCurAtxRec(uint32_t h) { return hnd_get(h); }
EXPORT void closeGetAtxData(uint32_t h) { hnd_free(h); }
EXPORT uint32_t initGetDescrData(const char *s, int remote, int *rc) { (void)s; (void)remote; return open_reader(32, dsc_run, 0, rc); }
EXPORT void *getCurDescrRec(uint32_t h) { return hnd_get(h); }
EXPORT void closeGetDescrData(uint32_t h) { hnd_free(h); }
EXPORT uint32_t initGetUserData(const char *s, int remote, int *rc) { (void)s; (void)remote; return open_reader(4 + 9, usr_run, 0, rc); }
EXPORT void *getCurUserRec(uint32_t h) { return hnd_get(h); }
EXPORT void closeGetUserData(uint32_t h) { hnd_free(h); }

/* Stand-in for the runtime's data client DLL (IGSSdataClient9): files stored on the data server
   (files/index.txt + files/<id> in the IGSS_DATA folder) and the standard-report set-up
   (stdrep.txt). Records are laid out at the byte offsets that CGetRmsData/CGetStdRepData read. */
#include "../common/native.h"
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>

#define W32(p, o, v) do { int32_t _v = (int32_t)(v); memcpy((char *)(p) + (o), &_v, 4); } while (0)
#define WS(p, o, n, s) copystr((char *)(p) + (o), (n), (s))

static char ok(int *rc, int v) { if (rc) *rc = v; return v == 0; }

/* a session is a plain cursor; the lists are filled by the request calls */
static uint32_t open_session(int recsize, int *rc)
{
	struct stat st;
	uint32_t h = stat(ddir(), &st) == 0 && S_ISDIR(st.st_mode) ? hnd_new(recsize) : 0;
	if (h) hnd_queried(h, 1);
	if (rc) *rc = h ? 0 : 1;
	return h;
}

/* ---------- stored files: 40 id, 64 name, 5 ext, 1 hidden ---------- */
#define RMSREC 110
static void rms_rec(unsigned char *r, char **f)
{
	WS(r, 0, 40, f[0]);
	WS(r, 40, 64, f[1]);
	WS(r, 104, 5, f[2]);
	r[109] = num(f[3]) != 0;
}

static int list_line(int n, char **f, void *c) { (void)n; rms_rec(hnd_add(*(uint32_t *)c), f); return 1; }

struct fid { const char *id, *name; int found; unsigned char rec[RMSREC]; };
static int find_line(int n, char **f, void *c)
{
	struct fid *x = c;
	(void)n;
	if (strcasecmp(f[0], x->id)) return 1;
	x->found = 1;
	rms_rec(x->rec, f);
	return 0;
}
static int exists(const char *id, struct fid *x)
{
	x->id = id;
	x->found = 0;
	readlines("files/index.txt", find_line, x);
	return x->found;
}

static int ren_line(int n, char **f, char *out, int size, void *c)
{
	struct fid *x = c;
	(void)n;
	if (strcasecmp(f[0], x->id)) return 0;
	if (!x->name) return 2;
	snprintf(out, size, "%s|%s|%s|%s", f[0], x->name, f[2], f[3]);
	return 1;
}

static int copyfile(const char *from, const char *to)
{
	char buf[65536];
	size_t n;
	int okk = 1;
	FILE *a = fopen(from, "rb"), *b;
	if (!a) return 0;
	b = fopen(to, "wb");
	if (!b) { fclose(a); return 0; }
	while ((n = fread(buf, 1, sizeof buf, a)) > 0) okk &= fwrite(buf, 1, n, b) == n;
	fclose(a);
	return fclose(b) == 0 && okk;
}

static const char *content(const char *id)
{
	static char p[1100];
	snprintf(p, sizeof p, "files/%s", id);
	return dpath(p);
}

EXPORT uint32_t initGetRMSData(const char *s, int remote, int *rc) { (void)s; (void)remote; return open_session(RMSREC, rc); }
EXPORT void *getCurRmsRec(uint32_t h) { return hnd_get(h); }
EXPORT void closeGetRmsData(uint32_t h) { hnd_free(h); }

EXPORT char addFile(uint32_t h, const char *id, const char *name, const char *ext, int hidden, int *rc)
{
	char line[512];
	struct fid x;
	FILE *fp;
	(void)h;
	if (!id || !*id || exists(id, &x)) return ok(rc, 1);
	mkdir(dpath("files"), 0755);
	fp = fopen(content(id), "wb");
	if (!fp) return ok(rc, 2);
	fclose(fp);
	snprintf(line, sizeof line, "%s|%s|%s|%d", id, name ? name : "", ext ? ext : "", hidden != 0);
	return ok(rc, rewrite("files/index.txt", NULL, NULL, line) < 0 ? 2 : 0);
}

EXPORT char updateFile(uint32_t h, const char *id, const char *path, int *rc)
{
	struct fid x;
	(void)h;
	if (!id || !exists(id, &x)) return ok(rc, 1);
	return ok(rc, path && copyfile(unixpath(path), content(id)) ? 0 : 3);
}

EXPORT char getFile(uint32_t h, const char *id, const char *path, int *rc)
{
	struct fid x;
	(void)h;
	if (!id || !exists(id, &x)) return ok(rc, 1);
	return ok(rc, path && copyfile(content(id), unixpath(path)) ? 0 : 3);
}

EXPORT char renameFile(uint32_t h, const char *id, const char *name, int *rc)
{
	struct fid x = { id, name ? name : "", 0, {0} };
	(void)h;
	return ok(rc, id && rewrite("files/index.txt", ren_line, &x, NULL) > 0 ? 0 : 1);
}

EXPORT char deleteFile(uint32_t h, const char *id, int *rc)
{
	struct fid x = { id, NULL, 0, {0} };
	(void)h;
	if (!id || rewrite("files/index.txt", ren_line, &x, NULL) <= 0) return ok(rc, 1);
	remove(content(id));
	return ok(rc, 0);
}

EXPORT char requestList(uint32_t h, int *rc)
{
	hnd_reset(h);
	hnd_queried(h, 1);
	readlines("files/index.txt", list_line, &h);
	return ok(rc, 0);
}

EXPORT void *getFileInfo(uint32_t h, const char *id, int *rc)
{
	static struct fid x;
	(void)h;
	if (!id || !exists(id, &x)) { ok(rc, 1); return NULL; }
	ok(rc, 0);
	return x.rec;
}

/* ---------- standard reports: formats 81, sections 268, elements 363 bytes ---------- */
static int fmt_line(int n, char **f, void *c)
{
	unsigned char *r;
	(void)n;
	if (strcmp(f[0], "F")) return 1;
	r = hnd_add(*(uint32_t *)c);
	W32(r, 0, num(f[1])); WS(r, 4, 32, f[2]); W32(r, 36, num(f[3]));
	r[40] = num(f[4]) != 0;
	WS(r, 41, 40, f[5]);
	return 1;
}
static int sec_line(int n, char **f, void *c)
{
	unsigned char *r;
	(void)n;
	if (strcmp(f[0], "S")) return 1;
	r = hnd_add(*(uint32_t *)c);
	W32(r, 0, num(f[1])); W32(r, 4, num(f[2])); WS(r, 8, 255, f[3]);
	r[263] = num(f[4]) != 0;
	W32(r, 264, num(f[5]));
	return 1;
}
static int elm_line(int n, char **f, void *c)
{
	unsigned char *r;
	int i;
	(void)n;
	if (strcmp(f[0], "E")) return 1;
	r = hnd_add(*(uint32_t *)c);
	W32(r, 0, num(f[1])); W32(r, 4, num(f[2]));
	WS(r, 8, 32, f[3]); WS(r, 40, 32, f[4]);
	W32(r, 72, num(f[5])); W32(r, 76, num(f[6]));
	WS(r, 80, 255, f[7]); WS(r, 335, 16, f[8]);
	W32(r, 351, num(f[9])); W32(r, 355, num(f[10]));
	for (i = 0; i < 4; i++) r[359 + i] = num(f[11 + i]) != 0;
	return 1;
}

/* one session lists one kind; the record size is the largest of the three */
EXPORT uint32_t initGetStdRepData(const char *s, int remote, int *rc) { (void)s; (void)remote; return open_session(363, rc); }
static char list(uint32_t h, linecb cb, int *rc)
{
	hnd_reset(h);
	hnd_queried(h, 1);
	readlines("stdrep.txt", cb, &h);
	return ok(rc, 0);
}
EXPORT char requestListFormats(uint32_t h, int *rc) { return list(h, fmt_line, rc); }
EXPORT char requestListSections(uint32_t h, int *rc) { return list(h, sec_line, rc); }
EXPORT char requestListElems(uint32_t h, int *rc) { return list(h, elm_line, rc); }
EXPORT void *getCurStdRepFormat(uint32_t h) { return hnd_get(h); }
EXPORT void *getCurStdRepSection(uint32_t h) { return hnd_get(h); }
EXPORT void *getCurStdRepElem(uint32_t h) { return hnd_get(h); }
EXPORT void closeGetStdRepData(uint32_t h) { hnd_free(h); }

struct att { int id; const char *guid; };
static int att_line(int n, char **f, char *out, int size, void *c)
{
	struct att *x = c;
	(void)n;
	if (strcmp(f[0], "F") || num(f[1]) != x->id) return 0;
	snprintf(out, size, "F|%s|%s|%s|%s|%s", f[1], f[2], f[3], f[4], x->guid);
	return 1;
}
EXPORT char repFmtAttachRMS(uint32_t h, int formatID, const char *guid, int *rc)
{
	struct att x = { formatID, guid ? guid : "" };
	(void)h;
	return ok(rc, rewrite("stdrep.txt", att_line, &x, NULL) > 0 ? 0 : 1);
}

/* Stand-in for the runtime's application message gateway DLL (apmsgw9), not the runtime itself:
   the data collector is not rebuilt. Values and alarm changes sent by the analyzer are stored in
   online.txt and alarms.txt of the IGSS_DATA folder, where the readers find them. */
#include "../common/native.h"
#include <string.h>

#define MAXDBL 200
#define MAXSTR 50
#define MAXALM 100

static int32_t r32(const unsigned char *p, int o) { int32_t v; memcpy(&v, p + o, 4); return v; }
static int64_t r64(const unsigned char *p, int o) { int64_t v; memcpy(&v, p + o, 8); return v; }

EXPORT void dcop_control(int state, int op) { (void)state; (void)op; }   /* commands the data collector */
EXPORT void sendMntNotifyReq(void) {}                                    /* notifies the data collector */

EXPORT short sendAPLogoutCmd(int flag)
{
	(void)flag;
	if (!shm()) return -1;
	*(int32_t *)(shm() + SHM_USERID) = 0;
	shm()[SHM_USERNAME] = 0;
	return 0;
}

EXPORT short changeLanguage(const char *lang, short appl) { (void)appl; return lang && *lang ? 0 : -1; }
/* the data collector answers by setting or clearing the state word's analysis bit 0x8000 */
EXPORT void ap_op_analyzeCtrl(BOOL32 on)
{
	if (!shm()) return;
	*(uint32_t *)(shm() + SHM_ANALYZER) = on != 0;
	if (on) *(uint32_t *)(shm() + SHM_STATE) |= 0x8000; else *(uint32_t *)(shm() + SHM_STATE) &= ~0x8000u;
}
EXPORT int getMaxAnalyseDblVals(void) { return MAXDBL; }
EXPORT int getMaxAnalyseStrVals(void) { return MAXSTR; }
EXPORT int getMaxAnalyseAlarmChg(void) { return MAXALM; }

/* online.txt: oan|atom|value|string|alno|almState|time|quality */
struct onl { int oan, atom; const char *val, *str; int64_t t; uint32_t q; };
static void onl_fmt(char *out, int size, const struct onl *v, const char *alno, const char *almst)
{
	char ts[32];
	fmt_time(v->t, ts);
	snprintf(out, size, "%d|%d|%s|%s|%s|%s|%s|0x%x", v->oan, v->atom, v->val, v->str, alno, almst, ts, v->q);
}
static int onl_line(int n, char **f, char *out, int size, void *c)
{
	const struct onl *v = c;
	(void)n;
	if (num(f[0]) != v->oan || num(f[1]) != v->atom) return 0;
	onl_fmt(out, size, v, f[4], f[5]);
	return 1;
}
static int onl_put(const struct onl *v)
{
	char line[600];
	int r = rewrite("online.txt", onl_line, (void *)v, NULL);
	if (r != 0) return r > 0;
	onl_fmt(line, sizeof line, v, "0", "0");
	return rewrite("online.txt", NULL, NULL, line) >= 0;
}

EXPORT BOOL32 ap_op_analyseCtrl_dblVal(const unsigned char *p, short cnt)
{
	int i, ok = 1;
	if (!p || cnt < 0 || cnt > MAXDBL) return 0;
	for (i = 0; i < cnt; i++, p += 32) {
		char val[40];
		double d;
		struct onl v;
		memcpy(&d, p + 8, 8);
		snprintf(val, sizeof val, "%.17g", d);
		v.oan = r32(p, 0); v.atom = r32(p, 4); v.val = val; v.str = "";
		v.t = r64(p, 16); v.q = (uint32_t)r32(p, 24);
		ok &= onl_put(&v);
	}
	return ok;
}

EXPORT BOOL32 ap_op_analyseCtrl_strVal(const unsigned char *p, short cnt)
{
	int i, ok = 1;
	if (!p || cnt < 0 || cnt > MAXSTR) return 0;
	for (i = 0; i < cnt; i++, p += 276) {
		char s[256];
		struct onl v;
		memcpy(s, p + 4, 255);
		s[255] = 0;
		s[strcspn(s, "|\r\n")] = 0;
		v.oan = r32(p, 0); v.atom = 0; v.val = ""; v.str = s;
		v.t = r64(p, 260); v.q = (uint32_t)r32(p, 268);
		ok &= onl_put(&v);
	}
	return ok;
}

/* alarms.txt: oan|alno|state|begin|ack|end|begUser|ackUser|endUser|begVal|ackVal|endVal|worst|note|mnt,
   one line per alarm (oan, alno, begin) */
static void alm_fmt(char *out, int size, const unsigned char *a)
{
	char t[3][32], v[4][32];
	int i;
	for (i = 0; i < 3; i++) fmt_time(r64(a, 32 + 8 * i), t[i]);
	for (i = 0; i < 4; i++) {
		double d;
		memcpy(&d, a + 56 + 8 * i, 8);
		if (d != d) v[i][0] = 0; else snprintf(v[i], 32, "%.17g", d);
	}
	snprintf(out, size, "%d|%d|%d|%s|%s|%s|%d|%d|%d|%s|%s|%s|%s|%d|%d", r32(a, 0), r32(a, 24), a[8],
		t[0], t[1], t[2], r32(a, 12), r32(a, 16), r32(a, 20), v[0], v[1], v[2], v[3], r32(a, 88), a[9]);
}
static int alm_line(int n, char **f, char *out, int size, void *c)
{
	const unsigned char *a = c;
	(void)n;
	if (num(f[0]) != r32(a, 0) || num(f[1]) != r32(a, 24) || parse_time(f[3]) != r64(a, 32)) return 0;
	alm_fmt(out, size, a);
	return 1;
}

EXPORT BOOL32 ap_op_analyseCtrl_alrec(const unsigned char *p, short cnt)
{
	int i, ok = 1;
	if (!p || cnt < 0 || cnt > MAXALM) return 0;
	for (i = 0; i < cnt; i++, p += 128) {
		char line[600];
		int r = rewrite("alarms.txt", alm_line, (void *)p, NULL);
		if (r == 0) {
			alm_fmt(line, sizeof line, p);
			r = rewrite("alarms.txt", NULL, NULL, line);
		}
		ok &= r >= 0;
	}
	return ok;
}

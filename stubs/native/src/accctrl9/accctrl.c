/* Stand-in for the runtime's access-control DLL (accctrl9), not the runtime itself: users and
   rights from users.txt, the current user in the shared memory block, the stations database
   image regset.ini and the maintenance records maintenance.txt, all in the IGSS_DATA folder.
   There is no login dialog: the typed credentials come from IGSS_LOGIN=name/password. */
#define _GNU_SOURCE
#include "../common/native.h"
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <sys/wait.h>
#include <time.h>
#include <unistd.h>

/* ---------- users and rights ---------- */
struct user { int id, found; char name[64], pass[64], rights[512]; };

static int user_line(int n, char **f, void *c)
{
	struct user *u = c;
	(void)n;
	if (u->id ? num(f[0]) != u->id : strcasecmp(f[1], u->name)) return 1;
	u->id = (int)num(f[0]);
	copystr(u->name, sizeof u->name, f[1]);
	copystr(u->pass, sizeof u->pass, f[2]);
	copystr(u->rights, sizeof u->rights, f[3]);
	u->found = 1;
	return 0;
}

static int find_user(struct user *u)
{
	u->found = 0;
	readlines("users.txt", user_line, u);
	return u->found;
}

static int has_right(const struct user *u, int right)
{
	char r[512], *t, *sv;
	copystr(r, sizeof r, u->rights);
	for (t = strtok_r(r, ",", &sv); t; t = strtok_r(NULL, ",", &sv))
		if (!strcmp(t, "*") || num(t) == right) return 1;
	return 0;
}

static int cur_id(void) { return shm() ? *(int32_t *)(shm() + SHM_USERID) : 0; }

static void set_cur(const struct user *u)
{
	if (!shm()) return;
	*(int32_t *)(shm() + SHM_USERID) = u ? u->id : 0;
	copystr((char *)shm() + SHM_USERNAME, 32, u ? u->name : "");
}

/* the login prompt: name/password typed in IGSS_LOGIN, checked against users.txt */
static int prompt(struct user *u)
{
	const char *l = getenv("IGSS_LOGIN"), *sl;
	memset(u, 0, sizeof *u);
	if (!l || !(sl = strchr(l, '/')) || sl - l >= (int)sizeof u->name) return 0;
	memcpy(u->name, l, sl - l);
	return find_user(u) && !strcmp(u->pass, sl + 1);
}

EXPORT BOOL32 isLoginEnabled(void)
{
	char v[16];
	return sysval("login_enabled", v, sizeof v) && num(v) != 0;
}

EXPORT BOOL32 initAccCtrlFromManaged(const char *cfg) { (void)cfg; return access(dpath("users.txt"), R_OK) == 0; }
EXPORT void detachAccCtrl(void) {}
EXPORT void closeAccCtrl(void) {}
EXPORT void terminateAccCtrl(void) {}

EXPORT BOOL32 hasAccRight(int eix, int right, BOOL32 allowTemp, int32_t *uid)
{
	struct user u = {0};
	(void)eix;
	if (uid) *uid = cur_id();
	if (!isLoginEnabled()) return 1;
	if ((u.id = cur_id()) != 0) {
		if (!find_user(&u)) return 0;
	} else {
		if (!prompt(&u)) return 0;
		if (!allowTemp) set_cur(&u);
	}
	if (uid) *uid = u.id;
	return has_right(&u, right);
}

EXPORT BOOL32 hasAccRightCenter(int eix, int right, BOOL32 allowTemp, int32_t *uid, void *hwnd)
{
	(void)hwnd;
	return hasAccRight(eix, right, allowTemp, uid);
}

EXPORT int returnCurrentUserID(void) { return cur_id(); }

EXPORT BOOL32 getCurrentUserName(char *buf)
{
	copystr(buf, 256, shm() && cur_id() ? (char *)shm() + SHM_USERNAME : "");
	return cur_id() != 0;
}

EXPORT BOOL32 getUserByID(int id, char *buf, int len)
{
	struct user u = {0};
	u.id = id;
	if (!id || !find_user(&u)) return 0;
	copystr(buf, len, u.name);
	return 1;
}

EXPORT BOOL32 login(const char *comment)
{
	struct user u;
	(void)comment;
	if (!prompt(&u)) return 0;
	set_cur(&u);
	return 1;
}
EXPORT BOOL32 loginCenterIn(void *hwnd, const char *comment) { (void)hwnd; return login(comment); }
EXPORT void logout(const char *comment) { (void)comment; set_cur(NULL); }

/* dialogs of the runtime (about box, logo): nothing to show here */
EXPORT BOOL32 about(void) { return 1; }
EXPORT BOOL32 about_ctr(void *hwnd) { (void)hwnd; return 1; }

/* the broadcast dialog: there is none; the typed message comes from IGSS_BROADCAST=[seconds|]text
   (unset or empty = cancelled). It is delivered to this station as the runtime delivers it: the
   work folder's BroadcastViewer.exe shows it with the sender's station and user; with seconds it
   counts them down and closes, else it stays until closed. */
EXPORT BOOL32 broadcast(void)
{
	const char *m = getenv("IGSS_BROADCAST"), *bar;
	char station[64] = "", user[256] = "", secs[16] = "0", text[2048], exe[1100], mono[1024];
	pid_t pid;
	ssize_t n;
	if (!m || !*m) return 0;
	if ((bar = strchr(m, '|')) && bar - m < (int)sizeof secs && bar > m && strspn(m, "0123456789") == (size_t)(bar - m)) {
		memcpy(secs, m, bar - m);
		secs[bar - m] = 0;
		m = bar + 1;
	}
	if (!ini_get("settings-user.ini", "ENVIRONMENT", "IGSSSTATION", station, sizeof station) || !*station)
		sysval("station", station, sizeof station);
	getCurrentUserName(user);
	snprintf(text, sizeof text, "%s\n", m);
	copystr(exe, sizeof exe, dpath("BroadcastViewer.exe"));
	/* a managed program runs on the runtime of its caller (this process's executable) */
	if ((n = readlink("/proc/self/exe", mono, sizeof mono - 1)) <= 0) return 0;
	mono[n] = 0;
	{
		int timed = num(secs) > 0;
		char *argv[] = { mono, exe, "-persist", timed ? "0" : "1", "-timer", timed ? "1" : "0", "-seconds", secs,
			"-station", station, "-user", user, "-msg", text, NULL };
		if ((pid = fork()) < 0) return 0;
		if (pid == 0) {
			if (fork() == 0) execv(mono, argv);
			_exit(0);
		}
	}
	waitpid(pid, NULL, 0);
	return 1;
}
EXPORT BOOL32 broadcast_ctr(void *hwnd) { (void)hwnd; return broadcast(); }
EXPORT void startLogo(void) {}
EXPORT void startLogo_ctr(void *hwnd) { (void)hwnd; }
EXPORT void markAutoLogoutKeytouch(void) {}
EXPORT BOOL32 notifyLangChanged(BOOL32 save) { (void)save; return 1; }

EXPORT BOOL32 isRestricted(void)
{
	char v[16];
	return sysval("restricted", v, sizeof v) && num(v) != 0;
}

/* ---------- stations database image (regset.ini, written through) ---------- */
EXPORT BOOL32 LoadRegSetIntoMem(void) { return 1; }
EXPORT BOOL32 SaveMemToRegSetTable(void) { return 1; }

EXPORT uint32_t getRegSetMemValue(const char *path, const char *name, char *value, int type, int writeDefault, int *size)
{
	char v[1024];
	(void)type; (void)writeDefault;
	if (!ini_get("regset.ini", path, name, v, sizeof v)) return 0;
	copystr(value, size && *size > 0 ? *size : 1024, v);
	return 1;
}

EXPORT BOOL32 setRegSetMemValue(const char *path, const char *name, const char *value, int type, int size)
{
	(void)type; (void)size;
	return ini_set("regset.ini", path, name, value);
}

/* the driver settings (stations database) are copied to the settings store that the
   registry readers use: DrvSetup\Profiles\org\StationsDatabase... -> CommDrv\StationDataBase... */
#define DBSEC "DrvSetup\\Profiles\\org\\StationsDatabase"
#define REGSEC "CommDrv\\StationDataBase"
EXPORT void copyDriverSettingsToRegistry(void)
{
	char line[1024], sec[1100] = "", *eq;
	int in = 0;
	FILE *fp = fopen(dpath("regset.ini"), "r");
	if (!fp) return;
	while (fgets(line, sizeof line, fp)) {
		line[strcspn(line, "\r\n")] = 0;
		if (line[0] == '[') {
			in = !strncasecmp(line + 1, DBSEC, strlen(DBSEC));
			line[strcspn(line, "]")] = 0;
			if (in) snprintf(sec, sizeof sec, "%s%s", REGSEC, line + 1 + strlen(DBSEC));
		} else if (in && (eq = strchr(line, '='))) {
			*eq = 0;
			ini_set("settings.ini", sec, line, eq + 1);
		}
	}
	fclose(fp);
}
EXPORT void copyDriverSettingsToRegistryX(BOOL32 singleUserBackup) { (void)singleUserBackup; copyDriverSettingsToRegistry(); }
EXPORT void loadRegistrySettings(void) {}

/* ---------- maintenance records: recid|eix|mtype|states|hex blob ---------- */
#define MNTREC 2000
EXPORT BOOL32 initMNTdb(int clientType) { (void)clientType; return 1; }
EXPORT BOOL32 initAccCtrlFelmsManaged(void) { return 1; }
EXPORT void freeAccCtrlFelmsManaged(void) {}
EXPORT BOOL32 commitMntDB(void) { return 1; }

EXPORT int getObjectIfExist(const char *area, const char *elm) { return obj_oan(elm, area); }

static time_t seen;
static void mark_seen(void)
{
	struct stat st;
	seen = stat(dpath("maintenance.txt"), &st) == 0 ? st.st_mtime : 0;
}

static void fmt_rec(char *out, int size, const unsigned char *blob, const int32_t *states, int n)
{
	int len = MNTREC, i, o;
	int32_t id, eix, type;
	while (len > 12 && !blob[len - 1]) len--;
	memcpy(&id, blob, 4); memcpy(&eix, blob + 4, 4); memcpy(&type, blob + 8, 4);
	o = snprintf(out, size, "%d|%d|%d|", id, eix, type);
	for (i = 0; i < n && i < 256 && o < size - 16; i++) o += snprintf(out + o, size - o, i ? ",%d" : "%d", states[i]);
	o += snprintf(out + o, size - o, "|");
	for (i = 0; i < len && o < size - 3; i++) o += snprintf(out + o, size - o, "%02x", blob[i]);
}

static int parse_rec(char **f, unsigned char *blob, int32_t *states)
{
	int i, n = 0;
	const char *p = f[4], *s = f[3];
	memset(blob, 0, MNTREC);
	for (i = 0; i < MNTREC && p[0] && p[1]; i++, p += 2) {
		unsigned x;
		sscanf(p, "%2x", &x);
		blob[i] = (unsigned char)x;
	}
	while (*s && n < 256) {
		states[n++] = (int32_t)strtol(s, (char **)&s, 10);
		if (*s == ',') s++; else break;
	}
	return n;
}

struct mnt { int id, max, n, found; uint32_t flags; unsigned char *blob; int32_t *states; const int32_t *newstates; int nnew; int (*cb)(void *, void *, int); };

static int max_line(int n, char **f, void *c)
{
	struct mnt *m = c;
	(void)n;
	if (num(f[0]) > m->max) m->max = (int)num(f[0]);
	return 1;
}

EXPORT int insertMntRec(unsigned char *data, const int32_t *states, int n)
{
	char *line = malloc(8192);
	struct mnt m = {0};
	readlines("maintenance.txt", max_line, &m);
	m.max++;
	memcpy(data, &m.max, 4);
	fmt_rec(line, 8192, data, states, states ? n : 0);
	n = rewrite("maintenance.txt", NULL, NULL, line);
	free(line);
	mark_seen();
	return n < 0 ? -1 : m.max;
}

static int upd_line(int n, char **f, char *out, int size, void *c)
{
	struct mnt *m = c;
	int32_t st[256];
	(void)n;
	if (num(f[0]) != m->id) return 0;
	if (!m->blob) return 2;
	/* a status the update names (flag 0x4) is stamped as the runtime does: acknowledged and
	   completed times (FILETIME at 64 and 72) when the status becomes ACKNOWLEDGED (2) or ENDED (3) */
	if (m->flags & 4) {
		unsigned char old[MNTREC];
		int32_t was, now;
		int64_t ft;
		struct timespec ts;
		parse_rec(f, old, st);
		memcpy(&was, old + 12, 4);
		memcpy(&now, m->blob + 12, 4);
		clock_gettime(CLOCK_REALTIME, &ts);
		ft = ((int64_t)ts.tv_sec + 11644473600LL) * 10000000LL + ts.tv_nsec / 100;
		if (now != was && (now == 2 || now == 3)) memcpy(m->blob + (now == 2 ? 64 : 72), &ft, 8);
	}
	if (m->newstates) fmt_rec(out, size, m->blob, m->newstates, m->nnew);
	else fmt_rec(out, size, m->blob, st, parse_rec(f, (unsigned char[MNTREC]){0}, st));
	return 1;
}

EXPORT BOOL32 updateMntRec(unsigned char *data, uint32_t flags, const int32_t *states, int n)
{
	struct mnt m = {0};
	int r;
	m.flags = flags;
	memcpy(&m.id, data, 4);
	m.blob = data;
	m.newstates = states;
	m.nnew = n;
	r = rewrite("maintenance.txt", upd_line, &m, NULL);
	mark_seen();
	return r > 0;
}

EXPORT BOOL32 deleteMntRec(int id)
{
	struct mnt m = {0};
	int r;
	m.id = id;
	r = rewrite("maintenance.txt", upd_line, &m, NULL);
	mark_seen();
	return r > 0;
}

static int get_line(int n, char **f, void *c)
{
	struct mnt *m = c;
	(void)n;
	if (m->cb) {
		unsigned char blob[MNTREC];
		int32_t st[256];
		int k = parse_rec(f, blob, st);
		m->n++;
		return m->cb(blob, st, k) || 1;
	}
	if (num(f[0]) != m->id) return 1;
	m->n = parse_rec(f, m->blob, m->states);
	m->found = 1;
	return 0;
}

EXPORT BOOL32 getMntRec(int recid, int eix, unsigned char *data)
{
	struct mnt m = {0};
	int32_t st[256];
	(void)eix;
	m.id = recid;
	m.blob = data;
	m.states = st;
	readlines("maintenance.txt", get_line, &m);
	return m.found;
}

EXPORT int getMntRecStates(int recid, unsigned char *data, int32_t *states)
{
	struct mnt m = {0};
	m.id = recid;
	m.blob = data;
	m.states = states;
	readlines("maintenance.txt", get_line, &m);
	return m.found ? m.n : 0;
}

EXPORT int enumMnt(int (*cb)(void *, void *, int))
{
	struct mnt m = {0};
	m.cb = cb;
	if (cb) readlines("maintenance.txt", get_line, &m);
	mark_seen();
	return m.n;
}

/* true when another process changed the records since this one last read or wrote them */
EXPORT BOOL32 pollMntDB(void *cb)
{
	time_t was = seen;
	(void)cb;
	mark_seen();
	return seen != was;
}

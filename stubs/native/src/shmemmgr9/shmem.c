/* Stand-in for the runtime's shared memory manager DLL (shmemmgr9), not the runtime itself:
   settings (settings.ini / settings-user.ini in IGSS_DATA), the event log (GSSTEVT9.LOG),
   facility log levels, the shared memory block and the application status table. */
#define _GNU_SOURCE
#include "../common/native.h"
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <fcntl.h>
#include <sys/file.h>
#include <time.h>
#include <unistd.h>

/* ---------- settings: REGDEST 1 (user) or any other value (system) ---------- */
static const char *store(int dest) { return dest == 1 ? "settings-user.ini" : "settings.ini"; }

EXPORT uint32_t myGetPrivateProfileString(const char *sec, const char *item, const char *def, char *buf, uint32_t size, int dest)
{
	if (!ini_get(store(dest), sec, item, buf, (int)size)) copystr(buf, (int)size, def);
	return buf && size ? (uint32_t)strlen(buf) : 0;
}

EXPORT BOOL32 myWritePrivateProfileString(const char *sec, const char *item, const char *val, int dest)
{
	return ini_set(store(dest), sec, item, val);
}

EXPORT int myGetPrivateProfileInt(const char *sec, const char *item, int def, int dest)
{
	char v[64];
	return ini_get(store(dest), sec, item, v, sizeof v) && *v ? (int)num(v) : def;
}

EXPORT BOOL32 myWritePrivateProfileInt(const char *sec, const char *item, int val, int dest)
{
	char v[16];
	snprintf(v, sizeof v, "%d", val);
	return ini_set(store(dest), sec, item, v);
}

EXPORT BOOL32 myWritePrivateProfileBinary(const char *sec, const char *item, const unsigned char *buf, int size, int dest)
{
	char *v = malloc(size * 2 + 5);
	int i, r;
	strcpy(v, "hex:");
	for (i = 0; i < size; i++) sprintf(v + 4 + i * 2, "%02x", buf[i]);
	r = ini_set(store(dest), sec, item, v);
	free(v);
	return r;
}

static char *getbin(const char *sec, const char *item, int dest, int *n)
{
	static char v[65536];
	*n = 0;
	if (!ini_get(store(dest), sec, item, v, sizeof v) || strncmp(v, "hex:", 4)) return NULL;
	*n = (int)(strlen(v) - 4) / 2;
	return v + 4;
}

EXPORT int myGetPrivateProfileBinarySize(const char *sec, const char *item, int *size, int dest)
{
	int n;
	getbin(sec, item, dest, &n);
	if (size) *size = n;
	return n;
}

EXPORT int myGetPrivateProfileBinary(const char *sec, const char *item, const unsigned char *def, unsigned char *buf, int size, int dest)
{
	int n, i;
	char *h = getbin(sec, item, dest, &n);
	if (!h) {
		if (def && buf) memcpy(buf, def, size);
		return def ? size : 0;
	}
	for (i = 0; i < n && i < size; i++) {
		unsigned x;
		sscanf(h + i * 2, "%2x", &x);
		buf[i] = (unsigned char)x;
	}
	return i;
}

EXPORT void getIGSSWORK(char *buf) { copystr(buf, 256, ddir()); }

/* ---------- facilities and the event log ---------- */
static const struct { int id; const char *name; } FAC[] = {
	{0,"GLOBAL_LIMIT"},{1,"MASTER"},{2,"7TDRV"},{3,"DC"},{4,"DDE"},{5,"OPC"},{6,"GENHDM"},{7,"CHELM"},{8,"RUN"},
	{9,"DEF"},{10,"REPORTS"},{11,"ALARM"},{12,"WINPAGER"},{13,"DATASERVER"},{14,"DASHBOARD"},
	{15,"AUDITTRAIL"},{16,"MAINTENANCE"},{17,"IGSS"},{18,"NOTIFIER"},{19,"JOBSCHEDULER"},
	{20,"OPCSERVER"},{21,"SYNCSERVER"},{22,"DUMPCLIENT"},{23,"ANALYZER"},{257,"GENERAL"},
	{258,"ACCCTRL"},{259,"SHMEMMGR"},{260,"UTIL"},{261,"ALMAPI"},{262,"APMSGW"},{263,"POLLED"},
	{264,"I2DL"},{265,"DCM"},{266,"7TSERIAL"},{267,"7TMODEM"},{268,"DIALUP"},{269,"TAPILIB"},
	{270,"SICOS"},{513,"DEMODRV"},{514,"7T3964R"},{515,"7TS3964R"},{516,"7TH1"},{517,"7TSH1"},
	{518,"7TL2FDL"},{519,"7TSL2"},{520,"7TS7"},{521,"7TTEX"},{522,"7TTP6"},{523,"7TABB"},
	{524,"7TB19"},{525,"7TCML"},{526,"7TSBUS"},{527,"7TSQD"},{528,"7TIZU"},{529,"7TOMR"},
	{530,"7TAS511"},{531,"7TXWAY"},{532,"7TMOD"},{533,"7TMIT"},{534,"7TMITTCP"},{535,"7TUNI"},
	{536,"7TL2FMS"},{537,"7TAB"},{538,"7TSMAX"},{539,"7TSAI"},{540,"7TS7HMI"},{541,"7TFT2000"},
	{542,"7TDUP"},{543,"7TSAT"},{544,"7TCMM"},{545,"7TPS4"},{546,"7TTCP"},{547,"7T1301"},
	{548,"7TPNET"},{549,"7TS7TS"},{550,"7TFPC"},{551,"AI800"},{552,"7TRCOM"},{553,"7TKYO"},
	{554,"7TOPC"},{555,"7TUNI32"},{556,"7TIO32"},{557,"7TS7PCA"},{558,"7TNLOG"},{559,"7TGLOG"},
	{560,"7TODBC"},{561,"7TSML"},{562,"7TLEGO"},{563,"7TVIPA"},{564,"7TFGW"},{565,"7TSS7"},
	{566,"7TMJKTCP"},{567,"7TSTW32"},{568,"7TSTW322"},{569,"7TXML"},{570,"7TS7PPI"},{571,"7TSQL"},
	{572,"7TSYMAX"},{573,"7TNLINK"},{574,"7TFWT"},{575,"7TTELE"},{576,"7TMODTCP"},{577,"7TTP5"},
	{578,"7TDHFILE"},{579,"7TTCOMM"},{580,"7TTCOMMTCP"},{581,"7TACOM"},{582,"7TGESNP"},
	{583,"7TUNI32ECOMC"},{584,"7TS7TCP"},{585,"7TUNI1"},{586,"7TUNI2"},{587,"7TCMLTCP"},
	{588,"7TMODEXT"},{589,"7TELCOM"},{590,"7TS7TSA"},{591,"7TMELSQ"},{592,"7TFUJI"},
	{593,"7TMODGPRS"},{594,"7TMELFX"},{595,"7TSMS"},{596,"7TIHC"},{598,"7TS7USB"},{599,"7TABSLC"},
	{600,"7TOPCUA"},{601,"7TMITETH"},{602,"7TSNMP"},
};

static const char *facname(uint32_t f)
{
	size_t i;
	for (i = 0; i < sizeof FAC / sizeof FAC[0]; i++)
		if ((uint32_t)FAC[i].id == f) return FAC[i].name;
	return NULL;
}

EXPORT int getFacilityNameEx(uint32_t f, char *buf, uint32_t size)
{
	copystr(buf, (int)size, facname(f));
	return buf && size ? (int)strlen(buf) : 0;
}

EXPORT uint32_t getDriverIDFacility(int drv) { return drv >= 1 && drv <= 254 ? 512 + drv : 0; }

EXPORT int getFacilityLogLevel(uint32_t f)
{
	return facname(f) ? myGetPrivateProfileInt("LogLevels", facname(f), 1, 1) : 0;
}

EXPORT BOOL32 setFacilityLogLevel(uint32_t f, int level)
{
	return facname(f) ? myWritePrivateProfileInt("LogLevels", facname(f), level, 1) : 0;
}

EXPORT BOOL32 shouldLog(uint32_t sev, uint32_t f, int level)
{
	(void)sev;
	return level <= getFacilityLogLevel(f);
}

static int lockfd = -1;
EXPORT BOOL32 waitForFile(void)
{
	if (lockfd < 0) lockfd = open(dpath("GSSTEVT9.LOG"), O_WRONLY | O_APPEND | O_CREAT, 0644);
	return lockfd >= 0 && flock(lockfd, LOCK_EX) == 0;
}
EXPORT void releaseFile(void) { if (lockfd >= 0) flock(lockfd, LOCK_UN); }
EXPORT void getLogFilePath(char *buf, uint32_t size) { copystr(buf, (int)size, dpath("GSSTEVT9.LOG")); }
EXPORT void getBakFilePath(char *buf, uint32_t size) { copystr(buf, (int)size, dpath("GSSTEVT9.BAK")); }

EXPORT void logText(uint32_t sev, uint32_t f, int level, const char *text)
{
	static const char *SEV[] = { "INFO", "WARNING", "ERROR", "FATAL" };
	char ts[32];
	time_t t = time(NULL);
	struct tm tm;
	const char *p;
	FILE *fp;
	gmtime_r(&t, &tm);
	strftime(ts, sizeof ts, "%Y/%m/%d %H:%M:%S", &tm);
	waitForFile();
	fp = fopen(dpath("GSSTEVT9.LOG"), "a");
	if (fp) {
		fprintf(fp, "%s %-7s %08x %s %d %d %ld ", ts, SEV[sev < 4 ? sev : 0], 0u,
			facname(f) ? facname(f) : "NONE", level, (int)getpid(), (long)gettid());
		for (p = text ? text : ""; *p; p++)
			if (*p != '\r') fputc(*p, fp);
		fputc('\n', fp);
		fclose(fp);
	}
	releaseFile();
}

/* minidumps: there is no process dump here; a text record of the request is written instead */
static BOOL32 dump(unsigned app, unsigned f, unsigned build, int details, char *path, uint32_t size)
{
	char name[96];
	FILE *fp;
	snprintf(name, sizeof name, "minidump-%u-%u-%ld.txt", app, f, (long)time(NULL));
	copystr(path, (int)size, dpath(name));
	fp = fopen(dpath(name), "w");
	if (!fp) return 0;
	fprintf(fp, "app=%u\nfacility=%u\nbuild=%u\ndetails=%d\npid=%d\n", app, f, build, details, (int)getpid());
	return fclose(fp) == 0;
}
EXPORT BOOL32 createMiniDumpFacilityDefaults(uint16_t f, uint16_t build, int details, char *path, uint32_t size, int copylog)
{ (void)copylog; return dump(0, f, build, details, path, size); }
EXPORT BOOL32 createMiniDumpApplicationDefaults(uint16_t app, void *proc, uint16_t build, int details, char *path, uint32_t size, int copylog)
{ (void)proc; (void)copylog; return dump(app, 0, build, details, path, size); }
EXPORT BOOL32 createMiniDumpFacilityException(uint16_t f, uint16_t build, int details, char *path, uint32_t size, void *ep, int copylog)
{ (void)ep; (void)copylog; return dump(0, f, build, details, path, size); }

/* ---------- shared memory and application status ---------- */
EXPORT void *attachSharedMem(int *size)
{
	if (size) *size = shm() ? SHM_SIZE : 0;
	return shm();
}
EXPORT void detachSharedMem(void) {}
/* comCB's bStartAsSingleUserBackup: each attach asks first whether the memory is there, and the
   station's start mode (system.txt single_user_backup) is refreshed then, so a running program
   sees the station switch to or from single-user backup at its next attach */
#define SHM_SINGLEBACKUP 35164
EXPORT BOOL32 doesSharedMemExist(void)
{
	char v[16];
	unsigned char *b;
	if (access(dpath("system.txt"), R_OK) != 0) return 0;
	sysval("single_user_backup", v, sizeof v);
	if ((b = shm()) != NULL) *(int32_t *)(b + SHM_SINGLEBACKUP) = num(v) != 0;
	return 1;
}
EXPORT int getCurrentUserIDEx(void) { return shm() ? *(int32_t *)(shm() + SHM_USERID) : 0; }

static void appstate(int app, int drv, int state, uint32_t bit)
{
	unsigned char *r;
	if (!shm() || app < 0 || app >= 50) return;
	r = shm() + SHM_APPSTATUS + app * APPSTATUS_SIZE;
	if (state == 1) *(uint32_t *)r |= bit;
	else if (state == 0) *(uint32_t *)r &= ~(bit * 3);
	*(int32_t *)(r + 4) = drv;
	/* the process of the application: the caller that sets a state; none once it is unloaded */
	if (state == 1) *(int32_t *)(r + 8) = (int32_t)getpid();
	else if (bit == 0x4) *(int32_t *)(r + 8) = 0;
}
EXPORT void SetAppStatusLoaded(int app, int drv, int state) { appstate(app, drv, state, 0x4); }
EXPORT void SetAppStatusInitialised(int app, int drv, int state) { appstate(app, drv, state, 0x10); }
EXPORT void SetAppStatusActive(int app, int drv, int state) { appstate(app, drv, state, 0x40); }

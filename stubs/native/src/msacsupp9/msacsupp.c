/* Stand-in for the runtime's support DLL (msacsupp9), not the runtime itself: paths and names
   of the installation, from the IGSS_DATA folder and its system.txt. */
#include "../common/native.h"
#include <string.h>

static int put(char *buf, int len, const char *s)
{
	int n = (int)strlen(s);
	if (!buf || len <= 0) return 0;
	if (n >= len) { memcpy(buf, s, len); return len; }   /* no room for the terminator */
	memcpy(buf, s, n + 1);
	return n;
}
static int sys(const char *key, char *buf, int len)
{
	char v[512];
	sysval(key, v, sizeof v);
	return put(buf, len, v);
}

EXPORT int getCfgPath(char *buf, int len) { return put(buf, len, ddir()); }
EXPORT int getRepPath(char *buf, int len) { return put(buf, len, dpath("reports")); }
EXPORT int getCfgName(char *buf, int len) { return sys("config", buf, len); }
EXPORT int getLanguage(char *buf, int len) { return sys("language", buf, len); }
EXPORT int getSecLanguage(char *buf, int len) { return sys("language2", buf, len); }
EXPORT int getODBCdsn(char *buf, int len) { return sys("odbc_dsn", buf, len); }

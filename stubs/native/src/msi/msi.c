/* Stand-in for Windows Installer (msi.dll): the products installed on this machine are listed in
   system.txt of the IGSS_DATA folder, key msi_installed (comma-separated product codes). */
#include "../common/native.h"
#include <string.h>
#include <strings.h>

#define INSTALLSTATE_UNKNOWN (-1)
#define INSTALLSTATE_DEFAULT 5

EXPORT int MsiQueryProductState(const char *product)
{
	char v[2048], *t, *sv;
	if (!product || !sysval("msi_installed", v, sizeof v)) return INSTALLSTATE_UNKNOWN;
	for (t = strtok_r(v, ", ", &sv); t; t = strtok_r(NULL, ", ", &sv))
		if (!strcasecmp(t, product)) return INSTALLSTATE_DEFAULT;
	return INSTALLSTATE_UNKNOWN;
}

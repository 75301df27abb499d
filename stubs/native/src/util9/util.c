/* Stand-in for the runtime's utility DLL (util9), not the runtime itself. */
#include "../common/native.h"

/* the key of station sNo in the stations database: Station<n> */
EXPORT void GetStationName(char *buf, const char *drvPath, int sNo)
{
	(void)drvPath;
	if (buf) snprintf(buf, 256, "Station%d", sNo);
}

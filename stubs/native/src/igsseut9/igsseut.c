/* Stand-in for the runtime's configuration utility DLL (igsseut9), not the runtime itself:
   the configuration file <config>.elm is a text file (version=a.b.c.d, chelm=1); its objects are
   those of objects.txt in the IGSS_DATA folder. */
#include "../common/native.h"
#include <string.h>
#include <strings.h>

static int elmval(const char *path, const char *key, char *v, int size)
{
	char line[512];
	int found = 0;
	FILE *fp = path ? fopen(unixpath(path), "r") : NULL;
	if (!fp) return -1;
	while (!found && fgets(line, sizeof line, fp))
		if (!strncasecmp(line, key, strlen(key)) && line[strlen(key)] == '=') {
			copystr(v, size, line + strlen(key) + 1);
			v[strcspn(v, "\r\n")] = 0;
			found = 1;
		}
	fclose(fp);
	return found;
}

EXPORT BOOL32 isConfigChelmRequired(const char *path)
{
	char v[16];
	return elmval(path, "chelm", v, sizeof v) == 1 && num(v) != 0;
}

EXPORT BOOL32 getElmVersion(const char *path, int32_t *ver)
{
	char v[64];
	if (elmval(path, "version", v, sizeof v) != 1) return 0;
	memset(ver, 0, 16);
	return sscanf(v, "%d.%d.%d.%d", &ver[0], &ver[1], &ver[2], &ver[3]) >= 1;
}

static int count_line(int n, char **f, void *c) { (void)n; (void)f; ++*(int *)c; return 1; }

/* the objects of the configuration: objects.txt of the data folder */
EXPORT int getElmCount(const char *path)
{
	char v[8];
	int n = 0;
	if (elmval(path, "version", v, sizeof v) < 0) return -1;
	readlines("objects.txt", count_line, &n);
	return n;
}

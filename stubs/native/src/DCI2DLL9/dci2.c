/* Stand-in for the runtime's driver interface DLL (DCI2DLL9), not the runtime itself: the
   drivers that talk to the plant are devices and are not rebuilt. After DCI2DLLActivateDL the
   driver packets of packets.txt in the IGSS_DATA folder are delivered one message each. */
#include "../common/native.h"
#include <math.h>
#include <stdlib.h>
#include <string.h>

#define DL_OK 0
#define DL_PENDING 1            /* simulated mode (system.txt simulated=1) */
#define MSG_DATA 32             /* offset of the message data in IGSS_MESSAGE */
#define MSG_SIZE (MSG_DATA + 512)
#define PAYLOAD 40
#define MAXPAYLOAD (512 - PAYLOAD)
#define I2_MESSAGE 108

static int active, next;

EXPORT int DCI2DLLCallDLInit(int dca)
{
	char v[16];
	(void)dca;
	next = 0;               /* a new session delivers packets.txt from its start */
	return sysval("simulated", v, sizeof v) && num(v) ? DL_PENDING : DL_OK;
}
EXPORT int DCI2DLLCallDLUninstall(int dca) { (void)dca; active = 0; return DL_OK; }
EXPORT void DCI2DLLCallDLInitDca(int dca) { (void)dca; }
EXPORT void DCI2DLLCallDLStopDca(int dca) { (void)dca; }
EXPORT void DCI2DLLActivateDL(int dca) { (void)dca; active = 1; }
EXPORT void DCI2DLLStopDL(int dca) { (void)dca; active = 0; }

/* packets.txt: drvId|station|type|dir|tstamp|hexpayload */
struct pk { int want, at; unsigned char *m; };
static int pk_line(int n, char **f, void *c)
{
	struct pk *x = c;
	unsigned char *d;
	const char *h = f[5];
	int32_t v;
	int64_t t;
	uint32_t len = 0;
	int16_t wl;
	(void)n;
	if (x->at++ < x->want) return 1;
	memset(x->m, 0, MSG_SIZE);
	d = x->m + MSG_DATA;
	for (; h[0] && h[1] && len < MAXPAYLOAD; h += 2, len++) {
		unsigned b;
		if (sscanf(h, "%2x", &b) != 1) break;
		d[PAYLOAD + len] = (unsigned char)b;
	}
	t = parse_time(f[4]);
	v = I2_MESSAGE; memcpy(x->m + 4, &v, 4);
	memcpy(x->m + 8, &t, 8);
	v = (int32_t)num(f[3]); memcpy(x->m + 24, &v, 4);
	wl = (int16_t)((MSG_DATA + PAYLOAD + len) / 2); memcpy(x->m, &wl, 2);
	v = (int32_t)num(f[0]); memcpy(d, &v, 4);
	d[4] = (unsigned char)num(f[1]);
	v = (int32_t)num(f[2]); memcpy(d + 8, &v, 4);
	len = (len + 1) / 2; memcpy(d + 12, &len, 4);
	memcpy(d + 16, &t, 8);
	v = 0xC0; memcpy(d + 24, &v, 4);
	return 0;
}

EXPORT BOOL32 DCI2DLLget_i2_message(unsigned char *msg, int dca)
{
	struct pk x = { next, 0, msg };
	(void)dca;
	if (!active || !msg) return 0;
	readlines("packets.txt", pk_line, &x);
	if (x.at <= next) return 0;
	next++;
	return 1;
}

/* external (PLC) representations -> internal values; type codes as in 011's EXTYPE */
static uint32_t bcd(uint64_t v, int digits)
{
	uint32_t r = 0, m = 1;
	int i;
	for (i = 0; i < digits; i++, v >>= 4, m *= 10) r += (uint32_t)(v & 0xF) * m;
	return r;
}

EXPORT double DCI2DLLex2in_double(uint64_t ex, int type)
{
	uint32_t w = (uint32_t)ex;
	float fl;
	double d;
	switch (type) {
	case 2: case 29: return (uint8_t)ex;                               /* FP8, SAIFP8 */
	case 31: return (int8_t)ex;                                        /* FP8SIGNED */
	case 3: return (int16_t)ex;                                        /* FP16 */
	case 33: return (uint16_t)ex;                                      /* FP16U */
	case 42: return (uint16_t)(((ex & 0xFF) << 8) | ((ex >> 8) & 0xFF)); /* FP16UBS */
	case 4: case 20: return (int32_t)w;                                /* FP32, PNTLONGINT */
	case 34: return w;                                                 /* FP32U */
	case 35: return (w << 16) | (w >> 16);                             /* FP32UX */
	case 5: return bcd(ex, 4);                                         /* BCD16 */
	case 6: return bcd(ex, 8);                                         /* BCD32 */
	case 25: return bcd((w << 16) | (w >> 16), 8);                     /* BCD32X */
	case 27: memcpy(&fl, &w, 4); return fl;                           /* IEEEFLOAT */
	case 37: w = (w << 16) | (w >> 16); memcpy(&fl, &w, 4); return fl; /* FP32EWS */
	case 41: w = __builtin_bswap32(w); memcpy(&fl, &w, 4); return fl;   /* REALBS */
	case 38: memcpy(&d, &ex, 8); return d;                             /* DOUBLE */
	default: return (int16_t)ex;
	}
}

EXPORT void DCI2DLLex2in_string(const uint16_t *ex, int count, int type, char *str)
{
	int i, o = 0;
	for (i = 0; ex && i < count && o < 598; i++) {
		unsigned char lo = ex[i] & 0xFF, hi = ex[i] >> 8;
		if (type == 16) { unsigned char t = lo; lo = hi; hi = t; }     /* STWSTRNG: swapped bytes */
		str[o++] = (char)lo;
		str[o++] = (char)hi;
	}
	str[o] = 0;
}

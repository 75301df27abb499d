/* Stand-in for the runtime's I2 message library (I2DL9), not the runtime itself: turns a driver
   message delivered by the DCI2DLL9 stand-in into a PACKET (layouts: README, native stand-in). */
#include "../common/native.h"
#include <string.h>

#define MSG_DATA 32
#define PAYLOAD 40
#define MAXPAYLOAD (512 - PAYLOAD)

/* PACKET: header wlen @0, type @4, drv_id @8, tstamp @12, quality @20; union @24 (512 bytes) */
EXPORT uint32_t UtMsgToPkt(unsigned char *pkt, const unsigned char *msg)
{
	const unsigned char *d = msg + MSG_DATA;
	uint32_t words, bytes;
	memcpy(&words, d + 12, 4);
	bytes = words * 2 > MAXPAYLOAD ? MAXPAYLOAD : words * 2;
	memset(pkt, 0, 24 + 512);
	memcpy(pkt, &words, 4);
	memcpy(pkt + 4, d + 8, 4);
	memcpy(pkt + 8, d, 4);
	memcpy(pkt + 12, d + 16, 8);
	memcpy(pkt + 20, d + 24, 4);
	memcpy(pkt + 24, d + PAYLOAD, bytes);
	return bytes;
}

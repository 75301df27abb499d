/* Stand-in for the Windows internet call of wininet.dll that the parts reach: whether this
   computer is connected, answered from its network interfaces (one that is up, running and not
   the loopback, with an address, counts as a LAN connection). */
#include "../common/native.h"
#include <ifaddrs.h>
#include <net/if.h>

#define INTERNET_CONNECTION_LAN 0x02

EXPORT BOOL32 InternetGetConnectedState(uint32_t *flags, uint32_t reserved)
{
	struct ifaddrs *all, *i;
	BOOL32 up = 0;
	(void)reserved;
	if (getifaddrs(&all) == 0) {
		for (i = all; i; i = i->ifa_next)
			if (i->ifa_addr && (i->ifa_flags & IFF_UP) && (i->ifa_flags & IFF_RUNNING) && !(i->ifa_flags & IFF_LOOPBACK))
				up = 1;
		freeifaddrs(all);
	}
	if (flags) *flags = up ? INTERNET_CONNECTION_LAN : 0;
	return up;
}

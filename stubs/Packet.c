/*
 * Stand-in for WinPcap's Packet.dll on Linux, for PacketDll.AdapterPhyAddr: an adapter is its
 * interface name, and OID_802_3_PERMANENT_ADDRESS is answered with the interface's hardware
 * address (SIOCGIFHWADDR). Any other request fails.
 */
#include <net/if.h>
#include <stdlib.h>
#include <string.h>
#include <sys/ioctl.h>
#include <sys/socket.h>
#include <unistd.h>

#define OID_802_3_PERMANENT_ADDRESS 0x01010101

struct oid_data
{
	unsigned int oid;
	unsigned int length;
	unsigned char data[];
};

void *PacketOpenAdapter(const char *name)
{
	return if_nametoindex(name) != 0 ? strdup(name) : NULL;
}

void PacketCloseAdapter(void *adapter)
{
	free(adapter);
}

int PacketRequest(void *adapter, int set, struct oid_data *oid)
{
	struct ifreq ifr;
	int fd, ok;

	if (set || oid->oid != OID_802_3_PERMANENT_ADDRESS || oid->length < 6)
		return 0;
	memset(&ifr, 0, sizeof ifr);
	strncpy(ifr.ifr_name, adapter, IFNAMSIZ - 1);
	fd = socket(AF_INET, SOCK_DGRAM, 0);
	ok = fd >= 0 && ioctl(fd, SIOCGIFHWADDR, &ifr) == 0;
	if (fd >= 0)
		close(fd);
	if (!ok)
		return 0;
	memcpy(oid->data, ifr.ifr_hwaddr.sa_data, 6);
	oid->length = 6;
	return 1;
}

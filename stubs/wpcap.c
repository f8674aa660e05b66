/*
 * Stand-in for WinPcap's wpcap.dll on Linux. It defines the three calls of WinPcap.cs that Debian's
 * libpcap lacks or lays out otherwise, pcap_findalldevs_ex, pcap_open and pcap_next_ex, and hands
 * the work on to libpcap, which serves the other calls itself. There is no remote capture: a
 * capture server at localhost or 127.0.0.1 is this machine, and any other host fails.
 */
#define _GNU_SOURCE
#define pcap_next_ex libpcap_next_ex
#include <pcap/pcap.h>
#undef pcap_next_ex
#include <dlfcn.h>
#include <poll.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>

/*
 * WinPcap's pcap_next_ex returns 0 once the read timeout has passed without a frame; libpcap's
 * can wait for ever on an idle link. So handles are opened nonblocking, and pcap_next_ex waits
 * here for up to read_timeout ms (the one WinPcap.cs gives every handle).
 */
static int read_timeout_ms;

/* WinPcap's packet header: 32-bit seconds and microseconds. */
struct win_pkthdr
{
	int32_t tv_sec;
	int32_t tv_usec;
	uint32_t caplen;
	uint32_t len;
};

/*
 * Splits source, "rpcap://NAME", "rpcap://HOST:PORT" or "rpcap://HOST:PORT/NAME", at the device
 * name: prefix gets what stands before it and the name is returned. A source without "rpcap://"
 * is a bare local name. NULL, with the reason in errbuf, where HOST is not this machine.
 */
static const char *split_source(const char *source, char *prefix, size_t size, char *errbuf)
{
	const char *rest = source + 8, *slash;
	size_t hostport, hostlen;

	if (strncmp(source, "rpcap://", 8) != 0)
	{
		*prefix = '\0';
		return source;
	}
	slash = strchr(rest, '/');
	hostport = slash != NULL ? (size_t)(slash - rest) : strchr(rest, ':') != NULL ? strlen(rest) : 0;
	hostlen = strcspn(rest, ":/");
	if (hostport > 0 && (hostlen != 9 || (strncmp(rest, "localhost", 9) != 0 && strncmp(rest, "127.0.0.1", 9) != 0)))
	{
		snprintf(errbuf, PCAP_ERRBUF_SIZE, "Can't connect to the capture server '%.*s': only localhost is served here", (int)hostport, rest);
		return NULL;
	}
	snprintf(prefix, size, hostport > 0 ? "rpcap://%.*s/" : "rpcap://", (int)hostport, rest);
	return hostport > 0 && slash != NULL ? slash + 1 : rest + hostport;
}

int pcap_findalldevs_ex(const char *source, struct pcap_rmtauth *auth, pcap_if_t **alldevs, char *errbuf)
{
	char prefix[256];
	char *name;
	pcap_if_t *d;
	pcap_addr_t *a, *next, *ipv4, **ipv4_end, *other, **other_end;

	if (split_source(source, prefix, sizeof prefix, errbuf) == NULL || pcap_findalldevs(alldevs, errbuf) == -1)
		return -1;
	for (d = *alldevs; d != NULL; d = d->next)
	{
		if (d->description == NULL && asprintf(&d->description, "Network adapter '%s' on local host", d->name) < 0)
			d->description = NULL;
		if (asprintf(&name, "%s%s", prefix, d->name) >= 0)
		{
			free(d->name);
			d->name = name;
		}
		/* WinPcap lists the IPv4 addresses first, and no link-layer ones. */
		ipv4 = other = NULL;
		ipv4_end = &ipv4;
		other_end = &other;
		for (a = d->addresses; a != NULL; a = next)
		{
			next = a->next;
			a->next = NULL;
			if (a->addr == NULL || a->addr->sa_family == AF_PACKET)
			{
				free(a->addr);
				free(a->netmask);
				free(a->broadaddr);
				free(a->dstaddr);
				free(a);
			}
			else if (a->addr->sa_family == AF_INET)
			{
				*ipv4_end = a;
				ipv4_end = &a->next;
			}
			else
			{
				*other_end = a;
				other_end = &a->next;
			}
		}
		*ipv4_end = other;
		d->addresses = ipv4;
	}
	return 0;
}

pcap_t *pcap_open(const char *source, int snaplen, int flags, int read_timeout, struct pcap_rmtauth *auth, char *errbuf)
{
	char prefix[256];
	const char *name = split_source(source, prefix, sizeof prefix, errbuf);
	pcap_t *p;

	if (name == NULL || (p = pcap_open_live(name, snaplen, flags & PCAP_OPENFLAG_PROMISCUOUS, read_timeout, errbuf)) == NULL)
		return NULL;
	read_timeout_ms = read_timeout;
	pcap_setnonblock(p, 1, errbuf);
	return p;
}

/* libpcap's own pcap_next_ex, bounded by the read timeout, with the header in WinPcap's layout. */
int pcap_next_ex(pcap_t *p, struct win_pkthdr **header, const u_char **data)
{
	static __thread struct win_pkthdr win;
	static int (*next_ex)(pcap_t *, struct pcap_pkthdr **, const u_char **);
	struct pcap_pkthdr *h;
	int ret;

	if (next_ex == NULL)
		next_ex = dlsym(RTLD_NEXT, "pcap_next_ex");
	ret = next_ex(p, &h, data);
	if (ret == 0)
	{
		struct pollfd fd = { pcap_get_selectable_fd(p), POLLIN, 0 };
		poll(&fd, 1, read_timeout_ms);
		ret = next_ex(p, &h, data);
	}
	if (ret > 0)
	{
		win.tv_sec = (int32_t)h->ts.tv_sec;
		win.tv_usec = (int32_t)h->ts.tv_usec;
		win.caplen = h->caplen;
		win.len = h->len;
		*header = &win;
	}
	return ret;
}

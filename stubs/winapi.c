/*
 * Stand-in for the Windows DLLs that HostedNetworkService calls (Wlanapi.dll, Iphlpapi.dll and
 * FormatMessage of Kernel32.dll), so that the service's own code runs unchanged under Mono on
 * Linux. It is not the Native Wi-Fi API: there is no radio behind it. It keeps one hosted network
 * per process, in the memory of this library, and answers from what its callers have set. The
 * stations that have joined the network are the MAC addresses listed in the environment variable
 * WLAN_STUB_PEERS (comma separated); the ARP table is Linux's /proc/net/arp, or the file that
 * WLAN_STUB_ARP names. Layouts follow the native structs that src/InteropServices declares.
 * Built with gcc into libwinapi.so by the test project; WirelessAccessPoint.exe.config maps the
 * three DLL names to it.
 */
#include <arpa/inet.h>
#include <net/if.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define ERROR_SUCCESS 0
#define ERROR_INVALID_PARAMETER 87
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_INVALID_STATE 5023

enum { reason_success = 0, reason_bad_parameters = 2, reason_interface_unavailable = 12 };
enum { state_unavailable = 0, state_idle = 1, state_active = 2 };
enum { opcode_connection_settings = 0, opcode_security_settings = 1, opcode_enable = 3 };
enum { value_type_set_by_user = 2 };
enum { auth_rsna_psk = 7, cipher_ccmp = 4 };

/* The stand-in radio: an 802.11n (HT) interface on channel 6 of the 2.4 GHz band. */
#define RADIO_PHY_TYPE 7
#define RADIO_CHANNEL_FREQUENCY 2437000
#define DEFAULT_MAX_PEERS 100
#define MAX_PEERS_LISTED 64

typedef struct { uint32_t length; unsigned char ssid[32]; } DOT11_SSID;
typedef struct { DOT11_SSID ssid; uint32_t max_peers; } CONNECTION_SETTINGS;
typedef struct { uint32_t auth; uint32_t cipher; } SECURITY_SETTINGS;
typedef struct { unsigned char mac[6]; unsigned char pad[2]; uint32_t auth_state; } PEER_STATE;
typedef struct {
    uint32_t state;
    unsigned char device_id[16];
    unsigned char bssid[6];
    unsigned char pad[2];
    uint32_t phy_type;
    uint32_t channel_frequency;
    uint32_t peer_count;
    PEER_STATE peers[];
} HOSTED_NETWORK_STATUS;
typedef struct {
    uint32_t index;
    uint32_t address_length;
    unsigned char address[8];
    uint32_t ip;
    uint32_t type;
} IPNETROW;

/* The one hosted network of this process. */
static struct {
    int initialized;
    int enabled;
    int started;
    CONNECTION_SETTINGS connection;
    SECURITY_SETTINGS security;
    char passphrase[64];
} network;

static uint32_t fail(uint32_t *reason)
{
    *reason = reason_bad_parameters;
    return ERROR_INVALID_PARAMETER;
}

static uint32_t current_state(void)
{
    if (!network.enabled)
        return state_unavailable;
    return network.started ? state_active : state_idle;
}

/* FNV-1a over the SSID: the device GUID and BSSID follow from the network's own settings. */
static uint64_t ssid_hash(uint64_t seed)
{
    uint64_t hash = 1469598103934665603ULL ^ seed;
    for (uint32_t i = 0; i < network.connection.ssid.length; i++)
        hash = (hash ^ network.connection.ssid.ssid[i]) * 1099511628211ULL;
    return hash;
}

static int parse_mac(const char *text, unsigned char mac[6])
{
    unsigned int b[6];
    char sep[5];
    if (sscanf(text, " %2x%c%2x%c%2x%c%2x%c%2x%c%2x", &b[0], &sep[0], &b[1], &sep[1], &b[2],
               &sep[2], &b[3], &sep[3], &b[4], &sep[4], &b[5]) != 11)
        return 0;
    for (int i = 0; i < 6; i++)
        mac[i] = (unsigned char)b[i];
    return 1;
}

void WlanFreeMemory(void *memory)
{
    free(memory);
}

uint32_t WlanOpenHandle(uint32_t client_version, void *reserved, uint32_t *negotiated_version,
                        void **handle)
{
    (void)client_version; (void)reserved;
    *negotiated_version = 2;
    *handle = malloc(1);
    return ERROR_SUCCESS;
}

uint32_t WlanCloseHandle(void *handle, void *reserved)
{
    (void)reserved;
    free(handle);
    return ERROR_SUCCESS;
}

uint32_t WlanHostedNetworkInitSettings(void *handle, uint32_t *reason, void *reserved)
{
    (void)handle; (void)reserved;
    if (!network.initialized) {
        network.initialized = 1;
        network.connection.max_peers = DEFAULT_MAX_PEERS;
        network.security.auth = auth_rsna_psk;
        network.security.cipher = cipher_ccmp;
    }
    *reason = reason_success;
    return ERROR_SUCCESS;
}

uint32_t WlanHostedNetworkQueryStatus(void *handle, HOSTED_NETWORK_STATUS **status, void *reserved)
{
    (void)handle; (void)reserved;
    PEER_STATE peers[MAX_PEERS_LISTED];
    uint32_t count = 0;
    uint32_t state = current_state();
    const char *listed = getenv("WLAN_STUB_PEERS");
    if (state == state_active && listed != NULL) {
        for (const char *p = listed; p != NULL && count < MAX_PEERS_LISTED; p = strchr(p, ',')) {
            if (*p == ',')
                p++;
            memset(&peers[count], 0, sizeof(PEER_STATE));
            if (parse_mac(p, peers[count].mac)) {
                peers[count].auth_state = 1;
                count++;
            }
        }
    }

    /* At least one peer entry, as the managed struct declares one. */
    size_t size = sizeof(HOSTED_NETWORK_STATUS) + sizeof(PEER_STATE) * (count ? count : 1);
    HOSTED_NETWORK_STATUS *result = calloc(1, size);
    result->state = state;
    if (state != state_unavailable) {
        uint64_t high = ssid_hash(0), low = ssid_hash(1);
        memcpy(result->device_id, &high, 8);
        memcpy(result->device_id + 8, &low, 8);
        memcpy(result->bssid, &low, 6);
        result->bssid[0] = (result->bssid[0] | 0x02) & 0xFE; /* locally administered, unicast */
    }
    if (state == state_active) {
        result->phy_type = RADIO_PHY_TYPE;
        result->channel_frequency = RADIO_CHANNEL_FREQUENCY;
        result->peer_count = count;
        memcpy(result->peers, peers, sizeof(PEER_STATE) * count);
    }
    *status = result;
    return ERROR_SUCCESS;
}

uint32_t WlanHostedNetworkForceStart(void *handle, uint32_t *reason, void *reserved)
{
    (void)handle; (void)reserved;
    if (!network.enabled) {
        *reason = reason_interface_unavailable;
        return ERROR_INVALID_STATE;
    }
    network.started = 1;
    *reason = reason_success;
    return ERROR_SUCCESS;
}

uint32_t WlanHostedNetworkForceStop(void *handle, uint32_t *reason, void *reserved)
{
    (void)handle; (void)reserved;
    network.started = 0;
    *reason = reason_success;
    return ERROR_SUCCESS;
}

uint32_t WlanHostedNetworkQueryProperty(void *handle, uint32_t opcode, uint32_t *size, void **data,
                                        uint32_t *value_type, void *reserved)
{
    (void)handle; (void)reserved;
    const void *source;
    switch (opcode) {
    case opcode_connection_settings:
        source = &network.connection;
        *size = sizeof(network.connection);
        break;
    case opcode_security_settings:
        source = &network.security;
        *size = sizeof(network.security);
        break;
    case opcode_enable:
        source = &network.enabled;
        *size = sizeof(network.enabled);
        break;
    default:
        return ERROR_INVALID_PARAMETER;
    }
    *data = malloc(*size);
    memcpy(*data, source, *size);
    *value_type = value_type_set_by_user;
    return ERROR_SUCCESS;
}

uint32_t WlanHostedNetworkSetProperty(void *handle, uint32_t opcode, uint32_t size, const void *data,
                                      uint32_t *reason, void *reserved)
{
    (void)handle; (void)reserved;
    if (opcode == opcode_enable && size == sizeof(int32_t)) {
        network.enabled = *(const int32_t *)data != 0;
        if (!network.enabled)
            network.started = 0;
    } else if (opcode == opcode_connection_settings && size == sizeof(CONNECTION_SETTINGS)) {
        const CONNECTION_SETTINGS *settings = data;
        if (settings->ssid.length < 1 || settings->ssid.length > 32)
            return fail(reason);
        network.connection = *settings;
    } else {
        return fail(reason);
    }
    *reason = reason_success;
    return ERROR_SUCCESS;
}

uint32_t WlanHostedNetworkSetSecondaryKey(void *handle, uint32_t key_length, const char *key_data,
                                          int32_t is_passphrase, int32_t persistent,
                                          uint32_t *reason, void *reserved)
{
    (void)handle; (void)persistent; (void)reserved;
    /* A passphrase's length counts its terminating null. */
    if (!is_passphrase || key_length < 9 || key_length > 64 || strlen(key_data) != key_length - 1)
        return fail(reason);
    strcpy(network.passphrase, key_data);
    *reason = reason_success;
    return ERROR_SUCCESS;
}

uint32_t WlanHostedNetworkQuerySecondaryKey(void *handle, uint32_t *key_length, char **key_data,
                                            int32_t *is_passphrase, int32_t *persistent,
                                            uint32_t *reason, void *reserved)
{
    (void)handle; (void)reserved;
    *key_length = 0;
    *key_data = NULL;
    if (network.passphrase[0] != '\0') {
        *key_length = (uint32_t)strlen(network.passphrase) + 1;
        *key_data = strdup(network.passphrase);
    }
    *is_passphrase = 1;
    *persistent = 1;
    *reason = reason_success;
    return ERROR_SUCCESS;
}

/* Reads up to max rows of the ARP table and gives how many; with rows NULL it only counts them. */
static uint32_t read_arp(IPNETROW *rows, uint32_t max)
{
    const char *path = getenv("WLAN_STUB_ARP");
    FILE *file = fopen(path != NULL ? path : "/proc/net/arp", "r");
    if (file == NULL)
        return 0;
    char line[256], ip[64], hw[64], mask[64], device[64];
    unsigned int hw_type, flags;
    uint32_t count = 0;
    if (fgets(line, sizeof(line), file) == NULL) { /* the header */
        fclose(file);
        return 0;
    }
    while (fgets(line, sizeof(line), file) != NULL) {
        unsigned char mac[6];
        if (sscanf(line, "%63s %x %x %63s %63s %63s", ip, &hw_type, &flags, hw, mask, device) != 6
            || !parse_mac(hw, mac))
            continue;
        if (rows != NULL) {
            if (count == max)
                break;
            IPNETROW *row = &rows[count];
            memset(row, 0, sizeof(*row));
            row->index = if_nametoindex(device);
            row->address_length = 6;
            memcpy(row->address, mac, 6);
            row->ip = inet_addr(ip);
            /* Linux's flags: 0x4 permanent, 0x2 complete, else incomplete. */
            row->type = (flags & 0x4) ? 4 : (flags & 0x2) ? 3 : 2;
        }
        count++;
    }
    fclose(file);
    return count;
}

uint32_t GetIpNetTable(void *table, uint32_t *size, int32_t order)
{
    (void)order;
    uint32_t count = read_arp(NULL, 0);
    /* At least one row, as the managed MIB_IPNETTABLE declares one. */
    uint32_t needed = sizeof(uint32_t) + sizeof(IPNETROW) * (count ? count : 1);
    if (table == NULL || *size < needed) {
        *size = needed;
        return ERROR_INSUFFICIENT_BUFFER;
    }
    memset(table, 0, needed);
    *(uint32_t *)table = read_arp((IPNETROW *)((char *)table + sizeof(uint32_t)), count);
    return ERROR_SUCCESS;
}

uint32_t FormatMessage(uint32_t flags, const void *source, uint32_t message_id, uint32_t language_id,
                       char *buffer, int32_t size, void *arguments)
{
    (void)flags; (void)source; (void)language_id; (void)arguments;
    int written = snprintf(buffer, (size_t)size, "Error %u.", message_id);
    return written < 0 || written >= size ? 0 : (uint32_t)written;
}

/*
 * Stand-in for GTXproApi.dll, the printer maker's native API, and for the roll printer behind it:
 * neither is here. Only the functions FilmPrint's jobs call. The installed printers are the names in
 * the environment variable GTXPRO_PRINTERS, separated by ';'. A printer is Standby until data is
 * sent, Ready while it holds data, and Printing for about three seconds after a copy starts.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

#define PTSTS_STANDBY 2
#define PTSTS_READY 4
#define PTSTS_PRINTING 8
#define JOB_CONTROL_COMMAND 0x67747834
#define COPY_SECONDS 3.0

struct printer {
    char name[256];
    int holds_data;
    double printing_until;
};

static struct printer printers[16];

static double now(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return ts.tv_sec + ts.tv_nsec / 1e9;
}

/* CharSet.Unicode strings arrive as UTF-16; this writes them as UTF-8, with '/' for '\'. */
static void to_utf8(const uint16_t *w, char *out, size_t size)
{
    size_t n = 0;
    for (; w && *w && n + 4 < size; w++) {
        uint32_t c = *w;
        if (c >= 0xD800 && c < 0xDC00 && w[1] >= 0xDC00 && w[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++w - 0xDC00);
        if (c == '\\')
            c = '/';
        if (c < 0x80) {
            out[n++] = (char)c;
        } else if (c < 0x800) {
            out[n++] = (char)(0xC0 | c >> 6);
            out[n++] = (char)(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            out[n++] = (char)(0xE0 | c >> 12);
            out[n++] = (char)(0x80 | (c >> 6 & 0x3F));
            out[n++] = (char)(0x80 | (c & 0x3F));
        } else {
            out[n++] = (char)(0xF0 | c >> 18);
            out[n++] = (char)(0x80 | (c >> 12 & 0x3F));
            out[n++] = (char)(0x80 | (c >> 6 & 0x3F));
            out[n++] = (char)(0x80 | (c & 0x3F));
        }
    }
    out[n] = '\0';
}

/* The installed printers' names, separated by ';', from GTXPRO_PRINTERS. */
static void read_printers(char *list, size_t size)
{
    const char *env = getenv("GTXPRO_PRINTERS");
    snprintf(list, size, "%s", env ? env : "");
}

/* The installed printer of that name, or NULL. */
static struct printer *find(const uint16_t *wname)
{
    char name[256], list[4096];
    to_utf8(wname, name, sizeof name);
    read_printers(list, sizeof list);
    int i = 0;
    for (char *tok = strtok(list, ";"); tok && i < 16; tok = strtok(NULL, ";"), i++) {
        if (strcmp(tok, name) != 0)
            continue;
        if (strcmp(printers[i].name, name) != 0) {
            memset(&printers[i], 0, sizeof printers[i]);
            snprintf(printers[i].name, sizeof printers[i].name, "%s", name);
        }
        return &printers[i];
    }
    return NULL;
}

int GTXproCheckStatus(void)
{
    return 0;
}

int GTXproEnumPrinters(int (*callback)(const char *))
{
    char list[4096];
    read_printers(list, sizeof list);
    for (char *tok = strtok(list, ";"); tok; tok = strtok(NULL, ";"))
        if (!callback(tok))
            break;
    return 0;
}

int GTXproGetOptionalEquipment(const uint16_t *printer)
{
    return find(printer) ? 1 : -3802;
}

int GTXproGetStatus(const uint16_t *printer, const uint16_t *statFile, const uint16_t *optFile,
                    const uint16_t *maintFile)
{
    struct printer *p = find(printer);
    if (!p)
        return -2702;
    char path[4096];
    to_utf8(statFile, path, sizeof path);
    FILE *f = fopen(path, "w");
    if (!f)
        return -2703;
    unsigned bits = now() < p->printing_until ? PTSTS_PRINTING : p->holds_data ? PTSTS_READY : PTSTS_STANDBY;
    fprintf(f, "\"Printer Status\",%X\n\"Fatal Error\",0\n\"Fatal Error2\",0\n\"Usal Error\",0\n"
               "\"Wait OK\",0\n\"Wait OK2\",0\n\"End Status\",0\n", bits);
    fclose(f);
    return 0;
}

int GTXproPrintData_AJD(const uint16_t *printer, const uint16_t *file, unsigned char byAutoJobDelete)
{
    char path[4096];
    to_utf8(file, path, sizeof path);
    if (access(path, R_OK) != 0)
        return -1801;
    struct printer *p = find(printer);
    if (!p)
        return -2701;
    p->holds_data = 1;
    return 0;
}

int GTXproControlPrinter(const uint16_t *printer, int type, int param1, int param2)
{
    struct printer *p = find(printer);
    if (!p || type != 10 || param2 != JOB_CONTROL_COMMAND || !p->holds_data || now() < p->printing_until)
        return -2904;
    p->printing_until = now() + COPY_SECONDS;
    return 0;
}

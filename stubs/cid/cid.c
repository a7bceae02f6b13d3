/* Stand-in for the caller-ID box's device library cid.dll (Windows only), used by 016_part on Linux.
   SetEvents(callerCb, signalCb) starts a simulated box on its own thread: after a short wait it reports the
   device connected (model "CID-STUB", serial "0001"), then calls callerCb once per line of the text file named
   by CID_STUB_DOSYA (phone<TAB>line<TAB>date-time<TAB>serial), then reports disconnected (empty model).
   SetEvents(NULL, NULL) unregisters; no callback follows it. */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <uchar.h>

typedef void (*caller_cb)(const char16_t *serial, const char16_t *line, const char16_t *phone, const char16_t *dateTime, const char16_t *other);
typedef void (*signal_cb)(const char16_t *model, const char16_t *serial, int s1, int s2, int s3, int s4);

static pthread_mutex_t kilit = PTHREAD_MUTEX_INITIALIZER;
static caller_cb cagri;
static signal_cb sinyal;

static void u16(const char *s, char16_t *d) { while ((*d++ = (unsigned char)*s++)) ; }

static void sinyal_ver(const char *model, const char *seri)
{
    char16_t m[64], s[64];
    u16(model, m); u16(seri, s);
    pthread_mutex_lock(&kilit);
    if (sinyal) sinyal(m, s, 0, 0, 0, 0);
    pthread_mutex_unlock(&kilit);
}

static void *cihaz(void *arg)
{
    usleep(1000000); /* lets the program finish registering (and print READY) first */
    sinyal_ver("CID-STUB", "0001");
    const char *yol = getenv("CID_STUB_DOSYA");
    FILE *f = yol ? fopen(yol, "r") : NULL;
    if (!f) return NULL;
    char satir[512];
    while (fgets(satir, sizeof satir, f)) {
        char *alan[4] = { "", "", "", "" }, *p = satir;
        satir[strcspn(satir, "\r\n")] = 0;
        for (int i = 0; i < 4 && p; i++) { alan[i] = p; p = strchr(p, '\t'); if (p) *p++ = 0; }
        char16_t tel[512], hat[512], zaman[512], seri[512], bos[1] = { 0 };
        u16(alan[0], tel); u16(alan[1], hat); u16(alan[2], zaman); u16(alan[3], seri);
        pthread_mutex_lock(&kilit);
        if (cagri) cagri(seri, hat, tel, zaman, bos);
        pthread_mutex_unlock(&kilit);
    }
    fclose(f);
    sinyal_ver("", "");
    return NULL;
}

void SetEvents(caller_cb a, signal_cb b)
{
    pthread_mutex_lock(&kilit);
    int ilk = !cagri && !sinyal && a;
    cagri = a; sinyal = b;
    pthread_mutex_unlock(&kilit);
    pthread_t t;
    if (ilk && pthread_create(&t, NULL, cihaz, NULL) == 0) pthread_detach(t);
}

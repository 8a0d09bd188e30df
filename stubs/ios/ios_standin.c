/* Stand-in for the iOS native functions behind [DllImport("__Internal")] (photo album, mail, product id, Twitter): each prints what it was asked. */
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/types.h>

/* Prints s on the current line with newlines escaped, so each request stays one line. */
static void put_text(const char *s)
{
    if (s == NULL) { fputs("(null)", stdout); return; }
    for (; *s; s++) {
        if (*s == '\n') fputs("\\n", stdout);
        else if (*s == '\r') fputs("\\r", stdout);
        else putchar(*s);
    }
}

static int file_exists(const char *path)
{
    struct stat st;
    return path != NULL && stat(path, &st) == 0 && S_ISREG(st.st_mode);
}

/* mkdir -p */
static int make_dirs(const char *dir)
{
    char buf[4096];
    size_t n = strlen(dir);
    if (n == 0 || n >= sizeof buf) return -1;
    memcpy(buf, dir, n + 1);
    for (char *p = buf + 1; *p; p++) {
        if (*p == '/') {
            *p = '\0';
            if (mkdir(buf, 0777) != 0 && errno != EEXIST) return -1;
            *p = '/';
        }
    }
    if (mkdir(buf, 0777) != 0 && errno != EEXIST) return -1;
    return 0;
}

static int copy_file(const char *from, const char *to)
{
    FILE *in = fopen(from, "rb");
    if (in == NULL) return -1;
    FILE *out = fopen(to, "wb");
    if (out == NULL) { fclose(in); return -1; }
    char buf[65536];
    size_t n;
    int ok = 1;
    while ((n = fread(buf, 1, sizeof buf, in)) > 0)
        if (fwrite(buf, 1, n, out) != n) { ok = 0; break; }
    if (ferror(in)) ok = 0;
    fclose(in);
    if (fclose(out) != 0) ok = 0;
    return ok ? 0 : -1;
}

/* Keeps a copy of the file in a folder (the setting env_name, or the file's folder + "/" + sub),
   keeping earlier copies: a taken name gets "-1", "-2", ... before its extension. Returns 1 on
   success, with the copy's path in dest. */
static int keep_copy(const char *path, const char *env_name, const char *sub, char *dest, size_t size)
{
    char folder[4096];
    const char *env = getenv(env_name);
    dest[0] = '\0';
    if (!file_exists(path)) return 0;
    const char *slash = strrchr(path, '/');
    const char *base = slash ? slash + 1 : path;
    if (env != NULL && env[0] != '\0')
        snprintf(folder, sizeof folder, "%s", env);
    else if (slash != NULL)
        snprintf(folder, sizeof folder, "%.*s/%s", (int)(slash - path), path, sub);
    else
        snprintf(folder, sizeof folder, "%s", sub);
    if (make_dirs(folder) != 0) return 0;
    const char *dot = strrchr(base, '.');
    int stem = dot && dot != base ? (int)(dot - base) : (int)strlen(base);
    const char *ext = base + stem;
    int len = snprintf(dest, size, "%s/%s", folder, base);
    for (int i = 1; file_exists(dest) && i < 100000; i++)
        len = snprintf(dest, size, "%s/%.*s-%d%s", folder, stem, base, i, ext);
    return len > 0 && (size_t)len < size && !file_exists(dest) && copy_file(path, dest) == 0;
}

/* The album keeps a copy (IOS_ALBUM_DIR, or "album" beside the file). Returns 1 on success. */
int saveToPhotoAlbum(const char *path)
{
    char dest[4096];
    int ok = keep_copy(path, "IOS_ALBUM_DIR", "album", dest, sizeof dest);
    fputs("iOS saveToPhotoAlbum: ", stdout);
    put_text(path);
    if (ok) { fputs(" -> ", stdout); put_text(dest); }
    else fputs(" (failed)", stdout);
    putchar('\n');
    fflush(stdout);
    return ok;
}

/* The mail keeps its attachment (IOS_MAIL_DIR, or "mail" beside the file). */
void sendEmail(const char *subject, const char *message, const char *path)
{
    char dest[4096];
    int ok = keep_copy(path, "IOS_MAIL_DIR", "mail", dest, sizeof dest);
    fputs("iOS sendEmail: subject \"", stdout);
    put_text(subject);
    fputs("\" message \"", stdout);
    put_text(message);
    fputs("\" attachment ", stdout);
    put_text(path);
    if (ok) { fputs(" -> ", stdout); put_text(dest); }
    else fputs(" (missing)", stdout);
    putchar('\n');
    fflush(stdout);
}

/* The app's product identifier, from the setting IOS_PRODUCT_IDENTIFIER ("" when unset); the
   caller frees the copy. */
char *ProductIdentifier(void)
{
    const char *id = getenv("IOS_PRODUCT_IDENTIFIER");
    if (id == NULL) id = "";
    size_t n = strlen(id) + 1;
    char *copy = malloc(n);
    if (copy != NULL) memcpy(copy, id, n);
    fputs("iOS ProductIdentifier: \"", stdout);
    put_text(id);
    fputs("\"\n", stdout);
    fflush(stdout);
    return copy;
}

void _postStatusUpdateWithImageLink(const char *status, const char *imageLink)
{
    fputs("iOS tweet: status \"", stdout);
    put_text(status);
    fputs("\" image ", stdout);
    put_text(imageLink);
    putchar('\n');
    fflush(stdout);
}

/* int, not bool: .NET reads a bool return as a 4-byte BOOL. */
int _canUserTweet(void)
{
    fputs("iOS canUserTweet: yes\n", stdout);
    fflush(stdout);
    return 1;
}

/*
 * Stand-in for Windows kernel32.dll on Linux/Mono: only the two INI-file
 * functions the program P/Invokes, GetPrivateProfileString and
 * WritePrivateProfileString (used for data.ini).
 *
 * Build (from the repo root), put the result beside the exe:
 *   gcc -shared -fPIC -O2 -o libkernel32.so stubs/kernel32.c
 *
 * Mono marshals the strings as UTF-8; bytes are used as they are.
 * Section and key names compare case-insensitively (ASCII).
 * Both functions return a 64-bit value to match the C# "long" declarations.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* Whole file in memory (NUL-terminated); NULL if it cannot be read. */
static char *read_file(const char *path, size_t *len)
{
    FILE *f = fopen(path, "rb");
    char *buf = NULL;
    size_t cap = 0, n = 0, r;
    if (!f)
        return NULL;
    do {
        if (cap - n < 4096) {
            char *nb = realloc(buf, cap += 65536);
            if (!nb) { free(buf); fclose(f); return NULL; }
            buf = nb;
        }
        r = fread(buf + n, 1, cap - n - 1, f);
        n += r;
    } while (r > 0);
    fclose(f);
    buf[n] = '\0';
    *len = n;
    return buf;
}

/* Trimmed [*s, *e) range. */
static void trim(const char **s, const char **e)
{
    while (*s < *e && isspace((unsigned char)**s)) (*s)++;
    while (*e > *s && isspace((unsigned char)(*e)[-1])) (*e)--;
}

static int name_eq(const char *s, const char *e, const char *name)
{
    size_t n = strlen(name);
    return (size_t)(e - s) == n && strncasecmp(s, name, n) == 0;
}

/*
 * Scan the text for section/key.
 *  *sec_end : offset just past the last line of the section (-1 if no section)
 *  *key_line, *key_line_end : offsets of the key's line (without its newline)
 *  *val, *val_len : the trimmed value
 * Returns 1 if the key was found.
 */
static int find_key(const char *text, size_t len, const char *section, const char *key,
                    long *sec_end, long *key_line, long *key_line_end,
                    const char **val, size_t *val_len)
{
    const char *p = text, *end = text + len;
    int in_sec = 0;
    *sec_end = -1;
    if (len >= 3 && memcmp(p, "\xEF\xBB\xBF", 3) == 0)   /* UTF-8 BOM */
        p += 3;
    while (p < end) {
        const char *ls = p, *le = memchr(p, '\n', end - p);
        const char *s, *e;
        if (!le) le = end;
        p = (le < end) ? le + 1 : end;
        s = ls; e = le;
        trim(&s, &e);
        if (s < e && *s == '[') {
            const char *ns = s + 1, *ne = memchr(ns, ']', e - ns);
            if (!ne) ne = e;
            trim(&ns, &ne);
            if (in_sec) break;               /* next section: key not there */
            in_sec = name_eq(ns, ne, section);
            if (in_sec) *sec_end = p - text;
            continue;
        }
        if (!in_sec)
            continue;
        if (s < e) *sec_end = p - text;   /* end after last non-blank line */
        {
            const char *eq = memchr(s, '=', e - s);
            const char *ks = s, *ke = eq, *vs, *ve;
            if (!eq) continue;
            trim(&ks, &ke);
            if (!name_eq(ks, ke, key)) continue;
            vs = eq + 1; ve = e;
            trim(&vs, &ve);
            *key_line = ls - text;
            *key_line_end = (le > ls && le[-1] == '\r') ? (le - 1) - text : le - text;
            *val = vs;
            *val_len = ve - vs;
            return 1;
        }
    }
    return 0;
}

long GetPrivateProfileString(const char *section, const char *key, const char *def,
                             char *ret, int size, const char *path)
{
    const char *src = def ? def : "";
    size_t n, len;
    char *text = NULL;
    long sec_end, kl, kle;
    const char *val;
    size_t vlen;

    if (!ret || size <= 0)
        return 0;
    n = strlen(src);
    if (section && key && path && (text = read_file(path, &len)) != NULL &&
        find_key(text, len, section, key, &sec_end, &kl, &kle, &val, &vlen)) {
        src = val;
        n = vlen;
    }
    if (n > (size_t)size - 1) {
        n = (size_t)size - 1;
        /* do not cut a UTF-8 character in half: Mono turns invalid UTF-8 into "" */
        while (n > 0 && ((unsigned char)src[n] & 0xC0) == 0x80)
            n--;
    }
    memcpy(ret, src, n);
    ret[n] = '\0';
    free(text);
    return (long)n;
}

long WritePrivateProfileString(const char *section, const char *key, const char *val,
                               const char *path)
{
    size_t len = 0;
    char *text;
    const char *nl;
    long sec_end = -1, kl, kle;
    const char *v;
    size_t vlen;
    FILE *f;
    int ok;

    if (!section || !key || !val || !path)
        return 0;
    text = read_file(path, &len);
    if (!text) {
        text = calloc(1, 1);
        if (!text) return 0;
        len = 0;
    }
    nl = strstr(text, "\r\n") ? "\r\n" : "\n";

    f = fopen(path, "wb");
    if (!f) { free(text); return 0; }
    if (find_key(text, len, section, key, &sec_end, &kl, &kle, &v, &vlen)) {
        /* replace the key's line, keep everything else byte for byte */
        fwrite(text, 1, kl, f);
        fprintf(f, "%s=%s", key, val);
        fwrite(text + kle, 1, len - kle, f);
    } else if (sec_end >= 0) {
        /* append the key at the end of the existing section */
        fwrite(text, 1, sec_end, f);
        if (sec_end > 0 && text[sec_end - 1] != '\n') fputs(nl, f);
        fprintf(f, "%s=%s%s", key, val, nl);
        fwrite(text + sec_end, 1, len - sec_end, f);
    } else {
        /* new section at the end of the file */
        fwrite(text, 1, len, f);
        if (len > 0 && text[len - 1] != '\n') fputs(nl, f);
        fprintf(f, "[%s]%s%s=%s%s", section, nl, key, val, nl);
    }
    ok = (fclose(f) == 0);
    free(text);
    return ok ? 1 : 0;
}

/* Stand-in for the two Windows kernel32 INI functions that TalsaTo.Utils imports
 * (GetPrivateProfileString, WritePrivateProfileString), for Mono on Linux. TalsaTo.dll.config
 * maps "kernel32" to this library. Paths may use backslashes; section and key names are
 * compared without case, as Windows does. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

#define LINE_MAX_LEN 1024

static void unix_path(const char *in, char *out, size_t size)
{
    size_t i;
    for (i = 0; in[i] && i + 1 < size; i++)
        out[i] = in[i] == '\\' ? '/' : in[i];
    out[i] = '\0';
}

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s))
        s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1]))
        *--end = '\0';
    return s;
}

/* A "[section]" line: copies the name into name and returns 1. */
static int section_name(char *line, char *name, size_t size)
{
    char *s = trim(line), *close;
    if (*s != '[' || (close = strchr(s, ']')) == NULL)
        return 0;
    *close = '\0';
    snprintf(name, size, "%s", trim(s + 1));
    return 1;
}

/* A "key=value" line: returns the key and points value at the value. */
static char *key_value(char *line, char **value)
{
    char *eq = strchr(line, '=');
    if (eq == NULL)
        return NULL;
    *eq = '\0';
    *value = trim(eq + 1);
    return trim(line);
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *file)
{
    char path[LINE_MAX_LEN], line[LINE_MAX_LEN], name[LINE_MAX_LEN] = "";
    const char *found = def ? def : "";
    char value_copy[LINE_MAX_LEN];
    FILE *f;

    unix_path(file, path, sizeof path);
    if ((f = fopen(path, "r")) != NULL)
    {
        while (fgets(line, sizeof line, f))
        {
            char *value, *k;
            if (section_name(line, name, sizeof name))
                continue;
            if (strcasecmp(name, section) == 0 && (k = key_value(line, &value)) != NULL
                && strcasecmp(k, key) == 0)
            {
                snprintf(value_copy, sizeof value_copy, "%s", value);
                found = value_copy;
                break;
            }
        }
        fclose(f);
    }
    if (size <= 0)
        return 0;
    snprintf(ret, (size_t)size, "%s", found);
    return (int)strlen(ret);
}

/* Rewrites the file with the key set in its section; a missing section or key is appended. */
long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *file)
{
    char path[LINE_MAX_LEN], line[LINE_MAX_LEN], copy[LINE_MAX_LEN], name[LINE_MAX_LEN] = "";
    char *out = NULL;
    size_t len = 0;
    int in_section = 0, done = 0;
    FILE *f, *mem = open_memstream(&out, &len);

    unix_path(file, path, sizeof path);
    if ((f = fopen(path, "r")) != NULL)
    {
        while (fgets(line, sizeof line, f))
        {
            char *value, *k;
            snprintf(copy, sizeof copy, "%s", line);
            if (section_name(copy, name, sizeof name))
            {
                if (in_section && !done)
                {
                    fprintf(mem, "%s=%s\n", key, val);
                    done = 1;
                }
                in_section = strcasecmp(name, section) == 0;
            }
            else if (in_section && !done && (k = key_value(copy, &value)) != NULL
                     && strcasecmp(k, key) == 0)
            {
                fprintf(mem, "%s=%s\n", key, val);
                done = 1;
                continue;
            }
            fputs(line, mem);
            if (line[strlen(line) - 1] != '\n')
                fputc('\n', mem);
        }
        fclose(f);
    }
    if (!done)
    {
        if (!in_section)
            fprintf(mem, "[%s]\n", section);
        fprintf(mem, "%s=%s\n", key, val);
    }
    fclose(mem);
    if ((f = fopen(path, "w")) == NULL)
    {
        free(out);
        return 0;
    }
    fwrite(out, 1, len, f);
    fclose(f);
    free(out);
    return 1;
}

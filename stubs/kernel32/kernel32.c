/*
 * Stand-in for the two profile (INI file) functions of Windows' kernel32 that the plug-in's
 * Options calls, for Mono on Linux, which has no kernel32. Built into libkernel32.so beside the
 * plug-in assembly. Paths are taken as given, backslashes included. Sections and keys match
 * whatever their case; values are trimmed.
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef struct {
    char **lines;
    size_t count;
} Lines;

static char *trim(char *text)
{
    char *end = text + strlen(text);
    while (isspace((unsigned char)*text))
        text++;
    while (end > text && isspace((unsigned char)end[-1]))
        *--end = '\0';
    return text;
}

/* Reads the file's lines without their line ends; a missing file gives no lines. */
static Lines read_lines(const char *path)
{
    Lines file = {NULL, 0};
    FILE *f = fopen(path, "r");
    char *line = NULL;
    size_t capacity = 0;
    ssize_t length;
    if (!f)
        return file;
    while ((length = getline(&line, &capacity, f)) >= 0) {
        while (length > 0 && (line[length - 1] == '\n' || line[length - 1] == '\r'))
            line[--length] = '\0';
        file.lines = realloc(file.lines, (file.count + 1) * sizeof(char *));
        file.lines[file.count++] = strdup(line);
    }
    free(line);
    fclose(f);
    return file;
}

static void free_lines(Lines file)
{
    for (size_t i = 0; i < file.count; i++)
        free(file.lines[i]);
    free(file.lines);
}

/* Whether the line is a section header: then whether it names the section. */
static int is_header(const char *line, const char *section, int *matches)
{
    char *copy = strdup(line), *text = trim(copy), *close = strchr(text, ']');
    int header = text[0] == '[' && close != NULL;
    if (header) {
        *close = '\0';
        *matches = strcasecmp(trim(text + 1), section) == 0;
    }
    free(copy);
    return header;
}

/* Whether the line sets the key: then its trimmed value (to be freed). */
static int key_value(const char *line, const char *key, char **value)
{
    char *copy = strdup(line), *equals = strchr(copy, '=');
    int matches = 0;
    if (equals) {
        *equals = '\0';
        matches = strcasecmp(trim(copy), key) == 0;
        if (matches)
            *value = strdup(trim(equals + 1));
    }
    free(copy);
    return matches;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *returned, int size, const char *path)
{
    Lines file = read_lines(path);
    char *value = NULL;
    int in_section = 0, length;
    for (size_t i = 0; i < file.count && value == NULL; i++) {
        if (!is_header(file.lines[i], section, &in_section) && in_section)
            key_value(file.lines[i], key, &value);
    }
    if (size <= 0) {
        length = 0;
    } else {
        const char *result = value ? value : def ? def : "";
        length = (int)strlen(result) < size - 1 ? (int)strlen(result) : size - 1;
        memcpy(returned, result, length);
        returned[length] = '\0';
    }
    free(value);
    free_lines(file);
    return length;
}

long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *path)
{
    Lines file = read_lines(path);
    char *setting = NULL, *old = NULL;
    size_t replace = file.count, insert = file.count;
    int in_section = 0, found_section = 0;
    FILE *f;
    if (asprintf(&setting, "%s=%s", key, value) < 0) {
        free_lines(file);
        return 0;
    }
    for (size_t i = 0; i < file.count && replace == file.count; i++) {
        if (is_header(file.lines[i], section, &in_section)) {
            if (in_section)
                found_section = 1, insert = i + 1;
        } else if (in_section && key_value(file.lines[i], key, &old)) {
            replace = i;
        } else if (in_section && file.lines[i][strspn(file.lines[i], " \t")] != '\0') {
            insert = i + 1;
        }
    }
    f = fopen(path, "w");
    if (f) {
        for (size_t i = 0; i <= file.count; i++) {
            if (replace == file.count && found_section && i == insert)
                fprintf(f, "%s\r\n", setting);
            if (i == file.count)
                break;
            fprintf(f, "%s\r\n", i == replace ? setting : file.lines[i]);
        }
        if (!found_section)
            fprintf(f, "[%s]\r\n%s\r\n", section, setting);
        fclose(f);
    }
    free(old);
    free(setting);
    free_lines(file);
    return f != NULL;
}

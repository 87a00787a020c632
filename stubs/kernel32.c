/*
 * Stand-in for the two kernel32.dll profile functions that src/IniFile.cs imports,
 * GetPrivateProfileString and WritePrivateProfileString, for running under Mono on Linux.
 * Mono looks KERNEL32.DLL imports up inside its own process, so this library is loaded with
 * LD_PRELOAD (see README.md). The .ini file is read and written by glib's GKeyFile.
 * Strings are ANSI, which Mono marshals as UTF-8.
 */
#include <string.h>
#include <glib.h>

static GKeyFile *load(const char *file)
{
    GKeyFile *keys = g_key_file_new();
    /* A missing or unreadable file leaves the key file empty. */
    g_key_file_load_from_file(keys, file, G_KEY_FILE_KEEP_COMMENTS, NULL);
    return keys;
}

/* Copies the value of entry in section, or strDefault when the file, section or key is
 * missing, into buff (at most size - 1 bytes and a null) and returns the bytes copied. */
unsigned int GetPrivateProfileString(const char *section, const char *entry, const char *strDefault,
                                     char *buff, unsigned int size, const char *file)
{
    GKeyFile *keys = load(file);
    gchar *value = g_key_file_get_value(keys, section, entry, NULL);
    const char *result = value != NULL ? value : (strDefault != NULL ? strDefault : "");
    size_t len = strlen(result);

    if (size == 0) {
        len = 0;
    } else {
        if (len > size - 1) {
            len = size - 1;
            /* never cut a UTF-8 character in two */
            while (len > 0 && (result[len] & 0xC0) == 0x80)
                len--;
        }
        memcpy(buff, result, len);
        buff[len] = '\0';
    }
    g_free(value);
    g_key_file_free(keys);
    return (unsigned int)len;
}

/* Sets entry in section to value, creating the file and the section as needed; a null value
 * deletes the key. Returns nonzero on success. */
unsigned int WritePrivateProfileString(const char *section, const char *entry, const char *value,
                                       const char *file)
{
    GKeyFile *keys = load(file);
    gboolean ok;

    if (value == NULL)
        g_key_file_remove_key(keys, section, entry, NULL);
    else
        g_key_file_set_value(keys, section, entry, value);
    ok = g_key_file_save_to_file(keys, file, NULL);
    g_key_file_free(keys);
    return ok ? 1 : 0;
}

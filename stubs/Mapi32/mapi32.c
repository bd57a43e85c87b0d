/*
 * Stand-in for Windows's MAPI32.DLL (Simple MAPI), which this machine does not have: it exports only
 * MAPISendMail. Instead of handing the mail to the user's mail client, it writes the mail into a new
 * subfolder (mail-<date>-<time>-<n>) of the folder named by the environment variable PELRETRO_MAPI_OUT:
 * mail.txt with the originator, the recipients and their class (To, CC, BCC), the subject, the names of
 * the attachments and the body, and a copy of each attached file. The flags (MAPI_DIALOG, MAPI_LOGON_UI)
 * ask for dialogs; there are none here.
 *
 * Build: make  (gcc -shared -fPIC -O2 -o libmapi32.so mapi32.c)
 *
 * Windows's ULONG is 32-bit and is uint32_t here; pointers are native (64-bit on x86_64 and arm64), so the
 * structs match a C# [StructLayout(LayoutKind.Sequential)] declaration that uses int for ULONG and
 * IntPtr or string for the pointers.
 */
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>

typedef uint32_t ULONG;
typedef uintptr_t ULONG_PTR;

typedef struct {
    ULONG ulReserved;
    ULONG ulRecipClass;
    char *lpszName;
    char *lpszAddress;
    ULONG ulEIDSize;
    void *lpEntryID;
} MapiRecipDesc;

typedef struct {
    ULONG ulReserved;
    ULONG flFlags;
    ULONG nPosition;
    char *lpszPathName;
    char *lpszFileName;
    void *lpFileType;
} MapiFileDesc;

typedef struct {
    ULONG ulReserved;
    char *lpszSubject;
    char *lpszNoteText;
    char *lpszMessageType;
    char *lpszDateReceived;
    char *lpszConversationID;
    ULONG flFlags;
    MapiRecipDesc *lpOriginator;
    ULONG nRecipCount;
    MapiRecipDesc *lpRecips;
    ULONG nFileCount;
    MapiFileDesc *lpFiles;
} MapiMessage;

#define SUCCESS_SUCCESS 0
#define MAPI_E_FAILURE 2
#define MAPI_E_ATTACHMENT_NOT_FOUND 11
#define MAPI_E_ATTACHMENT_OPEN_FAILURE 12
#define MAPI_E_ATTACHMENT_WRITE_FAILURE 13
#define MAPI_E_BAD_RECIPTYPE 15
#define MAPI_E_INVALID_MESSAGE 17

#define MAPI_ORIG 0
#define MAPI_TO 1
#define MAPI_CC 2
#define MAPI_BCC 3

static const char *recipient_class_names[] = { "From", "To", "CC", "BCC" };

static void write_recipient(FILE *mail, const MapiRecipDesc *recipient)
{
    const char *name = recipient->lpszName ? recipient->lpszName : "";
    const char *address = recipient->lpszAddress ? recipient->lpszAddress : "";
    if (*name && *address)
        fprintf(mail, "%s: %s <%s>\n", recipient_class_names[recipient->ulRecipClass], name, address);
    else
        fprintf(mail, "%s: %s%s\n", recipient_class_names[recipient->ulRecipClass], name, address);
}

/* The name an attachment is stored under: its lpszFileName, else the last part of its path. */
static const char *attachment_name(const MapiFileDesc *file)
{
    const char *name = file->lpszFileName && *file->lpszFileName ? file->lpszFileName : file->lpszPathName;
    const char *slash = strrchr(name, '/');
    const char *backslash = strrchr(name, '\\');
    if (backslash > slash)
        slash = backslash;
    return slash ? slash + 1 : name;
}

static ULONG copy_file(const char *from, const char *to)
{
    char buffer[65536];
    size_t read;
    ULONG result = SUCCESS_SUCCESS;
    FILE *source = fopen(from, "rb");
    FILE *target;
    if (!source)
        return errno == ENOENT ? MAPI_E_ATTACHMENT_NOT_FOUND : MAPI_E_ATTACHMENT_OPEN_FAILURE;
    target = fopen(to, "wb");
    if (!target) {
        fclose(source);
        return MAPI_E_ATTACHMENT_WRITE_FAILURE;
    }
    while ((read = fread(buffer, 1, sizeof buffer, source)) > 0)
        if (fwrite(buffer, 1, read, target) != read) {
            result = MAPI_E_ATTACHMENT_WRITE_FAILURE;
            break;
        }
    if (ferror(source))
        result = MAPI_E_ATTACHMENT_OPEN_FAILURE;
    fclose(source);
    if (fclose(target) != 0)
        result = MAPI_E_ATTACHMENT_WRITE_FAILURE;
    return result;
}

ULONG MAPISendMail(ULONG_PTR lhSession, ULONG_PTR ulUIParam, MapiMessage *lpMessage, ULONG flFlags, ULONG ulReserved)
{
    const char *out = getenv("PELRETRO_MAPI_OUT");
    char folder[4096], path[8192], stamp[32];
    time_t now = time(NULL);
    struct stat info;
    FILE *mail;
    ULONG i, result;
    int n;

    if (!out || !*out)
        return MAPI_E_FAILURE;
    if (!lpMessage || (lpMessage->nRecipCount && !lpMessage->lpRecips) || (lpMessage->nFileCount && !lpMessage->lpFiles))
        return MAPI_E_INVALID_MESSAGE;
    for (i = 0; i < lpMessage->nRecipCount; i++)
        if (lpMessage->lpRecips[i].ulRecipClass > MAPI_BCC)
            return MAPI_E_BAD_RECIPTYPE;
    for (i = 0; i < lpMessage->nFileCount; i++) {
        if (!lpMessage->lpFiles[i].lpszPathName)
            return MAPI_E_ATTACHMENT_NOT_FOUND;
        if (stat(lpMessage->lpFiles[i].lpszPathName, &info) != 0)
            return MAPI_E_ATTACHMENT_NOT_FOUND;
    }

    strftime(stamp, sizeof stamp, "%Y%m%d-%H%M%S", localtime(&now));
    for (n = 1;; n++) {
        snprintf(folder, sizeof folder, "%s/mail-%s-%d", out, stamp, n);
        if (mkdir(folder, 0755) == 0)
            break;
        if (errno != EEXIST)
            return MAPI_E_FAILURE;
    }

    for (i = 0; i < lpMessage->nFileCount; i++) {
        snprintf(path, sizeof path, "%s/%s", folder, attachment_name(&lpMessage->lpFiles[i]));
        result = copy_file(lpMessage->lpFiles[i].lpszPathName, path);
        if (result != SUCCESS_SUCCESS)
            return result;
    }

    snprintf(path, sizeof path, "%s/mail.txt", folder);
    mail = fopen(path, "w");
    if (!mail)
        return MAPI_E_FAILURE;
    if (lpMessage->lpOriginator)
        write_recipient(mail, lpMessage->lpOriginator);
    for (i = 0; i < lpMessage->nRecipCount; i++)
        write_recipient(mail, &lpMessage->lpRecips[i]);
    fprintf(mail, "Subject: %s\n", lpMessage->lpszSubject ? lpMessage->lpszSubject : "");
    for (i = 0; i < lpMessage->nFileCount; i++)
        fprintf(mail, "Attachment: %s (from %s)\n", attachment_name(&lpMessage->lpFiles[i]), lpMessage->lpFiles[i].lpszPathName);
    fprintf(mail, "\n%s\n", lpMessage->lpszNoteText ? lpMessage->lpszNoteText : "");
    return fclose(mail) == 0 ? SUCCESS_SUCCESS : MAPI_E_FAILURE;
}

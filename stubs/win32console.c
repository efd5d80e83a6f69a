/* Stand-in for the Windows console host (kernel32 and user32), for running outside Windows.
 * It exports exactly the functions ConsoleUtil imports. There is no window, so the window and
 * console-mode calls succeed and do nothing; CreateFile("CONOUT$") hands back a copy of the
 * terminal's output, and WriteConsoleOutputW draws the cells on it with ANSI escape codes,
 * writing only the cells that changed since the last call. The build compiles it next to the
 * game under the names .NET looks for. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <unistd.h>

typedef struct { int16_t X, Y; } COORD;
typedef struct { int16_t Left, Top, Right, Bottom; } SMALL_RECT;
typedef struct { uint16_t UnicodeChar; uint16_t Attributes; } CHAR_INFO;

static CHAR_INFO *shown;
static int shownCount;

void *GetConsoleWindow(void) { return NULL; }
void *GetSystemMenu(void *window, int revert) { return NULL; }
int DeleteMenu(void *menu, int position, int flags) { return 1; }
int SetWindowPos(void *window, void *after, int x, int y, int cx, int cy, int flags) { return 1; }
void *GetStdHandle(int32_t standardHandle) { return (void *)(intptr_t)standardHandle; }
int GetConsoleMode(void *handle, uint32_t *mode) { *mode = 0; return 1; }
int SetConsoleMode(void *handle, uint32_t mode) { return 1; }
int SetConsoleOutputCP(uint32_t codePage) { return 1; }
int SetConsoleCP(uint32_t codePage) { return 1; }

/* Only the console output is opened here; any other name fails with an invalid handle. */
intptr_t CreateFile(const uint16_t *fileName, uint32_t access, uint32_t share, void *security,
                    uint32_t disposition, int32_t flags, void *template)
{
    static const char conout[] = "CONOUT$";
    for (int i = 0; i < 8; i++)
        if (fileName[i] != (uint16_t)conout[i])
            return -1;
    return dup(STDOUT_FILENO);
}

/* Console attributes put blue, green and red in bits 0, 1 and 2 (bit 3 bright); ANSI counts
 * red, green, blue. */
static int AnsiColour(int attribute)
{
    return ((attribute & 1) << 2) | (attribute & 2) | ((attribute & 4) >> 2);
}

static char *PutUtf8(char *out, uint16_t c)
{
    if (c == 0)
        c = ' ';
    if (c < 0x80) {
        *out++ = (char)c;
    } else if (c < 0x800) {
        *out++ = (char)(0xC0 | (c >> 6));
        *out++ = (char)(0x80 | (c & 0x3F));
    } else {
        *out++ = (char)(0xE0 | (c >> 12));
        *out++ = (char)(0x80 | ((c >> 6) & 0x3F));
        *out++ = (char)(0x80 | (c & 0x3F));
    }
    return out;
}

int WriteConsoleOutputW(intptr_t handle, const CHAR_INFO *buffer, COORD bufferSize,
                        COORD bufferCoord, SMALL_RECT *region)
{
    int count = bufferSize.X * bufferSize.Y;
    if (count <= 0)
        return 1;
    if (shownCount != count) {
        free(shown);
        shown = calloc(count, sizeof(CHAR_INFO));
        if (!shown)
            return 0;
        /* An attribute no cell can have, so the first frame is drawn whole. */
        for (int i = 0; i < count; i++)
            shown[i].Attributes = 0xFFFF;
        shownCount = count;
    }

    /* Worst case per cell: a cursor move, two colours and three bytes of character. */
    char *out = malloc((size_t)count * 40 + 16);
    if (!out)
        return 0;
    char *p = out;
    int cursor = -1, attribute = -1;

    for (int y = region->Top; y <= region->Bottom; y++) {
        for (int x = region->Left; x <= region->Right; x++) {
            int bx = bufferCoord.X + x - region->Left;
            int by = bufferCoord.Y + y - region->Top;
            if (bx < 0 || by < 0 || bx >= bufferSize.X || by >= bufferSize.Y)
                continue;
            int i = by * bufferSize.X + bx;
            CHAR_INFO cell = buffer[i];
            if (cell.UnicodeChar == shown[i].UnicodeChar && cell.Attributes == shown[i].Attributes)
                continue;
            shown[i] = cell;

            int position = y * bufferSize.X + x;
            if (position != cursor)
                p += sprintf(p, "\033[%d;%dH", y + 1, x + 1);
            if ((cell.Attributes & 0xFF) != attribute) {
                attribute = cell.Attributes & 0xFF;
                int front = attribute & 0xF, back = (attribute >> 4) & 0xF;
                p += sprintf(p, "\033[%d;%dm", ((front & 8) ? 90 : 30) + AnsiColour(front),
                             ((back & 8) ? 100 : 40) + AnsiColour(back));
            }
            p = PutUtf8(p, cell.UnicodeChar);
            cursor = x + 1 < bufferSize.X ? position + 1 : -1;
        }
    }

    if (p != out) {
        p += sprintf(p, "\033[0m");
        for (char *w = out; w < p;) {
            ssize_t written = write((int)handle, w, (size_t)(p - w));
            if (written <= 0)
                break;
            w += written;
        }
    }
    free(out);
    return 1;
}

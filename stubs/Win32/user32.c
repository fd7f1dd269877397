/* Stand-in for Windows' user32 cursor calls used by GameCursor (GetCursorPos / SetCursorPos through
 * [DllImport("user32.dll")]). Built by stubs/Stubs.csproj as libuser32.dll.so, which .NET's native
 * library probing finds for "user32.dll" on Linux. It keeps the desktop cursor position in a static:
 * SetCursorPos stores it and GetCursorPos writes it back. Both return 1 (success), as Windows does. */

typedef struct { int x; int y; } POINT;

static POINT cursor;

int GetCursorPos(POINT *point)
{
    *point = cursor;
    return 1;
}

int SetCursorPos(int x, int y)
{
    cursor.x = x;
    cursor.y = y;
    return 1;
}

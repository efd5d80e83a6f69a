/*
 * Wraps the Win32 console so the game can draw a whole frame in one call. SetupConsole sizes and
 * places the window, removes the maximize and size entries from its system menu, and adjusts the
 * input mode and code pages. It also opens a handle to the console output buffer. Callers fill a
 * ColouredChar grid from GetScreen and pass it to RenderScreen, which packs each cell into a
 * shared BufferedChar array and sends it with a single WriteConsoleOutputW call. All this state is
 * static and is set by SetupConsole, so SetupConsole must run first; Colour names the sixteen
 * 4-bit console colours and Constant holds game-wide constants and glyph tables.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using static Startron.Constant;

namespace Startron
{

    internal class ConsoleUtil
    {
        /// <summary>
        /// FLAG_COMMAND is passed as the DeleteMenu flags argument, so the position values below
        /// are read as menu command identifiers rather than as item indices.
        /// </summary>
        private const Int32 FLAG_COMMAND = 0x0;
        private const Int32 FLAG_MAXIMIZE = 0xF030;
        private const Int32 FLAG_SIZE = 0xF000;

        /// <summary>
        /// These two bits are changed in the input mode by SetupConsole: FLAG_EXTENDED is turned on
        /// and FLAG_QUICK_EDIT is turned off, and every other bit of the current mode is kept.
        /// </summary>
        private const UInt32 FLAG_EXTENDED = 0x0080;
        private const UInt32 FLAG_QUICK_EDIT = 0x0040;
        
        /// <summary>
        /// Write access is requested when the console output buffer is opened; RenderScreen only
        /// ever writes through the handle.
        /// </summary>
        private const UInt32 FILE_ACCESS = 0x40000000;
        private const Int32 STD_INPUT_HANDLE = -10;

        /// <summary>
        /// SetupConsole combines these flags so SetWindowPos only moves the window: with SWP_NOSIZE
        /// the 0, 0 size arguments are ignored, and with SWP_NOZORDER the IntPtr.Zero insert-after
        /// handle is ignored.
        /// </summary>
        private const Int32 SWP_NOZORDER = 0x4;
        private const Int32 SWP_NOACTIVATE = 0x0010;
        private const Int32 SWP_NOSIZE = 0x0001;
        
        /// <summary>
        /// SetupConsole records the grid size here. RenderScreen uses screenWidth to turn a flat
        /// index back into x and y, and GetScreen sizes new grids from both values. Both stay 0
        /// until SetupConsole runs.
        /// </summary>
        private static short screenWidth;
        private static short screenHeight;

        /// <summary>
        /// A reused output buffer of width * height cells in row-major order, allocated once in
        /// SetupConsole, so each frame refills the same array instead of allocating a new one.
        /// </summary>
        private static BufferedChar[] bufferedChars;
        
        /// <summary>
        /// The target rectangle for WriteConsoleOutputW, with inclusive right and bottom edges. It
        /// is passed by ref, so the API may rewrite it with the area it actually wrote.
        /// </summary>
        private static WriteRegion writeRegion;
        /// <summary>
        /// Handle to the console output buffer, opened at the end of SetupConsole and used by every
        /// RenderScreen call.
        /// </summary>
        private static SafeFileHandle fileHandle;

        /// <summary>
        /// screenMax gives the size of bufferedChars as a width by height grid, and screenMin gives
        /// the top-left cell of that grid to copy from.
        /// </summary>
        private static Coord screenMax;
        private static Coord screenMin;

        [DllImport("user32.dll")]
        private static extern int DeleteMenu(IntPtr menuHandle, int position, int flags);

        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr consoleHandle, bool revert);

        [DllImport("kernel32.dll", ExactSpelling = true)]
        private static extern IntPtr GetConsoleWindow();
        	
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetConsoleMode(IntPtr consoleHandle, UInt32 mode);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool GetConsoleMode(IntPtr consoleHandle, out UInt32 mode);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr GetStdHandle(Int32 standardHandle);
        
        [DllImport("Kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern SafeFileHandle CreateFile(string fileName, [MarshalAs(UnmanagedType.U4)] UInt32 fileAccess, [MarshalAs(UnmanagedType.U4)] UInt32 fileShare, IntPtr securityAttributes, [MarshalAs(UnmanagedType.U4)] global::System.IO.FileMode creationDisposition, [MarshalAs(UnmanagedType.U4)] Int32 flags, IntPtr template);

        /// <summary>
        /// lpBuffer is marshalled as an array of BufferedChar, whose explicit layout puts a 2-byte
        /// character and a 2-byte attribute in each 4-byte cell.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool WriteConsoleOutputW(SafeFileHandle consoleBuffer, BufferedChar[] lpBuffer, Coord bufferSize, Coord bufferCoords, ref WriteRegion writeRegion);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetConsoleOutputCP(uint wCodePageID);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetConsoleCP(uint wCodePageID);

        [DllImport("user32")]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int flags);
        
        /// <summary>
        /// This must run before GetScreen or RenderScreen, because it sizes the grids and opens the
        /// output handle. For example, with width 120 and height 60, bufferedChars gets 7200 cells
        /// and writeRegion spans columns 0..119 and rows 0..59.
        /// </summary>
        public static void SetupConsole(string title, short width, short height, int x, int y) {
            screenWidth = width;
            screenHeight = height;
            bufferedChars = new BufferedChar[width * height];
            screenMax = new Coord(width, height);
            screenMin = new Coord(0, 0);
            // Right and Bottom are inclusive edges, hence width - 1 and height - 1.
            writeRegion = new WriteRegion { Left = 0, Top = 0, Right = (short) (width - 1), Bottom = (short) (height - 1) };

            Console.Title = title;
            // Console.SetWindowSize and SetBufferSize are Windows-only in .NET, so they sit behind
            // the platform check. The buffer is set to the same size as the window, which leaves
            // no area to scroll.
            if (OperatingSystem.IsWindows()) {
                Console.SetWindowSize(width, height);
                Console.SetBufferSize(width, height);
            }

            // Removes the maximize and size commands from the console window's system menu. It
            // then moves the window so its top-left corner is at x, y without changing its size,
            // z-order or activation.
            IntPtr consoleWindow = GetConsoleWindow();
            IntPtr systemMenu = GetSystemMenu(consoleWindow, false);
            DeleteMenu(systemMenu, FLAG_MAXIMIZE, FLAG_COMMAND);
            DeleteMenu(systemMenu, FLAG_SIZE, FLAG_COMMAND);
            SetWindowPos(consoleWindow, IntPtr.Zero, x, y, 0, 0, SWP_NOZORDER | SWP_NOACTIVATE | SWP_NOSIZE);

            IntPtr inputHandle = GetStdHandle(STD_INPUT_HANDLE);
            // Reads the current input mode and writes it back with FLAG_EXTENDED set and
            // FLAG_QUICK_EDIT cleared. For example, a mode of 0x0047 becomes (0x0047 | 0x0080) &
            // ~0x0040 = 0x0087.
            GetConsoleMode(inputHandle, out UInt32 mode);
            SetConsoleMode(inputHandle, (mode | FLAG_EXTENDED) & ~FLAG_QUICK_EDIT);

            // Sets both the output and input code pages to 65001, the Windows UTF-8 code page.
            SetConsoleOutputCP(65001);
            SetConsoleCP(65001);

            // Opens the console's active output buffer by its reserved name CONOUT$ with write
            // access and write sharing, and keeps the handle for every later RenderScreen call.
            fileHandle = CreateFile("CONOUT$", FILE_ACCESS, (UInt32) global::System.IO.FileShare.Write, IntPtr.Zero, global::System.IO.FileMode.Open, 0, IntPtr.Zero);
        }

        /// <summary>
        /// screen must be indexed [x, y] and be at least screenWidth by screenHeight, as GetScreen
        /// provides; a smaller grid throws IndexOutOfRangeException. Every cell is copied into
        /// bufferedChars, and the whole frame then goes out in one WriteConsoleOutputW call.
        /// </summary>
        public static void RenderScreen(ColouredChar[,] screen) {
            for (int i = 0; i < bufferedChars.Length; ++i) {
                // Turns the row-major index back into a cell. With width 120, i = 250 gives x =
                // 250 % 120 = 10 and y = 250 / 120 = 2.
                short x = (short) (i % screenWidth);
                short y = (short) (i / screenWidth);

                // The attribute keeps the foreground in the low 4 bits and the background in the
                // next 4, so both colours must stay within 0..15 or they spill into the other
                // field. For example, WHITE (15) on BLUE (1) gives 15 | (1 << 4) = 0x1F.
                short foreground  = screen[x, y].FrontColour;
                short background  = (short) (screen[x, y].BackColour << 4);

                bufferedChars[i].Attributes = (short) (foreground | background);
                // Only UnicodeChar is written; AsciiChar overlaps the same storage, so it is never
                // set separately.
                bufferedChars[i].Char.UnicodeChar = screen[x, y].Character;
            }

            // Using screenMax as the buffer size and screenMin as the origin copies the whole
            // array into writeRegion, which covers the full window.
            WriteConsoleOutputW(fileHandle, bufferedChars, screenMax, screenMin, ref writeRegion);
        }

        /// <summary>
        /// Returns a fresh grid on each call, sized [screenWidth, screenHeight] to match
        /// RenderScreen's indexing. Every cell starts as '\0' with colour 0 on 0 (BLACK). If
        /// SetupConsole has not run yet, the grid is 0 by 0.
        /// </summary>
        public static ColouredChar[,] GetScreen() {
            return new ColouredChar[screenWidth, screenHeight];
        }

        /// <summary>
        /// A grid size or a cell position in console cells, held as two shorts in the order the
        /// Win32 COORD parameter uses.
        /// </summary>
        public struct Coord {
            public Coord(short X, short Y) {
                this.X = X; this.Y = Y;
            }
            public short X, Y;
        }

        /// <summary>
        /// Overlays a UTF-16 char and a byte at offset 0, so the struct is 2 bytes wide;
        /// RenderScreen writes only UnicodeChar.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, CharSet = CharSet.Unicode)]
        public struct UniversalChar {
            [FieldOffset(0)] public char UnicodeChar;
            [FieldOffset(0)] public byte AsciiChar;
        };
        
        /// <summary>
        /// One console cell: the character at offset 0 and the colour attribute at offset 2, four
        /// bytes in all.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, CharSet = CharSet.Unicode)]
        public struct BufferedChar {
            [FieldOffset(0)] public UniversalChar Char;
            [FieldOffset(2)] public short Attributes;
        };

        /// <summary>
        /// One cell of the game-side screen grid. FrontColour and BackColour take Colour values,
        /// and RenderScreen packs them into a single attribute.
        /// </summary>
        public struct ColouredChar {
            public char Character;
            public short FrontColour, BackColour;
        }

        /// <summary>
        /// A rectangle of console cells whose four edges are all inclusive.
        /// </summary>
        public struct WriteRegion {
            public short Left, Top, Right, Bottom;
        }
    }

    /// <summary>
    /// Sixteen console colours numbered 0 to 15, which is exactly the range that fits the 4-bit
    /// foreground and background fields packed by RenderScreen.
    /// </summary>
    internal class Colour
    {
        public const short BLACK = 0;
        public const short BLUE = 1;
        public const short GREEN = 2;
        public const short TURQUOISE = 3;
        public const short RED = 4;
        public const short PURPLE = 5;
        public const short GOLD = 6;
        public const short LIGHT_GREY = 7;
        public const short DARK_GREY = 8;
        public const short CYAN = 9;
        public const short MINT = 10;
        public const short TEAL = 11;
        public const short PINK = 12;
        public const short MAGENTA = 13;
        public const short BEIGE = 14;
        public const short WHITE = 15;
    }

    /// <summary>
    /// Game-wide values that other files bring in with using static. The const members are inlined
    /// at compile time, while the static readonly tables are filled by the static constructor.
    /// </summary>
    internal class Constant
    {
        
        // Bools -------------------------------------------------

        public const bool NORTH_SIDE = false;
        /// <summary>
        /// The two sides are opposite bool values, so a side can be stored as a single bool.
        /// </summary>
        public const bool SOUTH_SIDE = true;

        // Bytes -------------------------------------------------

        // General
        public const byte MODE_EXIT = 0;
        public const byte MODE_MENU = 1;
        public const byte MODE_GAME = 2;

        // Personell
        public const byte PERS_OVERVIEW = 0;
        public const byte PERS_ENGINEERING = 1;
        public const byte PERS_CARGO_BAY = 2;
        public const byte PERS_SHOP = 3;
        public const byte PERS_BRIDGE = 4;
        public const byte PERS_STATION = 5;

        // Location
        public const byte LOC_COSMOS = 0;
        public const byte LOC_SYSTEM = 1;
        public const byte LOC_BODY = 2;

        // Resource
        public const byte NOTHING = 0;

        // Direction
        public const byte NORTH = 0;
        public const byte EAST = 1;
        public const byte SOUTH = 2;
        public const byte WEST = 3;

        // Catto Types
        public const byte CATTO = 0;
        public const byte BEEP_BOOP = 1;
        public const byte VECTRON = 2;
        
        // Tile
        public const byte TIL_ROCK = 1;
        public const byte TIL_SOIL = 2;
        public const byte TIL_GRASS = 3;
        public const byte TIL_TREE = 4;
        public const byte TIL_SILITZ = 5;
        public const byte TIL_NITYGEN = 6;
        public const byte TIL_COBRON = 7;
        public const byte TIL_CHRONC = 8;
        public const byte TIL_GOMIUM = 9;
        public const byte TIL_NIPPER = 10;
        public const byte TIL_SUBALT = 11;
        public const byte TIL_SUSNIC = 12;
        public const byte TIL_RANIUM = 13;
        public const byte TIL_IRD = 14;
        public const byte TIL_LETIN = 15;
        public const byte TIL_POTANIUM = 16;
        public const byte TIL_LITHROGEN = 17;
        public const byte TIL_CALCYGEN = 18;
        public const byte TIL_MINE = 19;
        public const byte TIL_EXTRACTOR = 20;
        public const byte TIL_DWELLING = 21;
        public const byte TIL_ROAD = 22;
        public const byte TIL_DOCK = 23;

        // System Types
        public const byte SYS_RED_SUN = 1;
        public const byte SYS_YELLOW_SUN = 2;
        public const byte SYS_BLUE_SUN = 3;
        public const byte SYS_WHITE_SUN = 4;
        public const byte SYS_BROWN_SUN = 5;
        public const byte SYS_BINARY = 6;
        public const byte SYS_NEUTRON = 7;
        public const byte SYS_NEBULA = 8;
        public const byte SYS_BLACK_HOLE = 9;
        public const byte SYS_WORM_HOLE = 10;

        // Entity Types
        public const byte ENT_ROCKS = 1;
        public const byte ENT_MOON = 2;
        public const byte ENT_PLANET = 3;
        public const byte ENT_GAS_GIANT = 4;
        public const byte ENT_MATERIAL = 5;
        public const byte ENT_SHIP = 6;
        public const byte ENT_STATION = 7;

        // Resource Types
        public const byte RES_ORGANICS = 1;
        public const byte RES_OXORINE = 2;
        public const byte RES_SILITZ = 3;
        public const byte RES_NITYGEN = 4;
        public const byte RES_COBRON = 5;
        public const byte RES_CHRONC = 6;
        public const byte RES_GOMIUM = 7;
        public const byte RES_NIPPER = 8;
        public const byte RES_SUBALT = 9;
        public const byte RES_SUSNIC = 10;
        public const byte RES_RANIUM = 11;
        public const byte RES_IRD = 12;
        public const byte RES_LETIN = 13;
        public const byte RES_POTANIUM = 14;
        public const byte RES_LITHROGEN = 15;
        public const byte RES_CALCYGEN = 16;
        public const byte RES_SILIRD = 17;
        public const byte RES_CALRON = 18;

        // Catto Animations
        public const byte CATTO_RIGHT = 0;
        public const byte CATTO_LEFT = 1;
        public const byte CATTO_LOOK_RIGHT = 2;
        public const byte CATTO_LOOK_LEFT = 3;    
        
        // Size
        public const byte ADDON_SIZE = 4;
        public const byte INVENTORY_SIZE = 32;

        // Ints -------------------------------------------------

        // Screen
        public const short SCREEN_WIDTH = 120;
        public const short SCREEN_HEIGHT = 60;
        public const short BACK_OFFSET = 4;
        public const short HIGHLIGHT = 4;
        public const short MENU_STAR_SPEED = 30;

        // Movement
        public const short COSMOS_MOVEMENT_TICK = 50;
        public const short SYSTEM_MOVEMENT_TICK = 30;
        public const short SYSTEM_PROCESS_TICK = 1000;
        public const short BRIDGE_MOVEMENT_TICK = 500;
        public const short MINE_TICK = 100;
        public const short DEFAULT_MINE_TICKS = 20;

        // Generation
        public const short GALAXY_RADIUS = 120;

        public const short RED_SUN_RADIUS = 20;
        public const short YELLOW_SUN_RADIUS = 10;
        public const short BLUE_SUN_RADIUS = 18;
        public const short WHITE_SUN_RADIUS = 10;
        public const short BROWN_SUN_RADIUS = 6;
        public const short BINARY_SUN_RADIUS = 10;
        public const short NEUTRON_STAR_RADIUS = 3;
        public const short NEBULA_RADIUS = 150;
        public const short BLACK_HOLE_RADIUS = 10;
        public const short WORM_HOLE_RADIUS = 20;

        public const short MOON_RADIUS = 6;
        public const short PLANET_RADIUS = 8;
        public const short GAS_GIANT_RADIUS = 10;
        public const short GAS_GIANT_RING_RADIUS = 18;

        public const short IN_RANGE_DISTANCE = 9;

        public const short SYSTEM_COUNT = 64;
        public const short SYSTEM_DISTANCE_SPREAD = 3;
        public const short SYSTEM_VARIABILITY_SPREAD = 3;
        public const short SYSTEM_SPREAD_GENERATIONS = 3;
        public const short SYSTEM_ENTRY_DISTANCE = 100;

        public const short RANDOM_ENTITY_ROCKS = 20;
        public const short RANDOM_ENTITY_MATERIAL = 40;
        public const short RANDOM_ENTITY_MOON = 60;
        public const short RANDOM_ENTITY_PLANET = 80;
        public const short RANDOM_ENTITY_GAS_GIANT = 96;
        public const short RANDOM_ENTITY_SHIP = 98;
        public const short RANDOM_ENTITY_STATION = 100;

        public const short ROCKS_MINERAL_COUNT = 2;
        public const short ROCKS_MINERAL_ABUNDANCE = 8;
        public const short ROCKS_MINERAL_ITERATIONS = 10;
        public const short MOON_MINERAL_COUNT = 4;
        public const short MOON_MINERAL_ABUNDANCE = 5;
        public const short MOON_MINERAL_ITERATIONS = 20;
        public const short PLANET_MINERAL_COUNT = 8;
        public const short PLANET_MINERAL_ABUNDANCE = 5;
        public const short PLANET_MINERAL_ITERATIONS = 30;

        public const short MAX_ENTITIES = 12;
        public const short MIN_ENTITY_DISTANCE = 40;
        public const short MAX_ENTITY_DISTANCE = 200;
        public const short MIN_ROCKS_DISTANCE = 40;
        public const short MAX_ROCKS_DISTANCE = 120;
        public const short MIN_MOON_DISTANCE = 30;
        public const short MAX_MOON_DISTANCE = 160;
        public const short MIN_PLANET_DISTANCE = 40;
        public const short MAX_PLANET_DISTANCE = 180;
        public const short MIN_STATION_DISTANCE = 80;
        public const short MAX_STATION_DISTANCE = 220;

        public const short MAP_ROCKS_WIDTH = 64;
        public const short MAP_ROCKS_HEIGHT = 32;
        public const short MAP_MOON_WIDTH = 128;
        public const short MAP_MOON_HEIGHT = 32;
        public const short MAP_PLANET_WIDTH = 256;
        public const short MAP_PLANET_HEIGHT = 64;
        public const short MAP_STATION_WIDTH = 32;
        public const short MAP_STATION_HEIGHT = 16;

        /// <summary>
        /// Half sizes are computed at compile time with integer division, for example 64 / 2 = 32
        /// for HALF_MAP_ROCKS_WIDTH. Every full map size here is even, so nothing is rounded away.
        /// </summary>
        public const short HALF_MAP_ROCKS_WIDTH = MAP_ROCKS_WIDTH / 2;
        public const short HALF_MAP_ROCKS_HEIGHT = MAP_ROCKS_HEIGHT / 2;
        public const short HALF_MAP_MOON_WIDTH = MAP_MOON_WIDTH / 2;
        public const short HALF_MAP_MOON_HEIGHT = MAP_MOON_HEIGHT / 2;
        public const short HALF_MAP_PLANET_WIDTH = MAP_PLANET_WIDTH / 2;
        public const short HALF_MAP_PLANET_HEIGHT = MAP_PLANET_HEIGHT / 2;
        public const short HALF_MAP_STATION_WIDTH = MAP_STATION_WIDTH / 2;
        public const short HALF_MAP_STATION_HEIGHT = MAP_STATION_HEIGHT / 2;

        // window
        public const int SCREEN_X = 400;
        public const int SCREEN_Y = 40;
        
        // Maths
        public const double RAD_VALD = Math.PI / 180;

        // Characters
        public const char TRANSPARENT_CHARACTER = '₧';
        public const char SPACE = ' ';

        // Strings -------------------------------------------------

        // File Extensions
        public const string FILE_EXTENSION_COSMOS = ".cms";
        public const string FILE_EXTENSION_SCENE = ".sce";
        public const string FILE_EXTENSION_MUSIC = ".mp3";

        // Resource Path
        public const string RESOURCE_PATH = "res/";
        
        // Resource Names
        public const string MUSIC_NAME = "music";

        // Parsing Delimiters
        public const string SYSTEM_DELIMITER = "system:";
        public const string ENTITY_DELIMITER = "entity:";

        // Generation by Assets
        public static readonly string[] PREFIXES = { "Era", "Tre", "Ga", "Poli", "Una", "Weava", "Bajo", "Ya", "Iko", "Lau", "Ne", "Fu", "Ca", "To" };
        /// <summary>
        /// There are 14 name prefixes and 14 suffixes, 12 vessel titles, and 8 vessel prefixes and
        /// 8 vessel suffixes. Being static readonly only fixes the array references; their elements
        /// can still be changed.
        /// </summary>
        public static readonly string[] SUFFIXES = { "ton", "ta", "hox", "det", "hu", "ler", "brep", "ya", "wen", "qui", "ga", "hat", "mu", "sche" };

        public static readonly string[] VESSEL_TITLES = { "U.S.S. ", "S.S. ", "Flying ", "Transport ", "Warbird ", "Warship ", "Rocket ", "Starship ", "X-", "Z-", "V-", "Y-" };
        public static readonly string[] VESSEL_PREFIXES = { "Tang", "Kra", "Nim", "Bul", "Tec", "Awe", "Cru", "Pli" };
        public static readonly string[] VESSEL_SUFFIXES = { "ra", "mon", "tron", "star", "gazer", "mil", "gur", "yat" };

        // Characters by Type
        public static readonly Dictionary<short, char> SYSTEM_CHARACTERS = new Dictionary<short, char>();
        /// <summary>
        /// Keys are the byte type codes widened to short, so lookups with a byte type convert
        /// implicitly.
        /// </summary>
        public static readonly Dictionary<short, char> ENTITY_CHARACTERS = new Dictionary<short, char>();

        /// <summary>
        /// Runs once, before the static fields are first accessed. Dictionary.Add throws on a
        /// repeated key, so each type code may appear only once per table. The five plain suns
        /// share one glyph, and both Φ and • appear in both tables.
        /// </summary>
        static Constant() {
            
            SYSTEM_CHARACTERS.Add(SYS_RED_SUN, '☼');
            SYSTEM_CHARACTERS.Add(SYS_YELLOW_SUN, '☼');
            SYSTEM_CHARACTERS.Add(SYS_BLUE_SUN, '☼');
            SYSTEM_CHARACTERS.Add(SYS_WHITE_SUN, '☼');
            SYSTEM_CHARACTERS.Add(SYS_BROWN_SUN, '☼');
            SYSTEM_CHARACTERS.Add(SYS_BINARY, '∞');
            SYSTEM_CHARACTERS.Add(SYS_NEUTRON, 'Φ');
            SYSTEM_CHARACTERS.Add(SYS_NEBULA, '§');
            SYSTEM_CHARACTERS.Add(SYS_BLACK_HOLE, '•');
            SYSTEM_CHARACTERS.Add(SYS_WORM_HOLE, 'Θ');

            ENTITY_CHARACTERS.Add(ENT_ROCKS, ';');
            ENTITY_CHARACTERS.Add(ENT_MOON, '•');
            ENTITY_CHARACTERS.Add(ENT_PLANET, '○');
            ENTITY_CHARACTERS.Add(ENT_GAS_GIANT, 'Φ');
            ENTITY_CHARACTERS.Add(ENT_MATERIAL, '■');
            ENTITY_CHARACTERS.Add(ENT_SHIP, '¥');
            ENTITY_CHARACTERS.Add(ENT_STATION, '╬');
            
        }

    }
}

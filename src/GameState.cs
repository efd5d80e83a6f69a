using System;

namespace Startron
{
    /// <summary>
    /// Global static state shared by every processing, rendering and generation class.
    /// </summary>
    class GameState
    {
        // Flags
        public static bool cosmosExists;
        /// <summary>
        /// Flags read and written by the menu and gameplay code.
        /// </summary>
        public static bool cosmosError;
        public static bool keyLock;
        /// <summary>
        /// Holds the music state the player was last set to, compared with playMusic to detect a
        /// toggle.
        /// </summary>
        public static bool lastPlayMusic;
        public static bool playMusic;
        public static bool systemAvailable;
        public static bool bodyAvailable;

        // Screen
        public static short screenWidth;
        public static short screenHeight;
        public static short midScreenX;
        public static short midScreenY;

        // Stars
        public static int menuStarsX; // Location in cosmos of top left corner of screen

        // Game state
        public static bool side = Constant.NORTH_SIDE;        // Player ship's side
        /// <summary>
        /// Byte fields hold Constant values and are compared against them.
        /// </summary>
        public static byte species = Constant.CATTO;     // Player ship's species
        public static byte mode = Constant.MODE_MENU;        // Mode: Menu, play, ...
        public static byte perspective = Constant.PERS_OVERVIEW; // Overview, bridge cabin view, 
        public static byte location = Constant.LOC_COSMOS;    // Cosmos, system, body
        public static byte shipDirection = Constant.NORTH;            // Ship direction
        public static byte[] addons = new byte[Constant.ADDON_SIZE];                 // Ship addons (inventory, weapon, boosters, shield)
        /// <summary>
        /// 32 inventory slots, each holding a tile and an item byte.
        /// </summary>
        public static byte[,] inventory = new byte[Constant.INVENTORY_SIZE, 2];             // Inventory, [,0]: Tile, [,1]: Item
        public static byte overTile = 0;    // Tile that is currently being stood on
        public static short mineTick = 0;   // Ticks down, until a resource has been mined

        // System state
        public static System[] systems; // Systems in cosmos
        public static int systemCount = 0;

        // Positional state
        public static int cosmosPosX = 0;
        public static int cosmosPosY = 0;
        public static int systemPosX = 0;
        public static int systemPosY = 0;
        public static int bodyPosX = 0;
        public static int bodyPosY = 0;

        // Entity state
        public static int inSystem = 0;
        /// <summary>
        /// -1 means no entity is entered.
        /// </summary>
        public static int inEntity = -1;    // The entity player is currently in
        /// <summary>
        /// -1 means no target is set.
        /// </summary>
        public static int targetEntity = -1;    // The entity player is currently targetting


        // Scenes (loaded from file)
        public static string[] bridgeScene = null;
        public static string[] cargoBayScene = null;
        public static string[] engineeringScene = null;
        public static string[] stationScene = null;
    }
}

/*
 * Static helpers for the game: a random star field grid, cosmos file existence checks, saving and
 * loading, scene file reading, and a tile-to-resource lookup. Loading and the existence check
 * write their results into shared GameState fields (systems, systemCount, cosmosExists). The
 * generation task is created unstarted, so a caller must start it before CosmosGenerator.Generate
 * runs.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace Startron {
    class GameUtil {
        public static Task generationThread = new Task(() => { CosmosGenerator.Generate(); });
        private static readonly Random random = new Random();

        /// <summary>
        /// Builds a width-by-height grid in which each cell is 0 for empty space or a star value of
        /// 1 to 3.
        /// </summary>
        public static byte[,] GenerateStarField(int screenWidth, int screenHeight) {
            byte[,] stars = new byte[screenWidth, screenHeight];

            for (short x = 0; x < screenWidth; x++) {
                for (short y = 0; y < screenHeight; y++) {
                    // Next(50) yields 0 to 49, so each of the three star values has a 1 in 50
                    // chance; on a 100 by 50 screen about 300 of the 5000 cells hold a star.
                    switch (random.Next(50)) {
                        case 0:
                            stars[x, y] = 1;

                            break;
                        case 1:
                            stars[x, y] = 2;

                            break;
                        case 2:
                            stars[x, y] = 3;

                            break;
                        default:
                            break;
                    }
                }
            }

            return stars;
        }

        public static void CheckForCosmos(string cosmosName) {
            GameState.cosmosExists = File.Exists(cosmosName + Constant.FILE_EXTENSION_COSMOS);
        }

        /// <summary>
        /// Overwrites the file with each non-null system's serialised text, written back to back
        /// with no separator added, so null slots leave no gap.
        /// </summary>
        public static void SaveCosmos(System[] systems, string name) {
            using (StreamWriter writer = new StreamWriter(name + Constant.FILE_EXTENSION_COSMOS)) {
                for (int i = 0; i < systems.Length; i++) {
                    if (systems[i] != null) {
                        writer.Write(systems[i].Serialise());
                    }
                }
            }
        }

        /// <summary>
        /// Lines starting with the system delimiter open a new system, entity-delimiter lines add
        /// an entity to the current system, and any other line sets the map of the current entity.
        /// </summary>
        public static bool LoadCosmos(string cosmosName) {
            try {
                string[] data = File.ReadAllLines(cosmosName + Constant.FILE_EXTENSION_COSMOS);
                // Counters start at -1 so the first delimiter line brings them to index 0.
                GameState.systemCount = -1;
                int entityCount = -1;
                GameState.systems = new System[Constant.SYSTEM_COUNT];

                foreach (string thisLine in data) {
                    if (thisLine.StartsWith(Constant.SYSTEM_DELIMITER)) {
                        GameState.systemCount++;
                        GameState.systems[GameState.systemCount] = new System(thisLine);
                        entityCount = -1;
                    } else if (thisLine.StartsWith(Constant.ENTITY_DELIMITER)) {
                        entityCount++;
                        GameState.systems[GameState.systemCount].entities[entityCount] = new Entity(thisLine);
                    } else {
                        GameState.systems[GameState.systemCount].entities[entityCount].SetMap(thisLine);
                    }
                }

                // The loop leaves the index of the last system, so this turns it into a count: two
                // system lines give index 1, then 2.
                GameState.systemCount++;

                return true;
            } catch (Exception) {
                return false;
            }
        }

        public static string[] LoadScene(string sceneName) {
            try {
                return File.ReadAllLines(Constant.RESOURCE_PATH + sceneName + Constant.FILE_EXTENSION_SCENE);
            } catch (Exception) {
                // Callers must check for null before using the scene lines.
                return null;
            }
        }

        /// <summary>
        /// Tiles 3 to 18 map to tile minus 2 (3 gives 1, 18 gives 16); tiles 1 and 22 give 17,
        /// tiles 19, 20, 21 and 23 give 12, and any other tile gives 0.
        /// </summary>
        public static byte GetResourceFromTile(byte tile) {
            switch (tile) {
                case 1:
                    return 17;
                case 2:
                    return 0;
                case 3:
                    return 1;
                case 4:
                    return 2;
                case 5:
                    return 3;
                case 6:
                    return 4;
                case 7:
                    return 5;
                case 8:
                    return 6;
                case 9:
                    return 7;
                case 10:
                    return 8;
                case 11:
                    return 9;
                case 12:
                    return 10;
                case 13:
                    return 11;
                case 14:
                    return 12;
                case 15:
                    return 13;
                case 16:
                    return 14;
                case 17:
                    return 15;
                case 18:
                    return 16;
                case 19:
                    return 12;
                case 20:
                    return 12;
                case 21:
                    return 12;
                case 22:
                    return 17;
                case 23:
                    return 12;
                default:
                    return 0;
            }
        }
    }
}

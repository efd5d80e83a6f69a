/*
 * Maps keys to the display strings used across the game: phrase keys to text, tile bytes to tile
 * names, and resource bytes to item names. The static constructor fills all three tables once,
 * before the first call to any Text method. The three getters only read the tables and return a
 * placeholder instead of throwing when a key is missing.
 */
using System;
using System.Collections.Generic;

namespace Startron
{
    class Text
    {
        /// <summary>
        /// Keyed by phrase name. CosmosGenerator builds entity and station names from words fetched
        /// here, and the window title also comes from this table.
        /// </summary>
        private static readonly Dictionary<string, string> TEXT;
        /// <summary>
        /// Keyed by tile constant. It shares no storage with RESOURCE, so the same byte can mean
        /// different things in the two tables.
        /// </summary>
        private static readonly Dictionary<byte, string> TILE;
        private static readonly Dictionary<byte, string> RESOURCE;

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so every phrase key, every TIL_ constant and
        /// every RES_ constant listed here must be distinct within its table. Otherwise the static
        /// constructor fails, and every later use of Text throws TypeInitializationException.
        /// </summary>
        static Text()
        {
            TEXT = new Dictionary<string, string>();
            TILE = new Dictionary<byte, string>();
            RESOURCE = new Dictionary<byte, string>();

            // Phrases
            TEXT.Add("title", "Startron");
            TEXT.Add("generate", "Generate cosmos");
            TEXT.Add("play", "Play");
            TEXT.Add("credits1", "Alex Sample © 2020");
            TEXT.Add("credits2", "Music by Sample Artist");

            TEXT.Add("missingFile", "Missing or corrupt cosmos file");
            TEXT.Add("generating", "Generating cosmos");

            TEXT.Add("invalid", "Invalid");

            TEXT.Add("rocks", "Rocks");
            TEXT.Add("material", "Debris");
            TEXT.Add("minor", "Minor");
            TEXT.Add("nameStation", "Station");
            TEXT.Add("namePlatform", "Platform");
            TEXT.Add("nameOutpost", "Outpost");
            TEXT.Add("nameBase", "Base");
            TEXT.Add("nameArray", "Array");
            TEXT.Add("nameConstruct", "Construct");

            TEXT.Add("interstellar", "INTERSTELLAR");
            TEXT.Add("stellar", "STELLAR");
            TEXT.Add("local", "LOCAL");

            TEXT.Add("system", "system");
            TEXT.Add("binarySystem", "binary system");
            TEXT.Add("nebula", "nebula");
            TEXT.Add("wormHole", "worm hole");

            TEXT.Add("pan", "Pan with ↑←↓→");
            TEXT.Add("select", "Select with ↑↓");
            TEXT.Add("goToEntity", "Go to body");
            TEXT.Add("mine", "Mine");
            TEXT.Add("zoomIn", "Zoom in");
            TEXT.Add("zoomOut", "Zoom out");
            TEXT.Add("music", "Toggle music");
            TEXT.Add("quit", "Quit");

            TEXT.Add("bridge", "Bridge");
            TEXT.Add("cargoBay", "Cargo bay");
            TEXT.Add("engineering", "Engineering");
            TEXT.Add("overview", "Overview");

            TEXT.Add("crew", "Crew listing:");

            // Tiles
            TILE.Add(Constant.TIL_ROCK, "Mixed: Rock");
            TILE.Add(Constant.TIL_SOIL, "Mixed: Soil");
            TILE.Add(Constant.TIL_GRASS, "Mixed: Grass");
            TILE.Add(Constant.TIL_TREE, "Mixed: Tree");
            TILE.Add(Constant.TIL_SILITZ, "Material: Silitz");
            TILE.Add(Constant.TIL_NITYGEN, "Material: Nitygen");
            TILE.Add(Constant.TIL_COBRON, "Material: Cobron");
            TILE.Add(Constant.TIL_CHRONC, "Material: Chronc");
            TILE.Add(Constant.TIL_GOMIUM, "Material: Gomium");
            TILE.Add(Constant.TIL_NIPPER, "Material: Nipper");
            TILE.Add(Constant.TIL_SUBALT, "Material: Subalt");
            TILE.Add(Constant.TIL_SUSNIC, "Material: Susnic");
            TILE.Add(Constant.TIL_RANIUM, "Material: Ranium");
            TILE.Add(Constant.TIL_IRD, "Material: Ird");
            TILE.Add(Constant.TIL_LETIN, "Material: Letin");
            TILE.Add(Constant.TIL_POTANIUM, "Material: Potanium");
            TILE.Add(Constant.TIL_LITHROGEN, "Material: Lithrogen");
            TILE.Add(Constant.TIL_CALCYGEN, "Material: Calcygen");
            TILE.Add(Constant.TIL_MINE, "Structure: Mine");
            TILE.Add(Constant.TIL_EXTRACTOR, "Structure: Extractor");
            TILE.Add(Constant.TIL_DWELLING, "Structure: Dwelling");
            TILE.Add(Constant.TIL_ROAD, "Structure: Road");
            TILE.Add(Constant.TIL_DOCK, "Structure: Dock");

            // Resources
            RESOURCE.Add(Constant.RES_ORGANICS, "Organic material");
            RESOURCE.Add(Constant.RES_OXORINE, "Oxorine canister");
            RESOURCE.Add(Constant.RES_SILITZ, "Silitz crystal");
            RESOURCE.Add(Constant.RES_NITYGEN, "Nitygen canister");
            RESOURCE.Add(Constant.RES_COBRON, "Cobron chunk");
            RESOURCE.Add(Constant.RES_CHRONC, "Chronc rod");
            RESOURCE.Add(Constant.RES_GOMIUM, "Gomium bar");
            RESOURCE.Add(Constant.RES_NIPPER, "Nipper rod");
            RESOURCE.Add(Constant.RES_SUBALT, "Subalt rod");
            RESOURCE.Add(Constant.RES_SUSNIC, "Susnic block");
            RESOURCE.Add(Constant.RES_RANIUM, "Ranium chunk");
            RESOURCE.Add(Constant.RES_IRD, "Ird bar");
            RESOURCE.Add(Constant.RES_LETIN, "Letin bar");
            RESOURCE.Add(Constant.RES_POTANIUM, "Potanium powder");
            RESOURCE.Add(Constant.RES_LITHROGEN, "Lithrogen canister");
            RESOURCE.Add(Constant.RES_CALCYGEN, "Calcygen powder");
            RESOURCE.Add(Constant.RES_SILIRD, "Silird block");
            RESOURCE.Add(Constant.RES_CALRON, "Calron block");
        }

        /// <summary>
        /// A missing key yields "INVALID(" plus the key plus ")", so a mistyped key shows up on
        /// screen (key rock gives INVALID(rock)) instead of throwing.
        /// </summary>
        public static string GetText(string key)
        {
            if (TEXT.TryGetValue(key, out string value))
            {
                return value;
            }
            else
            {
                return "INVALID(" + key + ")";
            }
        }

        /// <summary>
        /// Any byte without an entry, including values outside the listed tile constants, is named
        /// Space.
        /// </summary>
        public static string GetTileName(byte key)
        {
            if (TILE.TryGetValue(key, out string value))
            {
                return value;
            }
            else
            {
                return "Space";
            }
        }

        /// <summary>
        /// Unlisted bytes give Nothing. Resource and tile bytes use separate tables, so the same
        /// number can name a tile in one table and a resource in the other.
        /// </summary>
        public static string GetResourceName(byte key)
        {
            if (RESOURCE.TryGetValue(key, out string value))
            {
                return value;
            }
            else
            {
                return "Nothing";
            }
        }
    }
}

/*
 * Holds one orbiting body and converts it to and from the text save format. That format is one
 * header line of name, type, distance and angle, optionally followed by one line of
 * comma-separated tile values. Both constructors call CreateEmptyMap, which sizes the map by type,
 * so the map exists before SetMap fills it. Types with no map case keep map null and width and
 * height 0, and Serialise then writes only the header line.
 */
using System;

namespace Startron
{
    class Entity
    {
        public byte type;

        public byte[,] map;
        public int distance;
        public int angle;
        public int x;
        public int y;
        public int width;
        public int height;

        public string name;

        // Constructors
        public Entity(string name, byte type, int distance, int angle)
        {
            this.name = name;
            this.type = type;

            this.distance = distance;
            this.angle = angle;

            CreateEmptyMap(type);
        }

        public Entity(string serialisedEntity)
        {
            // Remove first 7 characters to remove prefix
            serialisedEntity = serialisedEntity.Substring(Constant.ENTITY_DELIMITER.Length);

            // Fields are read by position after the split: 0 is the name, 1 the type, 2 the
            // distance and 3 the angle.
            string[] values = serialisedEntity.Split(',');
            name = values[0];
            type = byte.Parse(values[1]);
            distance = int.Parse(values[2]);
            angle = int.Parse(values[3]);

            CreateEmptyMap(type);
        }

        // Methods
        public void SetMap(string serialisedMap)
        {
            // Reads width * height values row by row, the same order SerialiseMap writes. The
            // trailing comma SerialiseMap leaves produces an empty last element, which is never
            // read because the loops stop after width * height values.
            int currentIndex = 0;

            string[] values = serialisedMap.Split(',');

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    map[x, y] = byte.Parse(values[currentIndex]);
                    currentIndex++;
                }
            }
        }

        public string Serialise()
        {
            string serialisedEntity = Constant.ENTITY_DELIMITER + name + "," + type.ToString() + "," +
                distance.ToString() + "," + angle.ToString() + "\n";

            // Without this check, an entity with no map would write an extra empty line, since
            // SerialiseMap returns an empty string when width is 0.
            if (map != null && width > 0 && height > 0)
                serialisedEntity += SerialiseMap() + "\n";

            return serialisedEntity;
        }

        private string SerialiseMap()
        {
            string serialisedMap = "";

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    // Row-major, with a comma after every value including the last: a 2 by 1 map
                    // holding 4 and 7 gives "4,7,".
                    serialisedMap += map[x, y] + ",";
                }
            }

            return serialisedMap;
        }

        private void CreateEmptyMap(byte type)
        {
            switch (type)
            {
                case Constant.ENT_ROCKS:
                    width = Constant.MAP_ROCKS_WIDTH;
                    height = Constant.MAP_ROCKS_HEIGHT;
                    map = new byte[width, height];
                    break;
                case Constant.ENT_MOON:
                    width = Constant.MAP_MOON_WIDTH;
                    height = Constant.MAP_MOON_HEIGHT;
                    map = new byte[width, height];
                    break;
                case Constant.ENT_PLANET:
                    width = Constant.MAP_PLANET_WIDTH;
                    height = Constant.MAP_PLANET_HEIGHT;
                    map = new byte[width, height];
                    break;
                case Constant.ENT_STATION:
                    width = Constant.MAP_STATION_WIDTH;
                    height = Constant.MAP_STATION_HEIGHT;
                    map = new byte[width, height];
                    break;
            }
        }
    }
}

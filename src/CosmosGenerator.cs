/*
 * Builds the whole star map in one run and hands it to GameUtil.SaveCosmos. Generate starts from
 * one system and makes three passes, and each pass gives every existing system that lacks a
 * neighbour a new one to the north, south, east and west. The result is a tree whose links are
 * indices into the shared systems array. AddSystem places each new system at an offset that
 * shrinks with each pass, then GenerateSystem gives it a random name, type and set of orbiting
 * entities, and some entity types also get a tile map. Every method shares the static systems
 * array, its fill counter systemIndex and the pass number gen, so gen must be set before AddLinks
 * runs.
 */
using System;

namespace Startron
{
    class CosmosGenerator
    {
        /// <summary>
        /// Filled in index order. The n, s, e and w fields of each system hold positions in this
        /// array, so entries must never be reordered.
        /// </summary>
        private static System[] systems;
        /// <summary>
        /// Next free slot in systems. After generation it is the number of systems created.
        /// AddSystem returns the slot it used and then advances this counter.
        /// </summary>
        private static int systemIndex = 0;

        /// <summary>
        /// Current growth pass, 1 to 3 while links are added. AddSystem reads it to size the offset
        /// to each new neighbour.
        /// </summary>
        private static int gen = 0;
        private static readonly Random random = new Random();

        /// <summary>
        /// Resets the array and counter first, so a second call starts a fresh map instead of
        /// appending. Pass 1 adds 4 systems around the root (5 in all). Pass 2 adds 3 to each of
        /// those 4 (17). Pass 3 adds 3 to each of the 12 new ones (53). SYSTEM_COUNT must therefore
        /// be at least 53, or AddSystem throws IndexOutOfRangeException.
        /// </summary>
        public static void Generate()
        {
            systems = new System[Constant.SYSTEM_COUNT]; // Max number of systems
            systemIndex = 0;

            // Creates the root at index 0 before gen is set. All of its links start at -1, so the
            // first pass gives it four neighbours.
            AddSystem(0, 0, 0b11111111);

            gen = 1;
            // Exactly three passes. The formula 3 * (4 - gen) in AddSystem gives base distances of
            // 9, 6 and 3 for passes 1, 2 and 3.
            while (gen <= 3)
            {
                AddLinks();
                gen++;
            }

            // Save cosmos
            GameState.systemCount = systemIndex;
            GameUtil.SaveCosmos(systems, "abnab_cluster");
        }

        /// <summary>
        /// Fills every missing link of every system that existed when the pass began, and writes
        /// the matching back-link on the new system. Each new system therefore links only to its
        /// parent and has three open sides for the next pass.
        /// </summary>
        private static void AddLinks()
        {
            // Snapshot of the count. Systems appended during this pass are not visited until the
            // next pass, which is what makes each pass add exactly one ring.
            int systemCount = systemIndex;
            for (int i = 0; i < systemCount; i++)
            {
                // System is a class, so setting system.n and the other links updates the stored
                // entry directly.
                System system = systems[i];

                // A negative link means no neighbour yet. The root has all four sides open in pass
                // 1, while a child already has the side pointing back at its parent set.
                if (system.n < 0)
                {
                    system.n = AddSystem(system.x, system.y, Constant.NORTH);
                    // The back-link is set right after creation so the two systems point at each
                    // other. Without it, the next pass would give the new system a second
                    // neighbour on this side.
                    systems[system.n].s = i;
                }

                if (system.s < 0)
                {
                    system.s = AddSystem(system.x, system.y, Constant.SOUTH);
                    systems[system.s].n = i;
                }

                if (system.e < 0)
                {
                    system.e = AddSystem(system.x, system.y, Constant.EAST);
                    systems[system.e].w = i;
                }

                if (system.w < 0)
                {
                    system.w = AddSystem(system.x, system.y, Constant.WEST);
                    systems[system.w].e = i;
                }
            }
        }

        /// <summary>
        /// Places a new system beside (x, y), stores it at systemIndex and returns that index. The
        /// distance along dir is 3 * (4 - gen) plus 0 to 3. In passes 1 and 2 the sideways offset
        /// is dropped, so links run straight. In pass 3 the distance is halved by integer division
        /// (towards zero) and a sideways jitter of -3 to 3 is kept. Example: pass 1, north, roll 2
        /// gives yModifier -(9 + 2) = -11 and xModifier 0. Pass 3, north, roll 3 gives -(3 + 3) =
        /// -6, halved to -3.
        /// </summary>
        private static int AddSystem(int x, int y, short dir)
        {
            int xModifier = 0;
            int yModifier = 0;
            // When dir matches no case, both offsets stay 0 and the new system sits exactly at (x,
            // y).
            switch (dir)
            {
                case Constant.NORTH:
                    // Random.Next(-3, 4) excludes its upper bound, giving -3 to 3.
                    xModifier = random.Next(-3, 4);
                    yModifier = -(3 * (4 - gen) + random.Next(4));

                    if (gen == 3)
                        yModifier /= 2;
                    else
                        xModifier = 0;

                    break;
                case Constant.SOUTH:
                    xModifier = random.Next(-3, 4);
                    yModifier = 3 * (4 - gen) + random.Next(4);

                    if (gen == 3)
                        yModifier /= 2;
                    else
                        xModifier = 0;

                    break;
                // East and west mirror north and south with the axes swapped: x carries the
                // distance and y carries the jitter.
                case Constant.EAST:
                    xModifier = 3 * (4 - gen) + random.Next(4);
                    yModifier = random.Next(-3, 4);

                    if (gen == 3)
                        xModifier /= 2;
                    else
                        yModifier = 0;

                    break;
                case Constant.WEST:
                    xModifier = -(3 * (4 - gen) + random.Next(4));
                    yModifier = random.Next(-3, 4);

                    if (gen == 3)
                        xModifier /= 2;
                    else
                        yModifier = 0;

                    break;
            }

            // Create system
            systems[systemIndex] = GenerateSystem(x + xModifier, y + yModifier);

            // Increment indices
            systemIndex++;

            // Return system index of new system
            return systemIndex - 1;
        }

        /// <summary>
        /// Half the time the system gets one of five single-sun types, otherwise one of five other
        /// types, so each of the ten types has a one-in-ten chance. Entities are generated after
        /// the system is constructed because moon, planet and station names are built from
        /// system.name.
        /// </summary>
        private static System GenerateSystem(int x, int y)
        {
            string name = GenerateSystemName();

            byte type;
            if (random.Next(2) == 0)
            {
                type = random.Next(5) switch
                {
                    0 => Constant.SYS_RED_SUN,
                    1 => Constant.SYS_YELLOW_SUN,
                    2 => Constant.SYS_BLUE_SUN,
                    3 => Constant.SYS_WHITE_SUN,
                    _ => Constant.SYS_BROWN_SUN,
                };
            }
            else
            {
                type = random.Next(5) switch
                {
                    0 => Constant.SYS_BINARY,
                    1 => Constant.SYS_NEUTRON,
                    2 => Constant.SYS_NEBULA,
                    3 => Constant.SYS_BLACK_HOLE,
                    _ => Constant.SYS_WORM_HOLE,
                };
            }

            // Create new system
            System system = new System(name, type, x, y);

            // Generate a number of entities for the system
            GenerateEntities(system);

            // Return system
            return system;
        }

        /// <summary>
        /// A random prefix followed by one to three random suffixes, since Next(1, 4) excludes 4.
        /// Picks may repeat, and names are not checked for uniqueness across systems.
        /// </summary>
        private static string GenerateSystemName()
        {
            string name = Constant.PREFIXES[random.Next(Constant.PREFIXES.Length)];

            int numSuffixes = random.Next(1, 4);
            for (int i = 0; i < numSuffixes; i++)
            {
                name += Constant.SUFFIXES[random.Next(Constant.SUFFIXES.Length)];
            }

            return name;
        }

        /// <summary>
        /// Creates 0 to MAX_ENTITIES - 1 entities, because Random.Next excludes its bound. Each
        /// entity gets a type from one roll against cumulative thresholds, a distance from that
        /// type's range, and an angle no earlier entity of the system uses. Its tile map is built
        /// where the type has one, and the finished array is reordered by angle. With zero entities
        /// the loop is skipped and an empty array is sorted and stored.
        /// </summary>
        private static void GenerateEntities(System system)
        {
            // Counters for name numbering. They start at 0 and are incremented before use, so the
            // first moon and the first major body are each numbered 1.
            int minorIndex = 0;
            int majorIndex = 0;

            // Generate a number of entities
            int numEntities = random.Next(Constant.MAX_ENTITIES);
            system.entities = new Entity[numEntities];
            for (int i = 0; i < numEntities; i++)
            {
                // Decide type of entity
                string name;
                byte type;
                int distance;

                // Roll out of 100: 20% rock belt, 20% debris, 20% moon, 20% planet, 16% gas
                // giant, 2% vessel, 2% station.
                int typeRoll = random.Next(100);
                // Each threshold is compared with <, so the constants must ascend in the order of
                // these branches. A roll at or above RANDOM_ENTITY_SHIP becomes a station.
                if (typeRoll < Constant.RANDOM_ENTITY_ROCKS)
                {
                    name = Text.GetText("rocks");
                    type = Constant.ENT_ROCKS;
                    distance = random.Next(Constant.MIN_ROCKS_DISTANCE, Constant.MAX_ROCKS_DISTANCE);
                }
                else if (typeRoll < Constant.RANDOM_ENTITY_MATERIAL)
                {
                    name = Text.GetText("material");
                    type = Constant.ENT_MATERIAL;
                    distance = random.Next(Constant.MIN_ENTITY_DISTANCE, Constant.MAX_ENTITY_DISTANCE);
                }
                else if (typeRoll < Constant.RANDOM_ENTITY_MOON)
                {
                    // Moons are numbered on their own; planets and gas giants share the major
                    // count, so the numbers run across both types.
                    minorIndex++;

                    name = system.name + " " + Text.GetText("minor") + " " + minorIndex;
                    type = Constant.ENT_MOON;
                    distance = random.Next(Constant.MIN_MOON_DISTANCE, Constant.MAX_MOON_DISTANCE);
                }
                else if (typeRoll < Constant.RANDOM_ENTITY_PLANET)
                {
                    majorIndex++;

                    name = system.name + " " + majorIndex;
                    type = Constant.ENT_PLANET;
                    distance = random.Next(Constant.MIN_PLANET_DISTANCE, Constant.MAX_PLANET_DISTANCE);
                }
                else if (typeRoll < Constant.RANDOM_ENTITY_GAS_GIANT)
                {
                    majorIndex++;

                    name = system.name + " " + majorIndex;
                    type = Constant.ENT_GAS_GIANT;
                    // Gas giants use the planet distance range, not a range of their own.
                    distance = random.Next(Constant.MIN_PLANET_DISTANCE, Constant.MAX_PLANET_DISTANCE);
                }
                else if (typeRoll < Constant.RANDOM_ENTITY_SHIP)
                {
                    name = GenerateVesselName();
                    type = Constant.ENT_SHIP;
                    distance = random.Next(Constant.MIN_ENTITY_DISTANCE, Constant.MAX_ENTITY_DISTANCE);
                }
                else
                {
                    name = GenerateStationName(system);
                    type = Constant.ENT_STATION;
                    distance = random.Next(Constant.MIN_STATION_DISTANCE, Constant.MAX_STATION_DISTANCE);
                }

                // Decide radial position
                int angle = random.Next(36) * 10;
                // Angles are multiples of 10 from 0 to 350, so 36 distinct values exist. The loop
                // redraws until the angle differs from every entity already placed; later slots
                // are still null and are skipped.
                bool validAngle = false;
                while (!validAngle)
                {
                    validAngle = true;
                    // On a clash the foreach stops and the while restarts the scan from the first
                    // entity, because the redrawn angle has not yet been checked against the
                    // earlier ones.
                    foreach (Entity entity in system.entities)
                    {
                        if (entity != null && entity.angle == angle)
                        {
                            validAngle = false;
                            angle = random.Next(36) * 10;
                            break;
                        }
                    }
                }

                // Create entity
                system.entities[i] = new Entity(name, type, distance, angle);

                // Entity map generation
                switch (system.entities[i].type)
                {
                    // Only these four types get a generated map. Material, gas giant and ship
                    // entities keep whatever map state the Entity constructor left them with.
                    case Constant.ENT_ROCKS:
                        GenerateRocksMap(system.entities[i]);
                        break;
                    case Constant.ENT_MOON:
                        GenerateMoonMap(system.entities[i]);
                        break;
                    case Constant.ENT_PLANET:
                        GeneratePlanetMap(system.entities[i]);
                        break;
                    case Constant.ENT_STATION:
                        GenerateStationMap(system.entities[i]);
                        break;
                }
            }
            // Sorting happens after every entity exists, so the angle checks above ran in creation
            // order, and the stored array ends up ordered by ascending angle.
            system.entities = SortEntitiesByAngle(system.entities);
        }

        /// <summary>
        /// Selection sort. Each outer pass finds the smallest angle among the remaining entries,
        /// copies that entry to the next free slot of a new array and nulls it in the input, so the
        /// input array is emptied as a side effect. Null entries are never picked, so any nulls
        /// leave the tail of the result null. Because the test is &lt;=, the later index is taken
        /// first among equal angles.
        /// </summary>
        private static Entity[] SortEntitiesByAngle(Entity[] entities)
        {
            int index = 0;
            Entity[] sortedEntities = new Entity[entities.Length];

            for (int i = 0; i < entities.Length; i++)
            {
                int minAngleIndex = -1;
                // 360 is above every generated angle (at most 350), so the first non-null entry
                // always passes the <= test.
                int minAngle = 360;
                for (int j = 0; j < entities.Length; j++)
                {
                    Entity entity = entities[j];
                    if (entity != null && entity.angle <= minAngle)
                    {
                        minAngleIndex = j;
                        minAngle = entity.angle;
                    }
                }

                if (minAngleIndex > -1)
                {
                    sortedEntities[index] = entities[minAngleIndex];
                    entities[minAngleIndex] = null;
                    index++;
                }
            }

            return sortedEntities;
        }

        /// <summary>
        /// Scatters ROCKS_MINERAL_COUNT random tile values over the freshly allocated map. For each
        /// value it starts ROCKS_MINERAL_ABUNDANCE random walks of ROCKS_MINERAL_ITERATIONS steps
        /// from a random cell in a 64 by 32 area. Each step moves one cell in a random direction
        /// and paints the cell reached, so the start cell itself is not painted. Steps wrap at the
        /// edges; for example, x 63 moving east becomes 0. Where walks cross, later values
        /// overwrite earlier ones.
        /// </summary>
        private static void GenerateRocksMap(Entity entity)
        {
            // SETTINGS
            int numTypes = Constant.ROCKS_MINERAL_COUNT;

            // Pick block types
            byte[] types = new byte[numTypes];
            for (int i = 0; i < numTypes; i++)
            {
                // Next(5, 19) gives values 5 to 18 inclusive. The same value may be picked twice,
                // in which case it simply gets twice the walks.
                types[i] = (byte)random.Next(5, 19);
            }

            // Create random blurb fractals
            int numBlurbs = Constant.ROCKS_MINERAL_ABUNDANCE;  // Per type
            int blurbLength = Constant.ROCKS_MINERAL_ITERATIONS;
            foreach (byte type in types)
            {
                for (int i = 0; i < numBlurbs; i++)
                {
                    int posX = random.Next(0, 64);
                    int posY = random.Next(0, 32);

                    byte dir = (byte)random.Next(4);
                    for (byte j = 0; j < blurbLength; j++)
                    {
                        switch (dir)
                        {
                            case Constant.NORTH:
                                posY--;
                                if (posY < 0) posY += 32;
                                break;
                            case Constant.SOUTH:
                                posY++;
                                if (posY > 31) posY -= 32;
                                break;
                            case Constant.EAST:
                                posX++;
                                if (posX > 63) posX -= 64;
                                break;
                            case Constant.WEST:
                                posX--;
                                if (posX < 0) posX += 64;
                                break;
                        }

                        entity.map[posX, posY] = type;

                        dir = (byte)random.Next(4);
                    }
                }
            }
        }

        /// <summary>
        /// Draws two identical filled ellipses of TIL_ROCK side by side, centred at (32, 16) and
        /// (96, 16). It then runs mineral walks over the full 128 by 32 area that only replace rock
        /// cells, so minerals stay inside the bodies and a later walk never overwrites an earlier
        /// mineral.
        /// </summary>
        private static void GenerateMoonMap(Entity entity)
        {
            // Fill base body (circle)
            int centerX = 32;
            int centerY = 16;

            for (int angle = 0; angle < 360; angle++)
            {
                for (int distance = 1; distance < 32; distance++)
                {
                    // The vertical offset is halved, so the body is twice as wide as it is tall.
                    // At angle 0, distance 31 gives x offset 0 and y offset (int)(-15.5) = -15,
                    // reaching row 1. At angle 90 it gives x offset 31, reaching column 63 on the
                    // left body and 127 on the right. The casts truncate towards zero.
                    int blurbX = (int)(Math.Sin(angle * (Math.PI / 180)) * distance);
                    int blurbY = (int)(-Math.Cos(angle * (Math.PI / 180)) * distance * 0.5);

                    entity.map[centerX + blurbX, centerY + blurbY] = Constant.TIL_ROCK; // Left moon
                    entity.map[centerX + 64 + blurbX, centerY + blurbY] = Constant.TIL_ROCK; // Right moon
                }
            }
            entity.map[centerX, centerY] = Constant.TIL_ROCK;

            // Pick block types
            int numTypes = Constant.MOON_MINERAL_COUNT;
            byte[] types = new byte[numTypes];
            for (int i = 0; i < numTypes; i++)
            {
                types[i] = (byte)random.Next(5, 19);
            }

            // Create random blurb fractals inside the body
            int numBlurbs = Constant.MOON_MINERAL_ABUNDANCE;  // Per type
            int blurbLength = Constant.MOON_MINERAL_ITERATIONS;
            foreach (byte type in types)
            {
                for (int i = 0; i < numBlurbs; i++)
                {
                    int posX = random.Next(0, 128);
                    int posY = random.Next(0, 32);

                    byte dir = (byte)random.Next(4);
                    for (byte j = 0; j < blurbLength; j++)
                    {
                        switch (dir)
                        {
                            case Constant.NORTH:
                                posY--;
                                if (posY < 0) posY += 32;
                                break;
                            case Constant.SOUTH:
                                posY++;
                                if (posY > 31) posY -= 32;
                                break;
                            case Constant.EAST:
                                posX++;
                                if (posX > 127) posX -= 128;
                                break;
                            case Constant.WEST:
                                posX--;
                                if (posX < 0) posX += 128;
                                break;
                        }

                        // The rock check stops walks that leave the body from painting empty
                        // space, and stops one mineral from replacing another.
                        if (entity.map[posX, posY] == Constant.TIL_ROCK)
                            entity.map[posX, posY] = type;

                        dir = (byte)random.Next(4);
                    }
                }
            }
        }

        /// <summary>
        /// Same scheme as GenerateMoonMap at double size, using TIL_SOIL. The ellipses are centred
        /// at (64, 32) and (192, 32) and reach 63 cells across and 31 down (63 * 0.5 = 31.5
        /// truncates to 31). The mineral walks wrap over 256 by 64 and only replace soil.
        /// </summary>
        private static void GeneratePlanetMap(Entity entity)
        {
            // Fill base body (circle)
            int centerX = 64;
            int centerY = 32;

            for (int angle = 0; angle < 360; angle++)
            {
                for (int distance = 1; distance < 64; distance++)
                {
                    int blurbX = (int)(Math.Sin(angle * (Math.PI / 180)) * distance);
                    int blurbY = (int)(-Math.Cos(angle * (Math.PI / 180)) * distance * 0.5);

                    entity.map[centerX + blurbX, centerY + blurbY] = Constant.TIL_SOIL; // Left planet
                    entity.map[centerX + 128 + blurbX, centerY + blurbY] = Constant.TIL_SOIL; // Right planet
                }
            }
            entity.map[centerX, centerY] = Constant.TIL_SOIL;

            // Pick block types
            int numTypes = Constant.PLANET_MINERAL_COUNT;
            byte[] types = new byte[numTypes];
            for (int i = 0; i < numTypes; i++)
            {
                types[i] = (byte)random.Next(5, 19);
            }

            // Create random blurb fractals inside the body
            int numBlurbs = Constant.PLANET_MINERAL_ABUNDANCE;  // Per type
            int blurbLength = Constant.PLANET_MINERAL_ITERATIONS;
            foreach (byte type in types)
            {
                for (int i = 0; i < numBlurbs; i++)
                {
                    int posX = random.Next(0, 256);
                    int posY = random.Next(0, 64);

                    byte dir = (byte)random.Next(4);
                    for (byte j = 0; j < blurbLength; j++)
                    {
                        switch (dir)
                        {
                            case Constant.NORTH:
                                posY--;
                                if (posY < 0) posY += 64;
                                break;
                            case Constant.SOUTH:
                                posY++;
                                if (posY > 63) posY -= 64;
                                break;
                            case Constant.EAST:
                                posX++;
                                if (posX > 255) posX -= 256;
                                break;
                            case Constant.WEST:
                                posX--;
                                if (posX < 0) posX += 256;
                                break;
                        }

                        if (entity.map[posX, posY] == Constant.TIL_SOIL)
                            entity.map[posX, posY] = type;

                        dir = (byte)random.Next(4);
                    }
                }
            }
        }

        /// <summary>
        /// Each cell of the top-left 32 by 16 area becomes rock with a one-in-three chance (Next(3)
        /// == 0). The dock is written last, so it always sits at (0, 15) even if that cell was
        /// rolled as rock.
        /// </summary>
        private static void GenerateStationMap(Entity entity)
        {
            // Random noise in map area
            for (int x = 0; x < 32; x++)
            {
                for (int y = 0; y < 16; y++)
                {
                    if (random.Next(3) == 0)
                        entity.map[x, y] = Constant.TIL_ROCK;
                }
            }

            // Lower left tile
            entity.map[0, 15] = Constant.TIL_DOCK;
        }

        /// <summary>
        /// Built from a title, one prefix and suffixes. Next(1, 2) can only return 1, so exactly
        /// one suffix is appended.
        /// </summary>
        private static string GenerateVesselName()
        {
            string name = Constant.VESSEL_TITLES[random.Next(Constant.VESSEL_TITLES.Length)];

            name += Constant.VESSEL_PREFIXES[random.Next(Constant.VESSEL_PREFIXES.Length)];

            int numSuffixes = random.Next(1, 2);
            for (int i = 0; i < numSuffixes; i++)
            {
                name += Constant.VESSEL_SUFFIXES[random.Next(Constant.VESSEL_SUFFIXES.Length)];
            }

            return name;
        }

        /// <summary>
        /// Each of the six endings has a one-in-six chance. The result is the system name, a space
        /// and the ending, so a system named X could give "X Outpost".
        /// </summary>
        private static string GenerateStationName(System system)
        {
            return random.Next(6) switch
            {
                0 => system.name + " " + Text.GetText("nameStation"),
                1 => system.name + " " + Text.GetText("namePlatform"),
                2 => system.name + " " + Text.GetText("nameOutpost"),
                3 => system.name + " " + Text.GetText("nameBase"),
                4 => system.name + " " + Text.GetText("nameArray"),
                _ => system.name + " " + Text.GetText("nameConstruct"),
            };
        }
    }
}

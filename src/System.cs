/*
 * One star system: its position, type, name, entities, and the links n, s, e and w. The links hold
 * indices of neighbouring systems in the systems array, with -1 meaning no neighbour. Serialise
 * writes a header line ending in the entity count, followed by each entity's lines. The string
 * constructor reads that header back and allocates an entity array of that length with every entry
 * null.
 */
using System;

namespace Startron
{
    class System
    {
        public byte type;

        public int x;
        public int y;

        public int n;
        public int s;
        public int e;
        public int w;

        public string name;

        public Entity[] entities;

        // Constructors
        public System(string name, byte type, int x, int y)
        {
            this.name = name;
            this.type = type;

            this.x = x;
            this.y = y;

            this.n = -1;
            this.s = -1;
            this.e = -1;
            this.w = -1;
        }

        public System(string serialisedSystem)
        {
            // Remove first 7 characters to remove prefix
            serialisedSystem = serialisedSystem.Substring(Constant.SYSTEM_DELIMITER.Length);

            string[] values = serialisedSystem.Split(',');
            name = values[0];
            type = byte.Parse(values[1]);
            x = int.Parse(values[2]);
            y = int.Parse(values[3]);
            n = int.Parse(values[4]);
            s = int.Parse(values[5]);
            e = int.Parse(values[6]);
            w = int.Parse(values[7]);

            // The count is the ninth field, the last one Serialise writes in the header.
            int numEntities = int.Parse(values[8]);
            entities = new Entity[numEntities];
        }

        // Methods
        public string Serialise()
        {
            string serialisedEntities = "";
            foreach (Entity entity in entities)
            {
                serialisedEntities += entity.Serialise();
            }

            string serialisedSystem = Constant.SYSTEM_DELIMITER +
                name + "," + type.ToString() + "," +
                x.ToString() + "," + y.ToString() + "," +
                n.ToString() + "," + s.ToString() + "," +
                e.ToString() + "," + w.ToString() + "," +
                entities.Length + "\n" + serialisedEntities;
            return serialisedSystem;
        }
    }
}

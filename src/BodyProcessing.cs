/*
 * Runs one frame of play while the ship is at a body. Arrow keys move the ship over the body's
 * tile map, and one-shot keys flip the visible face, dock, start mining or leave to the system
 * view. The tile under the ship is then stored in GameState.overTile. Three independent
 * millisecond timers advance entity positions, orbital angles and the mining countdown. Mining
 * reads overTile on its last step, and all input is ignored while it runs, so that tile cannot
 * change.
 */
using System;

namespace Startron
{
    class BodyProcessing
    {
        /// <summary>
        /// Last GetMillis value at which the matching timed block ran; each block fires once its
        /// interval has passed since then.
        /// </summary>
        private static long lastMovementUpdate;
        private static long lastSystemUpdate;
        private static long lastMineUpdate;

        public static void Process(Input input)
        {
            Entity ent = GameState.systems[GameState.inSystem].entities[GameState.inEntity];

            // While a mining countdown is running (mineTick above 0), movement and every key
            // action below are skipped, so the ship, the face and overTile stay fixed until the
            // resource is given.
            if (GameState.mineTick == 0)
            {
                if (GameState.perspective == Constant.PERS_OVERVIEW)
                {
                    // Arrow moves are checked outside keyLock, so a held key keeps moving one cell
                    // per call; opposite keys cancel the steps, and the last matching key in up,
                    // down, left, right order sets the direction.
                    if (input.upKey)
                    {
                        GameState.bodyPosY--;
                        GameState.shipDirection = Constant.NORTH;
                    }
                    if (input.downKey)
                    {
                        GameState.bodyPosY++;
                        GameState.shipDirection = Constant.SOUTH;
                    }
                    if (input.leftKey)
                    {
                        GameState.bodyPosX--;
                        GameState.shipDirection = Constant.WEST;
                    }
                    if (input.rightKey)
                    {
                        GameState.bodyPosX++;
                        GameState.shipDirection = Constant.EAST;
                    }
                }
                if (!GameState.keyLock)
                {
                    if (input.fKey)
                    {
                        // Only moons and planets have two faces; for any other body this key does
                        // nothing.
                        if (ent.type == Constant.ENT_MOON || ent.type == Constant.ENT_PLANET)
                        {
                            GameState.side = !GameState.side;
                        }
                    }
                    if (input.gKey || input.spaceKey)
                    {
                        if (GameState.overTile == Constant.TIL_DOCK)
                        {
                            GameState.perspective = Constant.PERS_STATION;
                        }
                    }
                    // The tile range from TIL_SILITZ to TIL_CALCYGEN marks mineable tiles;
                    // BodyRendering uses the same range to show the mine prompt.
                    if (input.nKey && GameState.overTile >= Constant.TIL_SILITZ && GameState.overTile <= Constant.TIL_CALCYGEN) // Mine
                    {
                        GameState.mineTick = Constant.DEFAULT_MINE_TICKS; // 2000 ms
                    }
                    if (input.oKey)
                    {
                        GameState.location = Constant.LOC_SYSTEM;
                    }
                }
            }

            if (ent.type == Constant.ENT_MOON || ent.type == Constant.ENT_PLANET)
            {
                // For moons and planets the map holds both faces side by side, so width here is
                // half the map. Example: a map 40 wide gives width 20; bodyPosX -5 gives threshX
                // 15, which is inside, and with side set the tile comes from column 35.
                int width = (ent.width / 2);
                int threshX = GameState.bodyPosX + width;
                int threshY = GameState.bodyPosY + (ent.height / 2);
                // The column is checked against the visible face, so neither side reads the other
                // half. Off the face, overTile becomes 0.
                if (threshX >= 0 && threshX < width && threshY >= 0 && threshY < ent.height)
                {
                    GameState.overTile = ent.map[GameState.side ? threshX + width : threshX, threshY];
                }
                else
                {
                    GameState.overTile = 0;
                }
            }
            else
            {
                // Other bodies use the whole map, centred so bodyPosX 0 is the middle column: a
                // map 30 wide with bodyPosX 0 gives column 15.
                int threshX = GameState.bodyPosX + (ent.width / 2);
                int threshY = GameState.bodyPosY + (ent.height / 2);
                if (threshX >= 0 && threshX < ent.width && threshY >= 0 && threshY < ent.height)
                {
                    GameState.overTile = ent.map[threshX, threshY];
                }
                else
                {
                    GameState.overTile = 0;
                }
            }

            long l = ProgramUtil.GetMillis();
            if (l >= lastMovementUpdate + Constant.SYSTEM_MOVEMENT_TICK) // Updates entities only
            {
                if (GameState.systems[GameState.inSystem].entities.Length > 0)
                {
                    foreach (Entity e in GameState.systems[GameState.inSystem].entities)
                    {
                        // Orbits are ellipses half as tall as wide around the system centre: angle
                        // 0 puts the entity at (0, -distance/2) and angle 90 at (distance, 0).
                        // This repeats the SystemProcessing update, using this class's own timers.
                        e.x = (int)(Math.Sin(e.angle * (Math.PI / 180)) * e.distance);
                        e.y = (int)(-Math.Cos(e.angle * (Math.PI / 180)) * 0.5 * e.distance);
                    }
                }
                lastMovementUpdate = l;
            }
            if (l >= lastSystemUpdate + Constant.SYSTEM_PROCESS_TICK) // Once per second - updates angles
            {
                foreach (Entity e in GameState.systems[GameState.inSystem].entities)
                {
                    // Angles step one degree per tick and wrap from 360 back to 0, so they stay
                    // below 360.
                    e.angle += 1;
                    if (e.angle >= 360)
                    {
                        e.angle -= 360;
                    }
                }
                lastSystemUpdate = l;
            }
            if (l >= lastMineUpdate + Constant.MINE_TICK) // 10 times per second - resource transfer
            {
                if (GameState.mineTick > 0)
                {
                    // The resource is given only when the count is 1, so it is granted once, on
                    // the last step; a countdown started at 3 gives it on the third mine tick and
                    // then stops at 0.
                    if (GameState.mineTick == 1)
                    {
                        Inventory.Give(GameUtil.GetResourceFromTile(GameState.overTile));
                    }
                    GameState.mineTick--;
                }
                lastMineUpdate = l;
            }
        }
    }
}

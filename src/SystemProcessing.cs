using System;

namespace Startron
{
    class SystemProcessing
    {
        private static long lastMovementUpdate;
        private static long lastSystemUpdate;

        public static void Process(Input input)
        {
            if (GameState.perspective == Constant.PERS_OVERVIEW)
            {
                if (input.upKey)
                {
                    // Selection wraps: up from 0 goes to the last entity, and down from the last
                    // goes to 0; with no entities, up sets -1.
                    if (GameState.targetEntity > 0)
                    {
                        GameState.targetEntity--;
                    }
                    else
                    {
                        GameState.targetEntity = GameState.systems[GameState.inSystem].entities.Length - 1;
                    }
                }
                if (input.downKey)
                {
                    if (GameState.targetEntity < GameState.systems[GameState.inSystem].entities.Length - 1)
                    {
                        GameState.targetEntity++;
                    }
                    else
                    {
                        GameState.targetEntity = 0;
                    }
                }
            }

            if (!GameState.keyLock)
            {
                if (input.gKey || input.spaceKey)
                {
                    // When targetEntity is -1, this sets inEntity to -1, so the timed block stops
                    // steering and clears bodyAvailable.
                    GameState.inEntity = GameState.targetEntity;
                }
                if (input.oKey)
                {
                    GameState.location = Constant.LOC_COSMOS;
                }
                if (input.iKey && GameState.bodyAvailable)
                {
                    GameState.location = Constant.LOC_BODY;
                }
            }

            long l = ProgramUtil.GetMillis();
            if (l >= lastMovementUpdate + Constant.SYSTEM_MOVEMENT_TICK) // Updates local player movement and entities
            {
                // With no entities there is nothing to approach or land on, so bodyAvailable is
                // cleared.
                if (GameState.systems[GameState.inSystem].entities.Length > 0)
                {
                    if (GameState.inEntity > -1)
                    {
                        Entity targetEntity = GameState.systems[GameState.inSystem].entities[GameState.inEntity];
                        // The ship moves one unit per axis per tick until it is inside a square of
                        // half-size GetOrbitSize around the entity, then stops: for a planet at x
                        // 20, the ship stops anywhere from 12 to 28.
                        if (GameState.systemPosX < targetEntity.x - GetOrbitSize(targetEntity.type))
                        {
                            GameState.systemPosX++;
                        }
                        else if (GameState.systemPosX > targetEntity.x + GetOrbitSize(targetEntity.type))
                        {
                            GameState.systemPosX--;
                        }
                        if (GameState.systemPosY < targetEntity.y - GetOrbitSize(targetEntity.type))
                        {
                            GameState.systemPosY++;
                        }
                        else if (GameState.systemPosY > targetEntity.y + GetOrbitSize(targetEntity.type))
                        {
                            GameState.systemPosY--;
                        }
                        // The ProgramUtil.ATanFull result is rounded to the nearest multiple of 30
                        // and divided by 30: 44 gives (44 + 15) / 30 = 1, and 46 gives 2.
                        GameState.shipDirection = (byte)(((int)ProgramUtil.ATanFull(GameState.systemPosX - targetEntity.x, targetEntity.y - GameState.systemPosY) + 15) / 30);
                        // Landing needs the ship within IN_RANGE_DISTANCE of the entity on both
                        // axes, and the entity must be rocks, a moon, a planet or a station; in
                        // any other case bodyAvailable is cleared.
                        if (GameState.systemPosX >= targetEntity.x - Constant.IN_RANGE_DISTANCE && GameState.systemPosX <= targetEntity.x + Constant.IN_RANGE_DISTANCE && GameState.systemPosY >= targetEntity.y - Constant.IN_RANGE_DISTANCE && GameState.systemPosY <= targetEntity.y + Constant.IN_RANGE_DISTANCE)
                        {
                            byte b = targetEntity.type;
                            if (b == Constant.ENT_ROCKS || b == Constant.ENT_MOON || b == Constant.ENT_PLANET || b == Constant.ENT_STATION)
                            {
                                GameState.bodyAvailable = true;
                            }
                            else
                            {
                                GameState.bodyAvailable = false;
                            }
                        }
                        else
                        {
                            GameState.bodyAvailable = false;
                        }
                    }
                    else
                    {
                        GameState.bodyAvailable = false;
                    }
                    foreach (Entity e in GameState.systems[GameState.inSystem].entities)
                    {
                        // Positions are recomputed after the ship has moved, so steering uses the
                        // previous tick's entity position. Orbits are ellipses half as tall as
                        // wide, with angle 0 at (0, -distance/2).
                        e.x = (int)(Math.Sin(e.angle * (Math.PI / 180)) * e.distance);
                        e.y = (int)(-Math.Cos(e.angle * (Math.PI / 180)) * 0.5 * e.distance);
                    }
                }
                else
                {
                    GameState.bodyAvailable = false;
                }
                lastMovementUpdate = l;
            }
            if (l >= lastSystemUpdate + Constant.SYSTEM_PROCESS_TICK) // Once per second - updates angles
            {
                foreach (Entity e in GameState.systems[GameState.inSystem].entities)
                {
                    // One degree per tick, wrapped from 360 to 0; at 359 the next step gives 0.
                    e.angle += 1;
                    if (e.angle >= 360)
                    {
                        e.angle -= 360;
                    }
                }
                lastSystemUpdate = l;
            }
        }

        /// <summary>
        /// Half-size of the square around each entity type in which the ship stops; unlisted types,
        /// rocks among them, use 2.
        /// </summary>
        private static int GetOrbitSize(short type)
        {
            switch (type)
            {
            case Constant.ENT_MOON:
                return 6;
            case Constant.ENT_PLANET:
                return 8;
            case Constant.ENT_GAS_GIANT:
                return 10;
            case Constant.ENT_SHIP:
                return 3;
            case Constant.ENT_STATION:
                return 1;
            default:
                return 2;
            }
        }
    }
}

using System;

namespace Startron
{
    class CosmosProcessing
    {
        private static long lastMovementUpdate;
        /// <summary>
        /// Shared generator for the entry angle, created once in the static constructor.
        /// </summary>
        private static readonly Random random;

        static CosmosProcessing()
        {
            random = new Random();
        }

        public static void Process(Input input)
        {
            if (GameState.perspective == Constant.PERS_OVERVIEW)
            {
                // Each accepted jump clears systemAvailable, so when several arrows are held only
                // the first in up, down, left, right order takes effect; a link of -1 means there
                // is no neighbour that way.
                if (input.upKey && GameState.systemAvailable && GameState.systems[GameState.inSystem].n > -1)
                {
                    GameState.inSystem = GameState.systems[GameState.inSystem].n;
                    GameState.systemAvailable = false;
                }
                if (input.downKey && GameState.systemAvailable && GameState.systems[GameState.inSystem].s > -1)
                {
                    GameState.inSystem = GameState.systems[GameState.inSystem].s;
                    GameState.systemAvailable = false;
                }
                if (input.leftKey && GameState.systemAvailable && GameState.systems[GameState.inSystem].w > -1)
                {
                    GameState.inSystem = GameState.systems[GameState.inSystem].w;
                    GameState.systemAvailable = false;
                }
                if (input.rightKey && GameState.systemAvailable && GameState.systems[GameState.inSystem].e > -1)
                {
                    GameState.inSystem = GameState.systems[GameState.inSystem].e;
                    GameState.systemAvailable = false;
                }
            }
            if (!GameState.keyLock && input.iKey && GameState.systemAvailable)
            {
                // Entering a system clears both the target and the entered entity, so
                // SystemProcessing starts with nothing selected.
                GameState.targetEntity = -1;
                GameState.inEntity = -1;
                GameState.location = Constant.LOC_SYSTEM;
                // Picks one of eight directions, 0 to 315 degrees in steps of 45. Angle 90 puts
                // the ship at SYSTEM_ENTRY_DISTANCE on X and, since the tiny cosine truncates, at
                // 0 on Y; angle 0 gives 0 on X and the full distance on Y.
                int rand = random.Next(8) * 45;
                GameState.systemPosX = (int)(Constant.SYSTEM_ENTRY_DISTANCE * Math.Sin(rand * (Math.PI / 180)));
                GameState.systemPosY = (int)(Constant.SYSTEM_ENTRY_DISTANCE * Math.Cos(rand * (Math.PI / 180)));
            }

            long l = ProgramUtil.GetMillis();
            if (l >= lastMovementUpdate + Constant.COSMOS_MOVEMENT_TICK) // Updates cosmos jumps
            {
                if (GameState.systems.Length > 0)
                {
                    int dx = Math.Abs(GameState.cosmosPosX - GameState.systems[GameState.inSystem].x);
                    int dy = Math.Abs(GameState.cosmosPosY - GameState.systems[GameState.inSystem].y);
                    // Steps along the axis with the larger gap, with ties going to Y, giving a
                    // staircase path: from (0,0) to (3,5) the first moves are Y, Y, Y (the third
                    // on a 3-3 tie), then X.
                    if (dx > dy)
                    {
                        if (GameState.cosmosPosX < GameState.systems[GameState.inSystem].x)
                        {
                            GameState.cosmosPosX++;
                            GameState.shipDirection = Constant.EAST;
                        }
                        else if (GameState.cosmosPosX > GameState.systems[GameState.inSystem].x)
                        {
                            GameState.cosmosPosX--;
                            GameState.shipDirection = Constant.WEST;
                        }
                    }
                    else
                    {
                        if (GameState.cosmosPosY < GameState.systems[GameState.inSystem].y)
                        {
                            GameState.cosmosPosY++;
                            GameState.shipDirection = Constant.SOUTH;
                        }
                        else if (GameState.cosmosPosY > GameState.systems[GameState.inSystem].y)
                        {
                            GameState.cosmosPosY--;
                            GameState.shipDirection = Constant.NORTH;
                        }
                    }
                    // Recomputed on every tick, so it is false while a jump is under way and true
                    // only while the position equals the system's coordinates.
                    GameState.systemAvailable = (GameState.cosmosPosX == GameState.systems[GameState.inSystem].x && GameState.cosmosPosY == GameState.systems[GameState.inSystem].y);
                }
                else
                {
                    // With no systems there is nothing to reach, so jumps and entry stay blocked.
                    GameState.systemAvailable = false;
                }
                lastMovementUpdate = l;
            }
        }
    }
}

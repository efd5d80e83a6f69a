/*
 * Runs the main menu: G starts generating a cosmos on a background task, P loads the saved one and
 * resets the game to its starting position, and Escape or Q requests exit. Each call also scrolls
 * the menu stars. Once the generation task has finished, each call also replaces it with a fresh
 * unstarted task and rechecks for a saved cosmos.
 */
using System.Threading.Tasks;

namespace Startron
{
    class MenuProcessing
    {
        private static long lastStarTime;

        static MenuProcessing()
        {
            GameUtil.CheckForCosmos("abnab_cluster");
        }

        public static void Process(Input input)
        {
            if (!GameState.keyLock)
            {
                // The task is started only while it is in the Created state, since a Task can be
                // started only once; clearing cosmosExists keeps P from loading during generation.
                if (input.gKey && GameUtil.generationThread.Status == TaskStatus.Created) // Generate
                {
                    GameState.cosmosExists = false;
                    GameUtil.generationThread.Start();
                }
                if (input.pKey && GameState.cosmosExists) // Play
                {
                    bool success = GameUtil.LoadCosmos("abnab_cluster");
                    if (success)
                    {
                        // A successful load puts the ship at system 0 with every position at 0 and
                        // no entity entered or targeted.
                        GameState.perspective = Constant.PERS_OVERVIEW;
                        GameState.location = Constant.LOC_COSMOS;
                        GameState.cosmosPosX = 0;
                        GameState.cosmosPosY = 0;
                        GameState.systemPosX = 0;
                        GameState.systemPosY = 0;
                        GameState.bodyPosX = 0;
                        GameState.bodyPosY = 0;
                        GameState.inSystem = 0;
                        GameState.inEntity = -1;
                        GameState.targetEntity = -1;
                        GameState.mode = Constant.MODE_GAME;
                    }
                    else
                    {
                        GameState.cosmosError = true;
                    }
                }
                if (input.escapeKey || input.qKey) // Exit to shell
                {
                    GameState.mode = Constant.MODE_EXIT;
                }
            }
            long l = ProgramUtil.GetMillis();
            if (l >= lastStarTime + Constant.MENU_STAR_SPEED)
            {
                GameState.menuStarsX += 1;
                lastStarTime = l;
            }

            if (GameUtil.generationThread.IsCompleted)
            {
                // IsCompleted is also true after a fault or cancellation; in every case a new
                // unstarted task replaces the old one, so the next G press can start it.
                GameUtil.generationThread = new Task(() =>
                {
                    CosmosGenerator.Generate();
                });
                GameUtil.CheckForCosmos("abnab_cluster");
                GameState.cosmosError = false;
            }
        }
    }
}

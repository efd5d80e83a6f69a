namespace Startron
{
    /// <summary>
    /// Key handling on the overview screen.
    /// </summary>
    class OverviewProcessing
    {
        public static void Process(Input input)
        {
            if (!GameState.keyLock)
            {
                if (input.bKey) // Bridge
                {
                    GameState.perspective = 4;
                }
                if (input.cKey) // Cargo bay
                {
                    GameState.perspective = 2;
                }
                if (input.eKey) // Engineering
                {
                    GameState.perspective = 1;
                }
            }
        }
    }
}

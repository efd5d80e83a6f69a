namespace Startron
{
    /// <summary>
    /// Key handling on the cargo bay screen (perspective 2).
    /// </summary>
    class CargoBayProcessing
    {
        public static void Process(Input input)
        {
            if (!GameState.keyLock)
            {
                if (input.bKey) // Bridge
                {
                    GameState.perspective = 4;
                }
                if (input.eKey) // Engineering
                {
                    GameState.perspective = 1;
                }
                if (input.vKey) // Pilot
                {
                    GameState.perspective = 0;
                }
            }
        }
    }
}

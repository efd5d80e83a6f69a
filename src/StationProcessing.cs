namespace Startron
{
    /// <summary>
    /// Key handling on the station screen; unlike the others it offers all four views.
    /// </summary>
    class StationProcessing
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
                if (input.vKey) // Pilot
                {
                    GameState.perspective = 0;
                }
            }
        }
    }
}

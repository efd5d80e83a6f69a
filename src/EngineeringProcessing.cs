namespace Startron
{
    /// <summary>
    /// Key handling on the engineering screen (perspective 1).
    /// </summary>
    class EngineeringProcessing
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
                if (input.vKey) // Pilot
                {
                    GameState.perspective = 0;
                }
            }
        }
    }
}

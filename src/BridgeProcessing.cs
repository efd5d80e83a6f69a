namespace Startron
{
    /// <summary>
    /// Key handling on the bridge screen (perspective 4); each key switches to another ship view.
    /// </summary>
    class BridgeProcessing
    {
        public static void Process(Input input)
        {
            if (!GameState.keyLock)
            {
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

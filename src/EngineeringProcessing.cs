/*
 * Handles input in engineering: with keyLock clear, B, C and V switch to the bridge, cargo bay or
 * overview; when several are held, the last matching check wins.
 */
namespace Startron
{
    class EngineeringProcessing
    {
        public static void Process(Input input)
        {
            if (!GameState.keyLock)
            {
                if (input.bKey) // Bridge
                {
                    GameState.perspective = Constant.PERS_BRIDGE;
                }
                if (input.cKey) // Cargo bay
                {
                    GameState.perspective = Constant.PERS_CARGO_BAY;
                }
                if (input.vKey) // Pilot
                {
                    GameState.perspective = Constant.PERS_OVERVIEW;
                }
            }
        }
    }
}

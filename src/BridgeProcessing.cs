/*
 * Handles input on the bridge: with keyLock clear, C, E and V switch to the cargo bay, engineering
 * or overview; if several are held, the later check wins.
 */
namespace Startron
{
    class BridgeProcessing
    {
        public static void Process(Input input)
        {
            if (!GameState.keyLock)
            {
                if (input.cKey) // Cargo bay
                {
                    GameState.perspective = Constant.PERS_CARGO_BAY;
                }
                if (input.eKey) // Engineering
                {
                    GameState.perspective = Constant.PERS_ENGINEERING;
                }
                if (input.vKey) // Pilot
                {
                    GameState.perspective = Constant.PERS_OVERVIEW;
                }
            }
        }
    }
}

/*
 * Handles the view-switch keys in the overview: with keyLock clear, B, C and E switch to the
 * bridge, cargo bay or engineering, and the last matching check wins when several are held.
 */
namespace Startron
{
    class OverviewProcessing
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
                if (input.eKey) // Engineering
                {
                    GameState.perspective = Constant.PERS_ENGINEERING;
                }
            }
        }
    }
}

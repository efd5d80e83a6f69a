/*
 * Handles input in the cargo bay: with keyLock clear, B, E and V switch to the bridge, engineering
 * or overview; when several are held, the last matching check decides.
 */
namespace Startron
{
    class CargoBayProcessing
    {
        public static void Process(Input input)
        {
            if (!GameState.keyLock)
            {
                if (input.bKey) // Bridge
                {
                    GameState.perspective = Constant.PERS_BRIDGE;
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

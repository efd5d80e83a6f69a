/*
 * Handles input while docked at a station: with keyLock clear, B, C, E and V switch to the bridge,
 * cargo bay, engineering or overview. If several keys are held together, the last matching check
 * decides the perspective.
 */
namespace Startron
{
    class StationProcessing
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
                if (input.vKey) // Pilot
                {
                    GameState.perspective = Constant.PERS_OVERVIEW;
                }
            }
        }
    }
}

/*
 * Draws the overview screen: only a gold panel in the bottom-right corner with bridge, cargo bay
 * and engineering entries, each with its first character highlighted.
 */
namespace Startron
{
    class OverviewRendering
    {
        public static void Draw()
        {
            DrawUi();
        }

        private static void DrawUi()
        {
            DrawApi.DrawBox(Colour.GOLD, GameState.screenWidth - 16, GameState.screenHeight - 9, GameState.screenWidth, GameState.screenHeight);

            DrawApi.DrawText(Text.GetText("bridge"), GameState.screenWidth - 15, GameState.screenHeight - 8, 0);
            DrawApi.DrawText(Text.GetText("cargoBay"), GameState.screenWidth - 15, GameState.screenHeight - 4, 0);
            DrawApi.DrawText(Text.GetText("engineering"), GameState.screenWidth - 15, GameState.screenHeight - 2, 0);
        }
    }
}

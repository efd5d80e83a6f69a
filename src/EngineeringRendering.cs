/*
 * Draws the engineering screen: first the stored engineering scene, then a blue panel centred on
 * the screen and titled in its top-left corner, then two gold panels along the bottom edge. The
 * right-hand panel lists bridge, overview and cargo bay entries.
 */
namespace Startron
{
    class EngineeringRendering
    {
        public static void Draw()
        {
            DrawEngineering();
            DrawUi();
        }

        private static void DrawEngineering()
        {
            DrawApi.DrawScene(GameState.engineeringScene);

            // DrawBox ends are exclusive, so the panel covers midScreenX - 20 to + 19 and
            // midScreenY - 10 to + 9.
            DrawApi.DrawBox(Colour.BLUE, GameState.midScreenX - 20, GameState.midScreenY - 10, GameState.midScreenX + 20, GameState.midScreenY + 10);
            DrawApi.DrawText(Text.GetText("engineering"), GameState.midScreenX - 19, GameState.midScreenY - 9);
        }

        private static void DrawUi()
        {
            DrawApi.DrawBox(Colour.GOLD, 0, GameState.screenHeight - 9, 16, GameState.screenHeight);
            DrawApi.DrawText(Text.GetText("music"), 1, GameState.screenHeight - 4, 7);
            DrawApi.DrawText(Text.GetText("quit"), 1, GameState.screenHeight - 2, 0);

            DrawApi.DrawBox(Colour.GOLD, GameState.screenWidth - 16, GameState.screenHeight - 9, GameState.screenWidth, GameState.screenHeight);

            DrawApi.DrawText(Text.GetText("bridge"), GameState.screenWidth - 15, GameState.screenHeight - 8, 0);
            DrawApi.DrawText(Text.GetText("overview"), GameState.screenWidth - 15, GameState.screenHeight - 6, 1);
            DrawApi.DrawText(Text.GetText("cargoBay"), GameState.screenWidth - 15, GameState.screenHeight - 4, 0);
        }
    }
}

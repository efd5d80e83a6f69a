/*
 * Draws the cargo bay scene with a panel listing the inventory, then the help panels for leaving
 * to the other views.
 */
namespace Startron
{
    class CargoBayRendering
    {
        public static void Draw()
        {
            DrawCargoBay();
            DrawUi();
        }

        private static void DrawCargoBay()
        {
            DrawApi.DrawScene(GameState.cargoBayScene);
            DrawApi.DrawBox(Colour.BLUE, GameState.midScreenX - 20, GameState.midScreenY - 10, GameState.midScreenX + 20, GameState.midScreenY + 10);
            DrawApi.DrawText(Text.GetText("cargoBay"), GameState.midScreenX - 19, GameState.midScreenY - 9);
            // GameState.inventory holds a resource id in column 0 and a count in column 1; only
            // slots with both set are listed.
            for (int i = 0; i < Constant.INVENTORY_SIZE; i++)
            {
                if (GameState.inventory[i, 0] != 0 && GameState.inventory[i, 1] > 0)
                {
                    // Each slot keeps its own row at midScreenY + i - 7, so empty slots leave
                    // gaps: slot 2 with count 5 prints its name plus (x5) on row midScreenY - 5.
                    DrawApi.DrawText(Text.GetResourceName(GameState.inventory[i, 0]) + " (x" + GameState.inventory[i, 1] + ")", GameState.midScreenX - 19, GameState.midScreenY + i - 7);
                }
            }
        }

        private static void DrawUi()
        {
            DrawApi.DrawBox(Colour.GOLD, 0, GameState.screenHeight - 9, 16, GameState.screenHeight);
            DrawApi.DrawText(Text.GetText("music"), 1, GameState.screenHeight - 4, 7);
            DrawApi.DrawText(Text.GetText("quit"), 1, GameState.screenHeight - 2, 0);
            DrawApi.DrawBox(Colour.GOLD, GameState.screenWidth - 16, GameState.screenHeight - 9, GameState.screenWidth, GameState.screenHeight);
            DrawApi.DrawText(Text.GetText("bridge"), GameState.screenWidth - 15, GameState.screenHeight - 8, 0);
            DrawApi.DrawText(Text.GetText("overview"), GameState.screenWidth - 15, GameState.screenHeight - 6, 1);
            DrawApi.DrawText(Text.GetText("engineering"), GameState.screenWidth - 15, GameState.screenHeight - 2, 0);
        }
    }
}

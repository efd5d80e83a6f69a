/*
 * Draws the title menu over its own star field. The field is filled at random once, when the class
 * is first used, and shifted sideways each frame by GameState.menuStarsX. Buttons are drawn on
 * top. The play button is greyed while no cosmos exists, an error notice appears when cosmosError
 * is set, and a busy notice appears while the generation task is running.
 */
using System;
using System.Threading.Tasks;

namespace Startron
{
    class MenuRendering
    {
        private static readonly int STAR_SURPRESSION = 200;
        private static readonly byte[,] stars;
        private static readonly Random random;

        static MenuRendering()
        {
            stars = new byte[GameState.screenWidth, GameState.screenHeight];

            random = new Random();

            // Each cell has a 1 in 50 chance of each of types 1, 2 and 3, and only a 1 in 2,500
            // chance of type 4 (1 in 50 twice). All other cells stay 0, meaning no star.
            for (short x = 0; x < GameState.screenWidth; x++)
            {
                for (short y = 0; y < GameState.screenHeight; y++)
                {
                    switch (random.Next(50))
                    {
                        case 0:
                            stars[x, y] = 1;
                            break;
                        case 1:
                            stars[x, y] = 2;
                            break;
                        case 2:
                            stars[x, y] = 3;
                            break;
                        case 3:
                            if (random.Next(50) == 0) stars[x, y] = 4;
                            break;
                    }
                }
            }
        }

        public static void Draw()
        {
            DrawStars();
            DrawMenu();
        }

        private static void DrawStars()
        {
            // sig rises by one per star in scan order, so each star gets its own divisor and
            // scrolls at its own rate. With menuStarsX 10, the first star shifts by about 200 × 10
            // / 101, near 20 cells; the hundredth, at sig 200, shifts by about 10.
            int sig = 100;

            for (int x = 0; x < GameState.screenWidth; x++)
            {
                for (int y = 0; y < GameState.screenHeight; y++)
                {
                    if (stars[x, y] > 0)
                    {
                        sig++;
                        float sx = x - STAR_SURPRESSION * GameState.menuStarsX / sig % GameState.screenWidth;
                        float sy = y;

                        while (sx < 0) sx += GameState.screenWidth;
                        while (sx >= GameState.screenWidth) sx -= GameState.screenWidth;
                        while (sy < 0) sy += GameState.screenHeight;
                        while (sy >= GameState.screenHeight) sy -= GameState.screenHeight;

                        // Only types 1 and 2 use the shifted position; types 3 and 4 are drawn at
                        // their stored cell and stay put.
                        switch (stars[x, y])
                        {
                            case 1:
                                DrawApi.DrawCharacter(Colour.WHITE, Colour.BLACK, '.', (int)sx, (int)sy);
                                break;
                            case 2:
                                DrawApi.DrawCharacter(Colour.LIGHT_GREY, Colour.BLACK, '.', (int)sx, (int)sy);
                                break;
                            case 3:
                                DrawApi.DrawCharacter(Colour.DARK_GREY, Colour.BLACK, '.', x, y);
                                break;
                            case 4:
                                DrawApi.DrawCharacter(Colour.PURPLE, Colour.BLACK, '.', x, y);
                                break;
                        }
                    }
                }
            }
        }

        private static void DrawMenu()
        {
            DrawApi.DrawButton(Text.GetText("title"), Colour.CYAN, GameState.screenWidth - 17, 1, 3);

            DrawApi.DrawText(Text.GetText("credits1"), 0, GameState.screenHeight - 1);
            DrawApi.DrawRightText(Text.GetText("credits2"), GameState.screenWidth - 1, GameState.screenHeight - 1);

            DrawApi.DrawButton(Text.GetText("generate"), Colour.GOLD, 1, GameState.screenHeight - 10, 4, 0);
            DrawApi.DrawButton(Text.GetText("play"), GameState.cosmosExists ? Colour.GOLD : Colour.DARK_GREY, GameState.midScreenX - 5, GameState.screenHeight - 10, 4, 0);
            DrawApi.DrawButton(Text.GetText("quit"), Colour.PINK, GameState.screenWidth - 15, GameState.screenHeight - 10, 4, 0);

            if (GameState.cosmosError)
            {
                DrawApi.DrawButton(Text.GetText("missingFile"), Colour.RED, GameState.midScreenX - 16, GameState.screenHeight - 20, 4);
            }

            if (GameUtil.generationThread.Status == TaskStatus.Running)
            {
                DrawApi.DrawButton(Text.GetText("generating"), Colour.BLUE, 1, 1, 4);
            }
        }
    }
}

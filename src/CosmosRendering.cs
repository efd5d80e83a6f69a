/*
 * Draws the star map screen in layers: a wrapped background star field, then the galaxy swirl and
 * the links between systems, then the ship marker at screen centre, then the information panels.
 * Positions come from GameState. Systems are projected relative to cosmosPosX/cosmosPosY at four
 * columns and two rows per map unit, with the camera point placed at midScreenX/midScreenY. Each
 * layer overwrites cells of the earlier ones in the shared DrawApi buffer, so the call order in
 * Draw decides what shows on top.
 */
using static System.Math;

namespace Startron
{
    class CosmosRendering
    {
        /// <summary>
        /// Built once from the screen size when the type initialises. A cell value of 0 means no
        /// star, 1 draws white, 2 draws light grey and any other positive value draws dark grey.
        /// </summary>
        private static readonly byte[,] stars = GameUtil.GenerateStarField(GameState.screenWidth, GameState.screenHeight);

        public static void Draw()
        {
            DrawStars();
            DrawSystems();
            DrawEntities();
            DrawUi();
        }

        private static void DrawStars()
        {
            for (short x = 0; x < GameState.screenWidth; x++)
            {
                for (short y = 0; y < GameState.screenHeight; y++)
                {
                    if (stars[x, y] > 0)
                    {
                        // Stars shift one cell per map unit, while systems shift four columns and
                        // two rows. The loops below wrap the result back onto the screen: with
                        // width 120, x 5 and cosmosPosX 10 the value -5 becomes 115.
                        int sx = x - GameState.cosmosPosX;
                        int sy = y - GameState.cosmosPosY;

                        while (sx < 0) sx += GameState.screenWidth;
                        while (sx >= GameState.screenWidth) sx -= GameState.screenWidth;
                        while (sy < 0) sy += GameState.screenHeight;
                        while (sy >= GameState.screenHeight) sy -= GameState.screenHeight;

                        DrawApi.DrawCharacter(stars[x, y] == 1 ? Colour.WHITE : stars[x, y] == 2 ? Colour.LIGHT_GREY : Colour.DARK_GREY, Colour.BLACK, '.', sx, sy);
                    }
                }
            }
        }

        private static void DrawSystems()
        {
            // This is the map origin projected to the screen. Both galaxy calls share this centre
            // and radius 120; the first uses many ring spacings and a slow twist, the second only
            // two spacings and a faster twist.
            int midX = (0 - GameState.cosmosPosX) * 4 + GameState.midScreenX;
            int midY = (0 - GameState.cosmosPosY) * 2 + GameState.midScreenY;

            DrawApi.DrawGalaxy(midX, midY, 120, 25, 0.1f);
            DrawApi.DrawGalaxy(midX, midY, 120, 3, 0.7f);

            // Lines are drawn before the system glyphs, so each glyph overwrites the line ends in
            // its cell. The walk starts at system 0, with 255 passed as its excluded direction.
            DrawLines(0, 255);

            for (int systemInd = 0; systemInd < GameState.systemCount; systemInd++)
            {
                System system = GameState.systems[systemInd];
                // Example: a system at (3, 1), with the camera at (1, 0) and the centre at (60,
                // 15), lands on screen cell (68, 17).
                int x = (system.x - GameState.cosmosPosX) * 4 + GameState.midScreenX;
                int y = (system.y - GameState.cosmosPosY) * 2 + GameState.midScreenY;

                if (systemInd == GameState.inSystem)
                {
                    // Joins the ship at screen centre to the current system in mint. The line is
                    // skipped when that system already sits at the centre.
                    if (x != GameState.midScreenX || y != GameState.midScreenY)
                        DrawApi.DrawLine(Colour.MINT, GameState.midScreenX, GameState.midScreenY, x, y);
                }

                // If the type has no entry, TryGetValue leaves character as '\0'.
                Constant.SYSTEM_CHARACTERS.TryGetValue(system.type, out char character);
                DrawApi.DrawCharacter(Colour.WHITE, Colour.BLACK, character, x, y);

                if (systemInd == GameState.inSystem)
                {
                    DrawApi.DrawText(system.name, x + 1, y + 1);
                }
                // Neighbour markers use the same cell, just below and right of the system, as the
                // current system's name. The checks run n, s, e, w, so if one system is linked in
                // two directions the later arrow wins.
                if (systemInd == GameState.systems[GameState.inSystem].n)
                {
                    DrawApi.DrawCharacter(Colour.MINT, '↑', x + 1, y + 1);
                }
                if (systemInd == GameState.systems[GameState.inSystem].s)
                {
                    DrawApi.DrawCharacter(Colour.MINT, '↓', x + 1, y + 1);
                }
                if (systemInd == GameState.systems[GameState.inSystem].e)
                {
                    DrawApi.DrawCharacter(Colour.MINT, '→', x + 1, y + 1);
                }
                if (systemInd == GameState.systems[GameState.inSystem].w)
                {
                    DrawApi.DrawCharacter(Colour.MINT, '←', x + 1, y + 1);
                }
            }
        }

        private static void DrawLines(int systemIndex, byte excludeDirection)
        {
            System system = GameState.systems[systemIndex];
            // Links that touch the current system are white; all others are dark grey.
            short colour = systemIndex == GameState.inSystem ? Colour.WHITE : Colour.DARK_GREY;

            int x = (system.x - GameState.cosmosPosX) * 4 + GameState.midScreenX;
            int y = (system.y - GameState.cosmosPosY) * 2 + GameState.midScreenY;

            // A link index of -1 or below means no neighbour. Each recursive call excludes the
            // direction pointing back to its caller, so the shared link is drawn once and the walk
            // does not bounce straight back. The walk relies on the links reachable from system 0
            // having no other loops.
            if (excludeDirection != Constant.NORTH && system.n > -1)
            {
                int xOther = (GameState.systems[system.n].x - GameState.cosmosPosX) * 4 + GameState.midScreenX;
                int yOther = (GameState.systems[system.n].y - GameState.cosmosPosY) * 2 + GameState.midScreenY;
                // Passing the link's direction makes DrawLine leave this system vertically for
                // north and south links, and horizontally for east and west links.
                DrawApi.DrawLine(system.n == GameState.inSystem ? Colour.WHITE : colour, x, y, xOther, yOther, Constant.NORTH);
                DrawLines(system.n, Constant.SOUTH);
            }
            if (excludeDirection != Constant.SOUTH && system.s > -1)
            {
                int xOther = (GameState.systems[system.s].x - GameState.cosmosPosX) * 4 + GameState.midScreenX;
                int yOther = (GameState.systems[system.s].y - GameState.cosmosPosY) * 2 + GameState.midScreenY;
                DrawApi.DrawLine(system.s == GameState.inSystem ? Colour.WHITE : colour, x, y, xOther, yOther, Constant.SOUTH);
                DrawLines(system.s, Constant.NORTH);
            }
            if (excludeDirection != Constant.EAST && system.e > -1)
            {
                int xOther = (GameState.systems[system.e].x - GameState.cosmosPosX) * 4 + GameState.midScreenX;
                int yOther = (GameState.systems[system.e].y - GameState.cosmosPosY) * 2 + GameState.midScreenY;
                DrawApi.DrawLine(system.e == GameState.inSystem ? Colour.WHITE : colour, x, y, xOther, yOther, Constant.EAST);
                DrawLines(system.e, Constant.WEST);
            }
            if (excludeDirection != Constant.WEST && system.w > -1)
            {
                int xOther = (GameState.systems[system.w].x - GameState.cosmosPosX) * 4 + GameState.midScreenX;
                int yOther = (GameState.systems[system.w].y - GameState.cosmosPosY) * 2 + GameState.midScreenY;
                DrawApi.DrawLine(system.w == GameState.inSystem ? Colour.WHITE : colour, x, y, xOther, yOther, Constant.WEST);
                DrawLines(system.w, Constant.EAST);
            }
        }

        private static void DrawEntities()
        {
            // The ship always sits at screen centre; only its facing changes, through the four-way
            // arrow mapping.
            DrawApi.DrawCharacter(Colour.WHITE, DrawApi.GetArrow4(GameState.shipDirection), GameState.midScreenX, GameState.midScreenY);
        }

        private static void DrawUi()
        {
            System system = GameState.systems[GameState.inSystem];

            // The box width follows the name: name length plus six columns, ending one column
            // before the right edge. The right-aligned label ends at screenWidth - 4. Example:
            // width 120 and a five-letter name give box columns 108 to 118 and label columns 110
            // to 116.
            DrawApi.DrawBox(Colour.BLUE, GameState.screenWidth - system.name.Length - 7, 1, GameState.screenWidth - 1, 4);
            Constant.SYSTEM_CHARACTERS.TryGetValue(system.type, out char character);
            DrawApi.DrawRightText(character.ToString() + " " + system.name, GameState.screenWidth - 4, 2);

            // Bottom-left control panel. The last argument of each DrawText picks which character
            // of the label is recoloured, and the zoom entry appears only while systemAvailable is
            // set.
            DrawApi.DrawBox(Colour.GOLD, 0, GameState.screenHeight - 9, 16, GameState.screenHeight);

            if (GameState.systemAvailable)
            {
                DrawApi.DrawText(Text.GetText("zoomIn"), 1, GameState.screenHeight - 8, 5);
            }
            DrawApi.DrawText(Text.GetText("music"), 1, GameState.screenHeight - 4, 7);
            DrawApi.DrawText(Text.GetText("quit"), 1, GameState.screenHeight - 2, 0);
            DrawApi.DrawButton(Text.GetText("pan"), Colour.BLUE, 18, GameState.screenHeight - 3);
        }
    }
}

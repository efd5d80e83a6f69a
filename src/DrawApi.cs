/*
 * Keeps one off-screen grid of coloured characters, indexed [x, y], and provides primitives that
 * write into it: cells, text, boxes, buttons, L-shaped lines, circles, shaded discs, spiral
 * patterns, scenes, map tiles and a small sprite. Every write passes a bounds check, so anything
 * off screen is silently clipped. CreateScreen sizes the grid, WipeScreen resets every cell to a
 * white-on-black space, and Render hands the grid to ConsoleUtil.RenderScreen. Drawing between
 * those calls simply overwrites cells, so later calls appear on top.
 */
using System;

namespace Startron
{
    class DrawApi
    {
        /// <summary>
        /// These are zero until CreateScreen runs. That makes every bounds check below fail, so
        /// draws before that point do nothing.
        /// </summary>
        private static short screenWidth;
        private static short screenHeight;

        /// <summary>
        /// Each cell holds a character plus front and back colours. The DrawCharacter overloads
        /// write only some of these and leave the rest of the cell as it was.
        /// </summary>
        private static ConsoleUtil.ColouredChar[,] screen;

        /// <summary>
        /// Shared source for the random speckled fill in DrawCircle.
        /// </summary>
        private static readonly Random random;

        static DrawApi()
        {
            random = new Random();
        }

        /// <summary>
        /// Replaces the grid outright, so anything drawn before this call is lost. The size stored
        /// here bounds every later draw.
        /// </summary>
        public static void CreateScreen(short newScreenWidth, short newScreenHeight)
        {
            screen = new ConsoleUtil.ColouredChar[newScreenWidth, newScreenHeight];
            screenWidth = newScreenWidth;
            screenHeight = newScreenHeight;
        }

        public static void WipeScreen()
        {
            for (int x = 0; x < screenWidth; x++)
            {
                for (int y = 0; y < screenHeight; y++)
                {
                    screen[x, y].Character = Constant.SPACE;
                    screen[x, y].FrontColour = Colour.WHITE;
                    screen[x, y].BackColour = Colour.BLACK;
                }
            }
        }

        public static void Render()
        {
            ConsoleUtil.RenderScreen(screen);
        }

        /// <summary>
        /// Writes only the glyph and keeps the cell's colours. The overloads below also set the
        /// front colour, or both front and back colours.
        /// </summary>
        public static void DrawCharacter(char character, int x, int y)
        {
            if (x >= 0 && x < screenWidth && y >= 0 && y < screenHeight)
            {
                screen[x, y].Character = character;
            }
        }

        public static void DrawCharacter(short frontColour, char character, int x, int y)
        {
            if (x >= 0 && x < screenWidth && y >= 0 && y < screenHeight)
            {
                screen[x, y].Character = character;
                screen[x, y].FrontColour = frontColour;
            }
        }

        public static void DrawCharacter(short frontColour, short backColour, char character, int x, int y)
        {
            if (x >= 0 && x < screenWidth && y >= 0 && y < screenHeight)
            {
                screen[x, y].Character = character;
                screen[x, y].FrontColour = frontColour;
                screen[x, y].BackColour = backColour;
            }
        }

        public static void DrawButton(string text, short backColour, int xStart, int yStart)
        {
            DrawButton(text, backColour, xStart, yStart, 0);
        }

        /// <summary>
        /// The box is three rows tall and text length + 2 + 2 × padding columns wide. The label
        /// sits on the middle row, after one edge column and the padding. Example: a four-letter
        /// label with padding 4 at x 10 gives a box over columns 10 to 23, with the text at 15 to
        /// 18.
        /// </summary>
        public static void DrawButton(string text, short backColour, int xStart, int yStart, int padding)
        {
            DrawBox(backColour, xStart, yStart, xStart + text.Length + 2 + padding * 2, yStart + 3);
            DrawText(text, xStart + 1 + padding, yStart + 1);
        }

        public static void DrawButton(string text, short backColour, int xStart, int yStart, int padding, int highlightIndex)
        {
            DrawBox(backColour, xStart, yStart, xStart + text.Length + 2 + padding * 2, yStart + 3);
            DrawText(text, xStart + 1 + padding, yStart + 1, highlightIndex);
        }

        /// <summary>
        /// Writes white glyphs and keeps each cell's background, so text takes on the colour of any
        /// box beneath it. Characters equal to Constant.TRANSPARENT_CHARACTER are skipped, so the
        /// cell below shows through. DrawCharacter clips anything past the other edges.
        /// </summary>
        public static void DrawText(string text, int xStart, int yStart)
        {
            char[] chars = text.ToCharArray();

            for (int charInd = 0; charInd < chars.Length; charInd++)
            {
                if (xStart + charInd < screenWidth && chars[charInd] != Constant.TRANSPARENT_CHARACTER)
                {
                    DrawCharacter(Colour.WHITE, chars[charInd], xStart + charInd, yStart);
                }
            }
        }

        /// <summary>
        /// highlightIndex counts from the first character of the text. That cell's front colour
        /// becomes Constant.HIGHLIGHT after the text is written, so index 0 marks the first
        /// character.
        /// </summary>
        public static void DrawText(string text, int xStart, int yStart, int highlightIndex)
        {
            DrawText(text, xStart, yStart);
            if (xStart + highlightIndex >= 0 && xStart + highlightIndex < screenWidth && yStart >= 0 && yStart < screenHeight)
            {
                screen[xStart + highlightIndex, yStart].FrontColour = Constant.HIGHLIGHT;
            }
        }

        /// <summary>
        /// Shifts the start left by length - 1 so the last character lands on xStart. Example: a
        /// six-character string at 100 fills columns 95 to 100.
        /// </summary>
        public static void DrawRightText(string text, int xStart, int yStart)
        {
            char[] chars = text.ToCharArray();
            xStart -= chars.Length - 1;

            for (int charInd = 0; charInd < chars.Length; charInd++)
            {
                if (xStart + charInd < screenWidth && chars[charInd] != Constant.TRANSPARENT_CHARACTER)
                {
                    DrawCharacter(Colour.WHITE, chars[charInd], xStart + charInd, yStart);
                }
            }
        }

        /// <summary>
        /// xEnd and yEnd are exclusive, so nothing is drawn unless each end is past its start. The
        /// four corner cells get half-block glyphs in the box colour over the existing background,
        /// so only half of each corner cell is coloured. Every other cell becomes a space with the
        /// box colour as background, and its front colour is left unchanged.
        /// </summary>
        public static void DrawBox(short colour, int xStart, int yStart, int xEnd, int yEnd)
        {
            for (int x = xStart; x < xEnd; x++)
            {
                for (int y = yStart; y < yEnd; y++)
                {
                    if (x == xStart && y == yStart || x == xEnd - 1 && y == yStart)
                    {
                        DrawCharacter(colour, '▄', x, y);
                    }
                    else if (x == xStart && y == yEnd - 1 || x == xEnd - 1 && y == yEnd - 1)
                    {
                        DrawCharacter(colour, '▀', x, y);
                    }
                    else if (x >= 0 && x < screenWidth && y >= 0 && y < screenHeight)
                    {
                        screen[x, y].Character = Constant.SPACE;
                        screen[x, y].BackColour = colour;
                    }
                }
            }
        }

        /// <summary>
        /// Draws an axis-aligned L between the two points. The vertical leg always sits in the
        /// left-hand of the two columns, and the horizontal leg on the row of the right-hand point,
        /// with a corner glyph written last where they meet. Example: (10, 5) to (20, 9) puts '─'
        /// on row 9 from column 10 to 20, '│' on column 10 from row 5 to 9, then '└' at (10, 9).
        /// Equal x values take the second branch, and equal points leave only the corner glyph.
        /// </summary>
        public static void DrawLine(short frontColour, int startX, int startY, int endX, int endY)
        {
            if (startX < endX)
            {
                if (startY < endY)
                {
                    for (int x = startX; x <= endX; x++)
                    {
                        DrawCharacter(frontColour, '─', x, endY);
                    }
                    for (int y = startY; y <= endY; y++)
                    {
                        DrawCharacter(frontColour, '│', startX, y);
                    }
                    DrawCharacter(frontColour, '└', startX, endY);
                }
                else
                {
                    for (int x = startX; x <= endX; x++)
                    {
                        DrawCharacter(frontColour, '─', x, endY);
                    }
                    for (int y = endY; y <= startY; y++)
                    {
                        DrawCharacter(frontColour, '│', startX, y);
                    }
                    DrawCharacter(frontColour, '┌', startX, endY);
                }
            }
            else
            {
                if (startY < endY)
                {
                    for (int x = endX; x <= startX; x++)
                    {
                        DrawCharacter(frontColour, '─', x, startY);
                    }
                    for (int y = startY; y <= endY; y++)
                    {
                        DrawCharacter(frontColour, '│', endX, y);
                    }
                    DrawCharacter(frontColour, '┌', endX, startY);
                }
                else
                {
                    for (int x = endX; x <= startX; x++)
                    {
                        DrawCharacter(frontColour, '─', x, startY);
                    }
                    for (int y = endY; y <= startY; y++)
                    {
                        DrawCharacter(frontColour, '│', endX, y);
                    }
                    DrawCharacter(frontColour, '└', endX, startY);
                }
            }
        }

        /// <summary>
        /// Unlike the overload above, the leg that leaves the start point follows the given
        /// direction. North, south and any unlisted value go vertical first along column startX,
        /// then horizontal along row endY. East and west go horizontal first along row startY, then
        /// vertical along column endX. The corner glyph at the turn depends on which way each leg
        /// runs.
        /// </summary>
        public static void DrawLine(short frontColour, int startX, int startY, int endX, int endY, byte direction)
        {
            switch (direction)
            {
                case Constant.NORTH:
                case Constant.SOUTH:
                default:
                    // Example: (10, 5) to (4, 9) heading south draws '│' on column 10 from row 5
                    // to 9, then '─' on row 9 from column 4 to 10, then '┘' at (10, 9).
                    if (startY < endY)
                    {
                        if (startX < endX)
                        {
                            for (int y = startY; y <= endY; y++)
                            {
                                DrawCharacter(frontColour, '│', startX, y);
                            }
                            for (int x = startX; x <= endX; x++)
                            {
                                DrawCharacter(frontColour, '─', x, endY);
                            }
                            DrawCharacter(frontColour, '└', startX, endY);
                        }
                        else
                        {
                            for (int y = startY; y <= endY; y++)
                            {
                                DrawCharacter(frontColour, '│', startX, y);
                            }
                            for (int x = endX; x <= startX; x++)
                            {
                                DrawCharacter(frontColour, '─', x, endY);
                            }
                            DrawCharacter(frontColour, '┘', startX, endY);
                        }
                    }
                    else
                    {
                        if (startX < endX)
                        {
                            for (int y = endY; y <= startY; y++)
                            {
                                DrawCharacter(frontColour, '│', startX, y);
                            }
                            for (int x = startX; x <= endX; x++)
                            {
                                DrawCharacter(frontColour, '─', x, endY);
                            }
                            DrawCharacter(frontColour, '┌', startX, endY);
                        }
                        else
                        {
                            for (int y = endY; y <= startY; y++)
                            {
                                DrawCharacter(frontColour, '│', startX, y);
                            }
                            for (int x = endX; x <= startX; x++)
                            {
                                DrawCharacter(frontColour, '─', x, endY);
                            }
                            DrawCharacter(frontColour, '┐', startX, endY);
                        }
                    }
                    break;
                case Constant.EAST:
                case Constant.WEST:
                    // Example: (4, 9) to (10, 5) heading east draws '─' on row 9 from column 4 to
                    // 10, then '│' on column 10 from row 5 to 9, then '┘' at (10, 9).
                    if (startX < endX)
                    {
                        if (startY < endY)
                        {
                            for (int x = startX; x <= endX; x++)
                            {
                                DrawCharacter(frontColour, '─', x, startY);
                            }
                            for (int y = startY; y <= endY; y++)
                            {
                                DrawCharacter(frontColour, '│', endX, y);
                            }
                            DrawCharacter(frontColour, '┐', endX, startY);
                        }
                        else
                        {
                            for (int x = startX; x <= endX; x++)
                            {
                                DrawCharacter(frontColour, '─', x, startY);
                            }
                            for (int y = endY; y <= startY; y++)
                            {
                                DrawCharacter(frontColour, '│', endX, y);
                            }
                            DrawCharacter(frontColour, '┘', endX, startY);
                        }
                    }
                    else
                    {
                        if (startY < endY)
                        {
                            for (int x = endX; x <= startX; x++)
                            {
                                DrawCharacter(frontColour, '─', x, startY);
                            }
                            for (int y = startY; y <= endY; y++)
                            {
                                DrawCharacter(frontColour, '│', endX, y);
                            }
                            DrawCharacter(frontColour, '┌', endX, startY);
                        }
                        else
                        {
                            for (int x = endX; x <= startX; x++)
                            {
                                DrawCharacter(frontColour, '─', x, startY);
                            }
                            for (int y = endY; y <= startY; y++)
                            {
                                DrawCharacter(frontColour, '│', endX, y);
                            }
                            DrawCharacter(frontColour, '└', endX, startY);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Samples 120 directions, 3 degrees apart, starting at 0 (straight up) and turning
        /// clockwise, and truncates each offset toward zero. Vertical offsets are halved, so radius
        /// 4 reaches 4 columns sideways but only 2 rows up or down. The filled form covers every
        /// radius from 1 outward on each direction and picks each cell's front colour at random
        /// between the two colours, so repeated calls give a changing speckle. The centre is drawn
        /// separately because the radius loop starts at 1.
        /// </summary>
        public static void DrawCircle(short frontColour, short backColour, int x, int y, int radius, char character, bool filled)
        {
            if (filled)
            {
                for (int angle = 0; angle < 360; angle += 3)
                {
                    for (int r = 1; r <= radius; r++)
                    {
                        int xOffSet = (int)(Math.Sin(angle * (Math.PI / 180)) * r);
                        int yOffSet = (int)(-Math.Cos(angle * (Math.PI / 180)) * r * 0.5);
                        DrawCharacter(random.Next(2) == 0 ? frontColour : backColour, backColour, character, x + xOffSet, y + yOffSet);
                    }
                }
                DrawCharacter(random.Next(2) == 0 ? frontColour : backColour, backColour, character, x, y);
            }
            else
            {
                for (int angle = 0; angle < 360; angle += 3)
                {
                    int xOffSet = (int)(Math.Sin(angle * (Math.PI / 180)) * radius);
                    int yOffSet = (int)(-Math.Cos(angle * (Math.PI / 180)) * radius * 0.5);
                    DrawCharacter(frontColour, backColour, character, x + xOffSet, y + yOffSet);
                }
            }
        }

        /// <summary>
        /// Fills a disc on 72 solid spokes, 5 degrees apart, using the same halved vertical scale.
        /// Spokes less than 90 degrees either side of angleFromLight get colour; the rest,
        /// including both exact boundaries, get litColour. The centre cell is always colour.
        /// </summary>
        public static void DrawSphere(short litColour, short colour, int x, int y, int radius, int angleFromLight)
        {
            for (int angle = 0; angle < 360; angle += 5)
            {
                for (int r = 1; r <= radius; r++)
                {
                    int xOffSet = (int)(Math.Sin(angle * (Math.PI / 180)) * r);
                    int yOffSet = (int)(-Math.Cos(angle * (Math.PI / 180)) * r * 0.5);
                    int angleFromLightCheck = angleFromLight;

                    // These two shifts let the 180-degree window cross 0/360. With angleFromLight
                    // 330 the window is 240 to 420; for spoke 30 the check value drops to -30,
                    // giving -120 to 60, which contains 30. With angleFromLight 20 and spoke 300,
                    // the value rises to 380, giving 290 to 470.
                    if (angle < 90 && angleFromLightCheck + 90 > 360) angleFromLightCheck -= 360;

                    if (angle > 270 && angleFromLightCheck - 90 < 0) angleFromLightCheck += 360;

                    if (angle > angleFromLightCheck - 90 && angle < angleFromLightCheck + 90)
                        DrawCharacter(colour, colour, '█', x + xOffSet, y + yOffSet);
                    else
                        DrawCharacter(litColour, litColour, '█', x + xOffSet, y + yOffSet);
                }
            }
            DrawCharacter(colour, colour, '█', x, y);
        }

        /// <summary>
        /// Brings an angle into the range 0 to 360 inclusive by adding or removing whole turns, so
        /// -10 becomes 350 and 725 becomes 5.
        /// </summary>
        public static int WrapValue(int angle)
        {//360 = 360, 365 = 5, 355 = 355
            while (angle > 360) angle -= 360;
            while (angle < 0) angle += 360;

            return angle;
        }

        /// <summary>
        /// Draws a spiral of '≡' marks around (x, y), setting only the front colour. The outer loop
        /// runs i from 1 to gapSize - 1, and each pass lays rings every i cells out to radius, so a
        /// gapSize of 1 or less draws nothing. Points on a ring are radius + i degrees apart,
        /// starting at the truncated masterAngle, which grows by masterAngleOffset per point; that
        /// steady turn from ring to ring bends the points into arms. Example: radius 120 and i 1
        /// give a 121-degree step, so three points per ring, and offset 0.7 turns each ring 2.1
        /// degrees past the last.
        /// </summary>
        public static void DrawGalaxy(int x, int y, int radius, int gapSize, float masterAngleOffset)
        {
            // A zero or negative offset is raised to 0.1 so the rings keep turning.
            if (masterAngleOffset <= 0) masterAngleOffset = 0.1f;

            // Colour bands split the radius into thirds using integer division: radius 120 gives
            // white below 40, purple below 80 and blue beyond.
            int lowerSize = radius / 3;
            int higherSize = 2 * lowerSize;

            float masterAngle = 0.0f;

            for (int i = 1; i < gapSize; i++)
            {
                for (int r = 1; r <= radius; r += i)
                {
                    int angleOffSet = (int)masterAngle;

                    short colour;

                    if (r < lowerSize)
                    {
                        colour = Colour.WHITE;
                    }
                    else if (r < higherSize)
                    {
                        colour = Colour.PURPLE;
                    }
                    else
                    {
                        colour = Colour.BLUE;
                    }

                    for (int angle = angleOffSet; angle < 360 + angleOffSet; angle += radius + i)
                    {
                        int xOffSet = (int)(Math.Sin(angle * (Math.PI / 180)) * r);
                        int yOffSet = (int)(-Math.Cos(angle * (Math.PI / 180)) * r * 0.5);
                        DrawCharacter(colour, '≡', x + xOffSet, y + yOffSet);

                        masterAngle += masterAngleOffset;
                    }
                }
            }
        }

        /// <summary>
        /// Works like DrawGalaxy but makes a single pass, with rings every gapSize cells. The
        /// angular step, radius + 1 - r, shrinks outward: the ring at r 1 steps by radius, while
        /// the ring at r equal to radius steps by 1 and gets 360 points, so the outer rings are
        /// nearly solid. Bands run blue, red, then purple from the centre.
        /// </summary>
        public static void DrawNebula(int x, int y, int radius, int gapSize, float masterAngleOffset)
        {
            if (masterAngleOffset <= 0) masterAngleOffset = 0.1f;

            int lowerSize = radius / 3;
            int higherSize = 2 * lowerSize;

            float masterAngle = 0.0f;

            short colour;

            for (int r = 1; r <= radius; r += gapSize)
            {
                int angleOffSet = (int)masterAngle;

                if (r < lowerSize)
                {
                    colour = Colour.BLUE;
                }
                else if (r < higherSize)
                {
                    colour = Colour.RED;
                }
                else
                {
                    colour = Colour.PURPLE;
                }

                for (int angle = angleOffSet; angle < 360 + angleOffSet; angle += radius + 1 - r)
                {
                    int xOffSet = (int)(Math.Sin(angle * (Math.PI / 180)) * r);
                    int yOffSet = (int)(-Math.Cos(angle * (Math.PI / 180)) * r * 0.5);
                    DrawCharacter(colour, '≡', x + xOffSet, y + yOffSet);

                    masterAngle += masterAngleOffset;
                }
            }
        }

        /// <summary>
        /// Uses the same ring and step scheme as DrawNebula, but each band also changes the glyph
        /// from light to dense shading. The outermost rings, from radius - 1, use '≡' instead while
        /// keeping their band colour.
        /// </summary>
        public static void DrawWormHole(int x, int y, int radius, int gapSize, float masterAngleOffset)
        {
            if (masterAngleOffset <= 0) masterAngleOffset = 0.1f;

            int lowerSize = radius / 3;
            int higherSize = 2 * lowerSize;

            float masterAngle = 0.0f;

            char character;
            short colour;

            for (int r = 1; r <= radius; r += gapSize)
            {
                int angleOffSet = (int)masterAngle;

                if (r < lowerSize)
                {
                    character = '░';
                    colour = Colour.BLUE;
                }
                else if (r < higherSize)
                {
                    character = '▒';
                    colour = Colour.RED;
                }
                else
                {
                    character = '▓';
                    colour = Colour.PURPLE;
                }

                if (r >= radius - 1) character = '≡';

                for (int angle = angleOffSet; angle < 360 + angleOffSet; angle += radius + 1 - r)
                {
                    int xOffSet = (int)(Math.Sin(angle * (Math.PI / 180)) * r);
                    int yOffSet = (int)(-Math.Cos(angle * (Math.PI / 180)) * r * 0.5);
                    DrawCharacter(colour, character, x + xOffSet, y + yOffSet);

                    masterAngle += masterAngleOffset;
                }
            }
        }

        /// <summary>
        /// Copies rows of text onto the grid from the top-left corner, one string per row, in white
        /// on black. Transparent characters leave the cell below untouched, a null scene draws
        /// nothing, and anything beyond the grid is clipped.
        /// </summary>
        public static void DrawScene(string[] scene)
        {
            if (scene != null)
            {
                int yInd = 0;
                foreach (string row in scene)
                {
                    char[] chars = row.ToCharArray();
                    for (int charInd = 0; charInd < chars.Length; charInd++)
                    {
                        if (charInd < screenWidth && chars[charInd] != Constant.TRANSPARENT_CHARACTER)
                        {
                            DrawCharacter(Colour.WHITE, Colour.BLACK, chars[charInd], charInd, yInd);
                        }
                    }
                    yInd++;
                }
            }
        }

        /// <summary>
        /// Maps tile codes 1 to 23 to a glyph and colours. Codes 1 to 4 and 21 to 23 change colours
        /// with lit; any other code, including 0, draws nothing and leaves the cell as it was.
        /// </summary>
        public static void DrawTile(byte tile, int x, int y, bool lit)
        {
            switch (tile)
            {
                case 1:
                    DrawCharacter(lit ? Colour.LIGHT_GREY : Colour.DARK_GREY, lit ? Colour.LIGHT_GREY : Colour.DARK_GREY, '█', x, y);
                    break;
                case 2:
                    DrawCharacter(Colour.DARK_GREY, lit ? Colour.RED : Colour.GOLD, '▓', x, y);
                    break;
                case 3:
                    DrawCharacter(lit ? Colour.MINT : Colour.GREEN, lit ? Colour.RED : Colour.GOLD, '▓', x, y);
                    break;
                case 4:
                    DrawCharacter(lit ? Colour.MINT : Colour.GREEN, lit ? Colour.RED : Colour.GOLD, '♣', x, y);
                    break;
                case 5:
                    DrawCharacter(Colour.WHITE, Colour.DARK_GREY, '♦', x, y);
                    break;
                case 6:
                    DrawCharacter(Colour.PURPLE, Colour.DARK_GREY, '░', x, y);
                    break;
                case 7:
                    DrawCharacter(Colour.BLACK, Colour.DARK_GREY, '■', x, y);
                    break;
                case 8:
                    DrawCharacter(Colour.LIGHT_GREY, Colour.DARK_GREY, '▒', x, y);
                    break;
                case 9:
                    DrawCharacter(Colour.GOLD, Colour.DARK_GREY, '▓', x, y);
                    break;
                case 10:
                    DrawCharacter(Colour.MINT, Colour.DARK_GREY, '▒', x, y);
                    break;
                case 11:
                    DrawCharacter(Colour.TEAL, Colour.DARK_GREY, '▓', x, y);
                    break;
                case 12:
                    DrawCharacter(Colour.GOLD, Colour.DARK_GREY, '█', x, y);
                    break;
                case 13:
                    DrawCharacter(Colour.GREEN, Colour.DARK_GREY, '░', x, y);
                    break;
                case 14:
                    DrawCharacter(Colour.RED, Colour.DARK_GREY, '■', x, y);
                    break;
                case 15:
                    DrawCharacter(Colour.BLACK, Colour.DARK_GREY, '▒', x, y);
                    break;
                case 16:
                    DrawCharacter(Colour.MAGENTA, Colour.DARK_GREY, '▓', x, y);
                    break;
                case 17:
                    DrawCharacter(Colour.WHITE, Colour.DARK_GREY, '░', x, y);
                    break;
                case 18:
                    DrawCharacter(Colour.WHITE, Colour.DARK_GREY, '█', x, y);
                    break;
                case 19:
                    DrawCharacter(Colour.BLACK, Colour.DARK_GREY, '¶', x, y);
                    break;
                case 20:
                    DrawCharacter(Colour.BLUE, Colour.DARK_GREY, '◙', x, y);
                    break;
                case 21:
                    DrawCharacter(lit ? Colour.WHITE : Colour.LIGHT_GREY, lit ? Colour.RED : Colour.GOLD, '⌂', x, y);
                    break;
                case 22:
                    DrawCharacter(lit ? Colour.DARK_GREY : Colour.BLACK, lit ? Colour.RED : Colour.GOLD, '╫', x, y);
                    break;
                case 23:
                    DrawCharacter(lit ? Colour.WHITE : Colour.LIGHT_GREY, lit ? Colour.LIGHT_GREY : Colour.DARK_GREY, '◘', x, y);
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Draws a six-by-four sprite with its top-left corner at (x, y). Poses 0 to 3 combine two
        /// head rows with two body rows: 0 and 2 share one head and 1 and 3 the other, while 0 and
        /// 3 share one body and 1 and 2 the other. Any value above 3 draws pose 0.
        /// </summary>
        public static void DrawCatto(int x, int y, byte doing)
        {
            switch (doing)
            {
                case 0:
                default:
                    DrawText(" ▲__▲ ", x, y);
                    DrawText("( °ω°)", x, y + 1);
                    DrawText(" |U U|", x, y + 2);
                    DrawText("  \\∩_∩", x, y + 3);
                    break;
                case 1:
                    DrawText(" ▲__▲ ", x, y);
                    DrawText("(°ω° )", x, y + 1);
                    DrawText("|U U| ", x, y + 2);
                    DrawText("∩_∩/  ", x, y + 3);
                    break;
                case 3:
                    DrawText(" ▲__▲ ", x, y);
                    DrawText("(°ω° )", x, y + 1);
                    DrawText(" |U U|", x, y + 2);
                    DrawText("  \\∩_∩", x, y + 3);
                    break;
                case 2:
                    DrawText(" ▲__▲ ", x, y);
                    DrawText("( °ω°)", x, y + 1);
                    DrawText("|U U| ", x, y + 2);
                    DrawText("∩_∩/  ", x, y + 3);
                    break;
            }
        }

        /// <summary>
        /// Reduces twelve directions modulo four, turning counter-clockwise from up: 0 is up, 1
        /// left, 2 down, 3 right, then the pattern repeats. Values of 12 and above fall back to up.
        /// GetArrow4 below turns the other way.
        /// </summary>
        public static char GetArrow12(byte direction)
        {
            switch (direction)
            {
                case 0:
                case 4:
                case 8:
                    return '▲';
                case 1:
                case 5:
                case 9:
                    return '◄';
                case 2:
                case 6:
                case 10:
                    return '▼';
                case 3:
                case 7:
                case 11:
                    return '►';
                default:
                    return '▲';
            }
        }

        /// <summary>
        /// Maps four directions clockwise from up: 0 is up, 1 right, 2 down, 3 left. Any other
        /// value shows up.
        /// </summary>
        public static char GetArrow4(byte direction)
        {
            switch (direction)
            {
                case 0:
                    return '▲';
                case 1:
                    return '►';
                case 2:
                    return '▼';
                case 3:
                    return '◄';
                default:
                    return '▲';
            }
        }
    }
}

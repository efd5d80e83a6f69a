/*
 * Draws the bridge: the same scrolling star field and central star as the body view, then the
 * bridge scene with two animated figures and a crew panel, then the navigation help. The star and
 * centre code follow BodyRendering's formulas but drop the angle-based offset when
 * GameState.inEntity is -1, so the bridge can be shown while no body is entered. The only state
 * kept here is the figures' poses and their timer.
 */
using System;

namespace Startron
{
    class BridgeRendering
    {
        /// <summary>
        /// Built once when the class is first used, at twice the screen width so the side flip can
        /// scroll in the other half.
        /// </summary>
        private static readonly byte[,] stars = GameUtil.GenerateStarField(GameState.screenWidth * 2, GameState.screenHeight);
        /// <summary>
        /// Current pose of each figure, passed to DrawCatto; both start at 0 and later take values
        /// 0 to 3.
        /// </summary>
        private static byte catto1;
        private static byte catto2;
        private static long lastMovementTime;
        /// <summary>
        /// Created in the static constructor, so every pose change draws from the same generator.
        /// </summary>
        private static Random random;

        static BridgeRendering()
        {
            random = new Random();
        }

        public static void Draw()
        {
            DrawStars();
            DrawCentre();
            DrawBridge();
            DrawUi();
        }

        private static void DrawStars()
        {
            int planetOffsetY = GameState.bodyPosY / 4;
            int planetOffsetX = 0;
            // With no entity entered (-1), the horizontal offset stays 0, and only bodyPosX and
            // side shift the stars.
            if (GameState.inEntity > -1)
            {
                planetOffsetX = (int)((GameState.systems[GameState.inSystem].entities[GameState.inEntity].angle / 360.0f) * GameState.screenWidth * 2);
            }
            for (short x = 0; x < GameState.screenWidth * 2; x++)
            {
                for (short y = 0; y < GameState.screenHeight; y++)
                {
                    if (stars[x, y] > 0)
                    {
                        // Folded back into the double-width field by the loops below; with
                        // screenWidth 80 and side set, x 20 gives 20 - 80 = -60, which becomes
                        // 100.
                        int wrappedX = x + GameState.bodyPosX - planetOffsetX - (GameState.side ? GameState.screenWidth : 0);
                        int wrappedY = y - planetOffsetY;
                        while (wrappedX < 0)
                        {
                            wrappedX += (GameState.screenWidth * 2);
                        }
                        while (wrappedY < 0)
                        {
                            wrappedY += GameState.screenHeight;
                        }
                        while (wrappedX >= GameState.screenWidth * 2)
                        {
                            wrappedX -= (GameState.screenWidth * 2);
                        }
                        while (wrappedY >= GameState.screenHeight)
                        {
                            wrappedY -= GameState.screenHeight;
                        }
                        // 1 is white, 2 light grey and any other nonzero value dark grey.
                        DrawApi.DrawCharacter(stars[x, y] == 1 ? Colour.WHITE : stars[x, y] == 2 ? Colour.LIGHT_GREY : Colour.DARK_GREY, Colour.BLACK, '.', wrappedX, wrappedY);
                    }
                }
            }
        }

        private static void DrawCentre()
        {
            int planetX = 0;
            // Without an entity, planetX stays 0, so wrappedX is screenWidth + bodyPosX, less two
            // screen widths on the far side, folded into four screen widths.
            if (GameState.inEntity > -1)
            {
                planetX = (int)((GameState.systems[GameState.inSystem].entities[GameState.inEntity].angle+90) / 360.0f * (GameState.screenWidth*4));
            }
            int wrappedX = GameState.screenWidth + GameState.bodyPosX - planetX - (GameState.side ? (GameState.screenWidth*2) : 0);
            // The cast truncates: midScreenY 25 with bodyPosY 2 gives 22.5, drawn at row 22.
            int wrappedY = (int)(GameState.midScreenY - GameState.bodyPosY*1.25);
            int halfPlanetWidth = GameState.midScreenX/2;
            while (wrappedX < 0)
            {
                wrappedX += (GameState.screenWidth * 4);
            }
            while (wrappedX >= GameState.screenWidth * 4)
            {
                wrappedX -= (GameState.screenWidth * 4);
            }
            // Unlisted system types, SYS_NEBULA among them, draw nothing here.
            switch (GameState.systems[GameState.inSystem].type)
            {
            case Constant.SYS_RED_SUN:
                DrawApi.DrawCircle(Colour.PINK, Colour.RED, wrappedX - halfPlanetWidth, wrappedY, Constant.RED_SUN_RADIUS, '█', true);
                break;
            case Constant.SYS_YELLOW_SUN:
                DrawApi.DrawCircle(Colour.BEIGE, Colour.GOLD, wrappedX - halfPlanetWidth, wrappedY, Constant.YELLOW_SUN_RADIUS, '█', true);
                break;
            case Constant.SYS_BLUE_SUN:
                DrawApi.DrawCircle(Colour.TEAL, Colour.BLUE, wrappedX - halfPlanetWidth, wrappedY, Constant.BLUE_SUN_RADIUS, '█', true);
                break;
            case Constant.SYS_WHITE_SUN:
                DrawApi.DrawCircle(Colour.WHITE, Colour.LIGHT_GREY, wrappedX - halfPlanetWidth, wrappedY, Constant.WHITE_SUN_RADIUS, '█', true);
                break;
            case Constant.SYS_BROWN_SUN:
                DrawApi.DrawCircle(Colour.GOLD, Colour.RED, wrappedX - halfPlanetWidth, wrappedY, Constant.BROWN_SUN_RADIUS, '█', true);
                break;
            case Constant.SYS_BINARY:
                DrawApi.DrawCircle(Colour.BEIGE, Colour.GOLD, wrappedX - halfPlanetWidth-10, wrappedY-5, Constant.BINARY_SUN_RADIUS, '█', true);
                DrawApi.DrawCircle(Colour.BEIGE, Colour.GOLD, wrappedX - halfPlanetWidth+10, wrappedY+5, Constant.BINARY_SUN_RADIUS, '█', true);
                break;
            case Constant.SYS_NEUTRON:
                DrawApi.DrawCircle(Colour.WHITE, Colour.TEAL, wrappedX - halfPlanetWidth, wrappedY, Constant.NEUTRON_STAR_RADIUS, '█', true);
                break;
            case Constant.SYS_BLACK_HOLE:
                DrawApi.DrawCircle(Colour.DARK_GREY, Colour.DARK_GREY, wrappedX - halfPlanetWidth, wrappedY, Constant.BLACK_HOLE_RADIUS, '≡', true);
                DrawApi.DrawCircle(Colour.BLACK, Colour.BLACK, wrappedX - halfPlanetWidth, wrappedY, Constant.BLACK_HOLE_RADIUS - 1, '█', true);
                break;
            case Constant.SYS_WORM_HOLE:
                // inSystem 17 gives 0.7 for the last argument, and the value repeats every ten
                // systems.
                DrawApi.DrawWormHole(wrappedX - halfPlanetWidth, wrappedY, 20, 2, 0.1f * (GameState.inSystem%10));
                break;
            }
        }

        private static void DrawBridge()
        {
            long l = ProgramUtil.GetMillis();
            // At each timer step, each figure has its own one-in-ten chance of a new pose from 0
            // to 3, which may equal the old one; between steps the poses stay fixed.
            if (l >= lastMovementTime + Constant.BRIDGE_MOVEMENT_TICK) // Update twice per second
            {
                if (random.Next(10) == 0)
                {
                    catto1 = (byte)random.Next(4);
                }
                if (random.Next(10) == 0)
                {
                    catto2 = (byte)random.Next(4);
                }
                lastMovementTime = l;
            }
            // The scene is drawn first so the figures and panel are placed over it.
            DrawApi.DrawScene(GameState.bridgeScene);
            DrawApi.DrawCatto(9, 45, catto1);
            DrawApi.DrawCatto(103, 40, catto2);
            DrawApi.DrawBox(Colour.GOLD, GameState.midScreenX - 30, GameState.midScreenY + 5, GameState.midScreenX + 30, GameState.midScreenY + 25);
            DrawApi.DrawText(Text.GetText("bridge"), GameState.midScreenX - 29, GameState.midScreenY + 6);
            DrawApi.DrawText(Text.GetText("crew"), GameState.midScreenX - 27, GameState.midScreenY + 8);
            DrawApi.DrawText("A catto", GameState.midScreenX - 26, GameState.midScreenY + 9);
            DrawApi.DrawText("Another catto", GameState.midScreenX - 26, GameState.midScreenY + 10);
            DrawApi.DrawText("Other stuff:", GameState.midScreenX + 2, GameState.midScreenY + 8);
            // A vertical divider splits the panel into the crew list on the left and the other
            // column on the right.
            DrawApi.DrawLine(Colour.WHITE, GameState.midScreenX, GameState.midScreenY+5, GameState.midScreenX, GameState.midScreenY+23);
        }

        private static void DrawUi()
        {
            DrawApi.DrawBox(Colour.GOLD, 0, GameState.screenHeight - 9, 16, GameState.screenHeight);
            DrawApi.DrawText(Text.GetText("music"), 1, GameState.screenHeight - 4, 7);
            DrawApi.DrawText(Text.GetText("quit"), 1, GameState.screenHeight - 2, 0);
            DrawApi.DrawBox(Colour.GOLD, GameState.screenWidth - 16, GameState.screenHeight - 9, GameState.screenWidth, GameState.screenHeight);
            // The right panel lists the views that BridgeProcessing can switch to.
            DrawApi.DrawText(Text.GetText("overview"), GameState.screenWidth - 15, GameState.screenHeight - 6, 1);
            DrawApi.DrawText(Text.GetText("cargoBay"), GameState.screenWidth - 15, GameState.screenHeight - 4, 0);
            DrawApi.DrawText(Text.GetText("engineering"), GameState.screenWidth - 15, GameState.screenHeight - 2, 0);
        }
    }
}

/*
 * Renders the view from a station at a body: a wrapping star field, the system's central star, the
 * station scene with the body's name, and two gold menu boxes. Draw calls the four private
 * painters in that order, and each reads the current system and entity from GameState through
 * inSystem and inEntity. The star field and central star scroll with bodyPosX, bodyPosY, the
 * entity's angle and the side flag, wrapping over strips two and four screen widths wide. The
 * station box and menu boxes stay fixed to the screen.
 */
using static Startron.Constant;

namespace Startron {

    class StationRendering {

        /// <summary>
        /// Built once for the class from a width of two screens, so the sky wraps horizontally over
        /// twice the visible width; a cell of 0 is empty and any other value is a star brightness
        /// used in DrawStars.
        /// </summary>
        static readonly byte[,] stars = GameUtil.GenerateStarField(GameState.screenWidth * 2, GameState.screenHeight);

        public static void Draw() {
            DrawStars();
            DrawCentre();
            DrawStation();
            DrawUi();
        }

        private static void DrawStars() {
            Entity entity = GameState.systems[GameState.inSystem].entities[GameState.inEntity];
            // Integer division moves the sky a quarter as fast as bodyPosY and truncates toward
            // zero: bodyPosY 10 gives 2, and -5 gives -1.
            int offset = GameState.bodyPosY / 4;
            // The angle maps linearly onto the two-screen strip: with a width of 120 the strip is
            // 240 cells, so angle 90 shifts it by 60.
            int shift = (int) ((entity.angle / 360.0f) * GameState.screenWidth * 2);

            short x;
            int gridX;
            int gridY;

            for (x = 0; x < GameState.screenWidth * 2; ++x) {
                for (short y = 0; y < GameState.screenHeight; ++y) {
                    if (stars[x, y] > 0) {
                        // The other side moves the sky by one screen width, half the strip.
                        // Example with width 120, x 10, bodyPosX 0, shift 60 and side false: 10 -
                        // 60 = -50, which the loops below wrap to 190.
                        gridX = x + GameState.bodyPosX - shift - ((GameState.side) ? GameState.screenWidth : 0);
                        gridY = y - offset;
   
                        // Repeated adds and subtracts bring any offset into [0, 2*screenWidth) and
                        // [0, screenHeight) however many strips away it lies, where % on a
                        // negative int would leave a negative result.
                        while (gridX < 0) {
                            gridX += GameState.screenWidth * 2;
                        }
                        while (gridX >= GameState.screenWidth * 2) {
                            gridX -= GameState.screenWidth * 2;
                        }
                        while (gridY < 0) {
                            gridY += GameState.screenHeight;
                        }
                        while (gridY >= GameState.screenHeight) {
                            gridY -= GameState.screenHeight;
                        }

                        // Brightness 1 draws white, 2 light grey, and any higher value dark grey.
                        DrawApi.DrawCharacter(
                            (stars[x, y] == 1) ? Colour.WHITE : ((stars[x, y] == 2) ? Colour.LIGHT_GREY : Colour.DARK_GREY),
                            Colour.BLACK,
                            '.',
                            gridX, 
                            gridY
                        );
                    }
                }
            }
        }

        private static void DrawCentre() {
            // The same mapping as the star shift, but over four screen widths and a quarter turn
            // ahead: with width 120, angle 0 gives 90/360*480 = 120.
            int centerX = (int) (((GameState.systems[GameState.inSystem].entities[GameState.inEntity].angle + 90) / 360.0f) * GameState.screenWidth * 4);
            // The star scrolls on a strip four screens wide, and the other side moves it two
            // widths, half that strip; width 120, bodyPosX 0, angle 0 and side false give 120 -
            // 120 = 0.
            int gridX = GameState.screenWidth + GameState.bodyPosX - centerX - ((GameState.side) ? GameState.screenWidth * 2 : 0);
            // The star moves 1.25 rows per unit of bodyPosY, five times the star field's rate; the
            // float result is truncated.
            int gridY = (int) (GameState.midScreenY - (GameState.bodyPosY * 1.25f));
            int shiftX = GameState.midScreenX / 2;

            while (gridX < 0) {
                gridX += GameState.screenWidth * 4;
            }
            while (gridX >= GameState.screenWidth * 4) {
                gridX -= GameState.screenWidth * 4;
            }

            switch (GameState.systems[GameState.inSystem].type) {
                case SYS_RED_SUN: 
                // Any unlisted system type falls through to the red sun.
                default:
                    DrawApi.DrawCircle(Colour.PINK, Colour.RED, gridX - shiftX, gridY, RED_SUN_RADIUS, '█', true);
                    break;
                case SYS_YELLOW_SUN: 
                    DrawApi.DrawCircle(Colour.BEIGE, Colour.GOLD, gridX - shiftX, gridY, YELLOW_SUN_RADIUS, '█', true);
                    break;
                case SYS_BLUE_SUN: 
                    DrawApi.DrawCircle(Colour.TEAL, Colour.BLUE, gridX - shiftX, gridY, BLUE_SUN_RADIUS, '█', true);
                    break;
                case SYS_WHITE_SUN: 
                    DrawApi.DrawCircle(Colour.WHITE, Colour.LIGHT_GREY, gridX - shiftX, gridY, WHITE_SUN_RADIUS, '█', true);
                    break;
                case SYS_BROWN_SUN: 
                    DrawApi.DrawCircle(Colour.GOLD, Colour.RED, gridX - shiftX, gridY, BROWN_SUN_RADIUS, '█', true);
                    break;
                case SYS_BINARY: 
                    // A binary system gets two equal circles, one 10 columns left and 5 rows up of
                    // the centre, the other 10 right and 5 down.
                    DrawApi.DrawCircle(Colour.BEIGE, Colour.GOLD, gridX - shiftX - 10, gridY - 5, BINARY_SUN_RADIUS, '█', true);
                    DrawApi.DrawCircle(Colour.BEIGE, Colour.GOLD, gridX - shiftX + 10, gridY + 5, BINARY_SUN_RADIUS, '█', true);
                    break;
                case SYS_NEUTRON: 
                    DrawApi.DrawCircle(Colour.WHITE, Colour.TEAL, gridX - shiftX, gridY, NEUTRON_STAR_RADIUS, '█', true);
                    break;
                case SYS_NEBULA: 
                    // A nebula has no central body, so nothing is drawn.
                    break;
                case SYS_BLACK_HOLE: 
                    // A ring of '≡' comes first, then a black disc one cell smaller is filled over
                    // it, leaving only the rim.
                    DrawApi.DrawCircle(Colour.DARK_GREY, Colour.DARK_GREY, gridX - shiftX, gridY, BLACK_HOLE_RADIUS, '≡', true);
                    DrawApi.DrawCircle(Colour.BLACK, Colour.BLACK, gridX - shiftX, gridY, BLACK_HOLE_RADIUS - 1, '█', true);
                    break;
                case SYS_WORM_HOLE: 
                    // The last argument gives each system a phase from 0.0 to 0.9 in steps of 0.1,
                    // taken from the last digit of its index; system 23 gives 0.3.
                    DrawApi.DrawWormHole(gridX - shiftX, gridY, WORM_HOLE_RADIUS, 2, 0.1f * (GameState.inSystem % 10));
                    break;
            }
        }

        private static void DrawStation() {
            Entity entity = GameState.systems[GameState.inSystem].entities[GameState.inEntity];

            DrawApi.DrawScene(GameState.stationScene);
            // A 40 by 20 box centred on the screen, with the body's name one cell inside its
            // top-left corner.
            DrawApi.DrawBox(Colour.BLUE, GameState.midScreenX - 20, GameState.midScreenY - 10, GameState.midScreenX + 20, GameState.midScreenY + 10);
            DrawApi.DrawText(entity.name, GameState.midScreenX - 19, GameState.midScreenY - 9);
        }

        private static void DrawUi() {
            // Two gold boxes, 16 columns by 9 rows, fill the bottom corners: music and quit on the
            // left, the ship views on the right.
            DrawApi.DrawBox(Colour.GOLD, 0, GameState.screenHeight - 9, 16, GameState.screenHeight);
            DrawApi.DrawText(Text.GetText("music"), 1, GameState.screenHeight - 4, 7);
            DrawApi.DrawText(Text.GetText("quit"), 1, GameState.screenHeight - 2, 0);

            DrawApi.DrawBox(Colour.GOLD, GameState.screenWidth - 16, GameState.screenHeight - 9, GameState.screenWidth, GameState.screenHeight);
            DrawApi.DrawText(Text.GetText("bridge"), GameState.screenWidth - 15, GameState.screenHeight - 8, 0);
            DrawApi.DrawText(Text.GetText("overview"), GameState.screenWidth - 15, GameState.screenHeight - 6, 1);
            DrawApi.DrawText(Text.GetText("cargoBay"), GameState.screenWidth - 15, GameState.screenHeight - 4, 0);
            DrawApi.DrawText(Text.GetText("engineering"), GameState.screenWidth - 15, GameState.screenHeight - 2, 0);
        }
    }
}

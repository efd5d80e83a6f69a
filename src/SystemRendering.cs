/*
 * Draws the view inside the current star system, reading every position and selection from
 * GameState and drawing through DrawApi. Draw runs four passes in a fixed order: a wrapping star
 * field, the system's central body, each entity with its name plus the ship arrow, and finally the
 * text UI. World coordinates become screen cells by subtracting systemPosX and systemPosY and
 * adding the screen centre, so the ship always sits at midScreenX, midScreenY. The star field is
 * generated once, when the class is first used, from the screen size at that moment.
 */
using static Startron.Constant;

namespace Startron {

    class SystemRendering {

        /// <summary>
        /// A value of 0 marks an empty cell; in DrawStars, 1 gives a white dot, 2 a light grey dot
        /// and any other value a dark grey dot.
        /// </summary>
        static readonly byte[,] stars = GameUtil.GenerateStarField(GameState.screenWidth, GameState.screenHeight);

        /// <summary>
        /// The passes run in a fixed order, so the star field is issued first and the UI last,
        /// after everything it labels.
        /// </summary>
        public static void Draw() {
            DrawStars();
            DrawCentre();
            DrawEntities();
            DrawUi();
        }

        private static void DrawStars() {

            short x, y;
            int gridX;
            int gridY;

            for (x = 0; x < GameState.screenWidth; ++x) {
                for (y = 0; y < GameState.screenHeight; ++y) {
                    if (stars[x, y] > 0) {
                        // Shifts each star against the ship's position and wraps it back onto the
                        // screen, so the field scrolls and repeats without end. For example, with
                        // width 120, star x 5 and systemPosX 130: 5 - 130 = -125, then adding 120
                        // twice gives 115. The while loops handle any offset size, one pass per
                        // screen width.
                        gridX = x - GameState.systemPosX;
                        gridY = y - GameState.systemPosY;

                        while (gridX < 0) {
                            gridX += GameState.screenWidth;
                        }
                        while (gridX >= GameState.screenWidth) {
                            gridX -= GameState.screenWidth;
                        }
                        while (gridY < 0) {
                            gridY += GameState.screenHeight;
                        }
                        while (gridY >= GameState.screenHeight) {
                            gridY -= GameState.screenHeight;
                        }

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
            // The central body sits at world (0, 0), so when systemPos is (0, 0) it is drawn at
            // the screen centre.
            int gridX = 0 - GameState.systemPosX + GameState.midScreenX;
            int gridY = 0 - GameState.systemPosY + GameState.midScreenY;

            switch (GameState.systems[GameState.inSystem].type) {
                // SYS_RED_SUN shares the default branch, so any type not listed here is also drawn
                // as a red sun.
                case SYS_RED_SUN: 
                default:
                    DrawApi.DrawCircle(Colour.PINK, Colour.RED, gridX, gridY, RED_SUN_RADIUS, '█', true);
                    break;
                case SYS_YELLOW_SUN: 
                    DrawApi.DrawCircle(Colour.BEIGE, Colour.GOLD, gridX, gridY, YELLOW_SUN_RADIUS, '█', true);
                    break;
                case SYS_BLUE_SUN: 
                    DrawApi.DrawCircle(Colour.TEAL, Colour.BLUE, gridX, gridY, BLUE_SUN_RADIUS, '█', true);
                    break;
                case SYS_WHITE_SUN: 
                    DrawApi.DrawCircle(Colour.WHITE, Colour.LIGHT_GREY, gridX, gridY, WHITE_SUN_RADIUS, '█', true);
                    break;
                case SYS_BROWN_SUN: 
                    DrawApi.DrawCircle(Colour.GOLD, Colour.RED, gridX, gridY, BROWN_SUN_RADIUS, '█', true);
                    break;
                case SYS_BINARY: 
                    // A binary system draws two equal suns, offset by (-10, -5) and (+10, +5) from
                    // the centre.
                    DrawApi.DrawCircle(Colour.BEIGE, Colour.GOLD, gridX - 10, gridY - 5, BINARY_SUN_RADIUS, '█', true);
                    DrawApi.DrawCircle(Colour.BEIGE, Colour.GOLD, gridX + 10, gridY + 5, BINARY_SUN_RADIUS, '█', true);
                    break;
                case SYS_NEUTRON: 
                    DrawApi.DrawCircle(Colour.WHITE, Colour.TEAL, gridX, gridY, NEUTRON_STAR_RADIUS, '█', true);
                    break;
                case SYS_NEBULA: 
                    // The last argument is 0.1 times the system index modulo 10, giving a value
                    // from 0.0 to 0.9 that differs between neighbouring systems. For example,
                    // system 23 gives 0.3.
                    DrawApi.DrawNebula(gridX, gridY, NEBULA_RADIUS, 2, 0.1f * (GameState.inSystem % 10));
                    break;
                case SYS_BLACK_HOLE: 
                    // A grey '≡' circle is drawn first, then a black one with a radius one smaller
                    // on top of it, so the grey shows only in the outer band.
                    DrawApi.DrawCircle(Colour.DARK_GREY, Colour.DARK_GREY, gridX, gridY, BLACK_HOLE_RADIUS, '≡', true);
                    DrawApi.DrawCircle(Colour.BLACK, Colour.BLACK, gridX, gridY, BLACK_HOLE_RADIUS - 1, '█', true);
                    break;
                case SYS_WORM_HOLE: 
                    DrawApi.DrawWormHole(gridX, gridY, WORM_HOLE_RADIUS, 2, 0.1f * (GameState.inSystem % 10));
                    break;
            }
        }

        private static void DrawEntities() {
            System system = GameState.systems[GameState.inSystem];
            // Black holes, nebulae and worm holes draw their bodies as flat circles instead of
            // angle-shaded spheres.
            bool rotatable = system.type != SYS_BLACK_HOLE && system.type != SYS_NEBULA && system.type != SYS_WORM_HOLE;

            if (system.entities.Length > 0) {
                for (int i = 0; i < system.entities.Length; ++i) {
                    Entity entity = system.entities[i];
                    int gridX = entity.x - GameState.systemPosX + GameState.midScreenX;
                    int gridY = entity.y - GameState.systemPosY + GameState.midScreenY;

                    // The targeted entity gets a mint line from the ship at the screen centre to
                    // the entity. The line is skipped when the entity sits exactly on the centre,
                    // where it would have no length.
                    if (i == GameState.targetEntity) {
                        if (gridX != GameState.midScreenX || gridY != GameState.midScreenY) {
                            DrawApi.DrawLine(
                                Colour.MINT,
                                GameState.midScreenX,
                                GameState.midScreenY,
                                gridX, 
                                gridY
                            );
                        }
                    }
                    switch (entity.type) {
                        case ENT_MOON:
                            if (rotatable) {
                                DrawApi.DrawSphere(Colour.LIGHT_GREY, Colour.DARK_GREY, gridX, gridY, MOON_RADIUS, entity.angle);
                            } else {
                                DrawApi.DrawCircle(Colour.DARK_GREY, Colour.DARK_GREY, gridX, gridY, MOON_RADIUS, '█', true);
                            }
                            break;
                        case ENT_PLANET:
                            if (rotatable) {
                                DrawApi.DrawSphere(Colour.PINK, Colour.RED, gridX, gridY, PLANET_RADIUS, entity.angle);
                            } else {
                                DrawApi.DrawCircle(Colour.RED, Colour.RED, gridX, gridY, PLANET_RADIUS, '█', true);
                            }
                            break;
                        case ENT_GAS_GIANT:
                            if (rotatable) {
                                DrawApi.DrawSphere(Colour.MINT, Colour.GREEN, gridX, gridY, GAS_GIANT_RADIUS, entity.angle);
                            } else {
                                DrawApi.DrawCircle(Colour.GREEN, Colour.GREEN, gridX, gridY, GAS_GIANT_RADIUS, '█', true);
                            }
                            // The ring of radius 18 is drawn after the body of radius 10, whether
                            // or not the system is rotatable.
                            DrawApi.DrawCircle(Colour.WHITE, Colour.BLACK, gridX, gridY, GAS_GIANT_RING_RADIUS, '≡', false);
                            break;
                        default:
                            // Types without their own branch use their glyph from
                            // ENTITY_CHARACTERS; a type missing from the table leaves
                            // entityCharacter as '\0'.
                            ENTITY_CHARACTERS.TryGetValue(entity.type, out char entityCharacter);
                            DrawApi.DrawCharacter(Colour.WHITE, Colour.BLACK, entityCharacter, gridX, gridY);
                            break;
                    }
                    // Names are drawn one cell to the right of and one cell below the entity's
                    // position.
                    DrawApi.DrawText(entity.name, gridX + 1, gridY + 1);
                }
            }
            // The ship arrow is drawn last in this pass, after every entity, at the fixed screen
            // centre and chosen from shipDirection.
            DrawApi.DrawCharacter(Colour.WHITE, DrawApi.GetArrow12(GameState.shipDirection), GameState.midScreenX, GameState.midScreenY);
        }

        private static void DrawUi() {
            System system = GameState.systems[GameState.inSystem];
            
            if (system.entities.Length > 0) {
                // The list box grows to fit the longest entity name, with a minimum of 5 cells.
                // For example, with width 120, a longest name of 8 and 3 entities, the box runs
                // from x 105 to 119 and y 1 to 8. Entries sit on rows 2, 4 and 6, right-aligned at
                // x 116, and the target arrows go at x 106 and 117.
                int maxLength = 5;
                foreach (Entity entity in system.entities) {
                    if (entity.name.Length > maxLength) {
                        maxLength = entity.name.Length;
                    }
                }
                DrawApi.DrawBox(Colour.GOLD, GameState.screenWidth - 7 - maxLength, 1, GameState.screenWidth - 1, system.entities.Length * 2 + 2);
                for (int i = 0; i < system.entities.Length; ++i) {
                    Entity entity = system.entities[i];
                    ENTITY_CHARACTERS.TryGetValue(entity.type, out char character);
                    DrawApi.DrawRightText(character + " " + entity.name, GameState.screenWidth - 4, 2 + (i * 2));
                    if (GameState.targetEntity == i) {
                        DrawApi.DrawCharacter(Colour.RED, '→', GameState.screenWidth - 6 - maxLength, 2 + (i * 2));
                        DrawApi.DrawCharacter(Colour.RED, '←', GameState.screenWidth - 3, 2 + (i * 2));
                    }
                }
            }
            // The title line shows the system name with a localized label chosen by type; any type
            // not listed falls back to the generic system label.
            switch (system.type) {
                case SYS_BINARY: 
                    DrawApi.DrawText(system.name + " " + Text.GetText("binarySystem"), 0, 0);
                    break;
                case SYS_NEBULA: 
                    DrawApi.DrawText(system.name + " " + Text.GetText("nebula"), 0, 0);
                    break;
                case SYS_WORM_HOLE: 
                    DrawApi.DrawText(system.name + " " + Text.GetText("wormHole"), 0, 0);
                    break;
                default: 
                    DrawApi.DrawText(system.name + " " + Text.GetText("system"), 0, 0);
                    break;
            }
            // Control panel in the bottom-left corner. The zoom-in line appears only while
            // GameState.bodyAvailable is set; otherwise its row stays empty.
            DrawApi.DrawBox(Colour.GOLD, 0, GameState.screenHeight - 9, 16, GameState.screenHeight);
            if (GameState.bodyAvailable) {
                DrawApi.DrawText(Text.GetText("zoomIn"), 1, GameState.screenHeight - 8, 5);
            }
            DrawApi.DrawText(Text.GetText("zoomOut"), 1, GameState.screenHeight - 6, 5);
            DrawApi.DrawText(Text.GetText("music"), 1, GameState.screenHeight - 4, 7);
            DrawApi.DrawText(Text.GetText("quit"), 1, GameState.screenHeight - 2, 0);

            // A second panel beside the first, from x 18 to 34, holding the select and
            // go-to-entity hints.
            DrawApi.DrawBox(Colour.BLUE, 18, GameState.screenHeight - 4, 34, GameState.screenHeight);
            DrawApi.DrawText(Text.GetText("select"), 19, GameState.screenHeight - 3);
            DrawApi.DrawText(Text.GetText("goToEntity"), 19, GameState.screenHeight - 2, 0);
        }
    }
}

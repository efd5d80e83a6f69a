using static Startron.Constant;

namespace Startron {

    class StationRendering {

        /// <summary>
        /// The field is twice the screen width so the docked view can pan a full turn of the
        /// station; each byte is a star brightness, 0 meaning no star.
        /// </summary>
        static readonly byte[,] stars = GameUtil.GenerateStarField(GameState.screenWidth * 2, GameState.screenHeight);

        /// <summary>
        /// Order matters: later layers overwrite earlier ones, so stars go first and the UI last.
        /// </summary>
        public static void Draw() {
            DrawStars();
            DrawCentre();
            DrawStation();
            DrawUi();
        }

        private static void DrawStars() {
            Entity entity = GameState.systems[GameState.inSystem].entities[GameState.inEntity];
            int offset = GameState.bodyPosY / 4;
            // Maps the entity angle in degrees onto the doubled star field width, e.g. with a
            // width of 120, an angle of 90 gives a shift of 60 columns.
            int shift = (int) ((entity.angle / 360.0f) * GameState.screenWidth * 2);

            short x;
            int gridX;
            int gridY;

            for (x = 0; x < GameState.screenWidth * 2; ++x) {
                for (short y = 0; y < GameState.screenHeight; ++y) {
                    if (stars[x, y] > 0) {
                        // The far side starts half the doubled field further along, so the two
                        // sides look at opposite halves of the sky.
                        gridX = x + GameState.bodyPosX - shift - ((GameState.side) ? GameState.screenWidth : 0);
                        gridY = y - offset;
   
                        // These loops wrap the star back into range so the sky tiles seamlessly; a
                        // loop rather than one modulo also copes with offsets more than one period
                        // away.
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

                        // Brightness 1 draws white, 2 light grey and any other non-zero value dark
                        // grey.
                        DrawApi.DrawCharacter(
                            (short) ((stars[x, y] == 1) ? Colour.WHITE : ((stars[x, y] == 2) ? Colour.LIGHT_GREY : Colour.DARK_GREY)),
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
            // The centre body moves across a span four screens wide, twice the star span, so it
            // drifts faster than the stars; the +90 puts it a quarter turn away from the star
            // phase.
            int centerX = (int) (((GameState.systems[GameState.inSystem].entities[GameState.inEntity].angle + 90) / 360.0f) * GameState.screenWidth * 4);
            int gridX = GameState.screenWidth + GameState.bodyPosX - centerX - ((GameState.side) ? GameState.screenWidth * 2 : 0);
            // The body sits higher on screen as the vertical position grows, at 1.25 rows per
            // unit.
            int gridY = (int) (GameState.midScreenY - (GameState.bodyPosY * 1.25f));
            int shiftX = GameState.midScreenX / 2;

            // Wraps the centre column into the four-screen span so the body comes round again
            // after a full turn.
            while (gridX < 0) {
                gridX += GameState.screenWidth * 4;
            }
            while (gridX >= GameState.screenWidth * 4) {
                gridX -= GameState.screenWidth * 4;
            }

            // Unknown system types fall through to the red sun drawing.
            switch (GameState.systems[GameState.inSystem].type) {
                case SYS_RED_SUN: 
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
                    DrawApi.DrawCircle(Colour.BEIGE, Colour.GOLD, gridX - shiftX - 10, gridY - 5, BINARY_SUN_RADIUS, '█', true);
                    DrawApi.DrawCircle(Colour.BEIGE, Colour.GOLD, gridX - shiftX + 10, gridY + 5, BINARY_SUN_RADIUS, '█', true);
                    break;
                case SYS_NEUTRON: 
                    DrawApi.DrawCircle(Colour.WHITE, Colour.TEAL, gridX - shiftX, gridY, NEUTRON_STAR_RADIUS, '█', true);
                    break;
                // The nebula is left undrawn in the docked view, unlike the system view.
                case SYS_NEBULA: 
                    break;
                case SYS_BLACK_HOLE: 
                    // The outer ring is drawn first and the black disc one smaller on top, leaving
                    // only a one-cell rim of the ring showing.
                    DrawApi.DrawCircle(Colour.DARK_GREY, Colour.DARK_GREY, gridX - shiftX, gridY, BLACK_HOLE_RADIUS, '≡', true);
                    DrawApi.DrawCircle(Colour.BLACK, Colour.BLACK, gridX - shiftX, gridY, BLACK_HOLE_RADIUS - 1, '█', true);
                    break;
                case SYS_WORM_HOLE: 
                    // The last argument varies with the system index in steps of 0.1 from 0.0 to
                    // 0.9, so different systems get different looks.
                    DrawApi.DrawWormHole(gridX - shiftX, gridY, WORM_HOLE_RADIUS, 2, 0.1f * (GameState.inSystem % 10));
                    break;
            }
        }

        private static void DrawStation() {
            Entity entity = GameState.systems[GameState.inSystem].entities[GameState.inEntity];

            // The scene is drawn after the sky and centre body so the station frame covers them.
            DrawApi.DrawScene(GameState.stationScene);
            DrawApi.DrawBox(1, GameState.midScreenX - 20, GameState.midScreenY - 10, GameState.midScreenX + 20, GameState.midScreenY + 10);
            DrawApi.DrawText(entity.name, GameState.midScreenX - 19, GameState.midScreenY - 9);
        }

        private static void DrawUi() {
            DrawApi.DrawBox(6, 0, GameState.screenHeight - 9, 16, GameState.screenHeight);
            DrawApi.DrawText(Text.GetText("music"), 1, GameState.screenHeight - 4, Colour.LIGHT_GREY);
            DrawApi.DrawText(Text.GetText("quit"), 1, GameState.screenHeight - 2, Colour.BLACK);

            DrawApi.DrawBox(6, GameState.screenWidth - 16, GameState.screenHeight - 9, GameState.screenWidth, GameState.screenHeight);
            DrawApi.DrawText(Text.GetText("bridge"), GameState.screenWidth - 15, GameState.screenHeight - 8, Colour.BLACK);
            DrawApi.DrawText(Text.GetText("overview"), GameState.screenWidth - 15, GameState.screenHeight - 6, Colour.BLUE);
            DrawApi.DrawText(Text.GetText("cargoBay"), GameState.screenWidth - 15, GameState.screenHeight - 4, Colour.BLACK);
            DrawApi.DrawText(Text.GetText("engineering"), GameState.screenWidth - 15, GameState.screenHeight - 2, Colour.BLACK);
        }
    }

    class SystemRendering {

        /// <summary>
        /// This field is exactly one screen in size, so stars wrap once per screen as the ship
        /// moves.
        /// </summary>
        static readonly byte[,] stars = GameUtil.GenerateStarField(GameState.screenWidth, GameState.screenHeight);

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
                        // Stars move opposite to the ship position to give a sense of travel; the
                        // wrapping below keeps them on screen.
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
                            (short) ((stars[x, y] == 1) ? Colour.WHITE : ((stars[x, y] == 2) ? Colour.LIGHT_GREY : Colour.DARK_GREY)),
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
            // World origin is the system centre, so the centre body is placed relative to the
            // ship, which is always drawn in the middle of the screen.
            int gridX = 0 - GameState.systemPosX + GameState.midScreenX;
            int gridY = 0 - GameState.systemPosY + GameState.midScreenY;

            switch (GameState.systems[GameState.inSystem].type) {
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
                    DrawApi.DrawCircle(Colour.BEIGE, Colour.GOLD, gridX - 10, gridY - 5, BINARY_SUN_RADIUS, '█', true);
                    DrawApi.DrawCircle(Colour.BEIGE, Colour.GOLD, gridX + 10, gridY + 5, BINARY_SUN_RADIUS, '█', true);
                    break;
                case SYS_NEUTRON: 
                    DrawApi.DrawCircle(Colour.WHITE, Colour.TEAL, gridX, gridY, NEUTRON_STAR_RADIUS, '█', true);
                    break;
                case SYS_NEBULA: 
                    // The varying last argument gives each system index its own nebula look, in
                    // steps of 0.1.
                    DrawApi.DrawNebula(gridX, gridY, NEBULA_RADIUS, 2, 0.1f * (GameState.inSystem % 10));
                    break;
                case SYS_BLACK_HOLE: 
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
            // Shaded spheres are only used around stars; in black holes, nebulae and worm holes
            // bodies are drawn as flat discs.
            bool rotatable = system.type != SYS_BLACK_HOLE && system.type != SYS_NEBULA && system.type != SYS_WORM_HOLE;

            if (system.entities.Length > 0) {
                for (int i = 0; i < system.entities.Length; ++i) {
                    Entity entity = system.entities[i];
                    int gridX = entity.x - GameState.systemPosX + GameState.midScreenX;
                    int gridY = entity.y - GameState.systemPosY + GameState.midScreenY;

                    // The target line is skipped when the target sits exactly under the ship,
                    // where there is nothing to draw.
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
                            // The ring is drawn after the body and not filled, so only the outline
                            // goes over the planet.
                            DrawApi.DrawCircle(Colour.WHITE, Colour.BLACK, gridX, gridY, GAS_GIANT_RING_RADIUS, '≡', false);
                            break;
                        default:
                            // Types missing from the table leave the character as the default
                            // '\0'.
                            ENTITY_CHARACTERS.TryGetValue(entity.type, out char entityCharacter);
                            DrawApi.DrawCharacter(Colour.WHITE, Colour.BLACK, entityCharacter, gridX, gridY);
                            break;
                    }
                    // The name is offset one cell down and right so it does not cover the entity's
                    // own symbol.
                    DrawApi.DrawText(entity.name, gridX + 1, gridY + 1);
                }
            }
            // The ship arrow is drawn last so no entity or line hides it.
            DrawApi.DrawCharacter(Colour.WHITE, DrawApi.GetArrow12(GameState.shipDirection), GameState.midScreenX, GameState.midScreenY);
        }

        private static void DrawUi() {
            System system = GameState.systems[GameState.inSystem];
            
            if (system.entities.Length > 0) {
                // Starts at 5 so the list box has a minimum width even when every name is short.
                int maxLength = 5;
                foreach (Entity entity in system.entities) {
                    if (entity.name.Length > maxLength) {
                        maxLength = entity.name.Length;
                    }
                }
                // Each entry takes two rows, so the box height is twice the entity count plus room
                // for its borders.
                DrawApi.DrawBox(6, GameState.screenWidth - 7 - maxLength, 1, GameState.screenWidth - 1, system.entities.Length * 2 + 2);
                for (int i = 0; i < system.entities.Length; ++i) {
                    Entity entity = system.entities[i];
                    ENTITY_CHARACTERS.TryGetValue(entity.type, out char character);
                    DrawApi.DrawRightText(character + " " + entity.name, GameState.screenWidth - 4, 2 + (i * 2));
                    if (GameState.targetEntity == i) {
                        // The target markers sit just outside the widest name on the left and
                        // beside the right edge.
                        DrawApi.DrawCharacter(Colour.RED, '→', GameState.screenWidth - 6 - maxLength, 2 + (i * 2));
                        DrawApi.DrawCharacter(Colour.RED, '←', GameState.screenWidth - 3, 2 + (i * 2));
                    }
                }
            }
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
                // All star types and the black hole share the plain system label.
                default: 
                    DrawApi.DrawText(system.name + " " + Text.GetText("system"), 0, 0);
                    break;
            }
            DrawApi.DrawBox(6, 0, GameState.screenHeight - 9, 16, GameState.screenHeight);
            // The zoom-in option is only shown when a body is in range to enter.
            if (GameState.bodyAvailable) {
                DrawApi.DrawText(Text.GetText("zoomIn"), 1, GameState.screenHeight - 8, Colour.PURPLE);
            }
            DrawApi.DrawText(Text.GetText("zoomOut"), 1, GameState.screenHeight - 6, Colour.PURPLE);
            DrawApi.DrawText(Text.GetText("music"), 1, GameState.screenHeight - 4, Colour.LIGHT_GREY);
            DrawApi.DrawText(Text.GetText("quit"), 1, GameState.screenHeight - 2, Colour.BLACK);

            DrawApi.DrawBox(1, 18, GameState.screenHeight - 4, 34, GameState.screenHeight);
            DrawApi.DrawText(Text.GetText("select"), 19, GameState.screenHeight - 3);
            DrawApi.DrawText(Text.GetText("goToEntity"), 19, GameState.screenHeight - 2, Colour.BLACK);
        }
    }
}

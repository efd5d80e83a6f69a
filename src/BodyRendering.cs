/*
 * Draws the view at a body from back to front: a wrapping star field, the system's central star,
 * the body's tile map centred on the ship, the ship marker with screen-edge ticks, and the key
 * help panel. Every position comes from GameState, chiefly bodyPosX, bodyPosY, side and the body's
 * orbital angle, which BodyProcessing updates. As a result the background shifts as the body turns
 * in its orbit and as the face flips. Nothing here changes game state.
 */
namespace Startron
{
    class BodyRendering
    {
        /// <summary>
        /// Star field twice the screen width, built once when the class is first used from the
        /// screen size at that moment, so the second half can be scrolled in for the other face.
        /// </summary>
        private static readonly byte[,] stars = GameUtil.GenerateStarField(GameState.screenWidth*2, GameState.screenHeight);

        public static void Draw()
        {
            DrawStars();
            DrawCentre();
            DrawBody();
            DrawEntities();
            DrawUi();
        }

        private static void DrawStars()
        {
            Entity body = GameState.systems[GameState.inSystem].entities[GameState.inEntity];
            // Stars move at a quarter of the ship's vertical speed; integer division truncates
            // toward zero, so bodyPosY from -3 to 3 gives no shift.
            int planetOffsetY = GameState.bodyPosY / 4;
            // The orbital angle scrolls the field across its full double width once per 360
            // degrees: with screenWidth 80, angle 90 gives 40.
            int planetOffsetX = (int)((body.angle / 360.0f) * GameState.screenWidth * 2);
            for (short x = 0; x < GameState.screenWidth * 2; x++)
            {
                for (short y = 0; y < GameState.screenHeight; y++)
                {
                    if (stars[x, y] > 0)
                    {
                        // Turning to the other face shifts by one screen width, half the field,
                        // and the loops below fold the result back into the field so stars wrap
                        // around. Example with screenWidth 80: x 10, bodyPosX 0 and offset 40 give
                        // -30, which becomes 130.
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
                        // Value 1 draws white, 2 light grey and any other nonzero value dark grey.
                        DrawApi.DrawCharacter(stars[x, y] == 1 ? Colour.WHITE : stars[x, y] == 2 ? Colour.LIGHT_GREY : Colour.DARK_GREY, Colour.BLACK, '.', wrappedX, wrappedY);
                    }
                }
            }
        }

        private static void DrawCentre()
        {
            // The star's position cycles over four screen widths per orbit, and the 90 degree
            // shift sets where angle 0 falls on that cycle. Example with screenWidth 80: angle 270
            // gives 320, so wrappedX is 80 - 320 = -240, folded to 80.
            int planetX = (int)((GameState.systems[GameState.inSystem].entities[GameState.inEntity].angle+90) / 360.0f * (GameState.screenWidth*4));
            int wrappedX = GameState.screenWidth + GameState.bodyPosX - planetX - (GameState.side ? (GameState.screenWidth*2) : 0);
            // The offset moves 1.25 rows per unit of bodyPosY, and the cast truncates: midScreenY
            // 25 with bodyPosY 3 gives 21.25, drawn at row 21.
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
            // System types not listed here, SYS_NEBULA among them, draw no central object.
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
                // The pair sits 10 columns left and 5 rows up, and 10 right and 5 down, from the
                // single-star centre.
                DrawApi.DrawCircle(Colour.BEIGE, Colour.GOLD, wrappedX - halfPlanetWidth-10, wrappedY-5, Constant.BINARY_SUN_RADIUS, '█', true);
                DrawApi.DrawCircle(Colour.BEIGE, Colour.GOLD, wrappedX - halfPlanetWidth+10, wrappedY+5, Constant.BINARY_SUN_RADIUS, '█', true);
                break;
            case Constant.SYS_NEUTRON:
                DrawApi.DrawCircle(Colour.WHITE, Colour.TEAL, wrappedX - halfPlanetWidth, wrappedY, Constant.NEUTRON_STAR_RADIUS, '█', true);
                break;
            case Constant.SYS_BLACK_HOLE:
                // A ring of '≡' is drawn first, then a black circle of radius one less is drawn
                // over it.
                DrawApi.DrawCircle(Colour.DARK_GREY, Colour.DARK_GREY, wrappedX - halfPlanetWidth, wrappedY, Constant.BLACK_HOLE_RADIUS, '≡', true);
                DrawApi.DrawCircle(Colour.BLACK, Colour.BLACK, wrappedX - halfPlanetWidth, wrappedY, Constant.BLACK_HOLE_RADIUS - 1, '█', true);
                break;
            case Constant.SYS_WORM_HOLE:
                // The last argument varies with the system index: inSystem 23 gives 0.1 × 3.
                DrawApi.DrawWormHole(wrappedX - halfPlanetWidth, wrappedY, 20, 2, 0.1f * (GameState.inSystem%10));
                break;
            }
        }

        private static void DrawBody()
        {
            int width = 0;
            int height = 0;
            int halfBodyWidth = 0;
            int halfBodyHeight = 0;
            System inSystem = GameState.systems[GameState.inSystem];
            Entity inEntity = GameState.systems[GameState.inSystem].entities[GameState.inEntity];
            // Black holes, nebulae and worm holes turn this flag off. It is passed straight to
            // DrawTile for rocks and stations, and it gates the shading test for moons and
            // planets.
            bool mirrored = inSystem.type != Constant.SYS_BLACK_HOLE && inSystem.type != Constant.SYS_NEBULA && inSystem.type != Constant.SYS_WORM_HOLE;
            // Sizes come from the per-type MAP_ constants; an unlisted type draws the invalid text
            // and leaves every size at 0.
            switch (inEntity.type)
            {
            case Constant.ENT_ROCKS:
                width = Constant.MAP_ROCKS_WIDTH;
                height = Constant.MAP_ROCKS_HEIGHT;
                halfBodyWidth = width / 2;
                halfBodyHeight = height / 2;
                break;
            case Constant.ENT_MOON:
                width = Constant.MAP_MOON_WIDTH;
                height = Constant.MAP_MOON_HEIGHT;
                halfBodyWidth = width / 2;
                halfBodyHeight = height / 2;
                break;
            case Constant.ENT_PLANET:
                width = Constant.MAP_PLANET_WIDTH;
                height = Constant.MAP_PLANET_HEIGHT;
                halfBodyWidth = width / 2;
                halfBodyHeight = height / 2;
                break;
            case Constant.ENT_STATION:
                width = Constant.MAP_STATION_WIDTH;
                height = Constant.MAP_STATION_HEIGHT;
                halfBodyWidth = width / 2;
                halfBodyHeight = height / 2;
                break;
            default:
                DrawApi.DrawText(Text.GetText("invalid"), GameState.midScreenX, GameState.midScreenY);
                break;
            }
            switch (inEntity.type)
            {
                case Constant.ENT_ROCKS:
                case Constant.ENT_STATION:
                    {
                        // The map's top-left corner is placed so that the middle tile lands under
                        // the ship at screen centre when bodyPosX and bodyPosY are 0; the map then
                        // moves opposite to the ship.
                        int startX = 0 - GameState.bodyPosX + GameState.midScreenX - halfBodyWidth;
                        int startY = 0 - GameState.bodyPosY + GameState.midScreenY - halfBodyHeight;
                        for (int x = 0; x < width; x++)
                        {
                            for (int y = 0; y < height; y++)
                            {
                                DrawApi.DrawTile(inEntity.map[x, y], startX + x, startY + y, mirrored);
                            }
                        }
                        break;
                    }
                case Constant.ENT_MOON:
                case Constant.ENT_PLANET:
                    {
                        int startX = 0 - GameState.bodyPosX + GameState.midScreenX - halfBodyWidth;
                        int startY = 0 - GameState.bodyPosY + GameState.midScreenY - halfBodyHeight;
                        // The shading band is the half of the map centred on the column matching
                        // the orbital angle. With width 40 and angle 0 these bounds are -10 and
                        // 10, so columns 0 to 9 fall inside directly and columns 31 to 39 through
                        // the wrap test below.
                        int wrappedLowX = (int)((inEntity.angle - 90) / 360.0f * width);
                        int wrappedHighX = (int)((inEntity.angle + 90) / 360.0f * width);
                        // Only one face, half the map width, is drawn; side selects the right half
                        // through behindX.
                        for (int x = 0; x < halfBodyWidth; x++)
                        {
                            int behindX = x + (GameState.side ? halfBodyWidth : 0);
                            for (int y = 0; y < height; y++)
                            {
                                byte tile = inEntity.map[behindX, y];
                                int screenX = startX + x;
                                int screenY = startY + y;
                                // The second and third tests cover a band that crosses the map's
                                // right or left edge, as with the negative low bound in the angle
                                // 0 example.
                                bool shaded = mirrored && ((behindX > wrappedLowX && behindX < wrappedHighX) || behindX > width + wrappedLowX || behindX < wrappedHighX - width);
                                DrawApi.DrawTile(tile, screenX, screenY, shaded);
                            }
                        }
                        break;
                    }
                default:
                    DrawApi.DrawText(Text.GetText("invalid"), GameState.midScreenX, GameState.midScreenY);
                    break;
            }
        }

        private static void DrawEntities()
        {
            // The ship arrow stays fixed at screen centre while the body scrolls beneath it.
            DrawApi.DrawCharacter(Colour.WHITE, DrawApi.GetArrow4(GameState.shipDirection), GameState.midScreenX, GameState.midScreenY);
            // Tick marks on the four screen edges line up with the centre row and column.
            DrawApi.DrawCharacter(Colour.WHITE, '├', 0, GameState.midScreenY);
            DrawApi.DrawCharacter(Colour.WHITE, '┤', (GameState.screenWidth - 1), GameState.midScreenY);
            DrawApi.DrawCharacter(Colour.WHITE, '┬', GameState.midScreenX, 0);
            DrawApi.DrawCharacter(Colour.WHITE, '┴', GameState.midScreenX, GameState.screenHeight - 1);
        }

        private static void DrawUi()
        {
            DrawApi.DrawText(GameState.systems[GameState.inSystem].entities[GameState.inEntity].name, 0, 0);
            DrawApi.DrawBox(Colour.GOLD, 0, GameState.screenHeight - 9, 16, GameState.screenHeight);
            // The mine and zoom-out hints are hidden during a mining countdown, when
            // BodyProcessing ignores those keys.
            if (GameState.mineTick == 0)
            {
                if (GameState.overTile >= Constant.TIL_SILITZ && GameState.overTile <= Constant.TIL_CALCYGEN)
                {
                    DrawApi.DrawText(Text.GetText("mine"), 1, GameState.screenHeight - 8, 2);
                }
                DrawApi.DrawText(Text.GetText("zoomOut"), 1, GameState.screenHeight - 6, 5);
            }
            DrawApi.DrawText(Text.GetText("music"), 1, GameState.screenHeight - 4, 7);
            DrawApi.DrawText(Text.GetText("quit"), 1, GameState.screenHeight - 2, 0);
            // Shows the name of whatever tile is under the ship, including tile 0 when the ship is
            // off the map.
            DrawApi.DrawButton(Text.GetTileName(GameState.overTile), Colour.BLUE, 18, GameState.screenHeight - 3);
        }
    }
}

/*
 * Drives the whole game frame by frame through the Play helper, as a player would, and checks both
 * GameState and the characters and colours left in the screen buffer. The tests share the static
 * GameState, so each one first sets the fields it depends on, mostly through Play.Cosmos and
 * Play.Enter, and only then builds a Play. The "game" collection runs them in a temporary working
 * directory, where the cosmos file is written and deleted. Keys mostly go through Press, one frame
 * held and one free, so keyLock is clear before the next press.
 */
using System.IO;
using Xunit;

namespace Startron.Tests
{
    [Collection("game")]
    public class JobTests
    {
        [Fact]
        public void Menu_DrawsItsButtons_WithPlayGreyedWithoutACosmos()
        {
            // With no cosmos file and no flag set, Play is greyed out: the cell at column 56, row
            // 51 gets a dark grey background, which the next test sees turn gold once a cosmos
            // exists.
            File.Delete(Play.CosmosFile);
            GameState.mode = Constant.MODE_MENU;
            GameState.cosmosExists = false;
            GameState.cosmosError = false;
            Play play = new Play();

            play.Frame();

            string screen = Play.ScreenText();
            Assert.Contains("Startron", screen);
            Assert.Contains("Generate cosmos", screen);
            Assert.Contains("Play", screen);
            Assert.Contains("Quit", screen);
            Assert.Equal(Colour.DARK_GREY, Play.Screen()[56, 51].BackColour);
        }

        [Fact]
        public void Generate_WritesACosmosOfTwoWayLinks_AndMakesPlayAvailable()
        {
            File.Delete(Play.CosmosFile);
            GameState.mode = Constant.MODE_MENU;
            GameState.cosmosExists = false;
            Play play = new Play();

            play.Press(input => input.gKey = true);
            // Generation spans many frames, so frames keep being drawn for up to a minute until
            // cosmosExists is set.
            play.WaitFor(() => GameState.cosmosExists, 60000);

            Assert.True(File.Exists(Play.CosmosFile));
            Assert.Equal(Colour.GOLD, Play.Screen()[56, 51].BackColour);
            Assert.True(GameUtil.LoadCosmos("abnab_cluster"));
            Assert.True(GameState.systemCount > 1);
            // Links must go both ways: a negative index means no neighbour, and otherwise the
            // neighbour points back, so system 3 with n = 7 needs systems[7].s == 3.
            for (int i = 0; i < GameState.systemCount; i++)
            {
                System system = GameState.systems[i];
                Assert.True(system.n < 0 || GameState.systems[system.n].s == i);
                Assert.True(system.s < 0 || GameState.systems[system.s].n == i);
                Assert.True(system.e < 0 || GameState.systems[system.e].w == i);
                Assert.True(system.w < 0 || GameState.systems[system.w].e == i);
            }
        }

        [Fact]
        public void Play_LoadsTheCosmosOntoTheMapAtSystemZero_AndReportsACorruptFile()
        {
            Play.Cosmos();
            // The two-system cosmos is written to disk and then dropped from memory, with inSystem
            // and location moved away, so the checks can only pass if P loads the file and resets
            // the ship to system 0 on the cosmos map.
            GameUtil.SaveCosmos(GameState.systems, "abnab_cluster");
            GameState.systems = null;
            GameState.inSystem = 1;
            GameState.location = Constant.LOC_BODY;
            GameState.mode = Constant.MODE_MENU;
            GameState.cosmosExists = true;
            Play play = new Play();

            play.Press(input => input.pKey = true);

            Assert.Equal(Constant.MODE_GAME, GameState.mode);
            Assert.Equal(Constant.LOC_COSMOS, GameState.location);
            Assert.Equal(0, GameState.inSystem);
            Assert.Contains("☼ Home", Play.ScreenText());

            // A one-line file that the loader rejects: P must then leave the game on the menu and
            // show the error text.
            File.WriteAllText(Play.CosmosFile, "system:Broken,2\n");
            GameState.mode = Constant.MODE_MENU;
            GameState.cosmosExists = true;
            play.Press(input => input.pKey = true);

            Assert.Equal(Constant.MODE_MENU, GameState.mode);
            Assert.Contains("Missing or corrupt cosmos file", Play.ScreenText());
        }

        [Fact]
        public void Quit_OnTheMenu_WithQOrEscape_EndsTheProgram()
        {
            QAndEscapeEachLeave(Constant.MODE_MENU, Constant.MODE_EXIT);
        }

        [Fact]
        public void CosmosMap_ArrowPicksTheLinkedSystem_OnlyOnceBeforeArriving_ShipTravels_AndIEntersIt()
        {
            Play.Cosmos();
            Play.Enter(Constant.LOC_COSMOS);
            Play play = new Play();
            play.WaitFor(() => GameState.systemAvailable);

            // Up and down are held in the same frame, and the chosen system is 1, North, which
            // Home links as its n neighbour.
            play.Press(input => { input.upKey = true; input.downKey = true; });
            Assert.Equal(1, GameState.inSystem);
            // North sits at y -3, so arrival shows as cosmosPosY reaching -3 with systemAvailable
            // set again.
            play.WaitFor(() => GameState.cosmosPosY == -3 && GameState.systemAvailable);
            Assert.Equal(Constant.NORTH, GameState.shipDirection);
            Assert.Contains("North", Play.ScreenText());

            play.Press(input => input.iKey = true);
            Assert.Equal(Constant.LOC_SYSTEM, GameState.location);
        }

        [Fact]
        public void SystemView_SelectsFliesToAndLandsOnABody_AndOLeaves()
        {
            // Giant sits at distance 60, angle 90, and Rocks at distance 0, angle 0, with the ship
            // starting at systemPosY 20.
            Play.Cosmos(new Entity("Giant", Constant.ENT_GAS_GIANT, 60, 90), new Entity("Rocks", Constant.ENT_ROCKS, 0, 0));
            Play.Enter(Constant.LOC_SYSTEM);
            GameState.systemPosY = 20;
            Play play = new Play();

            // Down selects entity 0 and up selects entity 1, checked after each press.
            play.Press(input => input.downKey = true);
            Assert.Equal(0, GameState.targetEntity);
            play.Press(input => input.upKey = true);
            Assert.Equal(1, GameState.targetEntity);

            // G makes the target the current entity and flies toward it; the Zoom in text appears
            // only once bodyAvailable is set.
            play.Press(input => input.gKey = true);
            Assert.Equal(1, GameState.inEntity);
            play.WaitFor(() => GameState.bodyAvailable);
            Assert.Contains("Zoom in", Play.ScreenText());
            play.Press(input => input.iKey = true);
            Assert.Equal(Constant.LOC_BODY, GameState.location);

            // The location is put back by hand so that O is tested from the system view, from
            // which it leads to the cosmos map.
            GameState.location = Constant.LOC_SYSTEM;
            play.Press(input => input.oKey = true);
            Assert.Equal(Constant.LOC_COSMOS, GameState.location);
        }

        [Fact]
        public void LandedView_WalkingNamesTheTile_AndMiningFillsTheCargo()
        {
            Entity rocks = new Entity("Rocks", Constant.ENT_ROCKS, 0, 0);
            // The Silitz tile sits where the ship stands after one step east, at bodyPosX 1, so
            // the status line names it.
            rocks.map[33, 16] = Constant.TIL_SILITZ;
            Play.Cosmos(rocks);
            Play.Enter(Constant.LOC_BODY, 0);
            Play play = new Play();

            play.Press(input => input.rightKey = true);
            Assert.Equal(1, GameState.bodyPosX);
            Assert.Equal(Constant.EAST, GameState.shipDirection);
            Assert.Contains("Material: Silitz", Play.ScreenText());

            play.Press(input => input.nKey = true);
            // Mining runs on a timer; once mineTick is back at 0, slot 0 holds one unit of the
            // Silitz resource.
            play.WaitFor(() => GameState.mineTick == 0, 5000);
            Assert.Equal(Constant.RES_SILITZ, GameState.inventory[0, 0]);
            Assert.Equal(1, GameState.inventory[0, 1]);
        }

        [Fact]
        public void LandedView_FTurnsAMoon_DockOpensTheStation_AndOLeaves()
        {
            Entity moon = new Entity("Moon", Constant.ENT_MOON, 0, 0);
            Entity station = new Entity("Port", Constant.ENT_STATION, 0, 0);
            station.map[0, 15] = Constant.TIL_DOCK;
            Play.Cosmos(moon, station);
            Play.Enter(Constant.LOC_BODY, 0);
            Play play = new Play();

            play.Press(input => input.fKey = true);
            Assert.True(GameState.side);

            // Enter sets side to false, and F on the station leaves it false. At bodyPosX -16,
            // bodyPosY 7 the station's dock tile is under the ship, so G opens the station view,
            // whose box shows the name Port.
            Play.Enter(Constant.LOC_BODY, 1);
            GameState.bodyPosX = -16;
            GameState.bodyPosY = 7;
            play.Press(input => input.fKey = true);
            Assert.False(GameState.side);
            play.Press(input => input.gKey = true);
            Assert.Equal(Constant.PERS_STATION, GameState.perspective);
            Assert.Contains("Port", Play.ScreenText());

            // O from the overview perspective leaves the body for the system view.
            GameState.perspective = Constant.PERS_OVERVIEW;
            play.Press(input => input.oKey = true);
            Assert.Equal(Constant.LOC_SYSTEM, GameState.location);
        }

        [Fact]
        public void ShipViews_SwitchWithTheirKeys_AndTheCargoBayListsTheCargo()
        {
            // Each row is a starting view, a key and the view it must lead to; keys are stored as
            // the byte codes of their letters so they fit the byte table.
            byte b = (byte)'b', c = (byte)'c', e = (byte)'e', v = (byte)'v';
            byte[,] switches =
            {
                { Constant.PERS_OVERVIEW, b, Constant.PERS_BRIDGE }, { Constant.PERS_OVERVIEW, c, Constant.PERS_CARGO_BAY }, { Constant.PERS_OVERVIEW, e, Constant.PERS_ENGINEERING },
                { Constant.PERS_BRIDGE, c, Constant.PERS_CARGO_BAY }, { Constant.PERS_BRIDGE, e, Constant.PERS_ENGINEERING }, { Constant.PERS_BRIDGE, v, Constant.PERS_OVERVIEW },
                { Constant.PERS_CARGO_BAY, b, Constant.PERS_BRIDGE }, { Constant.PERS_CARGO_BAY, e, Constant.PERS_ENGINEERING }, { Constant.PERS_CARGO_BAY, v, Constant.PERS_OVERVIEW },
                { Constant.PERS_ENGINEERING, b, Constant.PERS_BRIDGE }, { Constant.PERS_ENGINEERING, c, Constant.PERS_CARGO_BAY }, { Constant.PERS_ENGINEERING, v, Constant.PERS_OVERVIEW },
                { Constant.PERS_STATION, b, Constant.PERS_BRIDGE }, { Constant.PERS_STATION, c, Constant.PERS_CARGO_BAY }, { Constant.PERS_STATION, e, Constant.PERS_ENGINEERING }, { Constant.PERS_STATION, v, Constant.PERS_OVERVIEW },
            };
            Play.Cosmos(new Entity("Port", Constant.ENT_STATION, 0, 0));
            Play.Enter(Constant.LOC_BODY, 0);
            Play play = new Play();

            // Each row sets exactly one of the four view keys and clears the others, so the view
            // reached comes from that key alone. The table covers each ship view with every key
            // but its own, and the station view with all four.
            for (int i = 0; i < switches.GetLength(0); i++)
            {
                GameState.perspective = switches[i, 0];
                byte key = switches[i, 1];
                play.Press(input =>
                {
                    input.bKey = key == b;
                    input.cKey = key == c;
                    input.eKey = key == e;
                    input.vKey = key == v;
                });
                Assert.Equal(switches[i, 2], GameState.perspective);
            }

            // Two gives of the same resource stack into one slot, listed with its count.
            Inventory.Give(Constant.RES_SILITZ);
            Inventory.Give(Constant.RES_SILITZ);
            GameState.perspective = Constant.PERS_CARGO_BAY;
            play.Frame();
            Assert.Contains("Silitz crystal (x2)", Play.ScreenText());
        }

        [Fact]
        public void Music_MTogglesThePlayerAndTheNote()
        {
            Play.Cosmos();
            Play.Enter(Constant.LOC_COSMOS);
            GameState.lastPlayMusic = false;
            Play play = new Play();
            // Reflection reads the game's private player field so its state can be checked.
            WMPLib.WindowsMediaPlayer music = (WMPLib.WindowsMediaPlayer)typeof(Game).GetField("music", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance).GetValue(play.game);

            // With lastPlayMusic false and music on, the first frame starts a looping player and
            // puts ♫ in the top-right cell, column 119, row 0.
            play.Frame();
            Assert.True(music.controls.playing);
            Assert.True(music.settings.loop);
            Assert.Equal('♫', Play.Screen()[119, 0].Character);

            // M turns music off, stops the player and clears the note; the second M starts them
            // again.
            play.Press(input => input.mKey = true);
            Assert.False(GameState.playMusic);
            Assert.False(music.controls.playing);
            Assert.NotEqual('♫', Play.Screen()[119, 0].Character);

            play.Press(input => input.mKey = true);
            Assert.True(music.controls.playing);
            Assert.Equal('♫', Play.Screen()[119, 0].Character);
        }

        [Fact]
        public void BackToMenu_WithQOrEscapeWhilePlaying()
        {
            Play.Cosmos();
            Play.Enter(Constant.LOC_COSMOS);

            QAndEscapeEachLeave(Constant.MODE_GAME, Constant.MODE_MENU);
        }

        /// <summary>
        /// Runs one frame with Q and then one with Escape, each from the given mode, and checks the
        /// mode each leads to.
        /// </summary>
        private static void QAndEscapeEachLeave(byte from, byte to)
        {
            Play play = new Play();
            foreach (bool escape in new[] { false, true })
            {
                // Mode and keyLock are reset before each key, because the previous key's frame
                // changed the mode and could leave the lock set; a single Frame is used, not
                // Press.
                GameState.mode = from;
                GameState.keyLock = false;
                play.Frame(input => { input.qKey = !escape; input.escapeKey = escape; });
                Assert.Equal(to, GameState.mode);
            }
        }
    }
}

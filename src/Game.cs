/*
 * Runs one frame of game logic and drawing against the shared GameState. Process takes the input
 * lock, updates the music, then dispatches on mode and, during play, on both location and
 * perspective. Afterwards it records whether a command key was pressed and clears the input. Draw
 * picks the screen for the same state. The constructor sets the screen size, music source and four
 * scenes before the first frame.
 */
using System;
using System.Threading;
using WMPLib;

namespace Startron
{
    class Game
    {
        // Audio
        private readonly WindowsMediaPlayer music;

        // Constructor
        public Game(short screenWidth, short screenHeight)
        {
            GameState.screenWidth = screenWidth;
            GameState.screenHeight = screenHeight;
            GameState.midScreenX = (short)(GameState.screenWidth / 2);
            GameState.midScreenY = (short)(GameState.screenHeight / 2);
            GameState.playMusic = true;

            music = new WindowsMediaPlayer();
            music.URL = Constant.RESOURCE_PATH + Constant.MUSIC_NAME + Constant.FILE_EXTENSION_MUSIC;

            GameState.bridgeScene = GameUtil.LoadScene("bridge");
            GameState.cargoBayScene = GameUtil.LoadScene("cargoBay");
            GameState.engineeringScene = GameUtil.LoadScene("engineering");
            GameState.stationScene = GameUtil.LoadScene("station");
        }

        // Logic processing
        public void Process(Input input)
        {
            // Locks the same object that Input.Update locks with lock (this). The key thread
            // therefore blocks until Monitor.Exit, and the flags read here and cleared by Reset
            // below form one consistent set.
            Monitor.Enter(input);
            ProcessGeneral();

            switch (GameState.mode)
            {
                case Constant.MODE_MENU:
                    MenuProcessing.Process(input);
                    break;
                case Constant.MODE_GAME:
                    // In play mode two processors run each frame: first the one for the location,
                    // then the one for the perspective, both reading the same input.
                    ProcessGeneralGameplay(input);

                    switch (GameState.location)
                    {
                        case Constant.LOC_COSMOS:
                            CosmosProcessing.Process(input);
                            break;
                        case Constant.LOC_SYSTEM:
                            SystemProcessing.Process(input);
                            break;
                        case Constant.LOC_BODY:
                            BodyProcessing.Process(input);
                            break;
                    }

                    switch (GameState.perspective)
                    {
                        case Constant.PERS_OVERVIEW:
                            OverviewProcessing.Process(input);
                            break;
                        case Constant.PERS_BRIDGE:
                            BridgeProcessing.Process(input);
                            break;
                        case Constant.PERS_CARGO_BAY:
                            CargoBayProcessing.Process(input);
                            break;
                        case Constant.PERS_ENGINEERING:
                            EngineeringProcessing.Process(input);
                            break;
                        case Constant.PERS_STATION:
                            StationProcessing.Process(input);
                            break;
                    }
                    break;
            }

            // Records whether any listed command key was pressed this frame. On the next frame
            // ProcessGeneralGameplay ignores M, Escape and Q while this is set, so a key flagged
            // in consecutive frames acts only once. Arrow keys, Space and N are not part of it.
            GameState.keyLock = input.bKey || input.cKey || input.eKey || input.fKey || input.gKey || input.iKey || input.mKey || input.oKey || input.pKey || input.qKey || input.vKey || input.enterKey || input.escapeKey;
            // Clearing inside the lock means a key that arrives during processing waits for the
            // lock and is set for the next frame instead of being lost.
            input.Reset();
            Monitor.Exit(input);
        }

        // Drawing
        public void Draw()
        {
            switch (GameState.mode)
            {
                case Constant.MODE_MENU:
                    MenuRendering.Draw();
                    break;
                case Constant.MODE_GAME:
                    switch (GameState.perspective)
                    {
                        // The overview draws the location's scene first and the overview layer
                        // after it. The other perspectives draw only their own screen.
                        case Constant.PERS_OVERVIEW:
                            switch (GameState.location)
                            {
                                case Constant.LOC_COSMOS:
                                    CosmosRendering.Draw();
                                    break;
                                case Constant.LOC_SYSTEM:
                                    SystemRendering.Draw();
                                    break;
                                case Constant.LOC_BODY:
                                    BodyRendering.Draw();
                                    break;
                            }

                            OverviewRendering.Draw();
                            break;
                        case Constant.PERS_BRIDGE:
                            BridgeRendering.Draw();
                            break;
                        case Constant.PERS_CARGO_BAY:
                            CargoBayRendering.Draw();
                            break;
                        case Constant.PERS_ENGINEERING:
                            EngineeringRendering.Draw();
                            break;
                        case Constant.PERS_STATION:
                            StationRendering.Draw();
                            break;
                    }
                    break;
            }

            // The note symbol goes in the top-right cell (x = screenWidth - 1, y = 0) and is drawn
            // after everything else in the frame.
            if (GameState.playMusic)
                DrawApi.DrawCharacter(Colour.WHITE, Colour.BLACK, '♫', GameState.screenWidth - 1, 0);
        }

        // Private functions
        private void ProcessGeneral()
        {
            // Acts only when playMusic differs from the last applied value. lastPlayMusic starts
            // false and the constructor sets playMusic true, so the first frame starts the music.
            if (GameState.playMusic != GameState.lastPlayMusic)
            {
                try
                {
                    if (GameState.playMusic)
                    {
                        music.settings.setMode("loop", true);
                        music.controls.play();
                    }
                    else
                    {
                        music.controls.stop();
                    }
                }
                catch (Exception) { }

                // Updated even when the player call threw, so a failing call is not retried every
                // frame.
                GameState.lastPlayMusic = GameState.playMusic;
            }
        }

        private void ProcessGeneralGameplay(Input input)
        {
            if (!GameState.keyLock)
            {
                // The toggle takes effect on the next frame, because ProcessGeneral already ran
                // earlier in this one.
                if (input.mKey)
                    GameState.playMusic = !GameState.playMusic;

                // Escape and Q only switch to the menu mode; they do not end the program.
                if (input.escapeKey || input.qKey)
                    GameState.mode = Constant.MODE_MENU;
            }
        }
    }
}

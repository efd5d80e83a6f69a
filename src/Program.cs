/*
 * Entry point. Sets up the console, starts the key-reading task, then runs process, wipe, draw and
 * render in that order each frame until the mode becomes MODE_EXIT.
 */
using System;
using System.Threading.Tasks;

namespace Startron
{
    class Program
    {
        // Fields
        static Input input;

        static Game game;

        static void Main(string[] arguments)
        {
            // Define stuff
            ConsoleUtil.SetupConsole(Text.GetText("title"), Constant.SCREEN_WIDTH, Constant.SCREEN_HEIGHT, Constant.SCREEN_X, Constant.SCREEN_Y);

            game = new Game(Constant.SCREEN_WIDTH, Constant.SCREEN_HEIGHT);
            input = new Input();

            // Start input thread
            Task t = new Task(() =>
            {
                input.Update(GameState.mode);
            });

            t.Start();


            // Game loop
            DrawApi.CreateScreen(Constant.SCREEN_WIDTH, Constant.SCREEN_HEIGHT);

            while (GameState.mode != Constant.MODE_EXIT)
            {
                game.Process(input);

                DrawApi.WipeScreen();
                game.Draw();
                DrawApi.Render();
            }

            // global:: is needed because the class named System in this namespace hides the System
            // namespace. Environment.Exit ends the process even though the input task is still
            // blocked in ReadKey.
            global::System.Environment.Exit(0);
        }
    }
}

using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Startron.Tests
{
    /// <summary>
    /// Runs every test in a temporary working directory, where the game writes its cosmos file.
    /// </summary>
    public class WorkingDirectory : IDisposable
    {
        private readonly string previous = Directory.GetCurrentDirectory();
        private readonly string temporary = Directory.CreateTempSubdirectory("startron").FullName;

        public WorkingDirectory()
        {
            Directory.SetCurrentDirectory(temporary);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(previous);
            Directory.Delete(temporary, true);
        }
    }

    [CollectionDefinition("game")]
    public class GameCollection : ICollectionFixture<WorkingDirectory> { }

    /// <summary>
    /// Drives the game as Program does: Process with an Input, then WipeScreen and Draw.
    /// </summary>
    internal class Play
    {
        public const string CosmosFile = "abnab_cluster.cms";

        public readonly Game game;

        public Play()
        {
            game = new Game(120, 60);
            DrawApi.CreateScreen(120, 60);
            GameState.keyLock = false;
        }

        public void Frame(Action<Input> keys = null)
        {
            Input input = new Input();
            keys?.Invoke(input);
            game.Process(input);
            DrawApi.WipeScreen();
            game.Draw();
        }

        /// <summary>
        /// One frame with the keys down, then one without, so keyLock is free again.
        /// </summary>
        public void Press(Action<Input> keys)
        {
            Frame(keys);
            Frame();
        }

        public void WaitFor(Func<bool> done, int milliseconds = 10000)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(clock.ElapsedMilliseconds < milliseconds, "timed out");
                Frame();
                Thread.Sleep(5);
            }
        }

        public static ConsoleUtil.ColouredChar[,] Screen()
        {
            return (ConsoleUtil.ColouredChar[,])typeof(DrawApi).GetField("screen", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        public static string ScreenText()
        {
            ConsoleUtil.ColouredChar[,] screen = Screen();
            StringBuilder text = new StringBuilder();
            for (int y = 0; y < 60; y++)
            {
                for (int x = 0; x < 120; x++)
                    text.Append(screen[x, y].Character);
                text.Append('\n');
            }
            return text.ToString();
        }

        /// <summary>
        /// Two linked systems, North above Home; Home holds the given entities.
        /// </summary>
        public static void Cosmos(params Entity[] entities)
        {
            System home = new System("Home", Constant.SYS_YELLOW_SUN, 0, 0);
            System north = new System("North", Constant.SYS_RED_SUN, 0, -3);
            home.n = 1;
            north.s = 0;
            home.entities = entities;
            north.entities = new Entity[0];
            GameState.systems = new[] { home, north };
            GameState.systemCount = 2;
        }

        /// <summary>
        /// Puts the ship in Home, at the given location and entity, as a fresh game would.
        /// </summary>
        public static void Enter(byte location, int entity = -1)
        {
            GameState.mode = Constant.MODE_GAME;
            GameState.location = location;
            GameState.perspective = Constant.PERS_OVERVIEW;
            GameState.inSystem = 0;
            GameState.inEntity = entity;
            GameState.targetEntity = entity;
            GameState.cosmosPosX = GameState.cosmosPosY = 0;
            GameState.systemPosX = GameState.systemPosY = 0;
            GameState.bodyPosX = GameState.bodyPosY = 0;
            GameState.side = false;
            GameState.systemAvailable = GameState.bodyAvailable = false;
            GameState.mineTick = 0;
            GameState.inventory = new byte[32, 2];
        }
    }
}

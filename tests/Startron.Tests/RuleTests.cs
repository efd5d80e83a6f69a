/*
 * Checks single game rules outside the full play flow: the cosmos file round trip, a missing file,
 * inventory stacking, the tile-to-resource mapping, when landing is offered, which face of a
 * two-sided body is read, and the key lock. Most tests set GameState directly and then run one or
 * a few frames.
 */
using System.IO;
using Xunit;

namespace Startron.Tests
{
    [Collection("game")]
    public class RuleTests
    {
        [Fact]
        public void CosmosFile_RoundTripsSystemsEntitiesAndMaps()
        {
            Entity rocks = new Entity("Rocks", Constant.ENT_ROCKS, 50, 120);
            // Tiles at scattered cells, including x 255 on the planet, are compared cell by cell
            // below, so whole maps must survive the round trip.
            rocks.map[3, 7] = Constant.TIL_SILITZ;
            rocks.map[63, 31] = Constant.TIL_CALCYGEN;
            Entity planet = new Entity("Home 1", Constant.ENT_PLANET, 90, 30);
            planet.map[255, 0] = Constant.TIL_SOIL;
            Play.Cosmos(rocks, new Entity("Giant", Constant.ENT_GAS_GIANT, 70, 200), planet);
            System[] saved = GameState.systems;

            // The array ends in a null, and loading reports two systems, so the null is not
            // written as a system.
            GameUtil.SaveCosmos(new[] { saved[0], saved[1], null }, "abnab_cluster");

            Assert.True(GameUtil.LoadCosmos("abnab_cluster"));
            Assert.Equal(2, GameState.systemCount);
            for (int i = 0; i < 2; i++)
            {
                System expected = saved[i], loaded = GameState.systems[i];
                Assert.Equal((expected.name, expected.type, expected.x, expected.y), (loaded.name, loaded.type, loaded.x, loaded.y));
                Assert.Equal((expected.n, expected.s, expected.e, expected.w), (loaded.n, loaded.s, loaded.e, loaded.w));
                Assert.Equal(expected.entities.Length, loaded.entities.Length);
                for (int j = 0; j < expected.entities.Length; j++)
                {
                    Entity before = expected.entities[j], after = loaded.entities[j];
                    Assert.Equal((before.name, before.type, before.distance, before.angle), (after.name, after.type, after.distance, after.angle));
                    Assert.Equal(before.map, after.map);
                }
            }
        }

        [Fact]
        public void LoadCosmos_FailsOnAMissingFile()
        {
            File.Delete(Play.CosmosFile);

            Assert.False(GameUtil.LoadCosmos("abnab_cluster"));
        }

        [Fact]
        public void InventoryGive_StacksAResource_AndTakesANewSlotForAnother()
        {
            GameState.inventory = new byte[32, 2];

            // Cobron, Ird, Cobron gives Cobron x2 in slot 0 and Ird x1 in slot 1, and slot 2 stays
            // empty with resource 0.
            Inventory.Give(Constant.RES_COBRON);
            Inventory.Give(Constant.RES_IRD);
            Inventory.Give(Constant.RES_COBRON);

            byte[,] slots = GameState.inventory;
            Assert.Equal(new byte[] { Constant.RES_COBRON, 2, Constant.RES_IRD, 1, 0 }, new[] { slots[0, 0], slots[0, 1], slots[1, 0], slots[1, 1], slots[2, 0] });
        }

        [Fact]
        public void MinedTiles_GiveTheResourceOfTheirMaterial()
        {
            // Assumes the tile codes from Silitz to Calcygen are consecutive. A tile named
            // "Material: Silitz" must give a resource whose name starts with "Silitz ", such as
            // "Silitz crystal".
            for (byte tile = Constant.TIL_SILITZ; tile <= Constant.TIL_CALCYGEN; tile++)
            {
                string material = Text.GetTileName(tile).Substring("Material: ".Length);

                Assert.StartsWith(material + " ", Text.GetResourceName(GameUtil.GetResourceFromTile(tile)));
            }
        }

        [Fact]
        public void Landing_IsOfferedOnlyForALandableBodyInRange()
        {
            // The gas giant sits at distance 0 and the moon at distance 100; for each one
            // bodyAvailable is forced on and must be cleared within two seconds.
            Play.Cosmos(new Entity("Giant", Constant.ENT_GAS_GIANT, 0, 0), new Entity("Moon", Constant.ENT_MOON, 100, 90));
            Play play = new Play();

            Play.Enter(Constant.LOC_SYSTEM, 0);
            GameState.bodyAvailable = true;
            play.WaitFor(() => !GameState.bodyAvailable, 2000);

            Play.Enter(Constant.LOC_SYSTEM, 1);
            GameState.bodyAvailable = true;
            play.WaitFor(() => !GameState.bodyAvailable, 2000);
            // The moon's flag must have dropped while the ship's x is still below 90, short of the
            // moon.
            Assert.True(GameState.systemPosX < 90);
        }

        [Fact]
        public void TwoSidedBody_ReadsOnlyTheTileOfTheFaceShown()
        {
            Entity moon = new Entity("Moon", Constant.ENT_MOON, 0, 0);
            moon.map[5, 16] = Constant.TIL_SILITZ;
            moon.map[69, 16] = Constant.TIL_ROCK;
            Play.Cosmos(moon);
            Play.Enter(Constant.LOC_BODY, 0);
            Play play = new Play();

            // At bodyPosX -59 the front face reads map[5, 16], and at bodyPosX 5 the same face
            // reads 0.
            GameState.bodyPosX = -59;
            play.Frame();
            Assert.Equal(Constant.TIL_SILITZ, GameState.overTile);

            GameState.bodyPosX = 5;
            play.Frame();
            Assert.Equal(0, GameState.overTile);

            // Flipping side at the same position reads map[69, 16], 64 columns further along, so
            // only the tile of the face shown counts.
            GameState.bodyPosX = -59;
            GameState.side = true;
            play.Frame();
            Assert.Equal(Constant.TIL_ROCK, GameState.overTile);
        }

        [Fact]
        public void KeyLock_StopsAHeldCommandKeyFromFiringTwice()
        {
            Play.Cosmos();
            Play.Enter(Constant.LOC_COSMOS);
            Play play = new Play();

            // M held over two frames toggles music only once, turning it off; after a frame with
            // no keys, M toggles it back on.
            play.Frame(input => input.mKey = true);
            play.Frame(input => input.mKey = true);
            Assert.False(GameState.playMusic);

            play.Frame();
            play.Frame(input => input.mKey = true);
            Assert.True(GameState.playMusic);
        }
    }
}

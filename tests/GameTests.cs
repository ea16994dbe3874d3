/*
 * Drives the whole game through real frames. A fixture runs one frame so that Global, the party,
 * the inventory and the room stack are loaded. Tests then feed keyboard states through
 * Global.Update and a room's Update, as the game loop does, and read the drawing back as pixels.
 * Most battles are built off the stack; only the Run test pushes and pops the game's own rooms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using RPGEngine1._0;
using Xunit;

/// <summary>
/// One real game, run for its first frame (under Xvfb), shared by every test: the engine's
/// classes keep static state, so the tests run in one collection.
/// </summary>
public class GameFixture : IDisposable
{
    /// <summary>
    /// RunOneFrame runs LoadContent plus a first update and draw, which leaves the battle on top of
    /// the map.
    /// </summary>
    internal MainHandler game = new MainHandler();
    public GameFixture() { game.RunOneFrame(); }
    public void Dispose() { game.Dispose(); }
}

/// <summary>
/// Ties the name Game to one shared fixture, so these tests and EngineTests run one at a time
/// against one game.
/// </summary>
[CollectionDefinition("Game")]
public class GameCollection : ICollectionFixture<GameFixture> { }

[Collection("Game")]
public class GameTests
{
    /// <summary>
    /// One update of room with these keys down, as MainHandler.Update does it.
    /// </summary>
    internal static void Step(Room room, params Keys[] keys)
    {
        Global.Update(new KeyboardState(keys));
        room.Update(new GameTime());
    }

    /// <summary>
    /// Each key pressed and let go.
    /// </summary>
    internal static void Press(Room room, params Keys[] keys)
    {
        // The empty step between keys lets the next press of the same key count as just pressed.
        foreach (Keys key in keys)
        {
            Step(room, key);
            Step(room);
        }
    }

    /// <summary>
    /// What draw puts on an 800x600 target, row by row.
    /// </summary>
    internal static Color[] Render(Action draw)
    {
        RenderTarget2D target = new RenderTarget2D(Global.graphics, 800, 600);
        Global.graphics.SetRenderTarget(target);
        // Clearing to transparent lets tests spot untouched pixels. The result runs row by row, so
        // pixel (x, y) is at x + y * 800.
        Global.graphics.Clear(Color.Transparent);
        draw();
        Global.graphics.SetRenderTarget(null);
        Color[] pixels = new Color[800 * 600];
        target.GetData(pixels);
        target.Dispose();
        return pixels;
    }

    /// <summary>
    /// The battle is loaded but not pushed, so the game's stack is left alone.
    /// </summary>
    static BattleHandler NewBattle()
    {
        BattleHandler battle = new BattleHandler(new List<Monster>());
        battle.LoadContent();
        return battle;
    }

    [Fact]
    public void StartOpensTheBattleOverTheMapWithPartyAndInventory()
    {
        BattleHandler battle = Assert.IsType<BattleHandler>(MainHandler.rooms.Peek());
        Assert.Equal(new[] { "Fire Bird", "Fire Bird 2" }, battle.monsters.Select(m => m.name));
        // A stack enumerates from the top, so element 1 is the room under the battle.
        Assert.IsType<MapHandler>(MainHandler.rooms.ElementAt(1));
        Assert.Equal(2, PartyHandler.NumberOfMembers);
        Assert.Equal(8, InventoryHandler.items.Count);
    }

    [Fact]
    public void FightHurtsTheChosenMonsterUntilItIsNoLongerDrawn()
    {
        BattleHandler battle = NewBattle();
        // Fight, then the first monster: its health falls from 50 to 32, 18 per hit, and the
        // second monster is untouched.
        Press(battle, Keys.A, Keys.A);
        Assert.Equal(32, battle.monsters[0].health);
        Assert.Equal(50, battle.monsters[1].health);
        // The main menu has the focus again, on Fight.
        Press(battle, Keys.A, Keys.A, Keys.A, Keys.A);
        // After two more hits, 32 - 18 - 18 = -4, so health goes below zero.
        Assert.Equal(-4, battle.monsters[0].health);
        Color[] pixels = Render(() => battle.Draw(new GameTime()));
        Color background = pixels[400 + 200 * 800];
        // The dead monster's spot shows only background, while the living one's does not.
        Assert.Equal(background, pixels[266 + 200 * 800]);
        Assert.NotEqual(background, pixels[533 + 200 * 800]);
    }

    [Fact]
    public void MagicLeadsThroughASpellToTheEnemyMenu()
    {
        BattleHandler battle = NewBattle();
        Press(battle, Keys.Down, Keys.A, Keys.A, Keys.Down, Keys.A);
        Assert.Equal(50, battle.monsters[0].health);
        Assert.Equal(32, battle.monsters[1].health);
        Press(battle, Keys.A, Keys.A);
        Assert.Equal(32, battle.monsters[0].health);
    }

    [Fact]
    public void ItemOpensTheInventoryGridAndAClosesIt()
    {
        BattleHandler battle = NewBattle();
        Color[] closed = Render(() => battle.Draw(new GameTime()));
        Press(battle, Keys.Down, Keys.Down, Keys.Down, Keys.A);
        Color[] open = Render(() => battle.Draw(new GameTime()));
        Assert.NotEqual(closed[300 + 250 * 800], open[300 + 250 * 800]);
        // The chosen icon is drawn tinted: Right moves the tint from the first to the second.
        Press(battle, Keys.Right);
        Color[] moved = Render(() => battle.Draw(new GameTime()));
        // A pixel at 120 reappears at 165, so the next icon sits 45 pixels across.
        Assert.Equal(open[120 + 120 * 800], moved[165 + 120 * 800]);
        Assert.NotEqual(open[120 + 120 * 800], moved[120 + 120 * 800]);
        Press(battle, Keys.A);
        Assert.Equal(closed[300 + 250 * 800], Render(() => battle.Draw(new GameTime()))[300 + 250 * 800]);
        // Two A presses hit the first monster, so the battle takes keys again once the grid has
        // closed.
        Press(battle, Keys.A, Keys.A);
        Assert.Equal(32, battle.monsters[0].health);

        // A grid without the focus takes no keys, and one just opened ignores the A that opened it.
        ItemMenu grid = new ItemMenu("Test", new Rectangle(0, 0, 100, 100), Color.White);
        int selected = 0;
        grid.onSelect += (sender, e) => selected++;
        FieldInfo selectPos = typeof(ItemMenu).GetField("selectPos", BindingFlags.NonPublic | BindingFlags.Instance);
        foreach (Keys key in new[] { Keys.Right, Keys.Down, Keys.A })
        {
            Global.Update(new KeyboardState(key));
            grid.Update();
            Global.Update(new KeyboardState());
        }
        Assert.Equal(Point.Zero, selectPos.GetValue(grid));
        grid.Open();
        grid.hasFocus = true;
        Global.Update(new KeyboardState(Keys.A));
        // The last state had no keys, so A here counts as just pressed, yet nothing is selected.
        grid.Update();
        Assert.Equal(0, selected);
    }

    [Fact]
    public void RunLeavesTheBattleForTheRoomBelow()
    {
        Room below = MainHandler.rooms.Peek();
        MainHandler.AddRoom(NewBattle());
        // Up wraps from the first option to the last, and choosing it leaves the battle.
        Press(MainHandler.rooms.Peek(), Keys.Up, Keys.A);
        Assert.Same(below, MainHandler.rooms.Peek());
    }

    [Fact]
    public void OptionMenuWrapsAndRepeatsAHeldArrowOnlyAfterItsDelay()
    {
        OptionMenu menu = new OptionMenu("Test", new Rectangle(0, 0, 160, 120), Color.White,
            new List<string>() { "One", "Two", "Three" }, new Vector2(80, 16));
        menu.hasFocus = true;
        void Hold(Keys key, int updates)
        {
            // The empty state first makes each hold start as a fresh press and resets the hold
            // counters.
            Global.Update(new KeyboardState());
            for (int i = 0; i < updates; i++)
            {
                Global.Update(new KeyboardState(key));
                menu.Update();
            }
        }
        Hold(Keys.Up, 1);
        Assert.Equal(2, menu.optSelect);
        Hold(Keys.Down, 1);
        Assert.Equal(0, menu.optSelect);
        // Over 35 updates, the press moves 0 to 1. A repeat needs a held time above 30 that is a
        // multiple of 6 past 30, and the first such time is 36, so none comes.
        Hold(Keys.Down, Global.holdDelay + Global.holdRate - 1);
        Assert.Equal(1, menu.optSelect);
        // Over 36 updates, the press moves 1 to 2, and the repeat at 36 wraps to 0.
        Hold(Keys.Down, Global.holdDelay + Global.holdRate);
        Assert.Equal(0, menu.optSelect);
    }

    [Fact]
    public void PlayerWalksPlayingTheRowItFacesAndStandsOnTheMiddleFrame()
    {
        MapHandler map = new MapHandler();
        Animation animation = (Animation)typeof(Player).GetField("animation", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(map.player);
        List<int> cells = new List<int>();
        for (int i = 1; i <= 25; i++)
        {
            Step(map, Keys.Right);
            if (i % 5 == 0) { cells.Add(animation.currentCell); }
        }
        // 25 steps reach x = 62.5, which is 2.5 per step, and facing right plays row 2.
        Assert.Equal(new Vector2(62.5f, 0), map.player.position);
        Assert.Equal(2, animation.startGridVertical);
        // Sampled every fifth step, the cells bounce 1, 2, 1, 0, 1 across three cells.
        Assert.Equal(new[] { 1, 2, 1, 0, 1 }, cells);
        // An update with no keys stops the animation on its middle cell.
        Step(map);
        Assert.False(animation.playing);
        Assert.Equal(1, animation.currentCell);
    }
}

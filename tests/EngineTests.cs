/*
 * Checks the engine's parts one by one: party size, levelling and damage, the item database and
 * inventory, index and grid arithmetic, triangles, the camera, and sprite cutting, some of them by
 * rendering to pixels. The tests share the game fixture, and each one that changes the party,
 * inventory or camera puts it back before it ends.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine1._0;
using Xunit;

[Collection("Game")]
public class EngineTests
{
    [Fact]
    public void PartyTakesFourMembersWhoseStatsFollowLevelAndArmour()
    {
        // This array is kept so it can be put back at the end, after LoadContent and the five
        // knights below have changed the party.
        PartyMember[] gameParty = PartyHandler.members;
        float[] none = { 0, 0, 0 };
        // This class has three levels with experience thresholds of 10, 20 and float.MaxValue. The
        // first row (1, 2, 3) is what Endurance reads at each level, and health starts at 50.
        CharClass knight = new CharClass("Knight", new float[] { 1, 2, 3 }, none, none, none, none,
            new float[] { 10, 20, float.MaxValue }, none, new float[] { 50, 60, 70 },
            new List<string>() { "Sword" }, new List<string>() { "Heavy" });
        PartyHandler.LoadContent();
        // Five knights are offered, but the party holds four, so Knight 4 is turned away.
        for (int i = 0; i < 5; i++)
        {
            PartyHandler.AddPartyMember(new PartyMember(0, "Knight " + i, Point.Zero, knight));
        }
        Assert.Equal(4, PartyHandler.NumberOfMembers);
        Assert.True(PartyHandler.ContainsMember("Knight 3"));
        Assert.False(PartyHandler.ContainsMember("Knight 4"));

        PartyMember member = PartyHandler.members[0];
        // With 35 experience, 10 reaches level 1, 20 more reaches level 2, and 5 is left over.
        // Endurance at level 2 reads 3.
        member.AddExperience(35);
        Assert.Equal(2, member.level);
        Assert.Equal(5, member.currentXP);
        Assert.Equal(3, member.Endurance);
        Armor chest = (Armor)Database.GetItem("Iron Chestplate");
        member.currentChest = chest;
        // The hit loses the chestplate's 4 armour and the knight's 3 endurance: 20 - 4 - 3 = 13,
        // leaving 37 of 50.
        member.Hurt(20);
        Assert.Equal(50 - (20 - 4 - 3), member.currentHealth);
        // A hit weaker than armour and endurance does nothing.
        member.Hurt(5);
        Assert.Equal(50 - (20 - 4 - 3), member.currentHealth);
        Assert.True(member.CanEquipItem(chest));
        Assert.False(member.CanEquipItem(new Armor("Robe", "", Point.Zero, "chest", 1, "Cloth")));
        PartyHandler.members = gameParty;
    }

    [Fact]
    public void InventoryStartsWithTheDatabaseItemsAndTakesMore()
    {
        // LoadContent starts the inventory over with the eight database items. It is called again
        // at the end so the added key doesn't reach other tests.
        InventoryHandler.LoadContent();
        Assert.Equal(8, InventoryHandler.items.Count);
        Assert.True(InventoryHandler.HasItem("Gold Key"));
        Assert.False(InventoryHandler.HasItem("Silver Key"));
        InventoryHandler.AddItem(new SpecialItem("Silver Key", "", Point.Zero, false));
        Assert.True(InventoryHandler.HasItem("Silver Key"));
        Assert.IsType<Weapon>(Database.GetItem("Diamond Sword"));
        Assert.IsType<Food>(Database.GetItem("Minor Potion"));
        Assert.IsType<Armor>(Database.GetItem("Gold Chestplate"));
        Assert.IsType<SpecialItem>(Database.GetItem("Wooden Key"));
        // Adding to the inventory leaves the database list unchanged.
        Assert.Null(Database.GetItem("Silver Key"));
        InventoryHandler.LoadContent();
    }

    [Fact]
    public void GeometryConvertsIndexesLaysGridsAndMeasures()
    {
        // For cell (2,1) in a 4 by 3 grid, counting row by row gives 2 + 1 * 4 = 6, and counting
        // column by column gives 1 + 2 * 3 = 7. The Point overloads turn these back.
        Assert.Equal(6, Calc.arrayPos2D(2, 1, 4, 3, true));
        Assert.Equal(new Point(2, 1), Calc.arrayPos2D(6, 4, 3, true));
        Assert.Equal(7, Calc.arrayPos2D(2, 1, 4, 3, false));
        Assert.Equal(new Point(2, 1), Calc.arrayPos2D(7, 4, 3, false));
        // Cells are 40 square, start at 10,10, lie 50 apart (40 plus a 10 gap) and sit three to a
        // row. So cell 2 is at x = 10 + 2 * 50 = 110, and cell 3 starts the second row at y = 60.
        List<Rectangle> grid = Calc.createGrid(new Vector2(40, 40), new Vector2(10, 10), new Point(3, 2), 4);
        Assert.Equal(new Rectangle(110, 10, 40, 40), grid[2]);
        Assert.Equal(new Rectangle(10, 60, 40, 40), grid[3]);
        Assert.Equal(5, Calc.dist(new Point(0, 0), new Point(3, 4)));
        Assert.Equal(MathHelper.PiOver2, Calc.direction(Vector2.Zero, new Vector2(0, 5)), 4);
    }

    [Fact]
    public void TrianglesKnowTheirInsideAndTurnInEitherOrder()
    {
        Triangle clockwise = new Triangle(new Vector2(0, 0), new Vector2(10, 0), new Vector2(0, 10));
        Triangle counter = new Triangle(new[] { new Vector2(0, 10), new Vector2(10, 0), new Vector2(0, 0) });
        // (8,8) lies beyond the hypotenuse x + y = 10, and (-1,5) lies left of x = 0. The corner
        // order decides ClockWise but not inside.
        Assert.True(clockwise.inside(new Vector2(2, 2)));
        Assert.True(counter.inside(new Vector2(2, 2)));
        Assert.False(clockwise.inside(new Vector2(8, 8)));
        Assert.False(counter.inside(new Vector2(-1, 5)));
        Assert.True(clockwise.ClockWise());
        Assert.False(counter.ClockWise());
    }

    [Fact]
    public void CameraDrawsWorldToScreenAtItsZoomWithinItsClamps()
    {
        View.zoom = 2;
        View.position = new Vector2(100, 0);
        // At zoom 2 the screen covers 400 by 300 of the world, centred on position. That gives
        // Left = 100 - 200 = -100 and Bottom = 0 + 150 = 150.
        Assert.Equal(-100, View.Left);
        Assert.Equal(150, View.Bottom);
        MapHandler map = new MapHandler();
        map.player.position = new Vector2(150, 16);
        Color[] pixels = GameTests.Render(() => map.Draw(new GameTime()));
        // The player's box (134,0)-(166,32) lands at 400 + 34 * 2 = 468 across, 300 down.
        Assert.Equal(Color.Transparent, pixels[467 + 300 * 800]);
        Assert.NotEqual(Color.Transparent, pixels[468 + 300 * 800]);
        Assert.NotEqual(Color.Transparent, pixels[531 + 363 * 800]);
        Assert.Equal(Color.Transparent, pixels[532 + 363 * 800]);

        // Left would be -200, so the camera moves right until its left edge is -50: x = -50 + 200
        // = 150.
        View.clampLeft = -50;
        View.position = new Vector2(0, 0);
        Assert.Equal(150, View.position.X);
        // With both clamps set, the right one decides: x = 100 - 200 = -100.
        View.clampRight = 100;
        View.position = new Vector2(0, 0);
        Assert.Equal(-100, View.position.X);
        View.clampLeft = -100000;
        View.clampRight = 100000;
        View.Initialize();
    }

    [Fact]
    public void SpritesAreCutIntoCellsAndFramedMenusDrawTheirAttachments()
    {
        Texture2D sheet = new Texture2D(Global.graphics, 4, 2);
        Color[] colors = new Color[8];
        for (int i = 0; i < 8; i++)
        {
            colors[i] = new Color(i * 30, 0, 0);
        }
        sheet.SetData(colors);
        Color[] cell = new Color[4];
        // Cell (1,0) of 2 by 2 cells on a 4 by 2 sheet covers columns 2 and 3 of both rows, which
        // are pixels 2, 3, 6 and 7.
        new IconSheet(sheet, 2, 2).getIcon(1, 0).GetData(cell);
        Assert.Equal(new[] { colors[2], colors[3], colors[6], colors[7] }, cell);

        string strip = @"(p)001,002,032,032Characters\Strips\rpgAnimeSheet1";
        Assert.Equal(32, SpriteLoader.GetSprite(strip).Width);
        // Cut sprites are cached by their full name, so changing the x or y cell gives a different
        // texture.
        Assert.Same(SpriteLoader.GetSprite(strip), SpriteLoader.GetSprite(strip));
        Assert.NotSame(SpriteLoader.GetSprite(strip), SpriteLoader.GetSprite(strip.Replace("(p)001", "(p)000")));
        Assert.NotSame(SpriteLoader.GetSprite(strip), SpriteLoader.GetSprite(strip.Replace(",002,", ",000,")));

        string face = @"(p)001,000,048,048Characters\Faces\faces";

        TextMenu menu = new TextMenu("Test", new Rectangle(100, 100, 180, 130), Color.White, "", Color.Black);
        menu.attachments.Add(new MenuAttachment(new Vector2(10, 10), menu, face, 1f));
        menu.attachments.Add(new MenuAttachment(new Vector2(70, 10), menu, "Hi", Color.Black, true));
        Color[] pixels = GameTests.Render(() =>
        {
            Global.spriteBatch.Begin();
            menu.Draw();
            Global.spriteBatch.End();
        });
        Color[] template = new Color[1], faceColor = new Color[1];
        SpriteLoader.GetSprite(@"Design\menuTemplate").GetData(0, new Rectangle(0, 0, 1, 1), template, 0, 1);
        SpriteLoader.GetSprite(face).GetData(0, new Rectangle(0, 0, 1, 1), faceColor, 0, 1);
        // The menu covers x from 100 to 279 and y from 100 to 229. Its corner pixel and a middle
        // pixel carry the template's colour, while the pixel just to the right stays clear. The
        // face's top-left pixel lands 10,10 in from the corner.
        Assert.Equal(template[0], pixels[279 + 229 * 800]);
        Assert.Equal(template[0], pixels[200 + 200 * 800]);
        Assert.Equal(Color.Transparent, pixels[280 + 229 * 800]);
        Assert.Equal(faceColor[0], pixels[110 + 110 * 800]);
        Assert.Contains(Color.Black, pixels);

        // Drawn in world space through the camera, the frame's middle is filled too.
        View.position = new Vector2(400, 300);
        pixels = GameTests.Render(() =>
        {
            Global.spriteBatch.Begin();
            MenuDrawer.DrawMenu(menu.drawRec, Color.White, true);
            Global.spriteBatch.End();
        });
        View.Initialize();
        Assert.Equal(template[0], pixels[200 + 165 * 800]);
    }
}

/*
 * Sets up an 800 by 600 window, puts the shared drawing objects into Global, and loads the party
 * and the inventory. After that it runs a stack of rooms. Each update reads the keyboard into
 * Global and updates only the top room. Each draw clears to black and draws only that room.
 * AddRoom pushes rooms and ExitTopScreen pops them.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Collections.Generic;

namespace RPGEngine1._0
{
    /// <summary>
    /// The game. It keeps a stack of rooms, and only the top one is updated and drawn.
    /// </summary>
    class MainHandler : Game
    {
        GraphicsDeviceManager graphicsManager;
        public static Stack<Room> rooms = new Stack<Room>();

        public MainHandler()
        {
            graphicsManager = new GraphicsDeviceManager(this);
            graphicsManager.PreferredBackBufferWidth = 800;
            graphicsManager.PreferredBackBufferHeight = 600;
            Content.RootDirectory = "Content";
        }

        protected override void LoadContent()
        {
            // The shared objects are set before any loader below runs, so everything loaded or
            // drawn later can reach them through Global.
            Global.spriteBatch = new SpriteBatch(GraphicsDevice);
            Global.Content = Content;
            Global.graphics = GraphicsDevice;
            View.Initialize();

            PartyHandler.LoadContent();
            CharClass warrior = new CharClass("Warrior",
                new float[] { 2, 3, 4, 5, 6 },
                new float[] { 5, 6, 8, 10, 12 },
                new float[] { 4, 5, 5, 6, 7 },
                new float[] { 2, 2, 3, 3, 4 },
                new float[] { 6, 7, 7, 8, 9 },
                new float[] { 100, 200, 400, 800, float.MaxValue },
                new float[] { 10, 12, 15, 18, 22 },
                new float[] { 100, 120, 145, 175, 210 },
                new List<string>() { "Sword" },
                new List<string>() { "Heavy" });
            PartyHandler.AddPartyMember(new PartyMember(0, "Aldo", new Point(0, 0), warrior));
            PartyHandler.AddPartyMember(new PartyMember(0, "Brina", new Point(1, 0), warrior));
            InventoryHandler.LoadContent();

            AddRoom(new MapHandler());
            // The battle is pushed last, so it is on top and shown first, with the map underneath
            // for when the battle is popped.
            AddRoom(new BattleHandler(new List<Monster>()));
        }

        /// <summary>
        /// Loads room and puts it on top.
        /// </summary>
        public static void AddRoom(Room room)
        {
            room.LoadContent();
            rooms.Push(room);
        }

        /// <summary>
        /// Takes the top room off, so the one under it shows again.
        /// </summary>
        public static void ExitTopScreen()
        {
            // Popping the last room empties the stack, and the next Peek in Update or Draw then
            // throws InvalidOperationException.
            rooms.Pop();
        }

        protected override void Update(GameTime gameTime)
        {
            // Keys are read before the room updates, so the room's just-pressed checks compare
            // this update with the one before.
            Global.Update(Keyboard.GetState());
            rooms.Peek().Update(gameTime);
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            rooms.Peek().Draw(gameTime);
            base.Draw(gameTime);
        }
    }
}

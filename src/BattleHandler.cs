/*
 * Runs a battle screen as a Room: it builds the player's menus, passes focus between them through
 * their onSelect events, and draws the monsters, menus and party faces each frame. LoadContent
 * must run before Update or Draw, because the menus are created there. Fight, Magic and Item hand
 * focus to a sub-menu, and that sub-menu's selection hands focus back to the main menu; Magic goes
 * through the enemy menu first.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using System.Collections.Generic;

namespace RPGEngine1._0
{

    class BattleHandler : Room
    {
        /// <summary>
        /// The caller's list is kept by reference and two monsters are appended to it, so the
        /// caller sees them as well.
        /// </summary>
        public BattleHandler(List<Monster> monsters)
        {
            this.monsters = monsters;
            monsters.Add(new Monster("Fire Bird", 50, 5, 2, @"Monsters\fireBird"));
            monsters.Add(new Monster("Fire Bird 2", 50, 5, 2, @"Monsters\fireBird"));

        }

        SpriteFont mainFont;
        public List<Monster> monsters;

        public override void LoadContent()
        {
            MenuDrawer.menuTemplate = SpriteLoader.GetSprite(@"Design\menuTemplate");
            SetUpMenus();
            base.LoadContent();
        }

        OptionMenu mainChoiceMenu;
        OptionMenu enemyChoiceMenu;
        OptionMenu magicChoiceMenu;
        ItemMenu itemMenu;
        TextMenu noticeMenu;
        TextMenu partyMenu;


        private void SetUpMenus()
        {
            List<string> options = new List<string>()
            { 
                "Fight", 
                "Magic", 
                "Guard", 
                "Item", 
                "Run"
            };

            mainChoiceMenu = new OptionMenu(
                "Main",
                new Rectangle(0, 480, 160, 120),
                Color.White,
                options,
                new Vector2(80, 16));

            // Only this menu starts with focus; each other menu is closed below, and Close clears
            // focus too.
            mainChoiceMenu.hasFocus = true;
            mainChoiceMenu.onSelect += new System.EventHandler(mainChoiceMenu_onSelect);

            options = new List<string>();
            for (int i = 0; i < monsters.Count; i++)
            {
                options.Add(monsters[i].name);
            }

            // The box is anchored to the bottom at y=600 and grows with the monster count. With
            // two monsters it starts at 600-40-20 = 540 and is 60 tall, which gives 60/20 = 3
            // visible rows.
            enemyChoiceMenu = new OptionMenu(
                "Enemy",
                new Rectangle(0,600-monsters.Count*20-20,160,monsters.Count*20+20),
                Color.White,
                options,
                new Vector2(80, 20));
            

            enemyChoiceMenu.Close();
            enemyChoiceMenu.onSelect += new System.EventHandler(enemyChoiceMenu_onSelect);

            options = new List<string>()
            {
                "Firaga", 
                "Ice Blast", 
                "Tidal Wave"
            };

            magicChoiceMenu = new OptionMenu(
                "Magic", 
                new Rectangle(0, 480, 160, 120),
                Color.White,
                options,
                new Vector2(80, 10));

            magicChoiceMenu.Close();
            magicChoiceMenu.onSelect += new System.EventHandler(magicChoiceMenu_onSelect);

            // The size fits ItemMenu's 13 by 6 grid of 45-pixel cells with a 10-pixel margin on
            // each side: 13*45+20 = 605 wide and 6*45+20 = 290 tall.
            itemMenu = new ItemMenu("Item", new Rectangle(97, 100, 13 * 45 + 20, 6 * 45 + 20), Color.White);
            itemMenu.Close();
            itemMenu.onSelect += new System.EventHandler(itemMenu_onSelect);

            partyMenu = new TextMenu("Party", 
                new Rectangle(160, 480, 640, 120), 
                Color.White, 
                "",
                Color.Black);

            for (int i = 0; i < PartyHandler.NumberOfMembers; i++)
            {
                // Builds a GetSprite sheet key: "(p)", then three-digit cell X and Y, then the 48
                // by 48 cell size, then the asset path. GetSprite reads these at fixed character
                // offsets. Face (2,1) gives "(p)002,001,048,048Characters\Faces\faces", which
                // works only while each face coordinate is a single digit.
                partyMenu.attachments.Add(new MenuAttachment(
                    new Vector2(10 + i * 148, 10), 
                    partyMenu, 
                    "(p)00" 
                    + PartyHandler.members[i].face.X + ",00"
                    + PartyHandler.members[i].face.Y + ",048,048" 
                    + @"Characters\Faces\faces",
                    1f));
            }
            
        }

        void mainChoiceMenu_onSelect(object sender, System.EventArgs e)
        {
            if (mainChoiceMenu.optSelect == 0)
            {
                mainChoiceMenu.hasFocus = false;

                enemyChoiceMenu.Open();
                enemyChoiceMenu.hasFocus = true;
            }
            else if (mainChoiceMenu.optSelect == 1)
            {
                // magic screen
                mainChoiceMenu.hasFocus = false;

                magicChoiceMenu.Open();
                magicChoiceMenu.hasFocus = true;
            }
            else if (mainChoiceMenu.optSelect == 2)
            {
                // defend
            }
            else if (mainChoiceMenu.optSelect == 3)
            {
                // item
                mainChoiceMenu.hasFocus = false;

                itemMenu.Open();
                itemMenu.hasFocus = true;
            }
            else if (mainChoiceMenu.optSelect == 4)
            {
                // exit room
                MainHandler.ExitTopScreen();
            }



        }

        /// <summary>
        /// Hurts the monster at the chosen index, then closes this menu and reopens the main one.
        /// Open resets the main menu's selection to Fight and sets justOpened, so the same press
        /// cannot select again.
        /// </summary>
        void enemyChoiceMenu_onSelect(object sender, System.EventArgs e)
        {
            monsters[enemyChoiceMenu.optSelect].Hurt(20);
            enemyChoiceMenu.Close();
            mainChoiceMenu.Open();
            mainChoiceMenu.hasFocus = true;
        }

        void magicChoiceMenu_onSelect(object sender, System.EventArgs e)
        {
            magicChoiceMenu.Close();
            enemyChoiceMenu.Open();
            enemyChoiceMenu.hasFocus = true;
        }

        void itemMenu_onSelect(object sender, System.EventArgs e)
        {
            itemMenu.Close();
            mainChoiceMenu.Open();
            mainChoiceMenu.hasFocus = true;
        }


        public override void Reset()
        {
            base.Reset();
        }

        /// <summary>
        /// The update order works with justOpened. A menu opened this frame by an earlier menu's
        /// handler is still updated now, which drops justOpened from 2 to 1, so it cannot confirm
        /// until the next frame.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            magicChoiceMenu.Update();
            itemMenu.Update();
            mainChoiceMenu.Update();
            enemyChoiceMenu.Update();
            partyMenu.Update();
            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            Global.spriteBatch.Begin();

            Global.spriteBatch.Draw(SpriteLoader.GetSprite(@"Backgrounds\background1"), Vector2.Zero, Color.White);

            int x = 1;
            foreach (Monster m in monsters)
            {
                // Spaces the monsters evenly across the 800-pixel width using integer division.
                // Two monsters give 800/3 = 266, so they sit at x = 266 and 532.
                m.Draw(new Vector2(x*(800/(monsters.Count+1)), 200));
                x++;
            }

            mainChoiceMenu.Draw();
            magicChoiceMenu.Draw();
            enemyChoiceMenu.Draw();
            partyMenu.Draw();
            itemMenu.Draw();

            Global.spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}

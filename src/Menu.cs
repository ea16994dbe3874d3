/*
 * Provides menu widgets: a base Menu with a frame rectangle, visibility, focus and attached text
 * or pictures, plus subclasses for a scrolling option list, a text box and an item grid. Each
 * subclass constructor calls Initilize to set the shared fields. A screen calls Update and Draw on
 * every menu each frame, and the option and item menus read keys only while focused. Open shows a
 * menu without giving it focus, so callers set hasFocus themselves.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;

namespace RPGEngine1._0
{
    /// <summary>
    /// A piece of text or a picture drawn at an offset from its parent menu's top-left corner. The
    /// constructor used sets the type string, and that string decides which Draw branch runs.
    /// </summary>
    class MenuAttachment
    {
        string type;
        public string picture;
        public string text;
        public Vector2 position;
        Menu parent;
        SpriteFont mainFont;
        SpriteFont smallFont;
        bool isSmallFont;
        Color textColor;
        float scale;

        public MenuAttachment(Vector2 position, Menu parent, string text, Color textColor, bool isSmallFont)
        {
            type = "text";
            this.text = text;
            this.parent = parent;
            this.position = position;
            mainFont = Global.Content.Load<SpriteFont>(@"Design\MainFont");
            smallFont = Global.Content.Load<SpriteFont>(@"Design\SmallFont");
            this.textColor = textColor;
            this.isSmallFont = isSmallFont;
        }

        /// <summary>
        /// Picture attachments load no fonts. The picture string goes to SpriteLoader.GetSprite on
        /// each Draw, so it can be a plain asset path or a "(p)" sheet key. The texture is loaded
        /// on the first draw and found in GetSprite's cache after that.
        /// </summary>
        public MenuAttachment(Vector2 position, Menu parent, string picture, float scale)
        {
            type = "pic";
            this.picture = picture;
            this.parent = parent;
            this.position = position;
            this.scale = scale;
        }

        public void Draw()
        {
            if (type == "text")
            {
                // The position is offset by parent.drawRec, so moving the menu moves its
                // attachments with it.
                Global.spriteBatch.DrawString(isSmallFont ? smallFont : mainFont, text, position + new Vector2(parent.drawRec.X, parent.drawRec.Y), textColor);
            }
            else if (type == "pic")
            {
                Global.spriteBatch.Draw(SpriteLoader.GetSprite(picture), position + new Vector2(parent.drawRec.X, parent.drawRec.Y), null, Color.White, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            }
        }
    }

    class Menu
    {
        public bool hasFocus;
        public List<MenuAttachment> attachments = new List<MenuAttachment>();
        /// <summary>
        /// Counts down by one per Update until it reaches 0; option and item selection are ignored
        /// while it is above zero.
        /// </summary>
        public int justOpened = 0;
        public bool show;
        public string name;
        public Rectangle drawRec;
        public Color color;
        public SpriteFont mainFont;

        /// <summary>
        /// A new menu comes out shown but unfocused.
        /// </summary>
        public void Initilize(string name, Rectangle rec, Color color)
        {
            this.color = color;
            hasFocus = false;
            show = true;
            this.name = name;
            drawRec = rec;
            mainFont = Global.Content.Load<SpriteFont>(@"Design\MainFont");
        }

        public virtual void Update()
        {
            justOpened = Math.Max(0, justOpened - 1);
        }

        /// <summary>
        /// Set to 2, not 1, so that a menu opened during another menu's Update still waits a full
        /// frame. Its own Update in that frame drops the value to 1, and only the next Update
        /// reaches 0.
        /// </summary>
        public virtual void Open()
        {
            show = true;
            justOpened = 2;
        }

        public virtual void Close()
        {
            show = false;
            hasFocus = false;
        }

        public virtual void Draw()
        {
            if (!show) { return; }
            MenuDrawer.DrawMenu(drawRec, color, false);

            foreach (MenuAttachment att in attachments)
            {
                att.Draw();
            }
        }

       
    }
    class OptionMenu : Menu
    {
        /// <summary>
        /// Happens when the user presses the A button when the option menu has focus.
        /// </summary>
        public event EventHandler onSelect;

        /// <summary>
        /// The options -- each string represents an option.
        /// </summary>
        public List<string> options;
        /// <summary>
        /// The number of options in the list.
        /// </summary>
        public int NumberOptions
        {
            get { return options.Count; }
        }
        /// <summary>
        /// The number of options that are on screen.
        /// </summary>
        public int NumberOptionsOnScreen
        {
            // The number of whole rows that fit in the box, with any remainder dropped. A
            // 120-pixel box with 16-pixel rows shows 7.
            get { return (int)(drawRec.Height / optSize.Y); }
        }
        /// <summary>
        /// The option that the user is selecting.
        /// </summary>
        public int optSelect = 0;
        /// <summary>
        /// The index of the first option drawn. Update keeps optSelect inside the window from
        /// scroll up to, but not including, scroll + NumberOptionsOnScreen.
        /// </summary>
        int scroll = 0;
        /// <summary>
        /// The size of each option in the option menu.
        /// </summary>
        public Vector2 optSize;
        /// <summary>
        /// The border size.
        /// </summary>
        public Point borderSize;
        /// <summary>
        /// The text color.
        /// </summary>
        public Color colorText;
        /// <summary>
        /// The text color for when the option is selected.
        /// </summary>
        public Color colorTextSelect;
        Texture2D cursorIcon;

        public OptionMenu(string name, Rectangle rec, Color color, List<string> options, Vector2 optSize)
        {
            this.options = options;
            this.optSize = optSize;
            Initilize(name, rec, color);
            colorText = Color.Black;
            colorTextSelect = Color.Yellow;
            borderSize = new Point(10, 13);
            cursorIcon = SpriteLoader.GetSprite(@"Design\cursorHand");
        }

        public void Select()
        {
            onSelect(this, EventArgs.Empty);
        }

        public override void Update()
        {
            base.Update();
            if (hasFocus)
            {
                // Selection wraps around: down on the last option goes to 0, and up on the first
                // goes to the last.
                if (Global.KeyDown(true) || Global.HeldDown())
                {
                    if (optSelect < NumberOptions - 1)
                    {
                        optSelect++;
                    }
                    else
                    {
                        optSelect = 0;
                    }
                }

                if (Global.KeyUp(true) || Global.HeldUp())
                {
                    if (optSelect > 0)
                    {
                        optSelect--;
                    }
                    else
                    {
                        optSelect = NumberOptions - 1;
                    }
                }

                if (Global.KeyA(true) && justOpened == 0)
                {
                    Select();
                }

            }

            // Runs even without focus, so the window follows optSelect after Open resets it. With
            // 3 visible rows, moving to option 3 raises scroll to 1, and wrapping back to option 0
            // lowers it to 0 again.
            while (optSelect >= scroll + NumberOptionsOnScreen)
            {
                scroll++;
            }
            while (optSelect < scroll)
            {
                scroll--;
            }
        }

        public override void Draw()
        {
            base.Draw();
            if (hasFocus)
            {
                int i = 0; 

                // Draws only the visible window and stops early at the last option. i is the row
                // on screen; j is the option index.
                for (int j = scroll; j < MathHelper.Min(scroll+NumberOptionsOnScreen, NumberOptions); j++)
                {
                    if (j == optSelect)
                    {
                        // The cursor sits at the box's left edge, and the text starts after the
                        // border plus the cursor's width, so both line up on row i.
                        Global.spriteBatch.Draw(cursorIcon, new Vector2(drawRec.X, drawRec.Y + i * optSize.Y + borderSize.Y), Color.White);
                    }
                    Global.spriteBatch.DrawString(mainFont, options[j],
                        new Vector2(drawRec.X + borderSize.X + cursorIcon.Width, borderSize.Y + i * optSize.Y + drawRec.Y),
                            j == optSelect ? colorTextSelect : colorText);
                    i++;

                }

            }
            else
            {
                // A menu that is shown but not focused is drawn all in gray, cursor included, so
                // its last selection stays visible.
                if (!show) { return; } 
                int i = 0;

                for (int j = scroll; j < MathHelper.Min(scroll + NumberOptionsOnScreen, NumberOptions); j++)
                {
                    if (j == optSelect)
                    {
                        Global.spriteBatch.Draw(cursorIcon, new Vector2(drawRec.X, drawRec.Y + i * optSize.Y + borderSize.Y), Color.Gray);
                    }
                    Global.spriteBatch.DrawString(mainFont, options[j],
                        new Vector2(drawRec.X + borderSize.X + cursorIcon.Width, borderSize.Y + i * optSize.Y + drawRec.Y), Color.Gray);
                    i++;

                }
            }
        }

        public override void Open()
        {
            base.Open();
            // Every opening starts at the first option; scroll catches up on the next Update.
            optSelect = 0;
        }
    }

    /// <summary>
    /// A box with one text string drawn borderSize pixels in from its top-left corner. The text is
    /// hidden when the menu is hidden or when showText is false.
    /// </summary>
    class TextMenu : Menu
    {
        public string text;
        public Color textColor;
        public bool showText;
        public int borderSize;

        public TextMenu(string name, Rectangle rec, Color color, string text, Color textColor)
        {
            this.textColor = textColor;
            this.text = text;
            showText = true;
            borderSize = 6;
            Initilize(name, rec, color);
        }

        public override void Draw()
        {
            base.Draw();
            if (showText && show)
            {
                Global.spriteBatch.DrawString(mainFont, text, new Vector2(borderSize + drawRec.X, borderSize + drawRec.Y), textColor);
            }
        }
    }


    /// <summary>
    /// A cursor over the inventory. selectPos moves over a fixed 13 by 6 grid whether or not a cell
    /// holds an item, and Draw maps each cell to an inventory index in row-major order.
    /// </summary>
    class ItemMenu : Menu
    {
        /// <summary>
        /// The position of the item that is currently selected.
        /// </summary>
        Point selectPos;
        /// <summary>
        /// The size of the grid where items are stored.
        /// </summary>
        Point gridSize;
        public string description;
        /// <summary>
        /// Redeclares Menu.name. Initilize fills the inherited field with the menu's name, while
        /// this field holds the selected item's name as set by Draw.
        /// </summary>
        public string name;
        public event EventHandler onSelect;


        public ItemMenu(string name, Rectangle rec, Color color)
        {
            Initilize(name, rec, color);
            selectPos = Point.Zero;
            gridSize = new Point(13, 6);
        }

        public override void Update()
        {
            base.Update();
            if (!hasFocus) { return; }

            // Arrow presses wrap on both axes, as in OptionMenu, but there is no held-key repeat
            // here.
            if (Global.KeyRight(true))
            {
                if (selectPos.X < gridSize.X - 1)
                {
                    selectPos.X++;
                }
                else
                {
                    selectPos.X = 0;
                }
            }
            if (Global.KeyLeft(true))
            {
                if (selectPos.X > 0)
                {
                    selectPos.X--;
                }
                else
                {
                    selectPos.X = gridSize.X - 1;
                }
            }

            if (Global.KeyDown(true))
            {
                if (selectPos.Y < gridSize.Y - 1)
                {
                    selectPos.Y++;
                }
                else
                {
                    selectPos.Y = 0;
                }
            }
            if (Global.KeyUp(true))
            {
                if (selectPos.Y > 0)
                {
                    selectPos.Y--;
                }
                else
                {
                    selectPos.Y = gridSize.Y - 1;
                }
            }

            if (Global.KeyA(true) && justOpened == 0)
            {
                onSelect(this, EventArgs.Empty);
            }
        }

        public override void Draw()
        {
            base.Draw();
            if (show)
            {
                int y = 0;
                int x = 0;
                // Visits all 78 cells. Cell i is at column i % 13 and row i / 13, tracked by x and
                // y, so item 14 is drawn at column 1, row 1. Items past index 77 are not drawn.
                for (int i = 0; i < gridSize.X * gridSize.Y; i++)
                {
                    if (i < InventoryHandler.items.Count)
                    {
                        Item item = InventoryHandler.items[i];
                        Global.spriteBatch.Draw(InventoryHandler.itemIcons.getIcon(item.iconPos.X, item.iconPos.Y), new Vector2(drawRec.X + 10 + x * 45, drawRec.Y + 10 + y * 45), x == selectPos.X && y == selectPos.Y ? Color.Yellow : Color.White);
                        if (x == selectPos.X && y == selectPos.Y)
                        {
                            // description and name are updated only here, so they match selectPos
                            // only after a Draw while the menu is shown.
                            description = InventoryHandler.items[i].description;
                            name = InventoryHandler.items[i].name;
                        }
                    }
                    else
                    {
                        if (x == selectPos.X && y == selectPos.Y)
                        {
                            description = "None";
                            name = "Empty";
                        }
                    }
                    if (x == selectPos.X && y == selectPos.Y && hasFocus)
                    {
                        Texture2D cursorIcon = SpriteLoader.GetSprite(@"Design\cursorHand");
                        // The cursor is drawn just left of the selected cell, and only while the
                        // grid has focus.
                        Global.spriteBatch.Draw(cursorIcon, new Vector2(drawRec.X + 10 + x * 45 - cursorIcon.Width, drawRec.Y + 10 + y * 45), Color.White);
                    }
                    x++;
                    if (x == gridSize.X)
                    {
                        x = 0;
                        y++;
                    }
                }

            }



        }

        public override void Open()
        {
            base.Open();
            // Every opening puts the cursor back on the first cell.
            selectPos = Point.Zero;
        }

    }
}

using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine1._0
{
    /// <summary>
    /// A strip of cells on a sheet, played one cell each animationWaitSteps updates. The strip
    /// starts at cell (startGridHorizontal, startGridVertical) and runs across its row, or down
    /// its column when vertical.
    /// </summary>
    class Animation
    {
        int cellWidth, cellHeight;
        string sheet;
        int numberOfCells;
        public bool playing;
        bool vertical;
        int startGridHorizontal;
        public int startGridVertical;
        /// <summary>
        /// Plays 0,1,2,1,0,... instead of 0,1,2,0,1,...
        /// </summary>
        public bool bounce;
        public int animationWaitSteps;
        public int currentCell;
        int waitCount;
        int step = 1;

        public Animation(int cellWidth, int cellHeight, string sheet, int numberOfCells, bool playing, bool vertical, int startGridHorizontal, int startGridVertical)
        {
            this.cellWidth = cellWidth;
            this.cellHeight = cellHeight;
            this.sheet = sheet;
            this.numberOfCells = numberOfCells;
            this.playing = playing;
            this.vertical = vertical;
            this.startGridHorizontal = startGridHorizontal;
            this.startGridVertical = startGridVertical;
        }

        /// <summary>
        /// Plays the strip that starts on row, from its first cell.
        /// </summary>
        public void ChangeAnimation(int row)
        {
            startGridVertical = row;
            currentCell = 0;
            waitCount = 0;
            step = 1;
        }

        public void Update()
        {
            if (!playing) { return; }
            waitCount++;
            if (waitCount < animationWaitSteps) { return; }
            waitCount = 0;
            if (!bounce)
            {
                currentCell = (currentCell + 1) % numberOfCells;
                return;
            }
            if (currentCell + step < 0 || currentCell + step >= numberOfCells)
            {
                step = -step;
            }
            currentCell += step;
        }

        /// <summary>
        /// The current cell, cut from the sheet by SpriteLoader's "(p)" notation.
        /// </summary>
        public Texture2D getTexture()
        {
            int x = startGridHorizontal + (vertical ? 0 : currentCell);
            int y = startGridVertical + (vertical ? currentCell : 0);
            return SpriteLoader.GetSprite("(p)" + x.ToString("000") + "," + y.ToString("000") + ","
                + cellWidth.ToString("000") + "," + cellHeight.ToString("000") + sheet);
        }
    }
}

/*
 * Moves a character in response to Global's key checks and draws its animation. Update reads
 * input, moves position and steers the animation; Draw shows the current frame stretched into
 * colRec through View.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace RPGEngine1._0
{
    class Player
    {
        public Vector2 position, size;
        /// <summary>
        /// Recomputed on each read as the size box centred on position, with its corner truncated
        /// to int.
        /// </summary>
        public Rectangle colRec { get { return Calc.CenterRectangle(size, position); } }
        Animation animation;
        int direction = 0;
        float speed = 2.5f;
        public Player(Vector2 position, Vector2 size)
        {
        animation = new Animation(32,32,@"Characters\Strips\rpgAnimeSheet1",3,true,false,0,0);
            animation.bounce = true;
            animation.animationWaitSteps = 5;
            this.position = position;
            this.size = size;
        }
        public void Update()
        {
            // Each true check moves speed per call. Later checks overwrite direction, so KeyDown
            // with KeyRight leaves it 0; diagonals move 2.5 on both axes, about 3.5 in total.
            if (Global.KeyRight())
            {direction = 2;position.X += speed;}
            if (Global.KeyLeft())
            {direction = 1;position.X -= speed;}
            if (Global.KeyUp())
            {direction = 3;position.Y -= speed;}
            if (Global.KeyDown())
            {direction = 0; position.Y += speed;}
            // When Global.NoArrowKeys is true, the animation stops on cell 1.
            if (Global.NoArrowKeys())
            {
                animation.playing = false;
                animation.currentCell = 1;
            }
            else { animation.playing = true; }
            // ChangeAnimation runs only when direction differs from startGridVertical.
            if (animation.startGridVertical != direction)
            animation.ChangeAnimation(direction);
            animation.Update();
        }
        public void Draw()
        {
            View.Draw(animation.getTexture(), colRec, Color.White);
        }

    }

}

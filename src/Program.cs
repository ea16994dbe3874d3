/*
 * Runs the game and disposes it once Run returns.
 */
namespace RPGEngine1._0
{
    class Program
    {
        static void Main()
        {
            using (MainHandler game = new MainHandler())
            {
                game.Run();
            }
        }
    }
}

namespace Idle3
{
    /// <summary>
    /// The start: creates the game and runs it until its window closes.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            using (var game = new Sources.Game())
                game.Run();
        }
    }
}

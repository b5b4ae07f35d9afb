/*
 * Difficulty levels numbered from easiest (1) to hardest (3).
 */
namespace Logic
{
    /// <summary>
    /// GameMode
    /// </summary>
    public class GameMode
    {
        public const int EASY = 1;
        public const int NORMAL = 2;
        public const int DIFFICULT = 3;
    };
}

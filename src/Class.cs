/*
 * Holds the class number that Main parses from the console and branches on.
 */
namespace RBG_Game
{
    public class Class
    {
        public int selection;
    }
}

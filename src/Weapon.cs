/*
 * Pairs a weapon name with a numeric level as two public fields.
 */
namespace RBG_Game
{
    public class Weapon
    {
        public string weaponName;
        public int weaponLevel;

    }
}

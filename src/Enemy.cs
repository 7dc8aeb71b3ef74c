/*
 * Holds one opponent's stats as public mutable fields and prints its current health in red, then
 * switches the console back to white.
 */
using System;

namespace RBG_Game
{
    public class Enemy
    {
        public int enemyHealth = 100;
        public int id = 1;
        public int enemyDamage = 2;
        public double critChance = 15.5;

        public void writeEnemy()
        {
            Console.ForegroundColor = ConsoleColor.Red;
            Console.WriteLine("Health = " + enemyHealth);
            Console.ForegroundColor = ConsoleColor.White;
        }
    }
}

/*
 * Holds the player's mutable state (level, damage, health, potions, shop points, weapon flags and
 * last raw input) together with the console screens that read or change it. Main sets these fields
 * directly and calls shopDisplay and statsDisplay during the tutorial. shopDisplay trades
 * shopPoints for healthPots at 100 points each. Both screens end with enterToContinue and a
 * cleared console, while choice routes a stored playerInput of "i" or "0" to them.
 */
using System;

namespace RBG_Game
{
    public class Player
    {
        public string name;
        public int level;
        /// <summary>
        /// Subtracted from the enemy's health on each tutorial attack, so a 100-health enemy falls
        /// after 20 attacks.
        /// </summary>
        public int damage = 5;
        public int shopPoints;

        public bool hasSword;
        public bool hasBow;
        public bool hasAura;
        public bool hasTank;
        public bool hasTankWeapon;

        /// <summary>
        /// Main sets this from the class choice: 100, or 200 for the tank. It stays 0 if the choice
        /// is not 1 to 4.
        /// </summary>
        public int health;
        public int healthPots;
        /// <summary>
        /// Main resets this to null after each tutorial prompt.
        /// </summary>
        public string playerInput;
        
        public void enterToContinue()
        {
            Console.ForegroundColor = ConsoleColor.Red;
            Console.WriteLine("Press 'Enter' to continue");
            Console.ForegroundColor= ConsoleColor.White;
            // Blocks until a line is entered; the text itself is discarded.
            Console.ReadLine();
        }

        public void writeHealth()
        {
            Console.ForegroundColor= ConsoleColor.Red;
            Console.WriteLine("Your Health = " + health);
            Console.ForegroundColor = ConsoleColor.White;
        }

        /// <summary>
        /// The two checks are independent; any other value, including null, does nothing.
        /// </summary>
        public void choice()
        {
            if (playerInput == "i")
                {
                    shopDisplay();
            }
            if(playerInput == "0")
                {
                    statsDisplay();
            }
        }

        public void shopDisplay()
        {
            Console.Clear();
            // A non-numeric, empty or out-of-range entry makes int.Parse throw. The catch below
            // then shows an error for one second and nothing is bought.
            try
            {
                Console.WriteLine("====SHOP====                     Your Points: " + shopPoints);
                Console.WriteLine("1.) Healing Potion (100 points)");

                int playerNumberInput = int.Parse(Console.ReadLine());

                if (playerNumberInput == 1)
                {
                    Console.WriteLine("How many would you like to buy?");
                    int Amount = int.Parse(Console.ReadLine());

                    // Zero and negative amounts are rejected before any cost check.
                    if (Amount <= 0)
                    {
                        Console.WriteLine("You can not enter a negative amount!");
                    }
                    else if (shopPoints < (long)Amount * 100)
                    {
                        Console.WriteLine("You do not have enough funds to purchase this!");
                    }
                    else
                    {
                        // The funds check above computes the cost as a long, so a huge Amount such
                        // as 30,000,000 (3,000,000,000 points) fails that check instead of
                        // wrapping. Once here, Amount * 100 is at most shopPoints and fits in an
                        // int. For example, buying 3 potions with 1000 points leaves 700 points.
                        shopPoints = shopPoints - (Amount * 100);
                        Console.WriteLine("You purchased " + Amount + " health potions");
                        healthPots = healthPots + Amount;
                    }
                    // Both the success and the rejection messages stay on screen until Enter is
                    // pressed.
                    enterToContinue();
                    Console.Clear();
                }
                else
                {
                    Console.WriteLine("That is not an option!");
                    enterToContinue();
                    Console.Clear();
                }
            }
            catch
            {
                // No fields have changed when this is reached. Unlike the other branches, the
                // screen is not cleared here.
                Console.ForegroundColor = ConsoleColor.Red;
                Console.WriteLine("Invalid Input.");
                Console.ForegroundColor = ConsoleColor.White;
                System.Threading.Thread.Sleep(1000);
            }
            
        }

        public void statsDisplay()
        {
            Console.Clear();
            Console.WriteLine("====STATS====");
            Console.WriteLine("Player Level: " + level);
            Console.WriteLine("Player Damage: " + damage);
            Console.WriteLine("Player Health: " + health);
            Console.WriteLine("Player Shop Points: " + shopPoints);

            enterToContinue();
            Console.Clear();
        }
    }
}

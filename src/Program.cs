/*
 * Runs the whole game once as a fixed console sequence: name and class choice, a tutorial fight, a
 * shop and stats walkthrough, then a boss fight. A single Player carries all state, and its fields
 * are set and read directly. Two Enemy instances are created, each with its health overridden for
 * its fight. Every step sits inside one try block, so an exception that escapes, such as an
 * unparseable class number, ends the game with a termination message.
 */
using System;

namespace RBG_Game
{
    class Program
    {
        
        static void Main(string[] args)
        {
            try
            {
                Player player = new Player();

                //PLAYER CHARACTER CREATION
                Console.WriteLine("Big Man: Hello Traveler!");
                System.Threading.Thread.Sleep(1000);
                Console.WriteLine("Big Man: What is your name?");
                player.name = Console.ReadLine();
                // Level is fixed at 1; nothing later in Main raises it.
                player.level = 1;
                Console.WriteLine("Big Man: Well hello, " + player.name);
                System.Threading.Thread.Sleep(1000);
                Console.Clear();
                Console.WriteLine("Big Man: Please choose a class: ");
                Console.WriteLine("1.) Swordsman");
                Console.WriteLine("2.) Ranged");
                Console.WriteLine("3.) Magic");
                Console.WriteLine("4.) Tank");

                // Non-numeric text makes int.Parse throw, which jumps straight to the outer catch
                // and ends the game. A number outside 1 to 4 parses but matches no branch, so
                // health stays 0 and no weapon flag is set.
                Class classChosen = new Class { selection = int.Parse(Console.ReadLine()) };

                if (classChosen.selection == 1)         //Swordsman Class
                {
                    Console.WriteLine(player.name + " chose class 'Swordsman'");
                    System.Threading.Thread.Sleep(727);
                    // The green text stays until enterToContinue switches the console back to
                    // white.
                    Console.ForegroundColor = ConsoleColor.Green;
                    Console.WriteLine("You have obtained 'Starter Sword'");
                    System.Threading.Thread.Sleep(727);
                    player.health = 100;
                    player.hasSword = true;
                    player.enterToContinue();
                }
                else if (classChosen.selection == 2)    //"Ranged" Class
                {
                    Console.WriteLine(player.name + " chose class 'Ranged'");
                    System.Threading.Thread.Sleep(727);
                    Console.ForegroundColor = ConsoleColor.Green;
                    Console.WriteLine("You have obtained 'Starter Bow'");
                    System.Threading.Thread.Sleep(727);
                    player.health = 100;
                    player.hasBow = true;
                    player.enterToContinue();
                }
                else if (classChosen.selection == 3)    //Magic (Aura) Class
                {
                    Console.WriteLine(player.name + " chose class 'Magic'");
                    System.Threading.Thread.Sleep(727);
                    Console.ForegroundColor = ConsoleColor.Green;
                    Console.WriteLine("You have obtained 'Starter Aura'");
                    System.Threading.Thread.Sleep(727);
                    player.health = 100;
                    player.hasAura = true;
                    player.enterToContinue();

                }
                else if (classChosen.selection == 4)    //Tank Class
                {
                    Console.WriteLine(player.name + " chose class 'Tank'");
                    System.Threading.Thread.Sleep(727);
                    Console.ForegroundColor = ConsoleColor.Green;
                    Console.WriteLine("You have obtained 'Starter Armor' and 'Tank Sword'");
                    System.Threading.Thread.Sleep(727);
                    // The tank starts with double health: 200 against 100 for the other classes.
                    player.health = 200;
                    player.hasTank = true;
                    player.hasTankWeapon = true;
                    player.enterToContinue();
                }
                Console.Clear();


                //TUTORIAL ENEMY
                Enemy tutorialEnemy = new Enemy();
                tutorialEnemy.enemyHealth = 100;

                // This loop never checks for player death. With damage 5 and enemyDamage 2 it
                // always runs 20 rounds and costs 40 health, for example 100 to 60, or 200 to 160
                // for the tank. With no class chosen, health goes from 0 to -40 and the tutorial
                // still completes.
                while (tutorialEnemy.enemyHealth > 0)
                {
                    Console.WriteLine("Big Man: Try and defeat this enemy with your new weapon!");
                    Console.WriteLine("Enemy: You will never beat me!");
                    tutorialEnemy.writeEnemy();
                    player.writeHealth();
                    Console.WriteLine("Press enter to attack!");
                    // Any line counts as an attack, and the text is discarded; potions cannot be
                    // used in this fight.
                    Console.ReadLine();
                    tutorialEnemy.enemyHealth = tutorialEnemy.enemyHealth - player.damage;
                    player.health = player.health - tutorialEnemy.enemyDamage;
                    Console.Clear();
                    System.Threading.Thread.Sleep(100);
                }

                // 1000 points buys up to ten potions at 100 each in the shop offered below.
                player.shopPoints = player.shopPoints + 1000;

                Console.WriteLine("Big Man: Congrats! you beat your first enemy!");
                System.Threading.Thread.Sleep(500);
                Console.WriteLine("Big Man: It looks like you ended the fight with " + player.health + " health");
                // Health is set to 100 for every class, so for a tank it drops, for example from
                // 160 to 100.
                player.health = 100;
                System.Threading.Thread.Sleep(1000);
                Console.WriteLine("Big Man: You can press 1 instead of just enter to use a healing potion!");
                Console.ForegroundColor = ConsoleColor.Green;
                System.Threading.Thread.Sleep(1000);
                Console.WriteLine("You obtained healing potion x5");
                // The count is 0 before this, so the player holds exactly five potions going into
                // the shop.
                player.healthPots = player.healthPots + 5;
                System.Threading.Thread.Sleep(1000);
                Console.ForegroundColor = ConsoleColor.White;
                Console.WriteLine("Big Man: Now, I've done you the courtesy of bringing you back to full health, " +
                    "\n but I wont be able to in the future, so use these potions wisely!");
                System.Threading.Thread.Sleep(2000);
                Console.WriteLine("Big Man: You can press 'i' to go to the shop to purchase " +
                    "more potions. Try it now!");
                // Only the exact string "i" opens the shop; any other line skips it.
                player.playerInput = Console.ReadLine();
                if (player.playerInput == "i")
                {
                    player.shopDisplay();
                }
                player.playerInput = null;
                Console.WriteLine("Big Man: You can press '0' to view your character's stats. Try it now!");
                player.playerInput = Console.ReadLine();
                // Only the exact string "0" opens the stats screen.
                if (player.playerInput == "0")
                {
                    player.statsDisplay();
                }
                player.playerInput = null;
                Console.WriteLine("Big Man: I would say you are well on your way to becoming a champion!");
                System.Threading.Thread.Sleep(1000);
                Console.WriteLine("Big Man: I will take my departure, I wish you the best of luck, " + player.name);
                System.Threading.Thread.Sleep(1000);
                player.enterToContinue();
                Console.Clear();

                Console.ForegroundColor = ConsoleColor.Green;
                Console.WriteLine("Welcome " + player.name + ". You have completed the tutorial. " +
                    "With what you have learned," + " please defeat this boss!");

                //FIRST BOSS

                Enemy firstBoss = new Enemy();
                // Each round below takes a flat 15 from both the boss and the player. The boss
                // therefore falls after 14 rounds, going from 200 to -10.
                firstBoss.enemyHealth = 200;

                // Worked trace from 100 health: without potions the player reaches -5 after round
                // 7 and dies at the start of round 8. Health after round k is 100 - 15k + 30 ×
                // potions, which must stay above 0 through round 13. That needs at least four
                // potions to win.
                while (firstBoss.enemyHealth > 0)
                {
                    // Death is checked before the round's damage. A potion taken in the round that
                    // drops health lets the player survive that check.
                    if (player.health <= 0)
                    {
                        Console.WriteLine("You died!");
                        // -1 is the marker the check after the loop uses to tell a death from a
                        // win. A boss killed by damage ends at 200 minus a multiple of 15, which
                        // is never exactly -1.
                        firstBoss.enemyHealth = -1;
                        break;
                    }

                    firstBoss.id = 2;
                    Console.WriteLine("Boss: I have more health! Do your worst!");
                    firstBoss.writeEnemy();
                    player.writeHealth();
                    var input = Console.ReadLine();
                    // Damage is applied whatever the input. A round spent drinking a potion nets
                    // +15 health, not +30.
                    player.health = player.health - 15;
                    firstBoss.enemyHealth = firstBoss.enemyHealth - 15;

                    // Typing "1" with no potions only shows this warning; the round's damage has
                    // already been dealt.
                    if (input == "1" && player.healthPots < 1)
                    {
                        Console.ForegroundColor = ConsoleColor.Red;
                        Console.WriteLine("You do not have enough health potions!");
                        System.Threading.Thread.Sleep(100);
                        Console.ForegroundColor = ConsoleColor.White;
                    }
                    else if (input == "1")
                    {
                        player.health = player.health + 30;
                        player.healthPots = player.healthPots - 1;
                    }
                    System.Threading.Thread.Sleep(100);
                    Console.Clear();
                }

                if (firstBoss.enemyHealth == -1)
                {
                    Console.WriteLine("RIP");
                }
                else
                {
                    // The win pays 1500 points, and the final ReadLine holds the message until
                    // Enter, after which Main returns.
                    player.shopPoints += 1500;
                    Console.WriteLine("You have beat your first boss!");
                    System.Threading.Thread.Sleep(500);
                    Console.ReadLine();
                }
            }
            catch
            {
                // shopDisplay catches its own parse errors, so bad shop input never reaches this
                // handler; a bad class number does.
                Console.ForegroundColor = ConsoleColor.Red;
                Console.WriteLine("Invalid Input. Terminating...");
                Console.ForegroundColor = ConsoleColor.White;
                System.Threading.Thread.Sleep(1000);
            }
        }
    }
}

/*
 * Scripted-input tests of a console game, run either through the program's entry point or by
 * calling single Player methods. Run swaps Console input and output for one call and returns
 * everything printed. Play builds on Run to start the whole game, and ThroughTutorial supplies the
 * input lines that carry a game past creation and the tutorial fight. Each test then looks for
 * exact printed lines or substrings. The shop and choice tests set Player fields directly instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace RBG_Game.Tests
{
    /// <summary>
    /// Plays the game on scripted input. All tests stay in this one class, so xunit runs them one
    /// at a time and they never share the swapped console.
    /// </summary>
    public class GameTests
    {
        /// <summary>
        /// Hands the game its input a line at a time. Past the last line it throws, which the
        /// game's own catch turns into "Invalid Input. Terminating...", so a test plays only as far
        /// as its script goes.
        /// </summary>
        class Script : TextReader
        {
            /// <summary>
            /// Lines are handed out in the order given, one per ReadLine call, and each line is
            /// used once.
            /// </summary>
            readonly Queue<string> lines;

            public Script(IEnumerable<string> lines) { this.lines = new Queue<string>(lines); }

            public override string ReadLine() =>
                lines.Count > 0 ? lines.Dequeue() : throw new EndOfStreamException();
        }

        /// <summary>
        /// The StringWriter and Script stay installed after Run returns; the next Run call replaces
        /// both.
        /// </summary>
        static string Run(Action play, IEnumerable<string> input)
        {
            var output = new StringWriter();
            Console.SetOut(output);
            Console.SetIn(new Script(input));
            play();
            return output.ToString();
        }

        /// <summary>
        /// The program's entry point is found through the assembly that holds Player and invoked
        /// with an empty argument array, as a command-line start would.
        /// </summary>
        static string Play(params string[] input) =>
            Run(() => typeof(Player).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] }), input);

        /// <summary>
        /// Output ends with a newline, so the last element is an empty string; tests that match
        /// whole lines compare against these exact elements.
        /// </summary>
        static string[] Lines(string output) => output.Split(Environment.NewLine);

        /// <summary>Name, class and the Enter after it, then the 20 attacks of the tutorial.</summary>
        static IEnumerable<string> ThroughTutorial(string classNumber = "1") =>
            new[] { "Ada", classNumber, "" }.Concat(Enumerable.Repeat("", 20));

        [Theory]
        [InlineData("1", "Swordsman", "'Starter Sword'", 100)]
        [InlineData("2", "Ranged", "'Starter Bow'", 100)]
        [InlineData("3", "Magic", "'Starter Aura'", 100)]
        [InlineData("4", "Tank", "'Starter Armor' and 'Tank Sword'", 200)]
        public void CharacterCreation_GreetsAndEquipsEachClass(string number, string className, string obtained, int health)
        {
            // The script ends after the Enter that follows creation, so the game stops there
            // through its invalid-input path.
            string output = Play("Ada", number, "");

            Assert.Contains("Big Man: Well hello, Ada", output);
            Assert.Contains("Ada chose class '" + className + "'", output);
            Assert.Contains("You have obtained " + obtained, output);
            Assert.Contains("Your Health = " + health, Lines(output));
        }

        [Fact]
        public void CharacterCreation_ClassThatIsNotANumberEndsTheGame()
        {
            // The class must be typed as a number; the word "Tank" ends the game before the
            // tutorial prompt appears.
            string output = Play("Ada", "Tank");

            Assert.EndsWith("Invalid Input. Terminating..." + Environment.NewLine, output);
            Assert.DoesNotContain("Press enter to attack!", output);
        }

        [Fact]
        public void TutorialFight_TwentyRoundsOfFiveAgainstTwo()
        {
            // The Tank row starts at 200 health, and the tutorial takes it to 160 by the closing
            // line.
            string[] lines = Lines(Play(ThroughTutorial("4").ToArray()));

            Assert.Equal(20, lines.Count(l => l == "Press enter to attack!"));
            // This is the enemy's health line, without the "Your" prefix.
            Assert.Contains("Health = 5", lines);
            Assert.Contains("Your Health = 162", lines);
            Assert.Contains("Big Man: It looks like you ended the fight with 160 health", lines);
            Assert.Contains("You obtained healing potion x5", lines);
        }

        [Fact]
        public void StatsPrompt_ShowsTutorialRewardsAndFullHealth()
        {
            // After the tutorial, Enter skips the shop prompt and "0" opens the stats screen.
            string[] lines = Lines(Play(ThroughTutorial().Concat(new[] { "", "0" }).ToArray()));

            // The fight ends at 60 health, yet stats show 100, so health is back to full by the
            // time the stats are printed.
            Assert.Contains("Big Man: It looks like you ended the fight with 60 health", lines);
            Assert.Contains("Player Level: 1", lines);
            Assert.Contains("Player Damage: 5", lines);
            Assert.Contains("Player Health: 100", lines);
            Assert.Contains("Player Shop Points: 1000", lines);
        }

        [Fact]
        public void Shop_BuyingCostsHundredPointsAPotion()
        {
            // The shop is tested on its own here, with only the two fields it reads set.
            var player = new Player { shopPoints = 1000, healthPots = 5 };

            // "1" picks potions, "3" is the amount, and the last Enter closes the shop.
            string output = Run(player.shopDisplay, new[] { "1", "3", "" });

            Assert.Contains("====SHOP====                     Your Points: 1000", output);
            Assert.Contains("You purchased 3 health potions", output);
            Assert.Equal(700, player.shopPoints);
            Assert.Equal(8, player.healthPots);
        }

        [Fact]
        public void Shop_RefusalsChangeNeitherPointsNorPotions()
        {
            // Each case gives the input and the line the shop must print.
            var refusals = new (string[] input, string message)[]
            {
                (new[] { "one" }, "Invalid Input."),
                (new[] { "1", "0", "" }, "You can not enter a negative amount!"),
                (new[] { "1", "4", "" }, "You do not have enough funds to purchase this!"),
                (new[] { "1", "21474837", "" }, "You do not have enough funds to purchase this!"),
                (new[] { "2", "" }, "That is not an option!"),
            };
            foreach (var (input, message) in refusals)
            {
                // A fresh Player for each case keeps one refusal from affecting the next.
                var player = new Player { shopPoints = 300, healthPots = 2 };

                Assert.Contains(message, Lines(Run(player.shopDisplay, input)));
                Assert.Equal(300, player.shopPoints);
                Assert.Equal(2, player.healthPots);
            }
        }

        [Fact]
        public void Choice_OpensShopOnIAndStatsOnZeroOnly()
        {
            var player = new Player();

            // "i" opens the shop; the "2" in its script is refused there as not an option.
            player.playerInput = "i";
            Assert.Contains("====SHOP====", Run(player.choice, new[] { "2", "" }));
            player.playerInput = "0";
            Assert.StartsWith("====STATS====", Run(player.choice, new[] { "" }));
            // Uppercase "I" and null print nothing. The empty script shows choice also reads no
            // input for them, because any read would throw.
            foreach (string other in new[] { "I", null })
            {
                player.playerInput = other;
                Assert.Equal("", Run(player.choice, new string[0]));
            }
        }

        [Fact]
        public void BossFight_PotionsCarryThePlayerToVictory()
        {
            // One potion bought at the tutorial's shop prompt joins the five given. Six potions and
            // one more try, then plain attacks: 14 rounds of 15 take the boss from 200 to -10, and
            // the final Enter closes the game.
            string[] input = ThroughTutorial().Concat(new[] { "i", "1", "1", "", "", "" })
                .Concat(Enumerable.Repeat("1", 7)).Concat(Enumerable.Repeat("", 8)).ToArray();
            string[] lines = Lines(Play(input));

            // Every boss round the boss survives prints this line, so 14 counts the survived
            // rounds.
            Assert.Equal(14, lines.Count(l => l == "Boss: I have more health! Do your worst!"));
            Assert.Contains("Your Health = 190", lines);
            Assert.Contains("You do not have enough health potions!", lines);
            Assert.Contains("Your Health = 85", lines);
            Assert.Contains("You have beat your first boss!", lines);
            Assert.DoesNotContain("You died!", lines);
            Assert.DoesNotContain("Invalid Input. Terminating...", lines);
        }

        [Fact]
        public void BossFight_PlainAttacksFromFullHealthDieInTheEighthRound()
        {
            // Enter at the shop and stats prompts and before the boss, then seven plain attacks.
            string[] lines = Lines(Play(ThroughTutorial().Concat(Enumerable.Repeat("", 10)).ToArray()));

            // Seven survived rounds, with the boss at 110 after the last, come before the player
            // dies.
            Assert.Equal(7, lines.Count(l => l == "Boss: I have more health! Do your worst!"));
            Assert.Contains("Health = 200", lines);
            Assert.Contains("Health = 110", lines);
            Assert.Contains("Your Health = 10", lines);
            // "RIP" must be the line right after the first "You died!".
            Assert.Equal(new[] { "You died!", "RIP" }, lines.SkipWhile(l => l != "You died!").Take(2));
        }
    }
}

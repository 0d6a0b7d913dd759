/*
 * Tests the Lab5 program by running its entry point, and two of its private static methods,
 * through reflection while Console output is captured, then checking the printed lines. Every test
 * goes through Run, which swaps Console.Out for a buffer and always restores it afterwards.
 * Private looks methods up on the type that declares the entry point.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

namespace Lab5.Tests
{
    // One class, since every test redirects Console.
    public class ProgramTests
    {
        /// <summary>
        /// Resolved once, when the class is first used; every test shares this reference to the
        /// assembly's entry point.
        /// </summary>
        static readonly MethodInfo Main = Assembly.Load("Lab5").EntryPoint;

        // Runs a method of the program with Console output captured, and returns the printed lines.
        static string[] Run(MethodInfo method, object[] args)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                method.Invoke(null, args);
            }
            finally
            {
                // Restoring in finally means an exception from Invoke cannot leave later tests
                // writing into this buffer.
                Console.SetOut(console);
            }
            // When the output ends with a line break, the split leaves a trailing empty element,
            // so the expected arrays below end with "".
            return output.ToString().Split(Environment.NewLine);
        }

        static string[] RunMain()
        {
            return Run(Main, new object[] { new string[0] });
        }

        static MethodInfo Private(string name)
        {
            return Main.DeclaringType.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static);
        }

        [Fact]
        public void HealingRaisesHealthFrom20To100()
        {
            string[] lines = RunMain();

            Assert.Equal("Здоровье до лечения: 20 HP.", lines[1]);
            Assert.StartsWith("[Покецентр]", lines[2]);
            Assert.Equal("Здоровье после лечения: 100 HP.", lines[3]);
        }

        [Fact]
        public void ExploringFindsANamedCreatureOfLevel1To15()
        {
            string line = Array.Find(RunMain(), l => l.StartsWith("Шорох!"));
            Match match = Regex.Match(line, @"^Шорох! Из кустов появляется дикий \S+ \(Уровень: (\d+)\)!$");

            Assert.True(match.Success, line);
            Assert.InRange(int.Parse(match.Groups[1].Value), 1, 15);
        }

        [Fact]
        public void RegistrationPrintsCoefficientAndBothListsInOrder()
        {
            string[] lines = RunMain();
            int start = Array.IndexOf(lines, "=== РЕГИСТРАЦИЯ НА ТУРНИР ===");

            // The range takes every line after the header through the end, so any extra or missing
            // line fails the test.
            Assert.Equal(new[]
            {
                "Коэффициент стадиона: 1,5", "Список участников:", " * Булбазавр", " * Чармандер",
                "-----------------------------",
                "Коэффициент стадиона: 1,5", "Список участников:", " * Сквиртл", " * Пикачу", " * Псайдак", " * Мяут",
                "=============================", ""
            }, lines[(start + 1)..]);
        }

        [Fact]
        public void HealingCapsHealthAt100()
        {
            // Invoke copies a by-reference argument back into the args array, so args[0] shows
            // what HealPokemon left in it.
            object[] args = { 50 };
            Run(Private("HealPokemon"), args);

            Assert.Equal(100, args[0]);
        }

        [Fact]
        public void RegistrationWithNoParticipantsPrintsOnlyTheHeader()
        {
            string[] lines = Run(Private("RegisterTournament"), new object[] { 1.5, new string[0] });

            // Skipping the first line drops the coefficient line; with no participants only the
            // list header should follow.
            Assert.Equal(new[] { "Список участников:", "" }, lines[1..]);
        }
    }
}

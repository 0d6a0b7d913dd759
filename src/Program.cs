/*
 * Shows C# parameter modifiers in a console script. Main passes a health value by ref to be raised
 * and capped, gets a creature name and level back through out parameters, and passes a difficulty
 * by in along with participant lists of varying length through params.
 */
using System;
using System.Globalization;

namespace Lab5
{
    class Program
    {
        static void Main(string[] args)
        {
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("ru-RU");

            
            Console.WriteLine("=== ПОКЕЦЕНТР: ЛЕЧЕНИЕ ===");
            int playerHealth = 20; 

            Console.WriteLine($"Здоровье до лечения: {playerHealth} HP.");
            // Because of ref, HealPokemon writes straight into playerHealth: 20 + 80 = 100, which
            // is exactly the cap.
            HealPokemon(ref playerHealth);
            Console.WriteLine($"Здоровье после лечения: {playerHealth} HP.\n");


            Console.WriteLine("=== ИССЛЕДОВАНИЕ ЛОКАЦИИ ===");
            Console.WriteLine("Вы зашли в высокую траву...");

            
            SearchBushes(out string wildPokemon, out int pokemonLevel);

            Console.WriteLine($"Шорох! Из кустов появляется дикий {wildPokemon} (Уровень: {pokemonLevel})!\n");


            Console.WriteLine("=== РЕГИСТРАЦИЯ НА ТУРНИР ===");
            double currentDifficulty = 1.5;

            RegisterTournament(in currentDifficulty, "Булбазавр", "Чармандер");
            Console.WriteLine("-----------------------------");

            currentDifficulty = 1.5;
            RegisterTournament(in currentDifficulty, "Сквиртл", "Пикачу", "Псайдак", "Мяут");
            Console.WriteLine("=============================");
        }

        static void HealPokemon(ref int hp)
        {
            hp = hp + 80;
            
            // Caps health at 100; for example, 50 + 80 = 130 becomes 100.
            if (hp > 100)
            {
                hp = 100;
            }
            Console.WriteLine($"[Покецентр] Покемон полностью здоров! Восстановлено 80 HP.");
        }

        static void SearchBushes(out string foundPokemon, out int pokemonLevel)
        {
            Random random = new Random();
            
            
            foundPokemon = "Пикачу";
            // The upper bound of Next is exclusive, so the level falls between 1 and 15.
            pokemonLevel = random.Next(1, 16); 
        }

        /// <summary>
        /// With in, difficulty is passed as a read-only reference. With params, any number of
        /// names, including none, are gathered into the array.
        /// </summary>
        static void RegisterTournament(in double difficulty, params string[] participants)
        {
            Console.WriteLine($"Коэффициент стадиона: {difficulty.ToString("0.0")}");
            Console.WriteLine("Список участников:");
            
            foreach (string name in participants)
            {
                Console.WriteLine($" * {name}");
            }
        }
    }
}

// The host's build settings: every level by build index and name, each a method that builds its scene in code.
using System;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace Host
{
    /// <summary>
    /// Maps each build index to a scene name and the method that builds that scene; Start installs
    /// Build as the runtime's level loader, so a load by index or by name runs the matching
    /// builder.
    /// </summary>
    public static class Levels
    {
        /// <summary>The arguments after the scene's name on the command line (the class under test, ...).</summary>
        public static string[] Args = new string[0];

        /// <summary>
        /// Sorted by build index, so Names lists the scenes in index order and Build tries lower
        /// indices first; two names ("testes" and "forest") share the FreePlay builder.
        /// </summary>
        static readonly SortedDictionary<int, KeyValuePair<string, Action>> table = new SortedDictionary<int, KeyValuePair<string, Action>>
        {
            { 0, new KeyValuePair<string, Action>("menu", Missions.Menu) },
            { 1, new KeyValuePair<string, Action>("MissionSelect1", Missions.MissionSelect) },
            { 2, new KeyValuePair<string, Action>("testes", Missions.FreePlay) },
            { 3, new KeyValuePair<string, Action>("forest", Missions.FreePlay) },
            { 4, new KeyValuePair<string, Action>("result", Missions.Result) },
            { 5, new KeyValuePair<string, Action>("effects", Effects.Build) },
            { 6, new KeyValuePair<string, Action>("TimeAttack", Missions.List<TimeAttack>) },
            { 7, new KeyValuePair<string, Action>("DerrotarTodos", Missions.List<DerrotarTodos>) },
            { 8, new KeyValuePair<string, Action>("SaveAll", Missions.List<SaveAll>) },
            { 9, new KeyValuePair<string, Action>("TimeAttackMission", Missions.Mission<TimeAttackMission, MissionCompleteButtonsTA>) },
            { 10, new KeyValuePair<string, Action>("DerrotarTodosMission", Missions.Mission<DerrotarTodosMission, MissionCompleteButtonsE>) },
            { 11, new KeyValuePair<string, Action>("arena", Arena.Build) },
            { 12, new KeyValuePair<string, Action>("city", City.Build) },
            { 13, new KeyValuePair<string, Action>("SaveAllMission", Missions.Mission<SaveAllMission, MissionCompleteButtonsP>) },
            { 14, new KeyValuePair<string, Action>("enemies", Enemies.Build) },
        };

        public static IEnumerable<string> Names()
        {
            // Each entry reads as index, a space, then the name, for example "3 forest".
            foreach (var kv in table) yield return kv.Key + " " + kv.Value.Key;
        }

        public static string Arg(int i, string otherwise)
        {
            // An index at or past the end of Args yields the fallback: with no arguments, Arg(0,
            // "Zero") returns "Zero".
            return i < Args.Length ? Args[i] : otherwise;
        }

        /// <summary>
        /// An int level is matched against the build index and anything else is cast to string and
        /// matched by name; on a match the index is reported and the builder runs, otherwise index
        /// is -1 and the result is false.
        /// </summary>
        static bool Build(object level, out int index)
        {
            foreach (var kv in table)
                if (level is int n ? kv.Key == n : kv.Value.Key == (string)level)
                {
                    index = kv.Key;
                    // The builder runs inside the lookup, so it reads whatever Args holds at that
                    // moment.
                    kv.Value.Value();
                    return true;
                }
            index = -1;
            return false;
        }

        /// <summary>Starts a scene as the editor's Play does: a clean engine, then the level, by name or build index.</summary>
        public static bool Start(string scene, params string[] args)
        {
            // The loader is installed and Args assigned before Load, because the builders read
            // their class and options through Arg while the level loads.
            Runtime.LevelLoader = Build;
            Args = args;
            int n;
            // "5" parses and is boxed as the int 5, so Build matches build index 5 ("effects");
            // "forest" stays a string and is matched by name.
            return Runtime.Load(int.TryParse(scene, out n) ? (object)n : scene);
        }
    }
}

/*
 * Keeps one static table of Algorithm.PremadeData entries for the whole program. init builds the
 * table once, and later calls return early because the array is no longer null, so init must run
 * before premades is read. InvalidatePremades rebuilds the table without any entry whose id
 * appears in the given list, and the remaining entries keep their order. Both methods assign a new
 * array rather than editing the old one, so a reference taken earlier still sees the old table.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace ProcGen
{
    public class PremadeMetadata
    {
        public const float maxDifficulty = 100;
        public const float minDifficulty = 0;

        /// <summary>
        /// Null until init runs. InvalidatePremades reads premades.Length, so calling it first
        /// throws a NullReferenceException.
        /// </summary>
        public static Algorithm.PremadeData[] premades;

        public static void init()
        {
            if (premades != null)
                return;

            // The first argument of each entry is its id, and InvalidatePremades matches on that
            // id. Ids are unique here but neither contiguous nor sorted (132 and 133 come before
            // 105), so an entry's position in the array is not its id.
            premades = new Algorithm.PremadeData[]
            {
                new Algorithm.PremadeData(0, 0.0f, 15, true, true, true),
                new Algorithm.PremadeData(1, 0.0f, 3, true, true, true),
                new Algorithm.PremadeData(2, 0.0f, 6, true, true, true),
                new Algorithm.PremadeData(3, 0.0f, 9, true, true, true),
                new Algorithm.PremadeData(100, 10.0f, 3, false, false, true),
                new Algorithm.PremadeData(101, 10.0f, 3, false, false, true),
                new Algorithm.PremadeData(102, 10.0f, 3, false, false, true),
                new Algorithm.PremadeData(103, 10.0f, 3, false, false, true),
                new Algorithm.PremadeData(104, 10.0f, 3, false, false, true),
                new Algorithm.PremadeData(132, 90.0f, 3, false, false, true),
                new Algorithm.PremadeData(133, 90.0f, 3, false, false, true),
                new Algorithm.PremadeData(105, 30.0f, 22, false, true, false),
                new Algorithm.PremadeData(106, 90.0f, 22, false, true, false),
                new Algorithm.PremadeData(108, 15.0f, 12, true, true, false),
                new Algorithm.PremadeData(109, 25.0f, 26, true, true, false),
                new Algorithm.PremadeData(110, 20.0f, 20, true, true, false),
                new Algorithm.PremadeData(111, 20.0f, 18, true, true, false),
                new Algorithm.PremadeData(112, 20.0f, 14, true, true, false),
                new Algorithm.PremadeData(113, 20.0f, 12, true, true, false),
                new Algorithm.PremadeData(114, 12.0f, 12, true, true, false),
                new Algorithm.PremadeData(115, 14.0f, 22, true, true, false),
                new Algorithm.PremadeData(116, 13.0f, 11, true, true, false),
                new Algorithm.PremadeData(117, 14.0f, 11, true, true, false),
                new Algorithm.PremadeData(119, 12.0f, 12, true, true, false),
                new Algorithm.PremadeData(120, 10.0f, 14, true, true, false),
                new Algorithm.PremadeData(122, 10.0f, 12, true, true, false),
                new Algorithm.PremadeData(123, 16.0f, 28, true, true, false),
                new Algorithm.PremadeData(124, 10.0f, 8, true, true, false),
                new Algorithm.PremadeData(125, 10.0f, 8, true, true, false),
                new Algorithm.PremadeData(126, 10.0f, 8, true, true, false),
                new Algorithm.PremadeData(127, 20.0f, 6, true, true, false),
                new Algorithm.PremadeData(128, 20.0f, 6, true, true, false),
                new Algorithm.PremadeData(129, 21.0f, 9, true, true, false),
                new Algorithm.PremadeData(130, 21.0f, 9, true, true, false),
                new Algorithm.PremadeData(131, 21.0f, 8, true, true, false),
                new Algorithm.PremadeData(134, 12.0f, 17, true, true, false),
                new Algorithm.PremadeData(135, 12.0f, 21, true, true, false),
                new Algorithm.PremadeData(136, 20.0f, 18, true, true, false),
                new Algorithm.PremadeData(137, 10.0f, 18, true, true, false),
                new Algorithm.PremadeData(138, 70.0f, 26, true, true, false),
                new Algorithm.PremadeData(139, 80.0f, 17, true, true, false),
                new Algorithm.PremadeData(140, 50.0f, 17, true, true, false),
                new Algorithm.PremadeData(141, 30.0f, 14, true, true, false),
                new Algorithm.PremadeData(142, 35.0f, 14, true, true, false),
                new Algorithm.PremadeData(145, 16.0f, 21, true, true, false),
                new Algorithm.PremadeData(146, 14.0f, 17, true, true, false),
                new Algorithm.PremadeData(147, 16.0f, 17, true, true, false),
                new Algorithm.PremadeData(148, 25.0f, 20, true, true, false),
            };
        }

        /// <summary>
        /// Uses a linear scan of ids for every entry. Ids not in the table are ignored, an empty
        /// array keeps every entry, and a repeated id acts like one. A null array throws when
        /// ids.Length is read.
        /// </summary>
        public static void InvalidatePremades(int[] ids)
        {
            // Logs this message even when none of the ids match an entry.
            Debug.Log("One or more premades failed to load! Invalidating!");
            List<Algorithm.PremadeData> list = new List<Algorithm.PremadeData>();

            for (int i = 0; i < premades.Length; ++i)
            {
                bool idIsBad = false;
                for (int j = 0; j < ids.Length; ++j)
                {
                    if (ids[j] == premades[i].id)
                    {
                        idIsBad = true;
                        // The first match is enough to drop the entry, so the inner scan stops
                        // there.
                        break;
                    }
                }

                if (idIsBad == false)
                    list.Add(premades[i]);
            }

            // Example: with ids {101, 999}, the 48-entry table becomes 47 entries. 999 matches
            // nothing.
            premades = list.ToArray();
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// Random seeds for a panel draw, comma separated.
    /// </summary>
    public class Seeds
    {
        public string SeedList { get; set; }

        /// <summary>
        /// No seeds could be had (the random service made none), so the user is asked for them.
        /// </summary>
        public bool FailedToSeed
        {
            get { return this.SeedCount() == 0; }
        }

        /// <summary>
        /// The number of seeds in SeedList.
        /// </summary>
        public int SeedCount()
        {
            return Pool.ParseSeeds(this.SeedList).Length;
        }

        /// <summary>
        /// Adds seeds made from typed random bytes, four values from 0 to 255 to a seed, as a
        /// random number site lists them (separated by spaces, tabs, commas or lines): "1 2 3 4 5
        /// 6 7 8" gives the seeds 16909060 and 84281096. Entries that are not such values are
        /// skipped, and an incomplete last four is left out.
        /// </summary>
        public void SetSeedList(string randomBytes)
        {
            List<uint> bytes = Regex.Split(randomBytes ?? "", @"[\s,;]+")
                .Select(t => { uint value; return uint.TryParse(t, out value) && value <= 255 ? (uint?)value : null; })
                .Where(t => t.HasValue).Select(t => t.Value).ToList();
            var seeds = new List<string>();
            if (!this.SeedList.IsEmpty()) seeds.Add(this.SeedList.NullSafeTrim());
            for (int i = 0; i + 3 < bytes.Count; i += 4)
            {
                seeds.Add(((bytes[i] << 24) | (bytes[i + 1] << 16) | (bytes[i + 2] << 8) | bytes[i + 3]).ToString());
            }
            this.SeedList = string.Join(",", seeds);
        }
    }
}

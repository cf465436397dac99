/*
 * Plain criteria for filtering senders by user pid, country, type and a seed count.
 */
using System;

namespace GalbeNor.Model
{
    public class SendersFilter
    {
        public string UserPid { get; set; }

        public string Country { get; set; }

        public string Type { get; set; }

        public int NumberOfSeeds { get; set; }

    }
}

/*
 * Reports for one round number whether registration is running, with start and end times that may
 * be null.
 */
using System;

namespace GalbeNor.Model
{
    public class RoundRegistrationAvailability
    {
        public int Round { get; set; }

        public bool Running { get; set; }

        public DateTime? StartTime { get; set; }

        public DateTime? EndTime { get; set; }
    }
}

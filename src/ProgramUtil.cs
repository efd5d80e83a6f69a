using System;

namespace Startron {
    /// <summary>
    /// Contains general utility functions for the program.
    /// </summary>
    class ProgramUtil {
        /// <summary>
        /// Gets the number of milliseconds since midnight, 1st January 0001.
        /// </summary>
        /// <returns>
        /// Number of milliseconds since midnight, 1st January 0001.
        /// </returns>
        public static long GetMillis() {
            // One tick is 100 nanoseconds, so dividing by 10000 gives milliseconds. Local time is
            // used, so clock or daylight-saving changes shift the value.
            return DateTime.Now.Ticks / 10000;
        }

        /// <summary>
        /// Gets the full/extended/"around the whole circle" arctangent value.
        /// </summary>
        /// <param name="adjacent">
        /// The adjacent length.
        /// </param>
        /// <param name="opposite">
        /// The opposite length.
        /// </param>
        /// <returns> 
        /// Extended arctangent
        /// </returns>
        public static double ATanFull(double adjacent, double opposite) {
            // Converts radians to degrees and shifts by 180, so the result lies in 0 to 360.
            // Arguments are passed to Atan2 in (adjacent, opposite) order, which determines where
            // zero falls.
            return (180 + (Math.Atan2(adjacent, opposite) / 0.017453292519943295));
        }
    }
}

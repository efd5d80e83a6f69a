using System;

namespace Startron {
    /// <summary>
    /// Contains general utility functions for the program.
    /// </summary>
    class ProgramUtil {
        /// <summary>
        /// Gets the number of milliseconds since the system started.
        /// </summary>
        /// <returns>
        /// Number of milliseconds since the system started.
        /// </returns>
        public static long GetMillis() {
            // A steady count that clock or daylight-saving changes do not shift.
            return Environment.TickCount64;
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
            return (180 + (Math.Atan2(adjacent, opposite) / Constant.RAD_VALD));
        }
    }
}

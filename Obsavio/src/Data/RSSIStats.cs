/*
 * Smooths incoming signal-strength readings with a Kalman filter. Only smoothed values stamped
 * within a sliding window of the given duration are kept. Append filters a reading and prunes old
 * entries. GetLatestRSSI prunes again and returns the newest entry, or null when the window is
 * empty.
 */
using Obsavio.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Obsavio.Data
{
    [DataContract(Namespace = "http://obsavioUiService", Name = "KalmanFilteredStats")]
    class RSSIStats
    {
        private KalmanFilter filter;
        public Guid Id { get; set; } = Guid.NewGuid();
        private TimeSpan duration;
        List<RSSIStatistic> values;

        public RSSIStats(TimeSpan duration, double initialValue)
        {
            this.duration = duration;

            // Process noise 10 against measurement noise 0.1 keeps the gain near 0.99, so the
            // output follows readings closely.
            filter = new KalmanFilter(10, 0.1, -70, 1);
            values = new List<RSSIStatistic>();
        }

        public void Append(RSSIStatistic value)
        {
            var res = filter.Update(value.RSSI);
            // Stamps the filtered value with the current UTC time, not the reading's own
            // Timestamp, then drops entries older than duration.
            values = values.Append(new RSSIStatistic(res, DateTime.UtcNow))
                .Where(val => (val.Timestamp - DateTime.UtcNow).Duration() < duration).ToList();
        }

        public RSSIStatistic? GetLatestRSSI()
        {
            values = values.Where(val => (val.Timestamp - DateTime.UtcNow).Duration() < duration).ToList();
            if (!values.Any())
                return null;

            return values.OrderBy(stat => stat.Timestamp).Last();
        }

        public void Reset()
        {
            // Restarts only the filter, at its default estimate. Stored values stay until they age
            // out.
            filter.Reset();
        }
    }
    struct RSSIStatistic
    {
        public double RSSI;
        public DateTime Timestamp;

        public RSSIStatistic(double rssi, DateTime timestamp)
        {
            RSSI = rssi;
            Timestamp = timestamp;
        }
    }
}

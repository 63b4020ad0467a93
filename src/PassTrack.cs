using System;
using System.Collections.Generic;
using System.Windows;
using ThinkGeo.MapSuite.Core;
using ThinkGeo.MapSuite.WpfDesktopEdition;

namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
    /// <summary>
    /// The positions a target passed in the last HistoryMinutes minutes, in the map's spatial reference.
    /// </summary>
    public class PassTrack
    {
        private readonly List<KeyValuePair<DateTime, PointShape>> _positions = new List<KeyValuePair<DateTime, PointShape>>();

        public PassTrack(int historyMinutes)
        {
            HistoryMinutes = historyMinutes;
        }

        public int HistoryMinutes { get; set; }

        public IEnumerable<PointShape> Positions
        {
            get
            {
                foreach (KeyValuePair<DateTime, PointShape> position in _positions)
                    yield return position.Value;
            }
        }

        /// <summary>
        /// Adds the position unless it falls on the same pixel of the map as the last one, and drops
        /// the positions older than HistoryMinutes before the time.
        /// </summary>
        public void AddPosition(PointShape position, DateTime time, MapArguments mapArgs)
        {
            _positions.RemoveAll(p => p.Key < time.AddMinutes(-HistoryMinutes));

            if (_positions.Count > 0 && mapArgs != null)
            {
                Vector moved = mapArgs.ToScreenCoordinate(position) - mapArgs.ToScreenCoordinate(_positions[_positions.Count - 1].Value);
                if (moved.Length < 1)
                    return;
            }
            _positions.Add(new KeyValuePair<DateTime, PointShape>(time, position));
        }
    }
}

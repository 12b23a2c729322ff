/*
 * Keeps hourly snapshots of the player's total points and exposes Daily, the Distance between the
 * newest and oldest snapshot. Update adds game time and, once an hour has passed, takes a snapshot
 * and keeps at most 24, so Daily covers up to 23 hours. Serialize and the JToken Deserialize
 * round-trip the snapshots and the time since the last one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Idle3.Sources.Engine;

namespace Idle3.Sources.Entities
{
    class PointsLog : ISerializeable<JObject>
    {
        readonly Queue<UnlimitedNumber> m_hours;
        TimeSpan m_span;

        public UnlimitedNumber Daily { get; private set; }

        public PointsLog(UnlimitedNumber startFrom)
        {
            m_hours = new Queue<UnlimitedNumber>();
            m_hours.Enqueue(startFrom.Copy());
            m_span = new TimeSpan();
            Daily = new UnlimitedNumber(0);
        }

        private PointsLog(Queue<UnlimitedNumber> hours, TimeSpan span)
        {
            m_hours = hours;
            m_span = span;
            // The restored queue must hold at least one snapshot, since Last and First throw on an
            // empty sequence.
            Daily = m_hours.Last().Distance(m_hours.First());
        }

        public void Update(GameTime time)
        {
            m_span += time.ElapsedGameTime;
            if (m_span >= TimeSpan.FromHours(1))
            {
                // Restarting at zero drops any excess: a frame taking the span from 59 to 61
                // minutes loses one minute.
                m_span = new TimeSpan();
                var hour = Game.Player.TotalPoints.Copy();
                m_hours.Enqueue(hour);
                if (m_hours.Count > 24)
                    m_hours.Dequeue();
                Daily = m_hours.Last().Distance(m_hours.First());
            }
        }

        /// <summary>
        /// Builds a Board by reading each token with Upgrade.Deserialize and passing the list to
        /// Board.Load.
        /// </summary>
        public static Board Deserialize(IEnumerable<JToken> contents)
        {
            var upgrades = new List<Upgrade>();
            foreach (JToken upgrade in contents)
                upgrades.Add(Upgrade.Deserialize(upgrade));

            return Board.Load(upgrades);
        }

        public static PointsLog Deserialize(JToken contents)
        {
            var hours = new Queue<UnlimitedNumber>();
            IEnumerable<JToken> parsedHours = JsonConvert.DeserializeObject<IEnumerable<JToken>>(contents["log"].ToString());
            foreach (JToken hour in parsedHours)
                hours.Enqueue(UnlimitedNumber.Deserialize(hour));

            // "span" holds JSON text inside a string, as Serialize writes it, so its string value
            // is parsed a second time to get the TimeSpan.
            TimeSpan span = JsonConvert.DeserializeObject<TimeSpan>(contents["span"].ToString());
            return new PointsLog(hours, span);
        }

        public JObject Serialize()
        {
            JObject result = new JObject();

            var hours = new JArray();
            // Snapshots are written oldest first, and Deserialize re-enqueues them in the same
            // order, so First and Last keep their meaning.
            foreach (UnlimitedNumber hour in m_hours)
                hours.Add(hour.Serialize());

            result.Add("log", hours);
            result.Add("span", JsonConvert.SerializeObject(m_span));
            return result;
        }
    }
}

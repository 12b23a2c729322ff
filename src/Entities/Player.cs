/*
 * Holds a player's progress and ties the game's parts together: four point sources feed
 * experience, experience buys levels and spendable points, and points are spent collecting
 * upgrades on the current board. A player comes from CreateNew, or from CreateBlank followed by
 * Load. It then needs AfterLoad to build the Showcase and fill missing statistics, and after that
 * SubscribeTriggers, which uses that Showcase. Update flushes the keyboard, mouse and idle sources
 * into experience every 125 ms and saves every 30 s, while the other source adds experience at
 * once through its trigger.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Idle3.Sources.Types;
using System.IO;
using Idle3.Sources.Engine;
using Newtonsoft;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Nez;

namespace Idle3.Sources.Entities
{
    class Player
    {
        public Action OnLevelUp;
        public Action<Board> OnBeforeBoardChange;
        public Action<Board> OnAfterBoardChange;
        public Action OnUpdate;
        public Action OnPointsChange;

        public bool Cheated = false; 
       
        public Tutorial Tutorial { get; private set; }
        public bool Initialized { get; private set; }

        public UnlimitedNumber TotalPoints;
        public PointsLog PointsLog;

        private TimeSpan timeSinceUpdate;
        private TimeSpan timeSinceSave;

        public ulong Level { get; private set; }
        public ulong Points { get; private set; }
        public ulong Experience { get; private set; }
        public ulong Requirement { get; private set; }
        public ulong Discounted { get; private set; }
        /// <summary>
        /// Each collected Cap upgrade and each achievement lowers the growth of Requirement at
        /// every level-up by one.
        /// </summary>
        public ulong Discount { get { return collected[Upgrades.Cap] + Showcase.Achievements; } }

        public Dictionary<Statistics, Statistic> Stats { get; private set; }

        public double TotalDiscounted { get; private set; }

        /// <summary>
        /// Square root of Requirement, truncated: at 1000 it is 31.
        /// </summary>
        public ulong CapDecrement { get { return (ulong)Math.Sqrt(this.Requirement); } }

        public SourceKeyboard Kboard { get; private set; }
        public SourceMouse Mouse { get; private set; }
        public SourceIdle Idle { get; private set; }
        public SourcePoints Other { get; private set; }

        public Board Board { get; private set; }
        public Showcase Showcase { get; private set; }

        public uint BoardNum { get; private set; } 

        /// <summary>
        /// Half of the other source's MaxCombo; Collect takes this off that source's combo.
        /// </summary>
        public ulong OtherComboDecay { get { return this.Other.MaxCombo / 2; } }

        public SaveFile SaveFile { get; private set; }

        public bool SawDark { get; private set; }
        public bool SawClassic { get; private set; }
      
        /// <summary>
        /// Counts per upgrade type; CreateNew adds a zero entry for every type, and GetCollected
        /// and Collect expect the key to exist.
        /// </summary>
        private Dictionary<Upgrades, ulong> collected = new Dictionary<Upgrades, ulong>();
        /// <summary>
        /// Private, so players come only from CreateNew, or from CreateBlank plus Load.
        /// </summary>
        private Player() 
        {
            this.Stats = new Dictionary<Statistics, Statistic>();
            SaveFile = new SaveFile();
            this.Initialized = false;
        }

        public static Player CreateNew()
        {
            Player result = new Player();
            result.Level = 1;
            result.Points = 0;
            result.Requirement = 1000;
            result.Discounted = 0;
            result.TotalDiscounted = 0;
            result.Experience = 0;

            result.Cheated = false;
            result.SawDark = false;
            result.SawClassic = false;

            result.Kboard   = new SourceKeyboard();
            result.Mouse    = new SourceMouse();
            result.Idle     = new SourceIdle();
            result.Other    = new SourcePoints();

            result.TotalPoints  = new UnlimitedNumber(0);
            result.PointsLog    = new PointsLog(result.TotalPoints);
            result.Tutorial     = new Tutorial();

            // Showcase is still null at this point, which is why Roll reaches it only through
            // null-conditional calls; this first roll makes BoardNum 1.
            result.Roll();

            //fill collected
            foreach (Upgrades type in Enum.GetValues(typeof(Upgrades)))
                result.collected.Add(type, 0);
            // Set only after the sources, board and counts all exist.
            result.Initialized = true;

            return result;
        }

        public static Player CreateBlank() 
        { 
            return new Player();
        }

        public void AfterLoad() 
        {
            // Records that the current colour scheme has been seen.
            if (Game.Config.ColorScheme == GameConfig.ColorSchemes.Classic)
                this.SawClassic = true;
            else
                this.SawDark = true;

            // Adds zero-valued entries only for statistics that Load left out, so saved values
            // stay.
            foreach (Statistics type in Enum.GetValues(typeof(Statistics)))
            {
                InitStat(type);
            }

            this.Showcase = new Showcase();
            this.Showcase.Check();
            this.Showcase.Trophies[Trophies.TrophyPoints].Check();

            if (this.SaveFile.HasProperty(SaveFile.Property.Showcase))
                Showcase.Deserialize(this.SaveFile.GetProperty<JToken>(SaveFile.Property.Showcase));
        }

        public void Load(SaveFile file)
        {
            // These core values are read without HasProperty checks, unlike the optional ones
            // below.
            this.Level          = file.GetProperty<ulong>(SaveFile.Property.Level);
            this.Points         = file.GetProperty<ulong>(SaveFile.Property.Points);
            this.Requirement    = file.GetProperty<ulong>(SaveFile.Property.Requirement);
            this.Discounted     = file.GetProperty<ulong>(SaveFile.Property.Discounted);
            this.Experience     = file.GetProperty<ulong>(SaveFile.Property.Experience);
            this.Cheated        = file.GetProperty<bool>(SaveFile.Property.Cheated);

            this.SawClassic     = file.HasProperty(SaveFile.Property.SawClassic)    ? file.GetProperty<bool>(SaveFile.Property.SawClassic)      : false;
            this.SawDark        = file.HasProperty(SaveFile.Property.SawDark)        ? file.GetProperty<bool>(SaveFile.Property.SawDark)         : false;
            // Older saves without TotalDiscounted start it from Discounted.
            this.TotalDiscounted = file.HasProperty(SaveFile.Property.TotalDiscounted) ? file.GetProperty<double>(SaveFile.Property.TotalDiscounted) : this.Discounted;
            
            Version vers    = file.GetProperty<Version>(SaveFile.Property.Vers);

            collected       = file.GetProperty<Dictionary<Upgrades, ulong>>(SaveFile.Property.CollectionData);

            Kboard          = SourceKeyboard.Deserialize(file.GetProperty<JToken>(SaveFile.Property.SrcKeyboard));
            Mouse           = SourceMouse.Deserialize(file.GetProperty<JToken>(SaveFile.Property.SrcMouse));
            Idle            = SourceIdle.Deserialize(file.GetProperty<JToken>(SaveFile.Property.SrcIdle));
            Other           = SourcePoints.Deserialize(file.GetProperty<JToken>(SaveFile.Property.SrcOther));

            // Total points are not read from the save but rebuilt as the sum of the four sources'
            // totals, so the sources must be deserialized first; the fallback PointsLog below also
            // wraps this rebuilt total.
            TotalPoints = new UnlimitedNumber(0);
            TotalPoints.Increment(Kboard.PointsTotal);
            TotalPoints.Increment(Mouse.PointsTotal);
            TotalPoints.Increment(Idle.PointsTotal);
            TotalPoints.Increment(Other.PointsTotal);

            PointsLog   = file.HasProperty(SaveFile.Property.PointsLog) ? PointsLog.Deserialize(file.GetProperty<JToken>(SaveFile.Property.PointsLog)) : new PointsLog(TotalPoints);

            BoardNum        = file.GetProperty<uint>(SaveFile.Property.BoardNum);
            Tutorial        = file.HasProperty(SaveFile.Property.Tutorial) ? Tutorial.Deserialize(file.GetProperty<JToken>(SaveFile.Property.Tutorial)) : new Tutorial();

            Board           = Board.Deserialize(file.GetProperty<IEnumerable<JToken>>(SaveFile.Property.BoardData));
            // Saves of minor version 0 below build 18 keep their counters in the legacy ExtraData
            // block; newer saves store a Statistics array, and a save lacking it gets zeros later
            // from AfterLoad.
            if (vers.Minor == 0 && vers.Build < 18)
            {
                LoadStatisticsFromProperties(vers, file);
            }
            else if(file.HasProperty(SaveFile.Property.Statistics))
            {
                DeserializeStats(file.GetProperty<IEnumerable<JToken>>(SaveFile.Property.Statistics));
            }
            this.Initialized = true;
            // The file is kept so that Save and SaveBackup write through it.
            this.SaveFile = file;
        }

        private void LoadStatisticsFromProperties(Version vers, SaveFile file)
        {
            Dictionary<PlayerProperties, ulong> extraData = new Dictionary<PlayerProperties, ulong>();
            if (file.HasProperty(SaveFile.Property.ExtraData))
            {
                JToken extraDataJson = file.GetProperty<JToken>(SaveFile.Property.ExtraData);
                // Keys are read as strings and kept only if they parse to a PlayerProperties name;
                // unknown keys are dropped.
                Dictionary<string, ulong> temp = JsonConvert.DeserializeObject<Dictionary<string, ulong>>(extraDataJson.ToString());

                foreach (var item in temp.Keys)
                {
                    PlayerProperties result;
                    if (Enum.TryParse(item, out result))
                    {
                        extraData.Add(result, temp[item]);
                    }
                }
            }

            // Saves from builds below 16 have their clean-board count reset to zero.
            if (vers.Build < 16 && extraData.ContainsKey(PlayerProperties.BoardsLeftClean))
                extraData[PlayerProperties.BoardsLeftClean] = 0;
            // Only the useless-board and clean-board counters carry over; other legacy keys are
            // ignored.
            foreach (var item in extraData)
            {
                switch (item.Key)
                {
                    case PlayerProperties.UselessBoardsDiscovered:
                        var useless = Statistic.Create(Statistics.UselessBoardsDiscovered, new UnlimitedNumber(item.Value));
                        this.Stats.Add(Statistics.UselessBoardsDiscovered, useless);
                        break;

                    case PlayerProperties.BoardsLeftClean:
                        var clean = Statistic.Create(Statistics.BoardsLeftClean, new UnlimitedNumber(item.Value));
                        this.Stats.Add(Statistics.BoardsLeftClean, clean);
                        break;
                }
            }
        }

        private void InitStat(Statistics statistic)
        {
            if (!Stats.ContainsKey(statistic))
                Stats.Add(statistic, Statistic.Create(statistic, new UnlimitedNumber(0)));
        }

        /// <summary>
        /// Each call adds another set of handlers, so it runs once per player. Keyboard, mouse and
        /// idle triggers each decay the combos of the two other sources by the trigger power, and a
        /// weighted mouse trigger passes its weight on. The other source's trigger turns its power
        /// directly into experience.
        /// </summary>
        public void SubscribeTriggers()
        {
            this.Kboard.OnTrigger += (power, combo) => this.Mouse.ComboDecay(SourceTypes.Keyboard, power);
            this.Kboard.OnTrigger += (power, combo) => this.Idle.ComboDecay(SourceTypes.Keyboard, power);

            this.Mouse.OnTrigger += (power, combo) => this.Kboard.ComboDecay(SourceTypes.Mouse, power);
            this.Mouse.OnTrigger += (power, combo) => this.Idle.ComboDecay(SourceTypes.Mouse, power);

            this.Mouse.OnTriggerModified += (power, weight) => this.Kboard.ComboDecay(SourceTypes.Mouse, power, weight);
            this.Mouse.OnTriggerModified += (power, weight) => this.Idle.ComboDecay(SourceTypes.Mouse, power, weight);

            this.Idle.OnTrigger += (power, combo) => this.Kboard.ComboDecay(SourceTypes.Idle, power);
            this.Idle.OnTrigger += (power, combo) => this.Mouse.ComboDecay(SourceTypes.Idle, power);

            this.Other.OnTrigger += (power, combo) => this.FlushOther(power);

            this.OnUpdate += this.Showcase.CheckRegular;

            foreach (var statistic in Stats.Values)
            {
                statistic.Subscribe();
            }
        }

        public void Roll()
        {
            // Handlers see the outgoing board before the swap and the new one after it.
            OnBeforeBoardChange?.Invoke(this.Board);
            this.BoardNum++;
            this.Board = Board.Create();
            // Starts from the center five, so the player has cells to activate.
            this.Board.ActivateCenter();
            OnAfterBoardChange?.Invoke(this.Board);

            this.Showcase?.Trophies[Trophies.BoardNumber].Check();
            this.Showcase?.Trophies[Trophies.UselessBoardsDiscovered].Check();
            this.Showcase?.Trophies[Trophies.BoardsRolledInstantly].Check();
            this.Showcase?.Trophies[Trophies.BoardsCompletelyDiscovered].Check();
        }

        private void AddExperience(ulong points)
        {
            this.TotalPoints.Increment(points);
            this.Experience += points;
            this.CheckLevelup();
        }

        private void CheckLevelup()
        {
            bool levelUp = false;
            // The test is strictly greater, so experience equal to the requirement waits for the
            // next gain. Example with Level 1, Requirement 1000, Discount 0 and Experience 2500:
            // the first pass leaves Experience 1500, Requirement 1101 and Level 2; the second
            // leaves 399, 1203 and Level 3. Each pass grants one point.
            while (this.Experience > this.Requirement)
            {
                this.Experience -= this.Requirement;
                this.Requirement += this.Level + 100 - this.Discount;
                this.Discounted += this.Discount;
                // TotalDiscounted grows by the running Discounted total on each level, not by this
                // level's discount alone.
                this.TotalDiscounted += this.Discounted;

                this.Level++;
                this.Points++;

                levelUp = true;
            }

            // Events and trophy checks fire once per batch, however many levels were gained.
            if (levelUp)
            {
                this.OnPointsChange?.Invoke();
                OnLevelUp?.Invoke();
                this.Showcase.Trophies[Trophies.FullyColored].Check();
                this.Showcase.Trophies[Trophies.PlayerLevel].Check();
            }
        }

        public void DecreaseCap()
        {
            // Lowers the current requirement by CapDecrement and rechecks at once, because the
            // lower bar may already be passed.
            this.Discounted += this.CapDecrement;
            this.Requirement -= this.CapDecrement;
            this.CheckLevelup();
        }

        /// <summary>
        /// Callers must make sure a point is left; Upgrade.Activate returns early when Points is
        /// zero.
        /// </summary>
        public void Collect(Upgrades type)
        {
            this.Points--;
            OnPointsChange?.Invoke();
            this.collected[type]++;
            var checkCollect = new List<Trophies> {
                Trophies.StarsCollected,

                Trophies.IdlePower,
                Trophies.MousePower,
                Trophies.KeyboardPower,
                Trophies.PointsPower,

                Trophies.IdleCombo,
                Trophies.MouseCombo,
                Trophies.KeyboardCombo,
                Trophies.PointsCombo,

                Trophies.BeaconsCollected,
                Trophies.PointsCellsCollected,
                Trophies.IdleCellsCollected,
                Trophies.MouseCellsCollected,
                Trophies.KeyboardCellsCollected,
                Trophies.ObtainCellTypes
            };
            foreach (var trophy in checkCollect)
                this.Showcase.Trophies[trophy].Check();

            // Collecting any type outside NoDecayTypes cuts the other source's combo by
            // OtherComboDecay.
            if (!SourcePoints.NoDecayTypes.Contains(type))
                this.Other.ComboDecay(SourceTypes.Plus, this.OtherComboDecay);
        }

        public ulong GetCollected(Upgrades type)
        {
            return this.collected[type];
        }

        public void Update(Microsoft.Xna.Framework.GameTime gameTime)
        {
            timeSinceUpdate += gameTime.ElapsedGameTime;
            timeSinceSave += gameTime.ElapsedGameTime;

            PointsLog.Update(gameTime);
            // Sources accumulate between flushes, and the timer resets to zero instead of carrying
            // any overshoot.
            if (timeSinceUpdate >= TimeSpan.FromMilliseconds(125))
            {
                this.AddExperience(this.Kboard.Flush());
                this.AddExperience(this.Mouse.Flush());
                this.AddExperience(this.Idle.Flush());
                timeSinceUpdate = TimeSpan.Zero;

                this.OnUpdate?.Invoke();
            }

            // Save resets timeSinceSave, so the next automatic save comes 30 s later.
            if (timeSinceSave >= TimeSpan.FromSeconds(30))
                this.Save(false);
        }

        private void FlushOther(ulong power)
        {
            this.AddExperience(power);
        }

        public void Save(bool writeThrough = false)
        {
            SaveFile.Save(writeThrough);
            timeSinceSave = TimeSpan.Zero;
        }

        public void SaveBackup(string filename)
        {
            SaveFile.SaveAs(filename);
        }

        public JObject SerializeCollected()
        {
            return JObject.FromObject(collected);
        }

        private void DeserializeStats(IEnumerable<JToken> array)
        {
            foreach (var entry in array)
            {
                Statistic statistic = Statistic.Deserialize(entry);
                // Dictionary.Add throws if the array holds the same statistic type twice.
                Stats.Add(statistic.Type, statistic);
            }
        }

        public JArray SerializeStats()
        {
            JArray array = new JArray();
            foreach (var statistic in Stats.Values)
            {
                array.Add(statistic.Serialize());
            }
            return array;
        }
    }
}

/*
 * Holds the save as a JSON object whose keys are the names of Property members. Read parses an
 * existing save.json for the getters to convert later; Save and SaveAs rebuild the object from
 * Game.Player's current state and write it, Save to save.json followed by a backup check. The
 * object read is replaced by each write, so reading and writing share only the file.
 */
using System.IO;
using Newtonsoft.Json.Linq;

namespace Idle3.Sources.Engine
{
    /// <summary>
    /// The player's save: save.json in the data folder, one JSON property per Property member.
    /// </summary>
    class SaveFile
    {
        /// <summary>
        /// The names are the JSON keys; renaming one breaks existing saves.
        /// </summary>
        public enum Property
        {
            Vers,
            Level,
            Points,
            Requirement,
            Discounted,
            TotalDiscounted,
            Experience,
            Cheated,
            SawClassic,
            SawDark,
            CollectionData,
            SrcKeyboard,
            SrcMouse,
            SrcIdle,
            SrcOther,
            PointsLog,
            BoardNum,
            BoardData,
            Statistics,
            ExtraData,
            Showcase,
            Tutorial
        }

        public static string FilePath => Path.Combine(GameConfig.Folder, "save.json");

        /// <summary>
        /// Either the parsed file or the object from the last write; empty for a new save.
        /// </summary>
        private JObject m_contents;

        public SaveFile()
        {
            m_contents = new JObject();
        }

        /// <summary>
        /// Reads save.json; null when there is none.
        /// </summary>
        public static SaveFile Read()
        {
            if (!File.Exists(FilePath))
                return null;

            // Read only parses: each value is turned into its type later, in GetProperty.
            return new SaveFile { m_contents = JObject.Parse(File.ReadAllText(FilePath)) };
        }

        /// <summary>
        /// Older saves can lack keys, so this tests for one before GetProperty, since the indexer
        /// gives null for a missing key.
        /// </summary>
        public bool HasProperty(Property property) => m_contents[property.ToString()] != null;

        public T GetProperty<T>(Property property) => m_contents[property.ToString()].ToObject<T>();

        /// <summary>
        /// Writes the player's state to save.json, then makes a backup when the policy asks for
        /// one.
        /// </summary>
        public void Save(bool writeThrough)
        {
            Write(FilePath, writeThrough);
            // Backup runs after save.json is written and only copies when the policy and the age
            // of the newest backup ask for it.
            Game.Backup();
        }

        /// <summary>
        /// A copy at another path with no write-through and no backup check, so writing a copy
        /// cannot start a backup.
        /// </summary>
        public void SaveAs(string path) => Write(path, false);

        private void Write(string path, bool writeThrough)
        {
            var player = Game.Player;
            // A fresh object each time, built only from the keys listed here; big numbers and
            // collections go through their own Serialize.
            m_contents = new JObject
            {
                { Property.Vers.ToString(), Game.Version.ToString() },
                { Property.Level.ToString(), player.Level },
                { Property.Points.ToString(), player.Points },
                { Property.Requirement.ToString(), player.Requirement },
                { Property.Discounted.ToString(), player.Discounted },
                { Property.TotalDiscounted.ToString(), player.TotalDiscounted },
                { Property.Experience.ToString(), player.Experience },
                { Property.Cheated.ToString(), player.Cheated },
                { Property.SawClassic.ToString(), player.SawClassic },
                { Property.SawDark.ToString(), player.SawDark },
                { Property.CollectionData.ToString(), player.SerializeCollected() },
                { Property.SrcKeyboard.ToString(), player.Kboard.Serialize() },
                { Property.SrcMouse.ToString(), player.Mouse.Serialize() },
                { Property.SrcIdle.ToString(), player.Idle.Serialize() },
                { Property.SrcOther.ToString(), player.Other.Serialize() },
                { Property.PointsLog.ToString(), player.PointsLog.Serialize() },
                { Property.BoardNum.ToString(), player.BoardNum },
                { Property.BoardData.ToString(), player.Board.Serialize() },
                { Property.Statistics.ToString(), player.SerializeStats() },
                { Property.Showcase.ToString(), player.Showcase.Serialize() },
                { Property.Tutorial.ToString(), player.Tutorial.Serialize() }
            };

            // The data folder may not exist yet on a first save.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // FileMode.Create truncates an existing file; WriteThrough asks the system to pass
            // writes on to disk instead of leaving them in its cache.
            using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None, 4096,
                       writeThrough ? FileOptions.WriteThrough : FileOptions.None))
            using (var writer = new StreamWriter(stream))
                writer.Write(m_contents.ToString());
        }
    }
}

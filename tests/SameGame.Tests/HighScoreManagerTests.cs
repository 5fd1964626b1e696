/*
 * Tests the high score table: the defaults when no file exists, the threshold for a high score,
 * insertion by rank with the table kept at fifteen, saving and reloading, and the fallback to
 * defaults on a damaged file. xUnit builds a fresh instance for each test, so the constructor and
 * Dispose run around every test.
 */
using System;
using System.IO;
using System.Linq;
using Game;
using Scores;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test points HOME, the Personal folder here, at a fresh temporary folder, so that no
    /// run reads or writes a real score file.
    /// </summary>
    public class HighScoreManagerTests : IDisposable
    {
        private readonly string oldHome = Environment.GetEnvironmentVariable("HOME");
        private readonly string home = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public HighScoreManagerTests()
        {
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("HOME", home);
        }

        public void Dispose()
        {
            // The path is read before HOME is restored, because ScoreFile follows the current
            // Personal folder and would otherwise name the real score file.
            string scoreFile = ScoreFile;
            Environment.SetEnvironmentVariable("HOME", oldHome);
            File.Delete(scoreFile);
            Directory.Delete(home, true);
        }

        /// <summary>
        /// The manager's own path: the Personal folder and a backslash before the name.
        /// </summary>
        private static string ScoreFile
        {
            // Where backslash is not a path separator, the file name is joined onto the folder's
            // own name, so the file sits beside the temporary folder rather than inside it, which
            // is why Dispose deletes it on its own.
            get { return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\SameGameScores.dat"; }
        }

        private static long[] ScoresOf(HighScoreManager manager)
        {
            return manager.Scores.Select(s => s.Score).ToArray();
        }

        /// <summary>
        /// i from 1 to 15 gives 1500, 1400 and so on down to 100, best first.
        /// </summary>
        private static readonly long[] DefaultScores = Enumerable.Range(1, 15).Select(i => 1600L - 100 * i).ToArray();

        [Fact]
        public void WithNoScoreFileTheTableHoldsTheDefaultsBestFirst()
        {
            HighScoreManager manager = new HighScoreManager();

            Assert.Equal(DefaultScores, ScoresOf(manager));
            Assert.Equal("Nathan Drake", manager.Scores[0].Name);
        }

        [Fact]
        public void IsHighScoreIsStrictlyAboveTheLowestEntry()
        {
            HighScoreManager manager = new HighScoreManager();

            // The lowest default is 100, so a score that only ties it does not qualify.
            Assert.False(manager.IsHighScore(100));
            Assert.True(manager.IsHighScore(101));
        }

        [Fact]
        public void AddHighScorePutsTheScoreAtItsRankAndKeepsFifteen()
        {
            HighScoreManager manager = new HighScoreManager();

            // 100 is refused; 1250 goes in after 1500, 1400 and 1300 at index 3, and the old 100
            // falls off, leaving 200 last.
            Assert.False(manager.AddHighScore(new HighScore("Low", 100, DateTime.Now, Board.BoardSize.Small, Board.BoardType.Five)));
            Assert.True(manager.AddHighScore(new HighScore("New", 1250, DateTime.Now, Board.BoardSize.Small, Board.BoardType.Five)));

            Assert.Equal(15, manager.Scores.Count);
            Assert.Equal("New", manager.Scores[3].Name);
            Assert.Equal(new long[] { 1500, 1400, 1300, 1250, 1200 }, ScoresOf(manager).Take(5));
            Assert.Equal(200, manager.Scores[14].Score);
        }

        [Fact]
        public void SavedScoresAreReadBackByANewManager()
        {
            HighScoreManager manager = new HighScoreManager();
            manager.AddHighScore(new HighScore("New", 1250, DateTime.Now, Board.BoardSize.Large, Board.BoardType.Five));
            manager.SaveScores();

            HighScoreManager reloaded = new HighScoreManager();

            // The tuples compare every field, so the timestamp must come back exactly as it was
            // saved.
            Assert.Equal(
                manager.Scores.Select(s => (s.Name, s.Score, s.Timestamp, s.Size, s.Type)),
                reloaded.Scores.Select(s => (s.Name, s.Score, s.Timestamp, s.Size, s.Type)));
            Assert.Equal(Board.BoardSize.Large, reloaded.Scores[3].Size);
        }

        [Fact]
        public void ADamagedScoreFileGivesTheDefaultTable()
        {
            // The elements are never closed, so the file cannot be read as a score table.
            File.WriteAllText(ScoreFile, "<ArrayOfHighScore><HighScore>");

            HighScoreManager manager = new HighScoreManager();

            Assert.Equal(DefaultScores, ScoresOf(manager));
        }
    }
}

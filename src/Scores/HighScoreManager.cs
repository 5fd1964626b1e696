using System;
using System.IO;
using System.Collections.Generic;
using static Game.Board;
using System.Xml.Serialization;

namespace Scores
{
    /// <summary>
    /// A class to manage the high scores.
    /// </summary>
    public class HighScoreManager
    {
        /// <summary>
        /// The total number of high scores to store and display.
        /// </summary>
        private const int NUM_HIGH_SCORES = 15;
        
        /// <summary>
        /// A list of High_Scores.
        /// </summary>
        private List<HighScore> highScores;

        /// <summary>
        /// Gets the list of high scores.
        /// </summary>
        public IList<HighScore> Scores
        {
            get
            {
                // A copy is returned so callers can read or reorder the list without changing the
                // stored table; the HighScore objects inside are still shared.
                return new List<HighScore>(highScores);
            }
        }

        /// <summary>
        /// The full path of the score file.
        /// </summary>
        private string scoreFile = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\SameGameScores.dat";

        /// <summary>
        /// Default constructor.
        /// </summary>
        public HighScoreManager()
        {
            // The table always holds entries when the constructor returns: read from the file, or
            // filled with defaults when reading fails.
            InitializeHighScores();
        }
     
        /// <summary>
        /// Determines if the given score should be considered for the high scores.
        /// </summary>
        /// <param name="score">The score to test.</param>
        /// <returns></returns>
        public bool IsHighScore(long score)
        {
            // Only the score matters for the test, so the other fields are placeholders.
            HighScore tmpScore = new HighScore(string.Empty, score, DateTime.Now, BoardSize.Standard, BoardType.Three);

            return IsHighScore(tmpScore);
        }

        /// <summary>
        /// Determines if the given score should be considered for the high scores.
        /// </summary>
        /// <param name="scoreToTest">The score to test.</param>
        /// <returns></returns>
        public bool IsHighScore(HighScore scoreToTest)
        {
            bool ret_val = false;

            // A score must be strictly higher than the last entry in the table. With a full table
            // whose lowest entry is 100, a score of 100 is rejected and 101 is accepted. The list
            // must not be empty here, or the index is out of range.
            if (scoreToTest > Scores[Scores.Count - 1])
            {
                ret_val = true;
            }

            return ret_val;
        }

        /// <summary>
        /// Tries to add a High_Score to the High Scores.  If successful, the proper sorting 
        /// is performed, otherwise no changes to the high scores are made.
        /// </summary>
        /// <param name="scoreToAdd">The High_Score to add.</param>
        /// <returns>
        /// True if the score successfully added.  False otherwise.
        /// </returns>
        public bool AddHighScore(HighScore scoreToAdd)
        {
            bool ret_val = false;

            if (IsHighScore(scoreToAdd))
            {
                // The new entry is added before sorting, so it ends up in its ranked place.
                highScores.Add(scoreToAdd);

                // Sort orders by score ascending; Reverse then makes it descending, best first.
                // Entries with equal scores have no set order between them after this.
                highScores.Sort();
                highScores.Reverse();

                // Trimming from the end drops the lowest scores, keeping at most NUM_HIGH_SCORES
                // entries. A file holding more entries is cut back to that size on the next add.
                while (highScores.Count > NUM_HIGH_SCORES)
                {
                    highScores.RemoveAt(highScores.Count - 1);
                }

                ret_val = true;
            }

            return ret_val;
        }

        /// <summary>
        /// Saves the high scores to a file so they can be reloaded later.
        /// </summary>
        public void SaveScores()
        {
            XmlSerializer serializer =  new XmlSerializer(typeof(List<HighScore>));

            // This overwrites any existing file at scoreFile. An exception during serialization
            // skips Close, so the writer is not closed on that path.
            StreamWriter writer = new StreamWriter(scoreFile);
            serializer.Serialize(writer, highScores);
            writer.Close();
        }

        /// <summary>
        /// Initializes the high scores.  If we have a file with high scores in it,
        /// we'll read from there.  Otherwise, we'll create a new high score list.
        /// </summary>
        private void InitializeHighScores()
        {
            bool needNewScores = false;

            if (File.Exists(scoreFile))
            {
                // Any failure while loading, such as a damaged file or unreadable XML, falls back
                // to the default table instead of stopping startup.
                try
                {
                    LoadScores();
                }
                catch (Exception)
                {
                    // Eat it and recreate the scores.
                    needNewScores = true;
                }
            }
            else
            {
                needNewScores = true;
            }

            if (needNewScores)
            {
                CreateHighScores();
            }
        }

        /// <summary>
        /// Creates a default high score table.
        /// </summary>
        private void CreateHighScores()
        {
            // The capacity matches the table size; default scores fall by 100 from 1500 to 100,
            // one per rank, so the list is already in best-first order.
            highScores = new List<HighScore>(NUM_HIGH_SCORES);

            for (int i = 1; i <= NUM_HIGH_SCORES; i++)
            {
                HighScore tmpScore;

                switch (i)
	            {
		            case 1:
                        tmpScore = new HighScore("Nathan Drake", 1500, new DateTime(2010, 9, 18), BoardSize.Standard, BoardType.Three);
                        break;

                    case 2:
                        tmpScore = new HighScore("Marcus Fenix", 1400, new DateTime(2010, 9, 18), BoardSize.Standard, BoardType.Three);
                        break;

                    case 3:
                        tmpScore = new HighScore("Solid Snake", 1300, new DateTime(2010, 9, 18), BoardSize.Standard, BoardType.Three);
                        break;

                    case 4:
                        tmpScore = new HighScore("Lara Croft", 1200, new DateTime(2010, 9, 18), BoardSize.Standard, BoardType.Three);
                        break;

                    case 5:
                        tmpScore = new HighScore("Sam Fisher", 1100, new DateTime(2010, 9, 18), BoardSize.Standard, BoardType.Three);
                        break;

                    case 6:
                        tmpScore = new HighScore("Mario", 1000, new DateTime(2010, 9, 18), BoardSize.Standard, BoardType.Three);
                        break;

                    case 7:
                        tmpScore = new HighScore("Faith", 900, new DateTime(2010, 9, 18), BoardSize.Standard, BoardType.Three);
                        break;

                    case 8:
                        tmpScore = new HighScore("Shepard", 800, new DateTime(2010, 9, 18), BoardSize.Standard, BoardType.Three);
                        break;

                    case 9:
                        tmpScore = new HighScore("Reiko Nagase", 700, new DateTime(2010, 9, 18), BoardSize.Standard, BoardType.Three);
                        break;

                    case 10:
                        tmpScore = new HighScore("Ulala", 600, new DateTime(2010, 9, 18), BoardSize.Standard, BoardType.Three);
                        break;

                    case 11:
                        tmpScore = new HighScore("Link", 500, new DateTime(2010, 9, 18), BoardSize.Standard, BoardType.Three);
                        break;

                    case 12:
                        tmpScore = new HighScore("Gordon Freeman", 400, new DateTime(2010, 9, 18), BoardSize.Standard, BoardType.Three);
                        break;

                    case 13:
                        tmpScore = new HighScore("Larry Laffer", 300, new DateTime(2010, 9, 18), BoardSize.Standard, BoardType.Three);
                        break;

                    case 14:
                        tmpScore = new HighScore("Leon Kennedy", 200, new DateTime(2010, 9, 18), BoardSize.Standard, BoardType.Three);
                        break;

                    case 15:
                        tmpScore = new HighScore("Carl 'CJ' Johnson", 100, new DateTime(2010, 9, 18), BoardSize.Standard, BoardType.Three);
                        break;

		            default:
                        // This branch is never reached, since i runs only from 1 to
                        // NUM_HIGH_SCORES.
                        tmpScore = new HighScore();
                        break;
	            }
                
                highScores.Add(tmpScore);
            }
        }

        /// <summary>
        /// Loads the scores from a save file.
        /// </summary>
        public void LoadScores()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<HighScore>));

            using (FileStream reader = new FileStream(scoreFile, FileMode.Open))
            {
                // The loaded list replaces the current one as it is, with no re-sorting or
                // trimming, so a reordered or longer file is used as stored.
                highScores = (List<HighScore>)serializer.Deserialize(reader);
            }
        }
    }
}

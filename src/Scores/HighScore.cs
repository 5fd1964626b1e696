using static Game.Board;
using System;

namespace Scores
{
    /// <summary>
    /// A class that represents a High_Score.
    /// </summary>
    public class HighScore : IComparable<HighScore>
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public HighScore()
        {
            // Every field gets a value so that a record built by the XML serializer, which needs
            // this parameterless constructor, has no null name before its stored values are
            // applied.
            Name = string.Empty;
            Score = 0;
            // The time is taken when the object is built; a record loaded from the score file then
            // has its stored time applied over it.
            Timestamp = DateTime.Now;
            Size = BoardSize.Standard;
            Type = BoardType.Three;
        }

        /// <summary>
        /// Creates a High_Score with the given parameters.
        /// </summary>
        /// <param name="name">The name of the player.</param>
        /// <param name="score">The score.</param>
        /// <param name="timestamp">The date/time of the record.</param>
        /// <param name="size">The size of the game board.</param>
        /// <param name="type">The type of the game board.</param>
        public HighScore(string name, long score, DateTime timestamp, BoardSize size, BoardType type)
        {
            // Values are stored as given, with no range or null check; a null name is kept as
            // null.
            Name = name;
            Score = score;
            Timestamp = timestamp;
            Size = size;
            Type = type;
        }


        /// <summary>
        /// Gets or sets the name of the person who entered this high score.
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the score for this record.
        /// </summary>
        public long Score
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the date/time of the record.
        /// </summary>
        public DateTime Timestamp
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Size of the game board.
        /// </summary>
        public BoardSize Size
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Type of the game board.
        /// </summary>
        public BoardType Type
        {
            get;
            set;
        }


        /// <summary>
        /// Less-than operator.
        /// </summary>
        /// <param name="s1">The first score.</param>
        /// <param name="s2">The second score.</param>
        /// <returns>True if s1 less than s2.</returns>
        public static bool operator <(HighScore s1, HighScore s2)
        {
            // All the comparison operators look only at Score, so two records by different players
            // with equal scores are the same for sorting and ranking.
            return s1.Score < s2.Score;
        }

        /// <summary>
        /// Greater-than operator.
        /// </summary>
        /// <param name="s1">The first score.</param>
        /// <param name="s2">The second score.</param>
        /// <returns>True if s1 is greater than s2.</returns>
        public static bool operator >(HighScore s1, HighScore s2)
        {
            return s1.Score > s2.Score;
        }

        /// <summary>
        /// Greater-than or equal operator.
        /// </summary>
        /// <param name="s1">The first score.</param>
        /// <param name="s2">The second score.</param>
        /// <returns>True if s1 greater than or equal to s2.</returns>
        public static bool operator >=(HighScore s1, HighScore s2)
        {
            return s1.Score >= s2.Score;
        }
        
        /// <summary>
        /// Less-than or equal operator.
        /// </summary>
        /// <param name="s1">The first score.</param>
        /// <param name="s2">The second score.</param>
        /// <returns>True if s1 less than or equal to s2.</returns>
        public static bool operator <=(HighScore s1, HighScore s2)
        {
            return s1.Score <= s2.Score;
        }

        /// <summary>
        /// Equals operator.
        /// </summary>
        /// <param name="s1">The first score.</param>
        /// <param name="s2">The second score.</param>
        /// <returns>True if s1 equals s2.</returns>
        public static bool operator ==(HighScore s1, HighScore s2)
        {
            // This compares scores only, unlike Equals, which also matches name, time, size and
            // type. Two records of 500 points are == here even when Equals returns false.
            return s1.Score == s2.Score;
        }

        /// <summary>
        /// Not-equal operator.
        /// </summary>
        /// <param name="s1">The first score.</param>
        /// <param name="s2">The second score.</param>
        /// <returns>True if s1 does not equal s2.</returns>
        public static bool operator !=(HighScore s1, HighScore s2)
        {
            return (s1.Score != s2.Score);
        }

        /// <summary>
        /// Determines if two HighScores are equal.
        /// </summary>
        /// <param name="obj">The object to test.</param>
        /// <returns>True if obj equals the this instance.  False otherwise.</returns>
        public override bool Equals(object obj)
        {
            bool ret_val = false;

            // The 'is' test is already false for null, so a null argument gives false.
            if (obj is HighScore && obj != null)
            {
                HighScore tmpScore = (HighScore)obj;

                // Every field must match, including the exact timestamp, so a reloaded copy equals
                // the record it came from only if the time comes back unchanged.
                if (this.Name == tmpScore.Name &&
                    this.Score == tmpScore.Score &&
                    this.Timestamp == tmpScore.Timestamp &&
                    this.Size == tmpScore.Size &&
                    this.Type == tmpScore.Type)
                {
                    ret_val = true;
                }
            }

            return ret_val;
        }

        /// <summary>
        /// Gets a hash code.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Compares this High_Score to another score.
        /// </summary>
        /// <param name="score">The score to compare this score to.</param>
        /// <returns>
        /// Returns:
        /// <para>-1 if the score is less than the other score.</para>
        /// <para>0 if the score is equal to the other score.</para>
        /// <para>1 if the score is greater than the other score.</para>
        /// </returns>
        public int CompareTo(HighScore score)
        {
            // Orders by Score ascending, giving -1, 0 or 1. HighScoreManager sorts with this and
            // then reverses the list so the best score comes first.
            int intRetVal = 0;

            // Uses the overloaded operators, so the result depends on Score alone.
            if (this < score)
            {
                intRetVal = -1;
            }
            else if (this == score)
            {
                intRetVal = 0;
            }
            else
            {
                intRetVal = 1;
            }

            return intRetVal;
        }
    }
}

using System;
using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// Interaction logic for GameResults.xaml
    /// </summary>
    public partial class GameResults : UserControl
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="tilesRemaining">The number of tiles remaining.</param>
        /// <param name="penality">The score penality.</param>
        /// <param name="finalScore">The final score.</param>
        public GameResults(int tilesRemaining, long penality, long finalScore)
        {
            InitializeComponent();

            // The penalty was already taken off finalScore, so adding it back gives the score
            // before the penalty. A final score of 900 with a penalty of 100 shows 1000.
            long endingScore = finalScore + penality;

            TilesRemaining.Text = tilesRemaining.ToString();
            EndingScore.Text = endingScore.ToString();

            Penality.Text = string.Empty;
            // A minus sign is shown only for a nonzero penalty, so zero shows as "0" and not "-0".
            if (penality != 0)
            {
                Penality.Text = "-";
            }

            // Math.Abs allows the penalty to arrive as either sign and still shows it as one minus
            // sign and a magnitude.
            Penality.Text += Math.Abs(penality).ToString();

            FinalScore.Text = finalScore.ToString();
        }
    }
}

/*
 * Window that lists the high score manager's entries in a flow-document table, one row per entry
 * with rank, name, score and timestamp. It sizes itself to three quarters of the primary screen.
 * The constructor fills the table after InitializeComponent, because the table and the ScoreEntry
 * style come from the markup.
 */
using System.Linq;
using System.Windows;
using Scores;
using System.Windows.Documents;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// Interaction logic for HighScoreViewer.xaml
    /// </summary>
    public partial class HighScoreViewer : Window
    {
        /// <summary>
        /// Default Constructor.
        /// </summary>
        /// <param name="scoreManager">The score manager used to populate the high score table.</param>
        public HighScoreViewer(HighScoreManager scoreManager)
        {
            InitializeComponent();

            PopulateHighScoreTable(scoreManager);
            SetDimensions();
        }

        private void SetDimensions()
        {
            double screenWidth = SystemParameters.PrimaryScreenWidth;
            double screenHeight = SystemParameters.PrimaryScreenHeight;

            // A 1920x1080 primary screen gives a 1440x810 window.
            this.Width = screenWidth * .75;
            this.Height = screenHeight * .75;
        }

        /// <summary>
        /// Populates the high score table.
        /// </summary>
        /// <param name="scoreManager">The score manager.</param>
        private void PopulateHighScoreTable(HighScoreManager scoreManager)
        {
            // Scores returns a copy of the list, so the table shows the entries as they were when
            // the window was built.
            var scoreList = scoreManager.Scores;

            for (int i = 0; i < scoreList.Count; i++)
            {
                highScoreTable.RowGroups[0].Rows.Add(new TableRow());
                // The row added just above is the last one in the first row group, so the cells go
                // into it.
                TableRow curRow = highScoreTable.RowGroups[0].Rows.Last();

                // Rank cell
                Paragraph cellPara = new Paragraph(new Run((i + 1).ToString()));
                // The rank is the 1-based list position, so the first entry gets rank 1.
                cellPara.Style = (Style)Resources["ScoreEntry"];

                curRow.Cells.Add(new TableCell(cellPara));

                // Name cell
                cellPara = new Paragraph(new Run(scoreList[i].Name));
                cellPara.Style = (Style)Resources["ScoreEntry"];

                curRow.Cells.Add(new TableCell(cellPara));

                // Score Cell
                cellPara = new Paragraph(new Run(scoreList[i].Score.ToString()));
                cellPara.Style = (Style)Resources["ScoreEntry"];

                curRow.Cells.Add(new TableCell(cellPara));

                // Timestamp Cell
                cellPara = new Paragraph(new Run(scoreList[i].Timestamp.ToString("g")));
                cellPara.Style = (Style)Resources["ScoreEntry"];

                curRow.Cells.Add(new TableCell(cellPara));
            }
        }
    }
}

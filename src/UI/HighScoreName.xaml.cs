/*
 * Dialog that shows a game's score and asks for the player's name. OK closes it with DialogResult
 * true only when the name box has non-whitespace text, Cancel closes it with false, and the caller
 * then reads PlayerName.
 */
using System.Windows;

namespace UI
{
    /// <summary>
    /// Interaction logic for HighScoreName.xaml
    /// </summary>
    public partial class HighScoreName : Window
    {
        /// <summary>
        /// Gets the name entered in the dialog box.
        /// </summary>
        public string PlayerName
        {
            get
            {
                // The text is returned exactly as typed, including any leading or trailing spaces.
                return UserName.Text;
            }
        }

        #region Constructors

        /// <summary>
        /// Creates a HighScoreNameDialog.
        /// </summary>
        /// <param name="score">The game's score.</param>
        public HighScoreName(long score)
        {
            InitializeComponent();
            Score.Content = score.ToString();
        }

        #endregion Constructors

        #region Events

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // An empty or whitespace-only name keeps the dialog open, so a true result always
            // comes with a name.
            if (string.IsNullOrWhiteSpace(UserName.Text))
            {
                MessageBox.Show("You must enter a name!", "Enter Your Name", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            else
            {
                this.DialogResult = true;
                this.Close();
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        #endregion Events
    }
}

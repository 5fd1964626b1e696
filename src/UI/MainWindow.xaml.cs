/*
 * Hosts the main window and routes its menu commands. StartNewGame asks for a board type and size,
 * builds a UIGameBoard with the stored theme and color-blind setting, puts it in the panel and
 * subscribes to its completion event. GameComplete checks the score, asks for a name, then stores,
 * saves and shows the high scores. Theme and color-blind changes update stored state and, once a
 * board exists, the live board.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using SameGame.Properties;

namespace UI
{
    public partial class MainWindow 
		: Window
    {
        /// <summary>
        /// Created once and shared by GameComplete and the viewer, so entries added during play
        /// show without reloading.
        /// </summary>
        private Scores.HighScoreManager highScores;
        private UIGameBoard uiBoard;
        /// <summary>
        /// Last theme picked from the menu; applied to each new board and pushed to the current
        /// one.
        /// </summary>
        private UITile.Theme selectedTheme;
        /// <summary>
        /// Null while no help window is open; Help_Click and helpViewer_Closed keep it in step.
        /// </summary>
        private HelpViewer helpViewer;

        public MainWindow()
        {
            InitializeComponent();

            highScores = new Scores.HighScoreManager();

            // The logo fills the panel until StartNewGame clears it for the first board.
            SameGamePanel.Children.Add(new SameGameLogo());
        }

        private void NewGame_Click(object sender, RoutedEventArgs e)
        {
            StartNewGame();
        }

        private void StartNewGame()
        {
            NewGamePicker ngp = new NewGamePicker();
            
            ngp.ShowDialog();
            
            // A cancelled picker leaves any running board and its subscription untouched.
            if (ngp.Result)
            {
                uiBoard = new UIGameBoard(ngp.Type, ngp.Size, selectedTheme, (bool)ColorBlind.IsChecked);

                // Clearing removes the logo on the first game or the previous board later, so the
                // panel holds one board.
                SameGamePanel.Children.Clear();
                DockPanel.SetDock(uiBoard, Dock.Top);
                SameGamePanel.Children.Add(uiBoard);
                uiBoard.GameCompleteEvent += GameComplete;
            }
        }

        private void GameComplete(Game.Board.BoardType type, Game.Board.BoardSize size, Game.Board.BoardState state, int tilesRemaining, long penality, long score)
        {
            // Scores that do not qualify end the game with no dialog.
            if (highScores.IsHighScore(score))
            {
                // Add high score
                Scores.HighScore hs = new Scores.HighScore();
                hs.Score = score;
                hs.Size = size;
                hs.Type = type;
                hs.Timestamp = DateTime.Now;

                // And enter initials
                HighScoreName hsName = new HighScoreName(score);
                hsName.ShowDialog();

                // DialogResult is nullable; null or false counts as cancel and the score is
                // dropped.
                if (hsName.DialogResult ?? false)
                {
                    hs.Name = hsName.PlayerName;

                    // The entry is added in memory before saving, so after a failed save it still
                    // appears in the table shown below.
                    highScores.AddHighScore(hs);

                    try
                    {
                        highScores.SaveScores();
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(
                              "Unable to save high scores.  Error: " + e.Message,
                              "Unable to Save High Scores",
                              MessageBoxButton.OK,
                              MessageBoxImage.Exclamation);
                    }

                    // Display
                    DisplayHighScores();
                }
            }
        }

        private void HighScores_Click(object sender, RoutedEventArgs e)
        {
            DisplayHighScores();
        }

        private void DisplayHighScores()
        {
            HighScoreViewer hsViewer = new HighScoreViewer(highScores);

            hsViewer.ShowDialog();
        }

        private void Exit_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        private void ThemeChanged(object sender, RoutedEventArgs e)
        {
            // Only the item that raised the event keeps its check mark, like a radio group.
            SameGameTheme.IsChecked = (e.Source == SameGameTheme);
            Dark.IsChecked = (e.Source == Dark);
            Ocean.IsChecked = (e.Source == Ocean);
            Pastel.IsChecked = (e.Source == Pastel);
            
			if (e.Source == SameGameTheme) {
                selectedTheme = UITile.Theme.SameGame; 
			} else if (e.Source == Dark) {
                selectedTheme = UITile.Theme.Dark;
			} else if (e.Source == Ocean) { 
                selectedTheme = UITile.Theme.Ocean;
            } else if (e.Source == Pastel) {
                selectedTheme = UITile.Theme.Pastel;            
			}
			
            // Before the first game there is no board; the choice is stored and used when
            // StartNewGame creates one.
            if (uiBoard != null)
                uiBoard.GameBoardTheme = selectedTheme;
        }

        private void ColorBlind_Click(object sender, RoutedEventArgs e)
        {
            // Without a board, the check box state is read later when a board is created.
            if (uiBoard != null)
                uiBoard.ColorBlindMode((bool)ColorBlind.IsChecked);
        }

        private void Help_Click(object sender, RoutedEventArgs e)
        {
            if (helpViewer == null)
            {
                helpViewer = new HelpViewer();
                helpViewer.Show();
                // Clearing the field on close makes the next click open a new window instead of
                // focusing a closed one.
                helpViewer.Closed += new EventHandler(helpViewer_Closed);
            }
            else
            {
                helpViewer.Focus();
            }
        }

        void helpViewer_Closed(object sender, EventArgs e)
        {
            helpViewer = null;
        }

        private void VisitWeb_Click(object sender, RoutedEventArgs e)
        {
            Process sameGameProcess = new Process();

            sameGameProcess.EnableRaisingEvents = false;
            // The URL comes from the resources and is used as the file name the process starts.
            sameGameProcess.StartInfo.FileName = SameGame.Properties.Resources.WebsiteURL;
            sameGameProcess.Start();
        }

        private void About_Click(object sender, RoutedEventArgs e)
        {
            About about = new About();
            
            about.ShowDialog();
        }
    }
}

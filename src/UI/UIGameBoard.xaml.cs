using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Game;
using static Game.Board;

namespace UI
{
    #region UIGameBoard Class

    /// <summary>
    /// Interaction logic for UIGameBoard.xaml
    /// </summary>
    public partial class UIGameBoard : UserControl
    {
        /// <summary>
        /// A delegate for passing up when the game is complete.
        /// </summary>
        /// <param name="type">The type of the board.</param>
        /// <param name="size">The size of the board.</param>
        /// <param name="state">The state of the board</param>
        /// <param name="tilesRemaining">The number of tiles remaining.</param>
        /// <param name="penality">The penality for the game.</param>
        /// <param name="score">The score for the game.</param>
        public delegate void GameComplete(BoardType type, BoardSize size, BoardState state, 
                                          int tilesRemaining, long penality, long score);

        #region Class Variables

        /// <summary>
        /// The actual game.
        /// </summary>
        private Game.SameGame theGame;

        /// <summary>
        /// The tiles that are in the game.
        /// </summary>
        private List<UITile> tiles;

        /// <summary>
        /// The theme of the game.
        /// </summary>
        private UITile.Theme boardTheme;

        /// <summary>
        /// An event that is raised whenever the game is completed.
        /// </summary>
        public event GameComplete GameCompleteEvent;

        /// <summary>
        /// The score from the last move.
        /// </summary>
        private long scoreFromLastMove;

        #endregion Class Variables

        #region Class Properties

        /// <summary>
        /// Gets or sets the theme of the board.
        /// </summary>
        public UITile.Theme GameBoardTheme
        {
            get
            {
                return this.boardTheme;
            }

            set
            {
                this.boardTheme = value;

                foreach (UITile tile in tiles)
                {
                    tile.TileTheme = this.boardTheme;
                }

                UpdateBackground();
            }
        }

        #endregion Class Properties

        #region Constructors

        /// <summary>
        /// Cleared once the game ends so clicks on the results overlay don't reach the game.
        /// </summary>
        private bool acceptMoreClicks = true;
        /// <summary>
        /// Creates a UIGameBoard.
        /// </summary>
        /// <param name="boardType">The type of game </param>
        /// <param name="boardSize">The size of the board.</param>
        /// <param name="theme">The look for the board.  Use this to style the board.</param>
        /// <param name="colorBlindMode">true if colorBlindMode is enabled, false otherwise.</param>
        public UIGameBoard(BoardType boardType, BoardSize boardSize, UITile.Theme theme, bool colorBlindMode)
        {
            InitializeComponent();
            // The grid rows and columns must exist before InitializeTiles, which reads their
            // counts to build the tiles.
            InitializeGrid(boardSize);

            theGame = new Game.SameGame(new Game.Board(boardType, boardSize));
            scoreFromLastMove = 0;

            InitializeTiles();

            // The theme is set after the tiles exist, because the setter loops over them and would
            // fail if tiles were still null.
            GameBoardTheme = theme;

            ColorBlindMode(colorBlindMode);

            RefreshScreen();
        }

        #endregion Constructors

        #region Class Methods

        private void InitializeGrid(BoardSize boardSize)
        {
            int numRows = Game.Board.RowsBoardSize(boardSize);
            int numColumns = Game.Board.ColumnsBoardSize(boardSize);

            for (int i = 0; i < numRows; i++)
            {
                Board.RowDefinitions.Add(new RowDefinition());
            }

            for (int i = 0; i < numColumns; i++)
            {
                Board.ColumnDefinitions.Add(new ColumnDefinition());
            }
        }

        /// <summary>
        /// Initializes the tiles in the game board.
        /// </summary>
        private void InitializeTiles()
        {
            tiles = new List<UITile>(Board.RowDefinitions.Count * Board.ColumnDefinitions.Count);
            UITile.GetTile getTileDelegate = new UITile.GetTile(theGame.GetTile);
            UITile.TileClicked clickDelegate = new UITile.TileClicked(TileClicked);

            for (int rowIndex = 0; rowIndex < Board.RowDefinitions.Count; rowIndex++)
            {
                for (int columnIndex = 0; columnIndex < Board.ColumnDefinitions.Count; columnIndex++)
                {
                    // Tiles are made row by row, with x as the column and y as the row, in the
                    // same coordinates TileClicked passes on to the game.
                    UITile curTile = new UITile(getTileDelegate, clickDelegate, columnIndex, rowIndex);

                    tiles.Add(curTile);
                    Board.Children.Add(curTile);
                    Grid.SetColumn(curTile, columnIndex);
                    Grid.SetRow(curTile, rowIndex);
                }
            }
        }

        /// <summary>
        /// Handles a tile clicked event.
        /// </summary>
        /// <param name="x">The x location of the tile.</param>
        /// <param name="y">The y location of the tile.</param>
        private void TileClicked(int x, int y)
        {
            if (acceptMoreClicks)
            {
                long scorePlus = theGame.RemoveAt(x, y);

                // A click that removes nothing returns zero, so the last-move value and the screen
                // stay as they were.
                if (scorePlus > 0)
                {
                    scoreFromLastMove = scorePlus;
                    RefreshScreen();
                }

                // The end check runs after every click, even one that scored nothing.
                BoardState state = EndGame();
                if (state != BoardState.MovesRemaining)
                {
                    acceptMoreClicks = false;
                }
            }
        }

        /// <summary>
        /// Refreshes the game board.
        /// </summary>
        private void RefreshScreen()
        {
            foreach (UITile tile in tiles)
            {
                tile.TileChanged();
            }

            UpdateInfoBar();
        }

        /// <summary>
        /// Checks to see if the game is complete.
        /// Updates the score and raises the GameCompleteEvent if necessary.
        /// </summary>
        private BoardState EndGame()
        {
            int tilesRemaining;
            long penality;
            BoardState returnState = theGame.GameComplete(out tilesRemaining, out penality);

            if (returnState != BoardState.MovesRemaining)
            {
                // The info bar is updated before the overlay is placed so the final score shows
                // under it.
                UpdateInfoBar();

                GameResults complete = new GameResults(tilesRemaining, penality, theGame.Score);

                complete.Margin = new Thickness(30);

                // Added after the tiles, so it is drawn above them and spans the whole grid as an
                // overlay.
                Board.Children.Add(complete);

                Grid.SetRow(complete, 0);
                Grid.SetRowSpan(complete, Board.RowDefinitions.Count);

                Grid.SetColumn(complete, 0);
                Grid.SetColumnSpan(complete, Board.ColumnDefinitions.Count);
                
                // The event is raised with no null check, so a handler must be attached before the
                // first click can end the game.
                GameCompleteEvent(theGame.GameBoard.Type, theGame.GameBoard.Size, returnState, 
                                  tilesRemaining, penality, theGame.Score);
            }

            return returnState;
        }

        /// <summary>
        /// Updates the information bar in the UI.
        /// </summary>
        private void UpdateInfoBar()
        {
            // Only the Three and Five board types are handled; any other type throws when the info
            // bar is updated.
            if (theGame.GameBoard.Type == BoardType.Three)
            {
                GameTypeLabel.Text = "Three";
            }
            else if (theGame.GameBoard.Type == BoardType.Five)
            {
                GameTypeLabel.Text = "Five";
            }
            else
            {
                throw new NotImplementedException("Unknown Board Type " + theGame.GameBoard.Type);
            }

            // Shown as columns x rows, for example 20x10 for a board of 20 columns and 10 rows.
            BoardSizeLabel.Text = Game.Board.ColumnsBoardSize(theGame.GameBoard.Size).ToString();
            BoardSizeLabel.Text += "x";
            BoardSizeLabel.Text += Game.Board.RowsBoardSize(theGame.GameBoard.Size).ToString();

            ScoreLabel.Text = theGame.Score.ToString();

            LastMoveLabel.Text = scoreFromLastMove.ToString();
        }

        /// <summary>
        /// Updates the background using the current theme.
        /// </summary>
        private void UpdateBackground()
        {
            switch (boardTheme)
            {
                case UITile.Theme.SameGame:
                    // Each case makes a new brush on every theme change; the angle argument sets
                    // the gradient direction in degrees.
                    GradientStopCollection sameGameStops = new GradientStopCollection(2);
                    sameGameStops.Add(new GradientStop(Colors.LightGray, 0.0));
                    sameGameStops.Add(new GradientStop(Colors.DarkSlateGray, 1.0));

                    EntireBoard.Background = new LinearGradientBrush(sameGameStops, 45.0);
                    break;

                case UITile.Theme.Dark:
                    EntireBoard.Background = new SolidColorBrush(Colors.Black);
                    break;

                case UITile.Theme.Ocean:
                    GradientStopCollection oceanStops = new GradientStopCollection(3);
                    oceanStops.Add(new GradientStop(Colors.SkyBlue, 0.0));
                    oceanStops.Add(new GradientStop(Colors.RoyalBlue, 0.5));
                    oceanStops.Add(new GradientStop(Colors.Navy, 1.0));

                    EntireBoard.Background = new LinearGradientBrush(oceanStops, 90.0);
                    break;

                case UITile.Theme.Pastel:
                    GradientStopCollection pastelStops = new GradientStopCollection(2);
                    pastelStops.Add(new GradientStop(Colors.LightGoldenrodYellow, 0.0));
                    // Both stops use the same colour, so this gradient looks like one solid
                    // colour.
                    pastelStops.Add(new GradientStop(Colors.LightGoldenrodYellow, 1.0));

                    EntireBoard.Background = new LinearGradientBrush(pastelStops, 45.0);
                    break;

                // A theme without a case here throws, so adding a Theme value requires a matching
                // case.
                default:
                    throw new NotImplementedException("Unknown theme " + boardTheme.ToString());
            }
        }

        /// <summary>
        /// Enables or disables colorblind mode on the game board.
        /// </summary>
        /// <param name="enable">A value indicating whether to enable (true) or disable (false) colorblind mode.</param>
        public void ColorBlindMode(bool enable)
        {
            // Every tile is set to the same mode; new tiles made later would not get it unless
            // this runs again.
            foreach (UITile tile in tiles)
            {
                tile.ColorBlindMode = enable;
            }
        }
        #endregion Class Methods
    }

    #endregion UIGameBoard Class
}

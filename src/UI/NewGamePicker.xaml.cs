/*
 * Modal choice of tile count and board size: OK copies the checked radio buttons into Type and
 * Size, sets Result to true and closes, while Cancel closes with Result false. The caller reads
 * these properties after the window has closed.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// Interaction logic for NewGamePicker.xaml
    /// </summary>
    public partial class NewGamePicker : Window
    {
        public Game.Board.BoardType Type { get; set; }
        public Game.Board.BoardSize Size { get; set; }
        public bool Result { get; set; }

        public NewGamePicker()
        {
            InitializeComponent();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // If no button in a group is checked, the matching property keeps its previous value,
            // the enum's first member on a new window.
            if(ThreeTiles.IsChecked == true)
            {
                Type = Game.Board.BoardType.Three;
            }
            else if (FiveTiles.IsChecked == true)
            {
                Type = Game.Board.BoardType.Five;
            }

            if(Small.IsChecked == true)
            {
                Size = Game.Board.BoardSize.Small;
            }
            else if (Standard.IsChecked == true)
            {
                Size = Game.Board.BoardSize.Standard;
            }
            else if (Large.IsChecked == true)
            {
                Size = Game.Board.BoardSize.Large;
            }

            Result = true;

            Close();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Result = false;

            Close();
        }
    }
}

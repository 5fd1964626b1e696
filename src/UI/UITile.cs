/*
 * Draws one board cell as a bordered box and reports clicks on it. The tile holds no Tile itself:
 * each redraw asks the RetrieveTile delegate for the cell at XCoordinate, YCoordinate, and each
 * click passes those coordinates to ClickedEvent. Setting TileTheme or ColorBlindMode reruns
 * InitializeTheme, which sets the border and font for the theme and then calls ApplyTheme to pick
 * the background and text from the tile's value. TileChanged reruns only ApplyTheme, and an empty
 * cell is hidden.
 */
using System;
using System.Linq;
using Game;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;

namespace UI
{
    //This will be responsible for maintaining the look of a tile and route onClick events to the main UI
    public class UITile : Border
    {
        //Themes for the UI
        public enum Theme : int
        {
            SameGame = 0,
            Dark,
            Pastel,
            Ocean,
        }
        
        /// <summary>
        /// Backing fields for TileTheme and ColorBlindMode; assign through the properties so the
        /// tile redraws.
        /// </summary>
        private Theme currentTheme;
        private bool displayText;
        private TextBlock tileText;

        //Return tile from X and Y (method will return null on invalid coordinates)
        public delegate Tile GetTile(int x, int y);

        public delegate void TileClicked(int x, int y);

        /// <summary>
        /// Board position this tile shows; changing it does not redraw until TileChanged or a theme
        /// setter runs.
        /// </summary>
        public int XCoordinate { get; set; }
        public int YCoordinate { get; set; }

        public Theme TileTheme { get { return currentTheme; } set { currentTheme = value; InitializeTheme(); } }
        public bool ColorBlindMode { get { return displayText; } set { displayText = value; InitializeTheme(); } }

        /// <summary>
        /// Must be non-null before TileTheme or ColorBlindMode is set, since each setter ends in
        /// ApplyTheme, which invokes it.
        /// </summary>
        public GetTile RetrieveTile { get; set; }
        public TileClicked ClickedEvent { get; set; }

        public UITile(GetTile retrieveTileMethod, TileClicked tileClickedEvent, int x, int y)
        {
            // The delegates and coordinates are stored before the theme setters below, because
            // those setters already invoke RetrieveTile.
            RetrieveTile = retrieveTileMethod;
            ClickedEvent = tileClickedEvent;

            XCoordinate = x;
            YCoordinate = y;

            tileText = new TextBlock();
            
            // The text block fills the border; clicks on the letter are taken by
            // tileText_MouseLeftButtonDown, and the rest by the border's own handler.
            Child = tileText;

            tileText.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(tileText_MouseLeftButtonDown);
            
            // Each of these two setters runs InitializeTheme, so the tile is drawn twice here; the
            // second pass shows the value letter.
            TileTheme = Theme.SameGame;
            ColorBlindMode = true;
        }

        /// <summary>
        /// The event is marked handled, so that it does not bubble up to the border's
        /// OnMouseLeftButtonDown and one click raises ClickedEvent once.
        /// </summary>
        void tileText_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            e.Handled = true;
            ClickedEvent(XCoordinate, YCoordinate);
        }

        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            ClickedEvent(XCoordinate, YCoordinate);
        }

        public void TileChanged()
        {
            // Called after the board changes: border and font stay as they were set, and only
            // background, text and visibility are refreshed from the current tile.
            ApplyTheme();
        }

        private void InitializeTheme()
        {
            // Every case sets the same eight properties, so switching themes fully replaces the
            // previous look; only border brush, thickness, corner radius, font family and text
            // colour differ.
            switch (TileTheme)
            {
                case Theme.SameGame:
                    this.BorderBrush = Brushes.Black;
                    this.BorderThickness = new Thickness(1);
                    this.CornerRadius = new CornerRadius(10);
                    tileText.VerticalAlignment = VerticalAlignment.Center;
                    tileText.HorizontalAlignment = HorizontalAlignment.Center;
                    tileText.FontSize = 20;
                    tileText.FontFamily = new FontFamily("Verdana");
                    tileText.Foreground = new SolidColorBrush(Colors.Black);
                    break;
                case Theme.Dark:
                    this.BorderBrush = Brushes.DarkKhaki;
                    this.BorderThickness = new Thickness(2);
                    this.CornerRadius = new CornerRadius(0);
                    tileText.VerticalAlignment = VerticalAlignment.Center;
                    tileText.HorizontalAlignment = HorizontalAlignment.Center;
                    tileText.FontSize = 20;
                    tileText.FontFamily = new FontFamily("Arial Black");
                    tileText.Foreground = new SolidColorBrush(Colors.White);
                    break;
                case Theme.Ocean:
                    this.BorderBrush = Brushes.Navy;
                    this.BorderThickness = new Thickness(1);
                    this.CornerRadius = new CornerRadius(10);
                    tileText.VerticalAlignment = VerticalAlignment.Center;
                    tileText.HorizontalAlignment = HorizontalAlignment.Center;
                    tileText.FontSize = 20;
                    tileText.FontFamily = new FontFamily("Comic Sans MS");
                    tileText.Foreground = new SolidColorBrush(Colors.Black);
                    break;
                case Theme.Pastel:
                    this.BorderBrush = Brushes.SlateGray;
                    this.BorderThickness = new Thickness(1);
                    this.CornerRadius = new CornerRadius(10);
                    tileText.VerticalAlignment = VerticalAlignment.Center;
                    tileText.HorizontalAlignment = HorizontalAlignment.Center;
                    tileText.FontSize = 20;
                    tileText.FontFamily = new FontFamily("Times New Roman");
                    tileText.Foreground = new SolidColorBrush(Colors.Black);
                    break;
                default:
                    throw new NotImplementedException("Tile theme set to unknown theme: " + this.TileTheme.ToString());
            }

            // Border styling comes first and the background second, so one call applies a theme
            // change completely.
            ApplyTheme();
        }

        //Colors Tile based on Theme
        private void ApplyTheme()
        {
            Tile tile = RetrieveTile(XCoordinate, YCoordinate);

            // Visibility.Hidden keeps the element's layout space, unlike Collapsed, so an empty
            // cell leaves its slot in place.
            if (tile == null)
            {
                tileText.Text = string.Empty;
                this.Background = new SolidColorBrush(Colors.LightGray);
                this.Visibility = Visibility.Hidden;
            }
            else
            {
                // With ColorBlindMode on, the value's enum name, a single letter from A to E, is
                // shown so that tiles can be told apart without colour.
                if (ColorBlindMode)
                {
                    tileText.Text = tile.Value.ToString();
                }
                else
                {
                    tileText.Text = string.Empty;
                }

                // Reset here because an earlier call may have hidden this tile.
                this.Visibility = Visibility.Visible;

                Brush color = null;

                // A new brush object is created for the tile on every redraw.
                switch (TileTheme)
                {
                    case Theme.SameGame:
                        color = GenerateSameGameTheme(tile.Value);
                        break;
                    case Theme.Dark:
                        color = GenerateDarkTheme(tile.Value);
                        break;
                    case Theme.Pastel:
                        color = GeneratePastelTheme(tile.Value);
                        break;
                    case Theme.Ocean:
                        color = GenerateOceanTheme(tile.Value);
                        break;
                    default:
                        throw new NotImplementedException("Tile theme set to unknown theme: " + this.TileTheme.ToString());
                }

                this.Background = color;
            }
        }

        private Brush GenerateSameGameTheme(Tile.TileValue tileValue)
        {
            Brush color;
            
            switch (tileValue)
            {

                case Tile.TileValue.A:
                    // Angle 90 runs the gradient from top to bottom, with the first colour at the
                    // top.
                    color = new LinearGradientBrush(Colors.Aqua, Colors.Blue, 90);
                    break;
                case Tile.TileValue.B:
                    color = new LinearGradientBrush(Colors.Orange, Colors.Red, 90);
                    break;
                case Tile.TileValue.C:
                    color = new LinearGradientBrush(Colors.Moccasin, Colors.Green, 90);
                    break;
                case Tile.TileValue.D:
                    color = new LinearGradientBrush(Colors.Pink, Colors.Purple, 90);
                    break;
                case Tile.TileValue.E:
                    color = new LinearGradientBrush(Colors.WhiteSmoke, Colors.Yellow, 90);
                    break;
                default:
                    // Reached only by a value outside A to E, such as an integer cast to
                    // TileValue.
                    throw new NotImplementedException("No theme for tile value " + tileValue.ToString());
            }

            return color;
        }

        private Brush GenerateDarkTheme(Tile.TileValue tileValue)
        {
            Brush color;

            switch (tileValue)
            {

                case Tile.TileValue.A:
                    // Dark uses solid brushes, paired with the white text set for this theme in
                    // InitializeTheme.
                    color = new SolidColorBrush(Colors.DarkRed);
                    break;
                case Tile.TileValue.B:
                    color = new SolidColorBrush(Colors.DarkBlue);
                    break;
                case Tile.TileValue.C:
                    color = new SolidColorBrush(Colors.DarkGreen);
                    break;
                case Tile.TileValue.D:
                    color = new SolidColorBrush(Colors.DarkMagenta);
                    break;
                case Tile.TileValue.E:
                    color = new SolidColorBrush(Colors.DarkSlateGray);
                    break;
                default:
                    throw new NotImplementedException("No theme for tile value " + tileValue.ToString());
            }

            return color;
        }

        private Brush GenerateOceanTheme(Tile.TileValue tileValue)
        {
            LinearGradientBrush color;

            switch (tileValue)
            {

                case Tile.TileValue.A:
                    // Angle 0 runs the gradient from left to right, so Ocean tiles shade
                    // horizontally, unlike the vertical SameGame set.
                    color = new LinearGradientBrush(Colors.LightCoral, Colors.Coral, 0);
                    break;
                case Tile.TileValue.B:
                    color = new LinearGradientBrush(Colors.LightSeaGreen, Colors.SeaGreen, 0);
                    break;
                case Tile.TileValue.C:
                    color = new LinearGradientBrush(Colors.White, Colors.Gold, 0);
                    break;
                case Tile.TileValue.D:
                    color = new LinearGradientBrush(Colors.Orange, Colors.DarkOrange, 0);
                    break;
                case Tile.TileValue.E:
                    color = new LinearGradientBrush(Colors.LightGray, Colors.Gray, 0);
                    break;
                default:
                    throw new NotImplementedException("No theme for tile value " + tileValue.ToString());
            }

            return color;
        }

        private Brush GeneratePastelTheme(Tile.TileValue tileValue)
        {
            Brush color;

            switch (tileValue)
            {

                case Tile.TileValue.A:
                    // Solid light colours, paired with the black Times New Roman text set for
                    // Pastel in InitializeTheme.
                    color = new SolidColorBrush(Colors.IndianRed);
                    break;
                case Tile.TileValue.B:
                    color = new SolidColorBrush(Colors.LightSkyBlue);
                    break;
                case Tile.TileValue.C:
                    color = new SolidColorBrush(Colors.LightGreen);
                    break;
                case Tile.TileValue.D:
                    color = new SolidColorBrush(Colors.LightSalmon);
                    break;
                case Tile.TileValue.E:
                    color = new SolidColorBrush(Colors.LightPink);
                    break;
                default:
                    throw new NotImplementedException("No theme for tile value " + tileValue.ToString());
            }

            return color;
        }
    }
}

/*
 * Holds a grid of randomly valued tiles and applies the moves of a same-value removal game to it.
 * The constructor picks three or five values and fills a columns-by-rows array, indexed [x, y]
 * with x as the column. RemoveAt flood-fills from the clicked cell through orthogonal neighbours
 * of equal value. It clears the group only if it has two or more tiles, then compacts the grid:
 * tiles fall toward higher y, and empty columns shift toward x = 0. CheckForWin and TilesRemaining
 * read the same array to report whether an adjacent equal pair is left and how many tiles remain.
 */
using System;
using System.Collections.Generic;

namespace Game
{
    public class Board
    {
        /// <summary>
        /// Sets the grid dimensions through RowsBoardSize and ColumnsBoardSize; a value outside
        /// these three makes both of them throw.
        /// </summary>
        public enum BoardSize : int
        {
            Small = 0,
            Standard,
            Large
        }

        /// <summary>
        /// Three fills the board with values A to C; Five adds D and E.
        /// </summary>
        public enum BoardType : int
        {
            Three = 0,
            Five
        }

        /// <summary>
        /// Result of CheckForWin: MovesRemaining while any two orthogonally adjacent tiles are
        /// equal, CompleteWithTilesRemaining when tiles are left but none touches an equal one, and
        /// Cleared when every cell is null.
        /// </summary>
        public enum BoardState : int
        {
            MovesRemaining,
            CompleteWithTilesRemaining,
            Cleared
        }

        /// <summary>
        /// North lowers y and South raises it, so South points the way CollapseBoard lets tiles
        /// fall.
        /// </summary>
        private enum Direction : int
        {
            North = 0,
            South,
            East,
            West
        }

        /// <summary>
        /// Grid position used by the flood fill in RemoveTile; List.Contains there relies on the
        /// value equality defined below.
        /// </summary>
        private struct Coordinates
        {
            public int X;
            public int Y;

            public Coordinates(int x, int y)
            {
                X = x;
                Y = y;
            }

            public override bool Equals(object obj)
            {
                bool returnValue = false;

                if (obj is Coordinates)
                {
                    Coordinates other = (Coordinates)obj;
                    if (other.X == this.X && other.Y == this.Y)
                    {
                        returnValue = true;
                    }
                }

                return returnValue;
            }

            public override int GetHashCode()
            {
                // Distinct for every pair with X at least 0 and Y from 0 to 999; the largest grid
                // here is 25 by 15.
                return (this.X * 1000) + this.Y;
            }
        }

        /// <summary>
        /// Indexed [column, row]: GetLength(0) is the column count and GetLength(1) the row count;
        /// a null cell is the empty space left by a removal.
        /// </summary>
        private Tile[,] tiles;
        /// <summary>
        /// Returns the live array rather than a copy, so a caller that writes to it changes the
        /// board directly.
        /// </summary>
        public Tile[,] Tiles { get { return tiles; } }

        public BoardType Type { get; set; }
        public BoardSize Size { get; set; }

        public Board(BoardType type, BoardSize size)
        {
            List<Tile.TileValue> possibleValues = new List<Tile.TileValue>();
            possibleValues.Add(Tile.TileValue.A);
            possibleValues.Add(Tile.TileValue.B);
            possibleValues.Add(Tile.TileValue.C);

            // A board built with Five draws each cell from five values, otherwise from three.
            if (type == BoardType.Five)
            {
                possibleValues.Add(Tile.TileValue.D);
                possibleValues.Add(Tile.TileValue.E);
            }

            // Size is passed in because the Size property is only assigned after the grid has been
            // filled.
            GenerateBoard(possibleValues, size);

            this.Type = type;
            this.Size = size;
        }

        //Returns number of tiles removed (game should be responsible for score calculations)
        public int RemoveAt(int x, int y)
        {
            // Nothing is collapsed when the click hits an empty cell or a lone tile, since
            // RemoveTile then returns 0 and leaves the grid unchanged.
            int num = RemoveTile(x, y);

            if (num > 0)
            {
                CollapseBoard();
            }

            return num;
        }

        //Finds coordinates of adjacent tiles that are of a certain type and removes them
        //Returns the number of tiles removed
        private int RemoveTile(int x, int y)
        {
            // Out-of-range coordinates throw, unlike an empty cell inside the grid, which just
            // returns 0.
            if (x >= tiles.GetLength(0) || x < 0)
            {
                throw new ArgumentException("X less than 0 or greater than max element index", "x");
            }

            if (y >= tiles.GetLength(1) || y < 0)
            {
                throw new ArgumentException("Y less than 0 or greater than max element index", "y");
            }

            //No Tile found at designated coordinate
            if (tiles[x, y] == null)
            {
                return 0;
            }

            // The list is both the visited set and the work queue; its capacity is the cell count,
            // the largest group possible.
            List<Coordinates> coordinateSet = new List<Coordinates>(tiles.GetLength(0) * tiles.GetLength(1));
            coordinateSet.Add(new Coordinates(x, y));

            //Build coordinate list
            for (int i = 0; i < coordinateSet.Count; i++)
            {
                // Breadth-first search: Count is re-read on each pass, so coordinates appended
                // below are visited later in this same loop. Example: clicking an A whose east
                // neighbour is A and whose other neighbours differ gives [start, east], and the
                // east tile's neighbours are then checked in turn.
                Coordinates locatedCoordinate = coordinateSet[i];
                Tile locatedTile = tiles[locatedCoordinate.X, locatedCoordinate.Y];

                List<Coordinates> adjacentCoordinates = new List<Coordinates>(4);

                Nullable<Coordinates> newCoordinate;

                // RelativeTileCoordinates drops directions that leave the grid, so a corner cell
                // gets two neighbours and an edge cell three.
                newCoordinate = RelativeTileCoordinates(locatedCoordinate.X, locatedCoordinate.Y, Direction.North);
                if (newCoordinate != null)
                {
                    adjacentCoordinates.Add(newCoordinate.Value);
                }

                newCoordinate = RelativeTileCoordinates(locatedCoordinate.X, locatedCoordinate.Y, Direction.South);
                if (newCoordinate != null)
                {
                    adjacentCoordinates.Add(newCoordinate.Value);
                }

                newCoordinate = RelativeTileCoordinates(locatedCoordinate.X, locatedCoordinate.Y, Direction.East);
                if (newCoordinate != null)
                {
                    adjacentCoordinates.Add(newCoordinate.Value);
                }

                newCoordinate = RelativeTileCoordinates(locatedCoordinate.X, locatedCoordinate.Y, Direction.West);
                if (newCoordinate != null)
                {
                    adjacentCoordinates.Add(newCoordinate.Value);
                }

                foreach (Coordinates i_coor in adjacentCoordinates)
                {
                    // Tile.Equals is false for a null neighbour, so empty cells never join the
                    // group; the Contains check keeps queued cells from being added again, which
                    // lets the loop end.
                    if (locatedTile.Equals(this.tiles[i_coor.X, i_coor.Y]) && !coordinateSet.Contains(i_coor))
                    {
                        coordinateSet.Add(i_coor);
                    }
                }
            }

            // A single tile is not a valid move: it stays in place and 0 is returned.
            if (coordinateSet.Count > 1)
            {
                //Remove Tiles
                foreach (Coordinates coor in coordinateSet)
                {
                    this.tiles[coor.X, coor.Y] = null;
                }

                return coordinateSet.Count;
            }

            return 0;
        }

        //Collapses the game into a single compact layout (null tiles removed)
        private void CollapseBoard()
        {
            //Remove Empty Vertical Tiles
            for (int x = 0; x < this.tiles.GetLength(0); x++)
            {
                // Gravity pass: walks each column from the last row upward and, on each empty
                // cell, pulls down the nearest tile above it. Example with rows 0 to 3 holding A,
                // null, B, null: row 3 takes B, then row 2 takes A, giving null, null, A, B with
                // the order kept.
                for (int y = this.tiles.GetLength(1) - 1; y >= 0; y--)
                {
                    if (this.tiles[x, y] == null)
                    {
                        for (int z = y - 1; z >= 0; z--)
                        {
                            if (this.tiles[x, z] != null)
                            {
                                this.tiles[x, y] = this.tiles[x, z];
                                this.tiles[x, z] = null;
                                break;
                            }
                        }
                    }
                }
            }

            // Runs after the gravity pass, so moved columns are already compact: each empty column
            // takes the first non-empty column to its right. Example: with columns 0 and 1 empty
            // and column 2 filled, column 0 takes column 2's tiles, and column 1 stays empty
            // because nothing remains to its right.
            for (int x = 0; x < this.tiles.GetLength(0); x++)
            {
                if (IsColumnNull(x))
                {
                    for (int newX = x + 1; newX < this.tiles.GetLength(0); newX++)
                    {
                        if (!IsColumnNull(newX))
                        {
                            //A non null column to the right was found - move it into position
                            for (int y = 0; y < this.tiles.GetLength(1); y++)
                            {
                                this.tiles[x, y] = this.tiles[newX, y];
                                this.tiles[newX, y] = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        //Determns if a column has no tiles in it
        private bool IsColumnNull(int x)
        {
            // Throws for an index outside the columns.
            if (x < 0 || x >= this.Tiles.GetLength(0))
            {
                throw new ArgumentException("X less than 0 or greater than max elements", "x");
            }

            bool isNull = true;

            // Stops at the first tile found; the result is true only when every row of the column
            // is null.
            for (int y = 0; y < this.tiles.GetLength(1); y++)
            {
                if (this.Tiles[x, y] != null)
                {
                    isNull = false;
                    break;
                }
            }

            return isNull;
        }

        //Gets the x,y index of one tile from another (will return null coordinates if they are not valid elements)
        private Nullable<Coordinates> RelativeTileCoordinates(int x, int y, Direction desiredDirection)
        {
            // Starting at -1 means any direction the switch does not handle fails the bounds check
            // below and yields null.
            int relativeX = -1;
            int relativeY = -1;

            switch (desiredDirection)
            {
                case Direction.North:
                    relativeX = x;
                    relativeY = y - 1;
                    break;
                case Direction.South:
                    relativeX = x;
                    relativeY = y + 1;
                    break;
                case Direction.East:
                    relativeX = x + 1;
                    relativeY = y;
                    break;
                case Direction.West:
                    relativeX = x - 1;
                    relativeY = y;
                    break;
            }

            if (relativeX < 0 || relativeX >= this.Tiles.GetLength(0))
            {
                return null;
            }
            if (relativeY < 0 || relativeY >= this.Tiles.GetLength(1))
            {
                return null;
            }
            // This checks the source cell, not the neighbour: an empty source gives no neighbours,
            // while an empty neighbour still returns coordinates and is screened out by the
            // caller's Tile.Equals.
            if (this.tiles[x, y] == null)
            {
                return null;
            }

            return new Coordinates(relativeX, relativeY);
        }

        //Fills board with tiles
        private void GenerateBoard(List<Tile.TileValue> possibleValues, BoardSize size)
        {
            int rows = RowsBoardSize(size);
            int columns = ColumnsBoardSize(size);

            // Columns form the first dimension, matching the x index used everywhere else.
            this.tiles = new Tile[columns, rows];

            Random r = new Random();

            for (int x = 0; x < tiles.GetLength(0); x++)
            {
                for (int y = 0; y < tiles.GetLength(1); y++)
                {
                    Tile tile = new Tile();
                    // Next(Count) returns an index from 0 to Count - 1, so each listed value is
                    // equally likely for every cell.
                    int randomValue = r.Next(possibleValues.Count);
                    tile.Value = possibleValues[randomValue];
                    this.tiles[x, y] = tile;
                }
            }
        }

        //Determines if game is won, still has moves, or has remaining tiles
        public BoardState CheckForWin()
        {
            // The state only moves forward: any tile makes it CompleteWithTilesRemaining, and any
            // equal neighbour makes it MovesRemaining, which ends both loops.
            BoardState state = BoardState.Cleared;

            for (int x = 0; x < this.Tiles.GetLength(0) && state != BoardState.MovesRemaining; x++)
            {
                for (int y = 0; y < this.Tiles.GetLength(1) && state != BoardState.MovesRemaining; y++)
                {
                    if (this.Tiles[x, y] != null)
                    {
                        state = BoardState.CompleteWithTilesRemaining;

                        Nullable<Coordinates> newCoordinate;

                        List<Coordinates> adjacentCoordinates = new List<Coordinates>(4);

                        newCoordinate = RelativeTileCoordinates(x, y, Direction.North);
                        if (newCoordinate != null)
                        {
                            adjacentCoordinates.Add(newCoordinate.Value);
                        }

                        newCoordinate = RelativeTileCoordinates(x, y, Direction.South);
                        if (newCoordinate != null)
                        {
                            adjacentCoordinates.Add(newCoordinate.Value);
                        }

                        newCoordinate = RelativeTileCoordinates(x, y, Direction.East);
                        if (newCoordinate != null)
                        {
                            adjacentCoordinates.Add(newCoordinate.Value);
                        }

                        newCoordinate = RelativeTileCoordinates(x, y, Direction.West);
                        if (newCoordinate != null)
                        {
                            adjacentCoordinates.Add(newCoordinate.Value);
                        }

                        foreach (Coordinates adjCoor in adjacentCoordinates)
                        {
                            // Same adjacency test as the flood fill in RemoveTile, so
                            // MovesRemaining means some click would remove at least two tiles.
                            if (this.Tiles[x, y].Equals(this.Tiles[adjCoor.X, adjCoor.Y]))
                            {
                                state = BoardState.MovesRemaining;
                            }
                        }
                    }
                }
            }

            return state;
        }

        //Counts how many tiles remain in the grid
        public int TilesRemaining()
        {
            int remaining = 0;

            for (int x = 0; x < this.Tiles.GetLength(0); x++)
            {
                for (int y = 0; y < this.Tiles.GetLength(1); y++)
                {
                    if (this.Tiles[x, y] != null)
                    {
                        remaining++;
                    }
                }
            }

            return remaining;
        }

        /// <summary>
        /// Small and Standard share 10 rows and differ only in columns; undefined enum values, such
        /// as a cast integer, throw.
        /// </summary>
        public static int RowsBoardSize(BoardSize size)
        {
            switch (size)
            {
                case BoardSize.Small: return 10;
                case BoardSize.Standard: return 10;
                case BoardSize.Large: return 15;
                default: throw new NotImplementedException("Number of rows not known for size '" + size.ToString() + "'");
            }
        }

        /// <summary>
        /// Gives the first array dimension; the largest board is 25 columns by 15 rows, 375 cells.
        /// </summary>
        public static int ColumnsBoardSize(BoardSize size)
        {
            switch (size)
            {
                case BoardSize.Small: return 15;
                case BoardSize.Standard: return 20;
                case BoardSize.Large: return 25;
                default: throw new NotImplementedException("Number of columns not known for size '" + size.ToString() + "'");
            }
        }
    }
}

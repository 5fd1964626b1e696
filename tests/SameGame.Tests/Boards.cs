using Game;

namespace Tests
{
    /// <summary>
    /// Builds Small boards for the tests: the given rows, top to bottom, are laid from the left
    /// onto the bottom rows; a letter is a tile of that value, '.' and all other cells are empty.
    /// </summary>
    internal static class Boards
    {
        public static Board Small(params string[] rows)
        {
            Board board = new Board(Board.BoardType.Three, Board.BoardSize.Small);
            Tile[,] tiles = board.Tiles;

            for (int x = 0; x < tiles.GetLength(0); x++)
            {
                for (int y = 0; y < tiles.GetLength(1); y++)
                {
                    tiles[x, y] = null;
                }
            }

            int top = tiles.GetLength(1) - rows.Length;
            for (int row = 0; row < rows.Length; row++)
            {
                for (int x = 0; x < rows[row].Length; x++)
                {
                    if (rows[row][x] != '.')
                    {
                        tiles[x, top + row] = new Tile { Value = (Tile.TileValue)(rows[row][x] - 'A') };
                    }
                }
            }

            return board;
        }

        /// <summary>
        /// The bottom rows of the board, as Small takes them: a letter a tile, '.' an empty cell.
        /// </summary>
        public static string[] BottomRows(Board board, int count, int width)
        {
            Tile[,] tiles = board.Tiles;
            string[] rows = new string[count];

            for (int row = 0; row < count; row++)
            {
                int y = tiles.GetLength(1) - count + row;
                rows[row] = string.Empty;
                for (int x = 0; x < width; x++)
                {
                    rows[row] += tiles[x, y] == null ? '.' : (char)('A' + (int)tiles[x, y].Value);
                }
            }

            return rows;
        }
    }
}

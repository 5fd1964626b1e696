/*
 * Checks that a new board of each size and type is a full columns-by-rows grid whose tiles take
 * every value of that type and no other.
 */
using System.Linq;
using Game;
using Xunit;

namespace Tests
{
    public class BoardTests
    {
        [Theory]
        [InlineData(Board.BoardSize.Small, Board.BoardType.Three, 15, 10)]
        [InlineData(Board.BoardSize.Standard, Board.BoardType.Five, 20, 10)]
        [InlineData(Board.BoardSize.Large, Board.BoardType.Three, 25, 15)]
        public void NewBoardFillsColumnsByRowsWithTheTypesValues(Board.BoardSize size, Board.BoardType type, int columns, int rows)
        {
            Board board = new Board(type, size);

            // The first dimension is the column (x) and the second the row (y), as in tiles[x, y].
            Assert.Equal(columns, board.Tiles.GetLength(0));
            Assert.Equal(rows, board.Tiles.GetLength(1));
            Assert.Equal(columns * rows, board.TilesRemaining());

            // The distinct values are sorted before comparing, so the check fails on a missing
            // value or an extra one.
            var values = board.Tiles.Cast<Tile>().Select(t => t.Value).Distinct().OrderBy(v => v);
            Tile.TileValue[] expected = type == Board.BoardType.Five
                ? new[] { Tile.TileValue.A, Tile.TileValue.B, Tile.TileValue.C, Tile.TileValue.D, Tile.TileValue.E }
                : new[] { Tile.TileValue.A, Tile.TileValue.B, Tile.TileValue.C };
            Assert.Equal(expected, values);
        }
    }
}

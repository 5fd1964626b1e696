/*
 * Tests SameGame moves on small boards laid out by Boards, where x runs over 15 columns and y over
 * 10 rows with 9 at the bottom. It covers group removal with scoring and collapse, lone tiles and
 * empty cells doing nothing, off-board coordinates throwing in RemoveAt but giving null from
 * GetTile, and the state and penalty that GameComplete reports.
 */
using System;
using Game;
using Xunit;

namespace Tests
{
    public class SameGameTests
    {
        [Fact]
        public void RemoveAtClearsTheGroupScoresAndCollapsesTheBoard()
        {
            Game.SameGame game = new Game.SameGame(Boards.Small(
                "A..",
                "ABC",
                "AAB"));

            // The A group at (0,9) has four tiles and scores 9; B drops into the gap in column 1,
            // then the emptied column 0 is removed and the other columns shift left.
            Assert.Equal(9, game.RemoveAt(0, 9));
            Assert.Equal(9, game.Score);
            Assert.Equal(new[] { "...", ".C.", "BB." }, Boards.BottomRows(game.GameBoard, 3, 3));

            // The two B tiles score 1, which fits (n-1) squared together with 9 for four; C then
            // falls and shifts into the corner.
            Assert.Equal(1, game.RemoveAt(1, 9));
            Assert.Equal(10, game.Score);
            Assert.Equal(new[] { "...", "...", "C.." }, Boards.BottomRows(game.GameBoard, 3, 3));
        }

        [Fact]
        public void RemoveAtALoneTileOrAnEmptyCellRemovesNothing()
        {
            Game.SameGame game = new Game.SameGame(Boards.Small("AB"));

            Assert.Equal(0, game.RemoveAt(0, 9));
            Assert.Equal(0, game.RemoveAt(0, 8));
            Assert.Equal(0, game.Score);
            Assert.Equal(new[] { "..", "AB" }, Boards.BottomRows(game.GameBoard, 2, 2));
        }

        [Fact]
        public void RemoveAtOffTheBoardThrowsWhileGetTileGivesNull()
        {
            Game.SameGame game = new Game.SameGame(Boards.Small("AA"));

            Assert.Throws<ArgumentException>(() => game.RemoveAt(-1, 9));
            Assert.Throws<ArgumentException>(() => game.RemoveAt(15, 9));
            Assert.Throws<ArgumentException>(() => game.RemoveAt(0, 10));
            Assert.Null(game.GetTile(-1, 9));
            Assert.Null(game.GetTile(15, 9));
            Assert.Null(game.GetTile(0, 10));
            Assert.NotNull(game.GetTile(0, 9));
        }

        [Fact]
        public void GameCompleteWithMovesLeftGivesNoPenalty()
        {
            Game.SameGame game = new Game.SameGame(Boards.Small("ABA", "CCB"));

            // The C pair can still be removed, so the penalty comes back as -1 and the score is
            // left untouched.
            Assert.Equal(Board.BoardState.MovesRemaining, game.GameComplete(out int tilesRemaining, out long penalty));
            Assert.Equal(6, tilesRemaining);
            Assert.Equal(-1, penalty);
            Assert.Equal(0, game.Score);
        }

        [Fact]
        public void GameCompleteWithStrandedTilesTakesThePenaltyOffTheScore()
        {
            Game.SameGame game = new Game.SameGame(Boards.Small("AABAB"));
            // The A pair scores 1 and leaves B, A, B with no matching neighbours; the penalty of 5
            // brings the score to -4.
            game.RemoveAt(0, 9);

            Assert.Equal(Board.BoardState.CompleteWithTilesRemaining, game.GameComplete(out int tilesRemaining, out long penalty));
            Assert.Equal(3, tilesRemaining);
            Assert.Equal(5, penalty);
            Assert.Equal(-4, game.Score);
        }

        [Fact]
        public void GameCompleteOnAClearedBoardKeepsTheScore()
        {
            Game.SameGame game = new Game.SameGame(Boards.Small("B", "A", "A", "B"));
            // Removing the A pair lets the top B fall onto the bottom one, and clearing that pair
            // empties the board, for 1 point each.
            game.RemoveAt(0, 8);
            game.RemoveAt(0, 9);

            Assert.Equal(Board.BoardState.Cleared, game.GameComplete(out int tilesRemaining, out long penalty));
            Assert.Equal(0, tilesRemaining);
            Assert.Equal(0, penalty);
            Assert.Equal(2, game.Score);
        }
    }
}

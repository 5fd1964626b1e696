using System;

namespace Game
{
    public class SameGame
    {
        private static int K_VALUE = 1;

        private long score;
        public long Score { get { return score; } }

        private Board gameBoard;
        public Board GameBoard { get { return gameBoard; } }

        public SameGame(Board board)
        {
            score = 0;
            this.gameBoard = board;
        }

        //Removes the group of matching tiles at x, y.
        //Returns score given for move
        public long RemoveAt(int x, int y)
        {
            int tilesRemoved = this.gameBoard.RemoveAt(x, y);
            long moveScore = CalculateScore(tilesRemoved);
            score += moveScore;
            return moveScore;
        }

        //Calculates score: (TilesRemoved - K_Value)^2
        public long CalculateScore(int pieces)
        {
            long score = 0;
            if (pieces > 0)
            {
                // With K_VALUE 1, removing 5 tiles scores (5-1)^2 = 16; a pair scores 1.
                score = (long)Math.Pow(pieces - K_VALUE, 2);
            }

            return score;
        }

        //Defines if the game state is not complete, complete with tiles remaining, or cleared
        //If tiles remain - game score is penalized based on the number of remaining tiles
        public Board.BoardState GameComplete(out int tilesRemaining, out long penality)
        {
            Board.BoardState overallState = this.gameBoard.CheckForWin();
            tilesRemaining = gameBoard.TilesRemaining();

            if (overallState == Board.BoardState.MovesRemaining)
            {
                // -1 marks a game that is still in progress, not a real penalty.
                penality = -1;
            }
            else if (overallState == Board.BoardState.CompleteWithTilesRemaining)
            {
                // For 4 tiles left the penalty is (4-1)^2 + 1 = 10; with 1 tile left it is 0 + 1 =
                // 1, so a stranded tile always costs something.
                penality = this.CalculateScore(tilesRemaining) + 1;
                this.score -= penality;
            }
            else
            {
                penality = 0;
            }

            return overallState;
        }

        /// <summary>
        /// Returns null for out-of-range coordinates as well as empty cells, which matches the
        /// UITile.GetTile delegate.
        /// </summary>
        public Tile GetTile(int x, int y)
        {
            Tile retVal = null;
            if (x >= 0 && x < GameBoard.Tiles.GetLength(0) && y >= 0 && y < GameBoard.Tiles.GetLength(1))
            {
                retVal = GameBoard.Tiles[x, y];
            }

            return retVal;
        }
    }
}

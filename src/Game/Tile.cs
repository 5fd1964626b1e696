/*
 * Holds one cell's value; two tiles are equal when their values match, the test used by both the
 * removal flood fill and the end-of-game check.
 */
namespace Game
{
    public class Tile
    {
        public enum TileValue : int
        {
            A = 0,
            B,
            C,
            D,
            E
        }


        public TileValue Value { get; set; }

        public override bool Equals(object obj)
        {
            bool retVal = false;

            // Null and non-Tile arguments compare unequal, so an empty board cell never matches a
            // tile.
            if (obj == null)
            {
                retVal = false;
            }
            else if (obj is Tile)
            {
                Tile objTile = (Tile)obj;
                if (objTile.Value == this.Value)
                {
                    retVal = true;
                }
            }
            else
            {
                retVal = false;
            }

            return retVal;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}

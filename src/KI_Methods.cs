namespace Vier_Gewinnt
{
    public class KI_Methods
    {
        /// <summary>
        /// Chooses Spieler 2's column: one that wins, else one that blocks Spieler 1's four, else the
        /// highest wert of those that give Spieler 1 no four on the cell above, else any with room.
        /// </summary>
        public next_turn choose()
        {
            next_turn move = new next_turn();
            int best = -1;
            for (byte x = 1; x <= 7; x++)
            {
                if (Data.high[x] >= 6) continue;
                Feld feld = new Feld();
                feld.X = x;
                feld.Y = (byte)(Data.high[x] + 1);
                feld.KI = Methods.analys(x, false, Data.high, Data.analysis);
                feld.next_win = feld.KI.win;
                feld.enemy = Methods.analys(x, true, Data.high, Data.analysis);
                byte[] high = (byte[])Data.high.Clone();
                byte[,] analysis = (byte[,])Data.analysis.Clone();
                analysis[x, feld.Y] = 2;
                high[x]++;
                feld.next_loose = feld.Y < 6 && Methods.analys(x, true, high, analysis).win;
                feld.wert = (byte)(sum(feld.KI) + sum(feld.enemy));
                // wert is at most 56, so each rule outweighs all the ones after it.
                int rank = (feld.next_win ? 1000 : 0) + (feld.enemy.win ? 500 : 0) + (feld.next_loose ? 0 : 100) + feld.wert;
                if (rank > best)
                {
                    best = rank;
                    move.aktive = true;
                    move.X = feld.X;
                    move.Y = feld.Y;
                }
            }
            return move;
        }

        static int sum(stat counts)
        {
            return counts.right + counts.left + counts.right_down + counts.right_up + counts.left_up + counts.left_down + counts.down;
        }
    }
}

/*
 * Holds the game's shared static state: the board arrays, the players' names and colours, and the
 * window layout sizes. set_field rescales the layout values in field from field.size. analys
 * receives a board grid and a column-height array of the shape kept in Data. For a disc dropped
 * into a column, it counts the player's adjacent discs in seven directions and flags four in a
 * row. The grid is indexed [column, row] with row 1 at the bottom, 0 for empty and 1 or 2 for a
 * player. stat, Feld and next_turn are plain data holders.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Vier_Gewinnt
{
    public static class Methods
    {
            /// <summary>
            /// Derives every layout value from field.size through factor = (size - 10) / 9.5. The
            /// default 770 gives factor 80, so space is 100, Button is (80, 30), space_left is 30
            /// and form is 80, while txt is 80 * 75 / 450 = 13.33, rounded to 13. Convert rounds to
            /// the nearest value and throws OverflowException when a result leaves the Int16 or
            /// byte range, for example txt once factor passes about 1533.
            /// </summary>
            public static void set_field()
            {
                double factor;
                factor = (Vier_Gewinnt.field.size - 10) / 9.5;
                Vier_Gewinnt.field.space = Convert.ToInt16(1.25 * factor);
                // Button is a Point field, not a property, so X and Y are written in place on the
                // stored struct.
                Vier_Gewinnt.field.Button.X = Convert.ToInt16(factor);
                Vier_Gewinnt.field.Button.Y = Convert.ToInt16(factor * 0.375);
                Vier_Gewinnt.field.space_left = Convert.ToInt16(factor * 0.375);
                Vier_Gewinnt.field.form = Convert.ToInt16(factor);
                Vier_Gewinnt.field.txt = Convert.ToByte(factor * (75.0 / 450.0));
            }
            /// <summary>
            /// Counts the current player's discs next to the cell where a disc dropped into column
            /// would land (height high[column] + 1), in each of seven directions. Each count stops
            /// at the first non-matching cell, the board edge or 4. Win is set when two opposite
            /// directions together reach 3, which is four including the new disc.
            /// </summary>
            public static stat analys(byte column, bool turn, byte[] high, byte[,] analysis)
            {
                // Any direction whose loop never runs keeps its count at 0, and win stays false
                // unless a rule below sets it.
                stat result = new stat();
                byte m_2;
                bool m_0, m_1;
                int m_3, m_4, m_5;
                // m_2 is the disc value looked for: 1 when turn is true, otherwise 2. m_0 ends a
                // scan at its first miss, and m_1 marks row 1, where a cell needs nothing beneath
                // it. The left scan runs only when the landing row high[column] + 1 is at most 6,
                // so a full column leaves left at 0.
                if (turn == true) { m_2 = 1; } else { m_2 = 2; }; m_0 = false; m_1 = false; if (high[column] + 1 < 7)
                {
                    m_3 = 0;
                    // Example: with high[4] = 2, discs land on row 3. If the player holds [3,3],
                    // [2,3] and [5,3], each resting on a filled cell, left is 2 and right is 1, so
                    // win is set.
                    m_5 = high[column] + 1;
                    m_0 = false;
                    // Walks west along the landing row no further than column 1, so index 0 of the
                    // arrays is never scanned sideways.
                    for (m_4 = column - 1; m_4 >= 1 && m_0 == false && m_3 < 4; m_4--)
                    {
                        m_1 = false;
                        if (m_5 == 1) m_1 = true;
                        // A cell counts only if it sits on row 1 or on a filled cell and holds
                        // m_2. An empty or foreign cell ends the scan.
                        if (analysis[m_4, m_5 - 1] != 0 || m_1)
                        {
                            if (analysis[m_4, m_5] == m_2) { m_3++; } else { m_0 = true; };
                        }
                        else
                        {
                            m_0 = true;
                        };
                    }; result.left = Convert.ToByte(m_3);
                }; m_3 = 0; m_5 = high[column] + 1; m_4 = column + 1; m_0 = false; for (; m_4 <= 7 && m_5 <= 6 && m_0 == false && m_3 < 4; m_4++)
                {
                    // Right scan: the same test, walking east up to column 7. Its bound m_5 <= 6
                    // plays the role of the left scan's guard.
                    m_1 = false;
                    if (m_5 == 1) m_1 = true;
                    if (analysis[m_4, m_5 - 1] != 0 || m_1)
                    {
                        if (analysis[m_4, m_5] == m_2) { m_3++; } else { m_0 = true; };
                    }
                    else
                    {
                        m_0 = true;
                    };
                }; result.right = Convert.ToByte(m_3); m_3 = 0; m_4 = column - 1; m_5 = high[column]; m_0 = false; for (; m_0 == false && m_3 < 4 && m_4 >= 1 && m_5 >= 1; m_4--)
                {
                    // Left-down diagonal: starts one column west and one row below the landing
                    // row, then steps column and row down together, stopping below row 1.
                    m_1 = false;
                    if (m_5 == 1) m_1 = true;
                    if (analysis[m_4, m_5 - 1] != 0 || m_1)
                    {
                        if (analysis[m_4, m_5] == m_2) { m_3++; } else { m_0 = true; };
                    }
                    else
                    {
                        m_0 = true;
                    };
                    m_5--;
                }; result.left_down = Convert.ToByte(m_3); m_3 = 0; m_4 = column + 1; m_5 = high[column] + 2; m_0 = false; for (; m_0 == false && m_3 < 4 && m_4 <= 7 && m_5 <= 6; m_4++)
                {
                    // Right-up diagonal: starts one row above the landing row and climbs. A
                    // landing row of 6 gives m_5 = 7, so no pass runs.
                    m_1 = false;
                    if (m_5 == 1) m_1 = true;
                    if (analysis[m_4, m_5 - 1] != 0 || m_1)
                    {
                        if (analysis[m_4, m_5] == m_2) { m_3++; } else { m_0 = true; };
                    }
                    else
                    {
                        m_0 = true;
                    };
                    m_5++;
                }; result.right_up = Convert.ToByte(m_3); m_3 = 0; m_4 = column - 1; m_5 = high[column] + 2; m_0 = false; for (; m_0 == false && m_3 < 4 && m_4 >= 1 && m_5 <= 6; m_4--)
                {
                    // Left-up diagonal: mirrors right-up to the west. Paired with right-down, it
                    // forms the second diagonal.
                    m_1 = false;
                    if (m_5 == 1) m_1 = true;
                    if (analysis[m_4, m_5 - 1] != 0 || m_1)
                    {
                        if (analysis[m_4, m_5] == m_2) { m_3++; } else { m_0 = true; };
                    }
                    else
                    {
                        m_0 = true;
                    };
                    m_5++;
                }; result.left_up = Convert.ToByte(m_3); m_3 = 0; m_4 = column + 1; m_5 = high[column]; m_0 = false; for (; m_0 == false && m_3 < 4 && m_4 <= 7 && m_5 >= 1; m_4++)
                {
                    // Right-down diagonal: starts one row below the landing row and walks east and
                    // down.
                    m_1 = false;
                    if (m_5 == 1) m_1 = true;
                    if (analysis[m_4, m_5 - 1] != 0 || m_1)
                    {
                        if (analysis[m_4, m_5] == m_2) { m_3++; } else { m_0 = true; };
                    }
                    else
                    {
                        m_0 = true;
                    };
                    m_5--;
                }; result.right_down = Convert.ToByte(m_3); m_3 = 0; m_5 = high[column]; m_0 = false; for (; m_0 == false && m_3 < 4 && !(m_5 < 1); m_5--)
                {
                    // Vertical scan: counts straight down from the column's top filled row, with
                    // no support test. down alone must reach 3; for example, player discs at rows
                    // 3, 2 and 1 under high = 3 give down = 3.
                    if (analysis[column, m_5] == m_2) { m_3++; } else { m_0 = true; };
                }; result.down = Convert.ToByte(m_3); if (result.left + result.right >= 3) { result.win = true; }; if (result.right_up + result.left_down >= 3) { result.win = true; }; if (result.down >= 3) { result.win = true; }; if (result.right_down + result.left_up >= 3) { result.win = true; }; return result;
            }
    }
    public static class Data
    {
        public static frmSpiel Spiel;
        public static KI_Methods KI;
        public static bool turn;
        public static int time = 0;
        public static bool leave = false;
        public static string[] saveload = new string[8];
        public static string temp_winner = "";
        /// <summary>
        /// Sized 8 by 7 so that columns 1 to 7 and rows 1 to 6 can be used as indexes directly. A
        /// cell holds 0 when empty and 1 or 2 for a player's disc, the values analys compares.
        /// </summary>
        public static byte[,] analysis = new byte[8, 7];
        /// <summary>
        /// Holds the highest filled row of each column. analys takes high[column] + 1 as the row
        /// where a dropped disc lands.
        /// </summary>
        public static byte[] high = new byte[8];
        public static bool load = false;
    }
    /// <summary>
    /// Colours are kept as separate R, G, B bytes. Player_1 defaults to (255, 0, 0).
    /// </summary>
    public static class Player_1
    {
        public static string name = "Spieler 1";
        public static byte R = 255;
        public static byte G = 0;
        public static byte B = 0;
    }
    public static class Player_2
    {
        public static string name = "Spieler 2";
        public static byte R = 255;
        public static byte G = 255;
        public static byte B = 0;
        public static bool KI = false;
    }
    /// <summary>
    /// set_field overwrites every value below size, computing them from size.
    /// </summary>
    public static class field
    {
        public static int size = 770;
        public static byte strich_R = 0;
        public static byte strich_G = 255;
        public static byte strich_B = 0;
        public static Point Button = new Point(80, 30);
        public static int space = 100;
        public static int space_left = 30;
        public static int form = 80;
        public static byte txt = 14;
    }
    public class Feld
    {
        public byte X = 0;
        public byte Y = 0;
        public bool next_win;
        public bool next_loose;
        public byte wert;

        public stat enemy;
        public stat KI;
        public stat now;
    }
    /// <summary>
    /// Filled by analys: one count per direction, each capped at 4, plus the four-in-a-row flag.
    /// </summary>
    public class stat
    {
        public byte right, left;
        public byte right_down;
        public byte right_up;
        public byte left_up;
        public byte left_down;
        public byte down;
        public bool win = false;
    }
    /// <summary>
    /// Starts inactive with player 2, and X, Y and dir at 0.
    /// </summary>
    public class next_turn
    {
        public bool aktive = false;
        public byte X;
        public byte Y;
        public byte dir;
        public byte player = 2;
    }
    /// <summary>
    /// Separate static R, G, B slots for both players and the field lines. The nested names shadow
    /// the outer ones, so temp.field is a different class from Vier_Gewinnt.field.
    /// </summary>
    public class temp
    {
        public class player_1
        {
            public static byte R;
            public static byte G;
            public static byte B;
        }
        public class player_2
        {
            public static byte R;
            public static byte G;
            public static byte B;
        }
        public class field
        {
            public static byte strich_R;
            public static byte strich_G;
            public static byte strich_B;
        }
    }
}

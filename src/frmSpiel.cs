/*
 * Main window: the column buttons drop discs, and the board is painted from Data. In
 * Data.analysis, cell [c, h] holds 0, 1 or 2 for empty, Spieler 1 or Spieler 2, with h counted
 * from the bottom. Data.high holds each column's disc count. set_disc checks for a four and writes
 * the disc, then next updates buttons, clock and status, repaints and lets the computer move.
 * Saving writes the board to a file, and loading rebuilds it through new_game.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Vier_Gewinnt
{
    public class frmSpiel : Form
    {
        /// <summary>
        /// Slot 0 stays empty so that column numbers index the array directly.
        /// </summary>
        public Button[] columns = new Button[8];
        public Label status = new Label();
        public Timer timer = new Timer();

        public frmSpiel()
        {
            Text = "Vier Gewinnt";
            MenuStrip menu = new MenuStrip();
            menu.Items.Add("Neues Spiel", null, (s, e) => new_game());
            menu.Items.Add("Einstellungen", null, (s, e) => new frmEinstellungen().ShowDialog());
            menu.Items.Add("Speichern", null, (s, e) => save());
            menu.Items.Add("Laden", null, (s, e) => load());
            Controls.Add(menu);
            for (byte c = 1; c <= 7; c++)
            {
                byte column = c;
                columns[c] = new Button();
                columns[c].Text = c.ToString();
                columns[c].Click += (s, e) => set_disc(column);
                Controls.Add(columns[c]);
            }
            status.AutoSize = true;
            Controls.Add(status);
            timer.Interval = 1000;
            timer.Tick += (s, e) => { Data.time++; show_status(); };
            Methods.set_field();
            set_layout();
            new_game();
        }

        /// <summary>
        /// Places the buttons and the status line and sizes the window from the measures in field.
        /// </summary>
        public void set_layout()
        {
            Font = new Font(Font.FontFamily, field.txt, GraphicsUnit.Pixel);
            for (int c = 1; c <= 7; c++)
            {
                // Centres each button in its column's cell. With margin 30, space 100 and a button
                // 80 wide, column 1 starts at 30 + 0 + 10 = 40.
                columns[c].SetBounds(field.space_left + (c - 1) * field.space + (field.space - field.Button.X) / 2, 30, field.Button.X, field.Button.Y);
            }
            // The board runs from 10 to 10 + 6 * space below the buttons, so the status line
            // starts 5 pixels under its bottom row.
            status.Location = new Point(field.space_left, columns[1].Bottom + 15 + 6 * field.space);
            ClientSize = new Size(field.size, status.Top + 3 * field.txt);
        }

        public void new_game()
        {
            Array.Clear(Data.analysis, 0, Data.analysis.Length);
            Array.Clear(Data.high, 0, Data.high.Length);
            Data.turn = true;
            if (Data.load)
            {
                Data.turn = bool.Parse(Data.saveload[0]);
                for (int c = 1; c <= 7; c++)
                {
                    for (int h = 1; h <= 6; h++)
                    {
                        Data.analysis[c, h] = (byte)(Data.saveload[c][h - 1] - '0');
                        if (Data.analysis[c, h] != 0) Data.high[c]++;
                    }
                }
                // Cleared so that the next Neues Spiel starts with an empty board.
                Data.load = false;
            }
            Data.temp_winner = "";
            Data.time = 0;
            next();
        }

        public void set_disc(byte c)
        {
            // An empty temp_winner means the game goes on. Clicks after a win or on a full column
            // do nothing.
            if (Data.temp_winner != "" || Data.high[c] >= 6)
            {
                return;
            }
            // analys looks at the cell the disc will land in, so it is asked before the disc is set.
            stat result = Methods.analys(c, Data.turn, Data.high, Data.analysis);
            // high is raised first so that it names the new disc's row. An empty column goes from
            // 0 to 1, and the disc lands in row 1.
            Data.high[c]++;
            Data.analysis[c, Data.high[c]] = Data.turn ? (byte)1 : (byte)2;
            if (result.win)
            {
                Data.temp_winner = Data.turn ? Player_1.name : Player_2.name;
            }
            else
            {
                // After a win the turn is not passed on.
                Data.turn = !Data.turn;
            }
            next();
        }

        /// <summary>
        /// Shows the state after a disc or a new game; the clock runs while the game goes on, and the
        /// computer moves when it is its turn.
        /// </summary>
        public void next()
        {
            int discs = 0;
            for (int c = 1; c <= 7; c++)
            {
                columns[c].Enabled = Data.high[c] < 6;
                discs += Data.high[c];
            }
            // 42 discs fill all 7 × 6 cells. show_status reads a stopped clock without a winner as
            // a draw.
            timer.Enabled = Data.temp_winner == "" && discs < 42;
            show_status();
            Invalidate();
            // set_disc calls next again, which then finds Spieler 1 to play or the game over, so
            // the computer makes one move. choose finds a free column because fewer than 42 discs
            // are down.
            if (timer.Enabled && !Data.turn && Player_2.KI)
            {
                set_disc(Data.KI.choose().X);
            }
        }

        void show_status()
        {
            if (Data.temp_winner != "") status.Text = Data.temp_winner + " hat gewonnen!";
            else if (!timer.Enabled) status.Text = "Unentschieden!";
            else status.Text = (Data.turn ? Player_1.name : Player_2.name) + " ist am Zug - " + Data.time + " s";
        }

        public void save()
        {
            Data.saveload[0] = Data.turn.ToString();
            for (int c = 1; c <= 7; c++)
            {
                Data.saveload[c] = "";
                // Each column becomes six digits from the bottom, such as 120000 for a Spieler 1
                // disc under a Spieler 2 disc.
                for (int h = 1; h <= 6; h++) Data.saveload[c] += Data.analysis[c, h];
            }
            File.WriteAllLines("Vier_Gewinnt.sav", Data.saveload);
            status.Text = "Spiel gespeichert";
        }

        public void load()
        {
            if (!File.Exists("Vier_Gewinnt.sav"))
            {
                status.Text = "Kein Spielstand gefunden";
                return;
            }
            // The flag makes new_game read these lines instead of starting empty.
            Data.saveload = File.ReadAllLines("Vier_Gewinnt.sav");
            Data.load = true;
            new_game();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Pen pen = new Pen(Color.FromArgb(field.strich_R, field.strich_G, field.strich_B));
            Brush[] discs = { null, new SolidBrush(Color.FromArgb(Player_1.R, Player_1.G, Player_1.B)), new SolidBrush(Color.FromArgb(Player_2.R, Player_2.G, Player_2.B)) };
            for (int c = 1; c <= 7; c++)
            {
                for (int h = 1; h <= 6; h++)
                {
                    // Row 1 is drawn lowest. Row h = 6 sits 10 pixels below the buttons, and h = 1
                    // five cells further down.
                    Rectangle cell = new Rectangle(field.space_left + (c - 1) * field.space, columns[1].Bottom + 10 + (6 - h) * field.space, field.space, field.space);
                    e.Graphics.DrawRectangle(pen, cell);
                    // A negative amount shrinks the cell. With space 100 and form 80 it is (80 -
                    // 100) / 2 = -10 on each side, giving an 80-pixel disc centred in the cell.
                    cell.Inflate((field.form - field.space) / 2, (field.form - field.space) / 2);
                    if (Data.analysis[c, h] != 0) e.Graphics.FillEllipse(discs[Data.analysis[c, h]], cell);
                }
            }
        }
    }
}

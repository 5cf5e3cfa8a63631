/*
 * Settings dialog for names, colours, the computer opponent and the board size. The constructor
 * copies the live colours into temp, and the colour buttons change only temp, so Abbrechen can
 * close without touching anything. OK copies temp and the controls into Player_1, Player_2 and
 * field, recomputes the board measures and refreshes the game window.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Vier_Gewinnt
{
    public class frmEinstellungen : Form
    {
        public TextBox name_1 = new TextBox();
        public TextBox name_2 = new TextBox();
        public Button[] colours = new Button[3];
        public CheckBox KI = new CheckBox();
        public NumericUpDown size = new NumericUpDown();
        public Button ok = new Button();
        public Button abbrechen = new Button();

        public frmEinstellungen()
        {
            Text = "Einstellungen";
            ClientSize = new Size(270, 290);
            temp.player_1.R = Player_1.R; temp.player_1.G = Player_1.G; temp.player_1.B = Player_1.B;
            temp.player_2.R = Player_2.R; temp.player_2.G = Player_2.G; temp.player_2.B = Player_2.B;
            temp.field.strich_R = field.strich_R; temp.field.strich_G = field.strich_G; temp.field.strich_B = field.strich_B;
            string[] texts = { "Farbe Spieler 1", "Farbe Spieler 2", "Farbe Linien" };
            for (int i = 0; i < 3; i++)
            {
                // Each handler needs its own copy, because the for loop shares one variable.
                // Capturing i would give every button the value 3, which indexes past colours.
                int index = i;
                colours[i] = new Button();
                colours[i].Text = texts[i];
                colours[i].SetBounds(10, 70 + 30 * i, 250, 25);
                colours[i].Click += (s, e) => choose_colour(index);
            }
            colours[0].BackColor = Color.FromArgb(temp.player_1.R, temp.player_1.G, temp.player_1.B);
            colours[1].BackColor = Color.FromArgb(temp.player_2.R, temp.player_2.G, temp.player_2.B);
            colours[2].BackColor = Color.FromArgb(temp.field.strich_R, temp.field.strich_G, temp.field.strich_B);
            name_1.SetBounds(10, 10, 250, 25);
            name_1.Text = Player_1.name;
            name_2.SetBounds(10, 40, 250, 25);
            name_2.Text = Player_2.name;
            KI.SetBounds(10, 165, 250, 25);
            KI.Text = "Computer spielt Spieler 2";
            KI.Checked = Player_2.KI;
            Label size_text = new Label();
            size_text.SetBounds(10, 200, 120, 25);
            size_text.Text = "Spielfeldgröße";
            size.SetBounds(140, 198, 120, 25);
            size.Minimum = 400;
            size.Maximum = 1200;
            // NumericUpDown throws when Value lies outside 400 to 1200, so field.size must already
            // be in that range.
            size.Value = field.size;
            ok.SetBounds(10, 250, 120, 30);
            ok.Text = "OK";
            ok.Click += (s, e) => accept();
            abbrechen.SetBounds(140, 250, 120, 30);
            abbrechen.Text = "Abbrechen";
            // Closing keeps every live setting. Whatever went into temp is overwritten the next
            // time the dialog is built.
            abbrechen.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { name_1, name_2, colours[0], colours[1], colours[2], KI, size_text, size, ok, abbrechen });
            // Enter then acts as OK and Escape as Abbrechen.
            AcceptButton = ok;
            CancelButton = abbrechen;
        }

        void choose_colour(int i)
        {
            ColorDialog dialog = new ColorDialog();
            dialog.Color = colours[i].BackColor;
            // A cancelled dialog leaves both the button colour and temp as they were.
            if (dialog.ShowDialog() != DialogResult.OK) return;
            Color c = dialog.Color;
            colours[i].BackColor = c;
            if (i == 0) { temp.player_1.R = c.R; temp.player_1.G = c.G; temp.player_1.B = c.B; }
            if (i == 1) { temp.player_2.R = c.R; temp.player_2.G = c.G; temp.player_2.B = c.B; }
            if (i == 2) { temp.field.strich_R = c.R; temp.field.strich_G = c.G; temp.field.strich_B = c.B; }
        }

        /// <summary>
        /// The order matters. set_field must derive the measures from the new size before
        /// set_layout uses them, and next redraws with the new colours and names. If the computer
        /// was just switched on while Spieler 2 is to play, next makes its move at once.
        /// </summary>
        void accept()
        {
            Player_1.R = temp.player_1.R; Player_1.G = temp.player_1.G; Player_1.B = temp.player_1.B;
            Player_2.R = temp.player_2.R; Player_2.G = temp.player_2.G; Player_2.B = temp.player_2.B;
            field.strich_R = temp.field.strich_R; field.strich_G = temp.field.strich_G; field.strich_B = temp.field.strich_B;
            Player_1.name = name_1.Text;
            Player_2.name = name_2.Text;
            Player_2.KI = KI.Checked;
            field.size = (int)size.Value;
            Methods.set_field();
            Data.Spiel.set_layout();
            Data.Spiel.next();
            Close();
        }
    }
}

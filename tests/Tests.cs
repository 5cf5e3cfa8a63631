/*
 * xUnit tests that drive the real game window and the static state in Data. The constructor builds
 * a fresh window, whose own constructor starts a new game. board writes a position straight into
 * Data, and click presses column buttons as a player would.
 */
using System.IO;
using System.Linq;
using Vier_Gewinnt;
using Xunit;

// Data is static, so every test stands in this one class and none runs beside another.
public class Tests
{
    public Tests()
    {
        Player_2.KI = false;
        Data.KI = new KI_Methods();
        Data.Spiel = new frmSpiel();
        // Button.PerformClick raises Click only on a visible, enabled button, so the window is
        // shown.
        Data.Spiel.Show();
    }

    // Each string is a column from 1 to 7, its discs from the bottom up.
    static void board(params string[] columns)
    {
        for (int c = 1; c <= 7; c++)
        {
            Data.high[c] = (byte)columns[c - 1].Length;
            // Cells above the string are cleared. A '0' inside it leaves a gap under the discs
            // above it.
            for (int h = 1; h <= 6; h++) Data.analysis[c, h] = (byte)(h <= Data.high[c] ? columns[c - 1][h - 1] - '0' : 0);
        }
    }

    static void click(params int[] columns)
    {
        foreach (int c in columns) Data.Spiel.columns[c].PerformClick();
    }

    [Fact]
    public void two_players_play_until_four_in_a_row()
    {
        // Clicks alternate between the players, giving three Spieler 1 discs in column 1 and three
        // Spieler 2 discs in column 2. The clock reads 0 because its first tick comes after a
        // second.
        click(1, 2, 1, 2, 1, 2);
        Assert.Equal(2, Data.analysis[2, 3]);
        Assert.Equal(Player_1.name + " ist am Zug - 0 s", Data.Spiel.status.Text);
        click(1);
        Assert.Equal(Player_1.name, Data.temp_winner);
        Assert.Equal(Player_1.name + " hat gewonnen!", Data.Spiel.status.Text);
        // After the win, the click on column 3 is ignored.
        click(3);
        Assert.Equal(0, Data.high[3]);
    }

    [Fact]
    public void analys_finds_fours_on_supported_cells_only()
    {
        board("111", "", "", "", "", "", "");
        Assert.True(Methods.analys(1, true, Data.high, Data.analysis).win);
        Assert.False(Methods.analys(1, false, Data.high, Data.analysis).win);
        // Spieler 1 holds (1,1), (2,2) and (3,3), and column 4 with three discs lands the next
        // disc on (4,4).
        board("1", "21", "221", "222", "", "", "");
        Assert.True(Methods.analys(4, true, Data.high, Data.analysis).win);
        board("2221", "221", "21", "", "", "", "");
        Assert.True(Methods.analys(4, true, Data.high, Data.analysis).win);
        // Row 1 has Spieler 1 in columns 1, 3 and 4, so column 2 fills the gap.
        board("1", "", "1", "1", "", "", "");
        Assert.True(Methods.analys(2, true, Data.high, Data.analysis).win);
        board("01", "01", "01", "2", "", "", "");
        Assert.False(Methods.analys(4, true, Data.high, Data.analysis).win);
    }

    [Fact]
    public void full_column_and_full_board()
    {
        click(1, 1, 1, 1, 1, 1);
        // The full column's button is disabled and PerformClick would do nothing, so set_disc is
        // called directly.
        Data.Spiel.set_disc(1);
        Assert.Equal(6, Data.high[1]);
        Assert.False(Data.Spiel.columns[1].Enabled);
        // Column 7 is one disc short, so set_disc(7) places the 42nd disc.
        board("121212", "121212", "212121", "121212", "121212", "212121", "12121");
        Data.Spiel.set_disc(7);
        Assert.Equal("Unentschieden!", Data.Spiel.status.Text);
        Assert.False(Data.Spiel.timer.Enabled);
    }

    [Fact]
    public void set_field_gives_the_measures_of_its_comment()
    {
        field.size = 770;
        Methods.set_field();
        // Size 770 gives cells of 100, buttons of 80 by 30, a margin of 30, discs of 80 and text
        // of 13 pixels.
        Assert.Equal(new[] { 100, 80, 30, 30, 80, 13 }, new[] { field.space, field.Button.X, field.Button.Y, field.space_left, field.form, field.txt });
    }

    [Fact]
    public void computer_answers_spieler_1()
    {
        Player_2.KI = true;
        click(4);
        // Spieler 1's click also makes the computer answer, so two discs are down and Spieler 1 is
        // to play again.
        Assert.Equal(2, Data.high.Sum(h => h));
        Assert.True(Data.turn);
    }

    [Fact]
    public void computer_wins_then_blocks_then_avoids_the_trap()
    {
        // Column 4 wins row 1 for Spieler 2, which outranks blocking Spieler 1 in column 5.
        board("2", "2", "2", "", "111", "", "");
        Assert.Equal(4, Data.KI.choose().X);
        board("111", "2", "2", "", "1", "1", "");
        Assert.Equal(1, Data.KI.choose().X);
        // Column 4 would put a disc on row 1 and let Spieler 1 complete row 2 at (4,2).
        board("11", "21", "21", "", "1", "1", "");
        Assert.NotEqual(4, Data.KI.choose().X);
    }

    [Fact]
    public void settings_ok_takes_the_changes_and_abbrechen_none()
    {
        frmEinstellungen dialog = new frmEinstellungen();
        dialog.Show();
        dialog.name_1.Text = "Anna";
        dialog.abbrechen.PerformClick();
        Assert.Equal("Spieler 1", Player_1.name);
        dialog = new frmEinstellungen();
        dialog.Show();
        dialog.name_1.Text = "Anna";
        dialog.name_2.Text = "Ben";
        // These values are written into temp as the colour dialogs would write them.
        temp.player_1.B = 200;
        temp.player_2.G = 100;
        temp.field.strich_R = 50;
        dialog.KI.Checked = true;
        dialog.size.Value = 600;
        dialog.ok.PerformClick();
        Assert.Equal(new[] { "Anna", "Ben" }, new[] { Player_1.name, Player_2.name });
        Assert.Equal(new byte[] { 200, 100, 50 }, new[] { Player_1.B, Player_2.G, field.strich_R });
        Assert.True(Player_2.KI);
        Assert.Equal(78, field.space);
        Assert.Equal(new System.Drawing.Size(62, 23), Data.Spiel.columns[1].Size);
    }

    [Fact]
    public void saved_game_is_loaded_back()
    {
        File.Delete("Vier_Gewinnt.sav");
        click(1);
        Data.Spiel.load();
        Assert.Equal(1, Data.high[1]);
        Assert.Equal("Kein Spielstand gefunden", Data.Spiel.status.Text);
        // After Spieler 1's first disc, Spieler 2 and then Spieler 1 play column 2, so Spieler 2
        // is to play when the game is saved.
        click(2, 2);
        Data.Spiel.save();
        byte[,] analysis = (byte[,])Data.analysis.Clone();
        byte[] high = (byte[])Data.high.Clone();
        Data.Spiel.new_game();
        Data.Spiel.load();
        Assert.Equal(analysis, Data.analysis);
        Assert.Equal(high, Data.high);
        Assert.False(Data.turn);
    }
}

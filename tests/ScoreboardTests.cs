using Xunit;

// The scoring rules that the boards rest on, through played games: frames 1 to 9 strikes, then
// frame 10's balls by their swipes (0 a strike, 60 six pins, -40 the four left, -70 three of them,
// 200 a gutter ball). Each box is checked on the live board, in the 1.6 s after the player's last
// ball, and on the end board.
public class ScoreboardTests {

	[Theory]
	[InlineData("0 0 0", "marcTotal", "300")]
	[InlineData("60 -40 0", "marc10t", "20")]
	[InlineData("0 60 -40", "marc10t", "20")]
	[InlineData("0 60 -70", "marc9t", "26")]
	[InlineData("0 200 0", "marc102", "0")]
	public void FrameTenBoxes(string frameTen, string box, string shown) {
		string output = Play.Run(Play.Menu + "press QuickGame\npress Amateur\npress pista1\npress avanzar_play\nwait 1\n"
			+ Play.Balls("0", "0", "0", "0", "0", "0", "0", "0", "0", frameTen) + "show\nwait 15\nshow");
		string[] shows = Play.Shows(output);
		Assert.Equal(shown, Play.Board(shows[0], "p1")[box]);
		Assert.Equal(shown, Play.Board(shows[1], "p1")[box]);
	}
}

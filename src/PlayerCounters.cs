/// <summary>
/// Stores win, loss and draw totals, each starting at zero, with paired overloads that read or
/// overwrite them.
/// </summary>
internal sealed class PlayerCounters {
	int wins;
	int losses;
	int draws;

	public PlayerCounters() {
	}

	public int Wins() {
		return wins;
	}

	public void Wins(int value) {
		wins = value;
	}

	public int Losses() {
		return losses;
	}

	public void Losses(int value) {
		losses = value;
	}

	public int Draws() {
		return draws;
	}

	public void Draws(int value) {
		draws = value;
	}
}

/// <summary>
/// State of one bracket match; TournamentHandler stores it as 0 to 3 in this order.
/// </summary>
public enum TournamentProgressState
{
	UnDecided,
	Decided_WinnerIs1,
	Decided_WinnerIs2,
	Active
}

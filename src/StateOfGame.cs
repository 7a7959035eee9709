/// <summary>
/// Game states NoState, Initialize, Game and Complete take values 0 to 3, and NoState is the
/// default.
/// </summary>
public enum StateOfGame
{
	NoState, Initialize, Game, Complete
}

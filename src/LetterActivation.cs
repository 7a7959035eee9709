/// <summary>
/// Two activation states for a letter; Active is 0 and therefore the default.
/// </summary>
public enum LetterActivation
{ 
	Active, DeActive
}

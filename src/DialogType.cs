/// <summary>
/// Separates a plain dialog from a question; Dialog is the default value 0.
/// </summary>
public enum DialogType
{
    Dialog,
    Question
}

/// <summary>
/// Pairs a display text with an integer id, both as public fields.
/// </summary>
public class ScopeListItem
{
    public string text;
    public int id;
    public ScopeListItem()
    { }
}

/// <summary>
/// Plain data pair: one Card_Ctrl value and its Lock flag.
/// </summary>
public class Card_Unlock_Mess
{
    public Card_Ctrl Card_type;
    public bool Lock;
}

/// <summary>
/// Holds three card slots, each as a settable Card_Ctrl property.
/// </summary>
public class Init_Card_Save
{
    public Card_Ctrl card1 { get; set; }
    public Card_Ctrl card2 { get; set; }
    public Card_Ctrl card3 { get; set; }
}

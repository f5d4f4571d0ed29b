/// <summary>
/// Holds two boolean flags as settable properties, with no other behavior.
/// </summary>
public class BeatBosses
{
    public bool duoluoQS { get; set; }
    public bool tiyinXC { get; set; }
}

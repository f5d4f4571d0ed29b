/// <summary>
/// Holds a single integer setting, music_set, and nothing else.
/// </summary>
public class Music
{
    public int music_set { get; set; }
}

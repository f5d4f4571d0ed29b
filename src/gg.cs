/*
 * Plain data holder with three settable string properties: ggid, title and content.
 */
using UnityEngine;

public class gg
{
    public string ggid { get; set; }
    public string title { get; set; }
    public string content { get; set; }
}

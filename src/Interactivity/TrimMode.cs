/*
 * Lists four trim choices: none, both ends, only the start, or only the end.
 */
namespace WirelessAccessPoint.Interactivity
{
    public enum TrimMode
    {
        None,
        Both,
        Start,
        End
    }
}
